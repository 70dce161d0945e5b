using System.Runtime.InteropServices;

// The native peer of a SteeringWheelObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SteeringWheelObserverNative
{
	internal AutoCam.SteeringWheelObserver _native;
	internal SteeringWheelHandle _handle;

	internal static void OnActivated(AutoCam.SteeringWheelObserver* observer, int type)
	{
		// The pointer equals the struct address because _native comes first. type is cast to
		// eWheelType_t by numeric value without any check.
		Module1.GetSteeringWheelObserver(&((SteeringWheelObserverNative*)observer)->_handle).OnActivated((AutoCamLink.SteeringWheel.eWheelType_t)type);
	}

	internal static void OnClosed(AutoCam.SteeringWheelObserver* observer)
	{
		Module1.GetSteeringWheelObserver(&((SteeringWheelObserverNative*)observer)->_handle).OnClosed();
	}
}
