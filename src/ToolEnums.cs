namespace AutoCamLink
{
	public enum eOperationType_t
	{
		All
	}

	public enum eCursorID_t
	{
		Arrow
	}
}
