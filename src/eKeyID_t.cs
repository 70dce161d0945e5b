/*
 * Declares no members, so every value of it is an unnamed number.
 */
namespace AutoCamLink
{
	public enum eKeyID_t
	{
	}
}
