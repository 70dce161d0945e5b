using System.Runtime.InteropServices;

// The native peer of a ViewCubeObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct ViewCubeObserverNative
{
	/// <summary>
	/// Must stay first, because the peer's pointer is cast straight to this type.
	/// </summary>
	internal AutoCam.ViewCubeObserver _native;
	internal ViewCubeObserverHandle _handle;
}
