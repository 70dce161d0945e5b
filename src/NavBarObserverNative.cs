using System.Runtime.InteropServices;

// The native peer of a NavigationBarObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NavBarObserverNative
{
	/// <summary>
	/// Sequential layout keeps _native first, so its address equals the address of the whole
	/// struct.
	/// </summary>
	internal AutoCam.NavigationBarObserver _native;
	internal NavigationBarHandle _handle;

	// The navigation bar's notifications, passed to the managed observer.
	internal static void OnItemsPopulated(NavBarObserverNative* peer) => Module1.GetNavigationBarObserver(&peer->_handle).OnItemsPopulated();

	internal static void OnPositionChanged(NavBarObserverNative* peer, bool dragged) => Module1.GetNavigationBarObserver(&peer->_handle).OnPositionChanged(dragged);
}
