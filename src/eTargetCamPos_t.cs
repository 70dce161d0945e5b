/*
 * Names three positions in order, numbered from zero: Start, Middle, End.
 */
namespace AutoCamLink
{
	public enum eTargetCamPos_t
	{
		Start,
		Middle,
		End
	}
}
