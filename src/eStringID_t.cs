namespace AutoCamLink
{
	// The strings the engine shows: the navigation bar items' tooltips.
	public enum eStringID_t
	{
		/// <summary>
		/// Order matters: the value is used as an index into the default strings.
		/// </summary>
		Close,
		Customize,
		FullNavigationWheel,
		Pan,
		Zoom,
		ZoomWindow,
		ZoomFitAll,
		ZoomSelected,
		Orbit,
		OrbitConstrained,
		ShowMotion
	}
}
