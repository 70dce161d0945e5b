using System.Runtime.InteropServices;

// The native peer of a SpaceMouseObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SpaceMouseObserverNative
{
	internal AutoCam.Cam3DControllerObserver _native;
	internal SpaceMouseObserverHandle _handle;

	internal static void OnNavigationModeChanged(AutoCam.Cam3DControllerObserver* observer, int mode)
	{
		// The observer pointer is the address of _native, the first field. mode is cast unchecked,
		// so values outside eNavigationMode_t pass straight through.
		Module1.GetSpaceMouseObserver(&((SpaceMouseObserverNative*)observer)->_handle).On3DControllerNavigationModeChanged((AutoCamLink.SpaceMouseParameters.eNavigationMode_t)mode);
	}
}
