using System.Runtime.InteropServices;

// The native peer of a RewindHistoryObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NativeRewindHistoryObserver
{
	internal AutoCam.RewindHistoryObserver _native;
	internal RewindHistoryHandle _handle;
}
