namespace AutoCamLink
{
	// The kinds of camera operation that the tools are; All stands for any of them.
	public enum eOperationType_t
	{
		All,
		Orbit,
		Pan,
		Zoom,
		Look,
		Walk,
		Center,
		LookAt
	}

	// The engine's cursors (numbered as AutoCam.CursorID): the tools' and the wheel zones'.
	public enum eCursorID_t
	{
		Arrow,
		Orbit,
		Pan,
		Zoom,
		ZoomWindow,
		Look,
		Walk,
		Center,
		LookAt,
		Rewind,
		UpDown,
		Forward
	}
}
