using System.Runtime.InteropServices;

// The native peer of a ShotEditor: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct ShotEditorNative
{
	internal AutoCam.ShotEditor _native;
	internal ShotEditorHandle _handle;
}
