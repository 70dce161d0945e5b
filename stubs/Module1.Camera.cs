// Stand-in thunks (Module1) for the AutoCam engine: camera operations and renderer.
using AutoCamLink;

internal unsafe partial class Module1
{
	internal static CameraOperationsNative* CameraOperationsNative_Construct(CameraOperationsNative* native, CameraOps ops, ICamera camera) => CameraOperationsNative.Construct(native, ops, camera);
	internal static RendererNative* RendererNative_Construct(RendererNative* native, IAutoCamCallbacks callbacks) => RendererNative.Construct(native, callbacks);
}
