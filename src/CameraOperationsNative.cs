/*
 * Ties a native camera-operations object to its managed CameraOps and ICamera. Construct stores a
 * GCHandle to each in the slots after the AutoCam object, Destruct passes those slots to Module1's
 * free helpers, and Ops and Camera read the managed objects back from those slots.
 */
using System.Runtime.InteropServices;
using AutoCamLink;

// The native camera operations of a CameraOps: the AutoCam object, then handles to the CameraOps and its ICamera.
[StructLayout(LayoutKind.Sequential, Size = 2488)]
internal unsafe struct CameraOperationsNative
{
	internal AutoCam.CameraOperations _native;
	internal CameraOpsHandle _ops;
	internal CameraHandle _camera;

	internal static CameraOperationsNative* Construct(CameraOperationsNative* native, CameraOps ops, ICamera camera)
	{
		NativeHandle.Alloc(&native->_ops, ops);
		NativeHandle.Alloc(&native->_camera, camera);
		return native;
	}

	internal static void Destruct(CameraOperationsNative* native)
	{
		Module1.FreeCameraOpsHandle(&native->_ops);
		Module1.FreeCameraHandle(&native->_camera);
	}

	/// <summary>
	/// The pointer cast holds because _native is the first field of a sequential struct, so a
	/// pointer to the AutoCam object is also a pointer to this struct.
	/// </summary>
	internal static CameraOps Ops(AutoCam.CameraOperations* native)
	{
		return Module1.GetCameraOps(&((CameraOperationsNative*)native)->_ops);
	}

	internal static ICamera Camera(AutoCam.CameraOperations* native)
	{
		return Module1.GetCameraInstance(&((CameraOperationsNative*)native)->_camera);
	}
}
