using System.Runtime.InteropServices;
using AutoCamLink;

// The native renderer of an AcRenderer: the AutoCam object, then a handle to the host's callbacks.
[StructLayout(LayoutKind.Sequential, Size = 248)]
internal unsafe struct RendererNative
{
	internal AutoCam.Renderer _native;
	internal CallbacksHandle _callbacks;

	internal static RendererNative* Construct(RendererNative* native, IAutoCamCallbacks callbacks)
	{
		NativeHandle.Alloc(&native->_callbacks, callbacks);
		return native;
	}

	internal static void Destruct(RendererNative* native)
	{
		Module1.FreeCallbacksHandle(&native->_callbacks);
	}

	internal static IAutoCamCallbacks Callbacks(AutoCam.Renderer* native)
	{
		return Module1.GetAutoCamCallbacks(&((RendererNative*)native)->_callbacks);
	}
}
