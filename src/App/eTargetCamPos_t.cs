namespace AutoCamLink
{
	public enum eTargetCamPos_t
	{
	}
}
