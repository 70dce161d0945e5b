namespace AutoCamLink
{
	public enum eStringID_t
	{
	}
}
