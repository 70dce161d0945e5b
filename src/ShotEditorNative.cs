using System.Runtime.InteropServices;

// The native peer of a ShotEditor: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct ShotEditorNative
{
	/// <summary>
	/// Must stay the first field. Pointers are cast between ShotEditorNative* and
	/// AutoCam.ShotEditor*, which only works at offset zero.
	/// </summary>
	internal AutoCam.ShotEditor _native;
	internal ShotEditorHandle _handle;

	// The storyboard calls the host's dialog through these.
	private static AutoCamLink.ShotEditor Managed(AutoCam.ShotEditor* editor)
	{
		// The editor pointer is the address of _native, which equals the struct address. The
		// handle then leads back to the managed wrapper.
		return Module1.GetShotEditor(&((ShotEditorNative*)editor)->_handle);
	}

	internal static bool SetVisible(AutoCam.ShotEditor* editor, bool visible)
	{
		return Managed(editor).SetVisibleInt(visible);
	}

	internal static bool UpdateData(AutoCam.ShotEditor* editor, bool saveAndValidate)
	{
		return Managed(editor).UpdateDataInt(saveAndValidate);
	}

	internal static void SetPreviewing(AutoCam.ShotEditor* editor, bool previewing)
	{
		Managed(editor).IsPreviewing = previewing;
	}

	internal static void SetRecordingWalk(AutoCam.ShotEditor* editor, bool recording)
	{
		Managed(editor).IsRecordingWalk = recording;
	}
}
