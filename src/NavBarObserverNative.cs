using System.Runtime.InteropServices;

// The native peer of a NavigationBarObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NavBarObserverNative
{
	internal AutoCam.NavigationBarObserver _native;
	internal NavigationBarHandle _handle;
}
