using System.Runtime.InteropServices;

// The native peer of a SteeringWheelObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SteeringWheelObserverNative
{
	internal AutoCam.SteeringWheelObserver _native;
	internal SteeringWheelHandle _handle;
}
