using System.Runtime.InteropServices;

// The native peer of a StoryboardObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct StoryboardObserverNative
{
	internal AutoCam.StoryboardObserver _native;
	internal StoryboardObserverHandle _handle;
}
