using System.Runtime.InteropServices;

// The native peer of a SpaceMouseObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SpaceMouseObserverNative
{
	internal AutoCam.Cam3DControllerObserver _native;
	internal SpaceMouseObserverHandle _handle;
}
