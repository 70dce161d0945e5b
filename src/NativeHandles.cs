using System.Runtime.InteropServices;

// Native slots that hold a GCHandle to a managed object (read with the Module1.Get... helpers).
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CameraOpsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CameraHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CallbacksHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AppReceiverHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MenuProviderHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ModelWindowHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct OperationObserverHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StoryboardObserverHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ShotEditorHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RewindHistoryHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ViewCubeObserverHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SteeringWheelHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NavigationBarHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SpaceMouseObserverHandle { }

// Native types that only appear behind a pointer.
internal struct NavBarInitializer { }
internal struct SpaceMouseNative { }
internal struct ResourceIcon3D { }

internal static class NativeHandle
{
	// Stores a new GCHandle to target in a handle slot.
	internal static unsafe void Alloc(void* slot, object target)
	{
		*(long*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToInt64();
	}
}
