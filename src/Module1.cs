/*
 * Provides low-level glue between managed objects and native structures. Native handle structs
 * keep a GCHandle as a 64-bit integer in their first eight bytes, and the helpers here allocate,
 * bind, read and free that handle in that order. Array allocators size fixed-width records, reject
 * counts whose byte size would overflow 64 bits, and choose between AllocateLarge and @new by
 * size. A reference-counted lock object, an exit-callback list and a set of static startup flags
 * are kept here; later calls read and reset them during module load and unload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using ATL;
using ATL.ATLImplementationDetails;
using AutoCam;
using AutoCamLink;
using Microsoft.VisualC;
using ObjFile;
using Vector2 = AutoCam.Vector2;
using Vector3 = AutoCam.Vector3;
using CameraParameters = AutoCam.CameraParameters;
using DynamicIcon2D = AutoCam.DynamicIcon2D;
using Story = AutoCam.Story;
using Sequence = AutoCam.Sequence;
using ShotSpecification = AutoCam.ShotSpecification;
using ToolbarItem = AutoCam.ToolbarItem;
using ViewCubeParameters = AutoCam.ViewCubeParameters;
using NavigationBarObserver = AutoCamLink.NavigationBarObserver;
using OperationObserver = AutoCamLink.OperationObserver;
using RewindHistoryObserver = AutoCamLink.RewindHistoryObserver;
using ShotEditor = AutoCamLink.ShotEditor;
using SteeringWheelObserver = AutoCamLink.SteeringWheelObserver;
using StoryboardObserver = AutoCamLink.StoryboardObserver;
using ViewCubeObserver = AutoCamLink.ViewCubeObserver;

internal partial class Module1
{
	/// <summary>
	/// Stores the HRESULT in the first four bytes of the exception object and returns the same
	/// pointer, so the caller can fill in and throw it in one expression.
	/// </summary>
	internal static unsafe CAtlException* WriteHResult(CAtlException* exception, int hr)
	{
		*(int*)exception = hr;
		return exception;
	}

	/// <summary>
	/// Passes the address of ExitCallbackA to _atexit_m; the B, C and D variants below do the same
	/// with their own callbacks.
	/// </summary>
	internal static unsafe void RegisterExitCallbackA()
	{
		_atexit_m(&ExitCallbackA);
	}

	/// <summary>
	/// Casts the pointer with no offset adjustment, so the string-manager interface has to sit at
	/// the start of the manager object.
	/// </summary>
	internal static unsafe IAtlStringMgr* AsStringManagerInterface(CAtlStringMgr* manager)
	{
		return (IAtlStringMgr*)manager;
	}

	internal static unsafe void* AsVoidPointer(CAtlStringMgrStaticInitializer* initializer)
	{
		return initializer;
	}

	internal static unsafe void RunStringMgrStaticInit()
	{
		InitializeStringMgr();
	}

	internal static unsafe void RegisterExitCallbackB()
	{
		_atexit_m(&ExitCallbackB);
	}

	internal static unsafe void RegisterExitCallbackC()
	{
		_atexit_m(&ExitCallbackC);
	}

	internal static unsafe void RegisterExitCallbackD()
	{
		_atexit_m(&ExitCallbackD);
	}

	internal static unsafe void ConstructElementAt(std.StdAllocatorBb* allocator, std.StdRecordArray* value)
	{
		ConstructElement(allocator, value);
	}

	internal static unsafe void ReleaseAllocatorBase(std.StdAllocatorBd* allocator)
	{
	}

	internal static unsafe void ReleaseBxtyAllocator(std.NativeCharBuffer._Bxty* buffer)
	{
	}

	/// <summary>
	/// Ignores its argument and returns a fixed limit; AllocateRecordArray below enforces its own,
	/// smaller bound.
	/// </summary>
	internal static unsafe ulong MaxElementCountOf32ByteItems(std.StdRecordArray* array)
	{
		return 9223372036854775806uL;
	}

	internal static unsafe ulong MaxByteCountForAllocator(std.StdAllocatorBb* allocator)
	{
		return 576460752303423487uL;
	}

	internal static unsafe std.StdRecordArray* AllocateRecordArray(std.StdAllocatorBj* allocator, ulong count)
	{
		if (count > 576460752303423487uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 32;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (std.StdRecordArray*)result;
	}

	internal static unsafe char* AllocateCharBuffer(std.StdCharAllocator* allocator, ulong count)
	{
		if (count > 9223372036854775807uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 2;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (char*)result;
	}

	internal static unsafe void delete(void* firstArgument, void* secondArgument, ClrPlacement.__clr_placement_new_t thirdArgument)
	{
	}

	/// <summary>
	/// Checks run in a fixed order: a zero source size returns 0 before any pointer is checked, so
	/// null pointers are accepted when nothing is copied. A null destination or source sets errno
	/// to 22 and returns 22. If the destination is smaller than the source, for example 8 bytes
	/// against 16, it sets errno to 34 and returns 34 without copying. Only when every check passes
	/// does memmove copy, which also handles overlapping ranges.
	/// </summary>
	internal static unsafe int SafeMemoryCopy(void* destination, ulong destinationSize, void* source, ulong sourceSize)
	{
		if (sourceSize == 0L)
		{
			return 0;
		}
		if (destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			return 22;
		}
		if (destinationSize < sourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			return 34;
		}
		memmove(destination, source, sourceSize);
		return 0;
	}

	/// <summary>
	/// Reads the GCHandle stored in the handle struct and points it at target. The handle must
	/// already have been allocated, for example by AllocateAppReceiverHandle, because a zero slot
	/// cannot be turned into a GCHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe AppReceiverHandle* BindAppReceiverHandle(AppReceiverHandle* handle, IAppReceiver target)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Target = target;
		return handle;
	}

	/// <summary>
	/// Frees the GCHandle and zeroes its slot. Converting a zero slot back into a GCHandle throws
	/// InvalidOperationException, so a second Free on the same struct throws instead of releasing
	/// another handle. The Free methods below follow the same pattern.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeAppReceiverHandle(AppReceiverHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeCallbacksHandle(CallbacksHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeModelWindowHandle(ModelWindowHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe MenuProviderHandle* BindMenuProviderHandle(MenuProviderHandle* handle, IMenuProvider target)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Target = target;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeMenuProviderHandle(MenuProviderHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeOperationObserverHandle(OperationObserverHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Passes FreeStringData the address 24 bytes below the pointer stored in the block's first
	/// eight bytes, not the stored pointer itself.
	/// </summary>
	internal static unsafe void ReleaseAtlBlockP(AtlBlockP* block)
	{
		FreeStringData(*(long*)block - 24);
	}

	internal static unsafe void ReleaseAtlBlockQ(AtlBlockQ* block)
	{
		FreeStringData(*(long*)block - 24);
	}

	/// <summary>
	/// Passes one fixed HRESULT to ThrowHResult.
	/// </summary>
	internal static void ThrowOutOfMemory()
	{
		ThrowHResult(-2147024882);
	}

	/// <summary>
	/// Returns the object the stored GCHandle points to. If the target has another type the cast
	/// throws InvalidCastException, and an unbound handle yields null. Every Get method in this
	/// class works the same way for its own type.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe CameraOps GetCameraOps(CameraOpsHandle* handle)
	{
		return (CameraOps)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeCameraOpsHandle(CameraOpsHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe ICamera GetCameraInstance(CameraHandle* handle)
	{
		return (ICamera)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeCameraHandle(CameraHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe IAutoCamCallbacks GetAutoCamCallbacks(CallbacksHandle* handle)
	{
		return (IAutoCamCallbacks)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	internal static unsafe void ReleaseAllocatorBe(std.StdAllocatorBe* allocator)
	{
	}

	internal static unsafe void ReleaseByteBxtyAllocator(std.NativeByteBuffer._Bxty* buffer)
	{
	}

	internal static unsafe void NotifyViewCubeLocation(ViewCubeObserverNative* observer, ViewCubeParameters.Location location)
	{
	}

	[SecuritySafeCritical]
	internal static unsafe ViewCubeObserver GetViewCubeObserver(ViewCubeObserverHandle* handle)
	{
		return (ViewCubeObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeViewCubeObserverHandle(ViewCubeObserverHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpaceMouseActive(SpaceMouseNative* spaceMouse)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpaceMouseConnected(SpaceMouseNative* spaceMouse)
	{
		return false;
	}

	internal static unsafe void NotifyNavBarTag(NavBarInitializer* navBar, int tag)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryNavBarHitTag(NavBarInitializer* navBar, int tag, int x, int y)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryNavBarHitTagRef(NavBarInitializer* navBar, int* tag, int x, int y)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryNavBarHit(NavBarInitializer* navBar, int x, int y)
	{
		return false;
	}

	internal static unsafe void ResetNavBar(NavBarInitializer* navBar)
	{
	}

	internal static unsafe int GetNavBarHitIndex(NavBarInitializer* navBar, int x, int y)
	{
		return 0;
	}

	internal static unsafe void SetNavBarState(NavBarInitializer* navBar, [MarshalAs(UnmanagedType.U1)] bool hover)
	{
	}

	internal static unsafe void NotifyNavBarDragged(NavBarInitializer* navBar, [MarshalAs(UnmanagedType.U1)] bool dragged)
	{
	}

	internal static unsafe void NotifyNavBarFlag(NavBarObserverNative* observer, [MarshalAs(UnmanagedType.U1)] bool show)
	{
	}

	internal static unsafe void NotifyNavBarItems(NavBarObserverNative* observer, ToolbarItem.List* items)
	{
	}

	[SecuritySafeCritical]
	internal static unsafe NavigationBarObserver GetNavigationBarObserver(NavigationBarHandle* handle)
	{
		return (NavigationBarObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeNavigationBarHandle(NavigationBarHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe Vector2* AsVector2Pointer(Vector2* vector)
	{
		return vector;
	}

	internal static unsafe void ReleaseVector2(Vector2* vector)
	{
	}

	internal static unsafe Vector3* AsVector3Pointer(Vector3* vector)
	{
		return vector;
	}

	internal static unsafe void ReleaseVector3(Vector3* vector)
	{
	}

	internal static unsafe void FreeGdipMemory(void* memory)
	{
		GdipFree(memory);
	}

	/// <summary>
	/// Each Destroy method forwards to the matching Tidy routine for its list type, which releases
	/// that list's storage.
	/// </summary>
	internal static unsafe void DestroyVector2Elements(std.Vector2List* list)
	{
		TidyVector2List(list);
	}

	internal static unsafe void DestroyFaceElements(std.FaceList* list)
	{
		TidyFaceList(list);
	}

	internal static unsafe void DestroyVector3Elements(std.Vector3List* list)
	{
		TidyVector3List(list);
	}

	internal static unsafe void DestroyObjectElements(std.ObjectList* list)
	{
		TidyObjectList(list);
	}

	internal static unsafe void DestroyMaterialElements(std.MaterialList* list)
	{
		TidyMaterialList(list);
	}

	internal static unsafe void DestroyIntElements(std.IntList* list)
	{
		TidyIntList(list);
	}

	internal static unsafe void CopyVector2Range(Vector2* _First, Vector2* _Last, std.Vector2Allocator* allocator)
	{
	}

	internal static unsafe void CopyVector3Range(Vector3* _First, Vector3* _Last, std.Vector3Allocator* allocator)
	{
	}

	internal static unsafe void CopyObjectRange(t3DObject* _First, t3DObject* _Last, std.ObjectAllocator* allocator)
	{
	}

	internal static unsafe void CopyMaterialRange(tMaterialInfo* _First, tMaterialInfo* _Last, std.MaterialAllocator* allocator)
	{
	}

	internal static unsafe void CopyIntRange(int* _First, int* _Last, std.IntAllocator* allocator)
	{
	}

	/// <summary>
	/// These limits are the largest element counts whose total byte size fits in 64 bits. For
	/// example, 4611686018427387903 is 2^62 - 1 for four-byte ints, and 177372539170284150 is 2^64
	/// divided by the 104-byte face size. Each Allocate method below rejects counts above the same
	/// value.
	/// </summary>
	internal static unsafe ulong MaxCountOf8ByteItems(std.StdAllocatorBa* allocator)
	{
		return 9223372036854775807uL;
	}

	internal static unsafe ulong MaxCountOfIntItems(std.IntList* list)
	{
		return 4611686018427387903uL;
	}

	internal static unsafe ulong MaxCountOfVector2Items(std.Vector2List* list)
	{
		return 1152921504606846975uL;
	}

	internal static unsafe ulong MaxCountOfFaceItems(std.FaceList* list)
	{
		return 177372539170284150uL;
	}

	internal static unsafe ulong MaxCountOfVector3Items(std.Vector3List* list)
	{
		return 768614336404564650uL;
	}

	internal static unsafe ulong MaxCountOfObjectItems(std.ObjectList* list)
	{
		return 32476662101601323uL;
	}

	internal static unsafe ulong MaxCountOfMaterialItems(std.MaterialList* list)
	{
		return 33177597254873294uL;
	}

	internal static unsafe int* AllocateIntArray(std.IntAllocator* allocator, ulong count)
	{
		if (count > 4611686018427387903uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 4;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (int*)result;
	}

	internal static unsafe void ReleaseEpAllocator(std.StdAllocatorEp* allocator)
	{
	}

	internal static unsafe void ReleaseErAllocator(std.StdAllocatorEr* allocator)
	{
	}

	/// <summary>
	/// Has no length check because each element is one byte, so count is already the byte count and
	/// cannot overflow when multiplied.
	/// </summary>
	internal static unsafe sbyte* AllocateSByteBuffer(std.StdByteAllocator* allocator, ulong count)
	{
		void* result;
		if (count == 0L)
		{
			result = null;
		}
		else if (count >= 4096L)
		{
			result = AllocateLarge(count);
		}
		else
		{
			result = @new(count);
		}
		return (sbyte*)result;
	}

	internal static unsafe Vector2* AllocateVector2Array(std.Vector2Allocator* allocator, ulong count)
	{
		if (count > 1152921504606846975uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 16;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (Vector2*)result;
	}

	internal static unsafe tFace* AllocateFaceArray(std.FaceAllocator* allocator, ulong count)
	{
		if (count > 177372539170284150uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 104;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (tFace*)result;
	}

	internal static unsafe Vector3* AllocateVector3Array(std.Vector3Allocator* allocator, ulong count)
	{
		if (count > 768614336404564650uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 24;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (Vector3*)result;
	}

	internal static unsafe t3DObject* AllocateObjectArray(std.ObjectAllocator* allocator, ulong count)
	{
		if (count > 32476662101601323uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 568;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (t3DObject*)result;
	}

	internal static unsafe tMaterialInfo* AllocateMaterialArray(std.MaterialAllocator* allocator, ulong count)
	{
		if (count > 33177597254873294uL)
		{
			ThrowLengthError();
		}
		ulong byteCount = count * 556;
		void* result;
		if (byteCount == 0L)
		{
			result = null;
		}
		else if (byteCount >= 4096L)
		{
			result = AllocateLarge(byteCount);
		}
		else
		{
			result = @new(byteCount);
		}
		return (tMaterialInfo*)result;
	}

	/// <summary>
	/// Treats the first eight bytes as the storage pointer and calls ReleaseStorage only when it is
	/// non-zero, so an empty buffer is left alone.
	/// </summary>
	internal static unsafe void ReleaseEsBuffer(std.StdBufferEs* buffer)
	{
		ulong storage = (ulong)(*(long*)buffer);
		if (storage != 0L)
		{
			ReleaseStorage(storage);
		}
	}

	[SecuritySafeCritical]
	internal static unsafe OperationObserver GetOperationObserver(OperationObserverHandle* handle)
	{
		return (OperationObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRendererReady(RendererNative* renderer)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRendererInitialized(RendererNative* renderer)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIconLoaded(RendererNative* renderer, ResourceIcon3D* icon)
	{
		return true;
	}

	internal static unsafe DynamicIcon2D* CreateCameraIcon(RendererNative* renderer, int width, int height, CameraParameters* camera)
	{
		return null;
	}

	internal static unsafe DynamicIcon2D* CreateLabelIcon(RendererNative* renderer, char* label, char* sublabel, [MarshalAs(UnmanagedType.U1)] bool selected, int maxWidth)
	{
		return null;
	}

	/// <summary>
	/// Creates a normal GCHandle with a null target and stores it in the struct. Binding later sets
	/// the target without creating a new handle. Every allocation needs a matching Free, or the
	/// handle stays registered.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe AppReceiverHandle* AllocateAppReceiverHandle(AppReceiverHandle* handle)
	{
		*(long*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe IAutoCamCallbacks GetAutoCamCallbacksTarget(CallbacksHandle* handle)
	{
		return (IAutoCamCallbacks)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ModelWindowHandle* BindModelWindowHandle(ModelWindowHandle* handle, IModelWindow target)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Target = target;
		return handle;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe ModelWindowHandle* AllocateModelWindowHandle(ModelWindowHandle* handle)
	{
		*(long*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
		return handle;
	}

	/// <summary>
	/// Behaves the same as GetMenuProviderSecondary; both read the same slot and cast the target to
	/// IMenuProvider.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe IMenuProvider GetMenuProviderPrimary(MenuProviderHandle* handle)
	{
		return (IMenuProvider)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecuritySafeCritical]
	internal static unsafe IMenuProvider GetMenuProviderSecondary(MenuProviderHandle* handle)
	{
		return (IMenuProvider)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe MenuProviderHandle* AllocateMenuProviderHandle(MenuProviderHandle* handle)
	{
		*(long*)handle = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe RewindHistoryObserver GetRewindHistoryObserver(RewindHistoryHandle* handle)
	{
		return (RewindHistoryObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeRewindHistoryHandle(RewindHistoryHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe ShotEditor GetShotEditor(ShotEditorHandle* handle)
	{
		return (ShotEditor)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeShotEditorHandle(ShotEditorHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe void NotifyKeyPressed(SpaceMouseObserverNative* observer, Cam3DControllerKeyID key)
	{
	}

	internal static unsafe void NotifyKeyReleased(SpaceMouseObserverNative* observer, Cam3DControllerKeyID key)
	{
	}

	[SecuritySafeCritical]
	internal static unsafe SpaceMouseObserver GetSpaceMouseObserver(SpaceMouseObserverHandle* handle)
	{
		return (SpaceMouseObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeSpaceMouseObserverHandle(SpaceMouseObserverHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	internal static unsafe void NotifyStoryChanged(StoryboardObserverNative* observer, Story* story)
	{
	}

	internal static unsafe void NotifySequenceChanged(StoryboardObserverNative* observer, Sequence* sequence)
	{
	}

	internal static unsafe void NotifyShotChanged(StoryboardObserverNative* observer, ShotSpecification* shot)
	{
	}

	internal static unsafe void NotifyShotLooped(StoryboardObserverNative* observer, ShotSpecification* shot, [MarshalAs(UnmanagedType.U1)] bool looped)
	{
	}

	internal static unsafe void NotifyShotRemoved(StoryboardObserverNative* observer, ShotSpecification* shot)
	{
	}

	[SecuritySafeCritical]
	internal static unsafe StoryboardObserver GetStoryboardObserver(StoryboardObserverHandle* handle)
	{
		return (StoryboardObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeStoryboardObserverHandle(StoryboardObserverHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe SteeringWheelObserver GetSteeringWheelObserver(SteeringWheelHandle* handle)
	{
		return (SteeringWheelObserver)((GCHandle)new IntPtr(*(long*)handle)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeSteeringWheelObserverHandle(SteeringWheelHandle* handle)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)handle);
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Returns the GCHandle, boxed, that LockHandle refers to, or null when no handle has been
	/// recorded.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		if (LockHandle != null)
		{
			return GCHandle.FromIntPtr(new IntPtr(LockHandle));
		}
		return null;
	}

	/// <summary>
	/// Clears LockHandle first and then passes the new object to StoreLockObject, so the old handle
	/// value is not kept alongside the new object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void SetLockObject(object value)
	{
		LockHandle = null;
		StoreLockObject(value);
	}

	/// <summary>
	/// The module counts as initialized exactly when GetLockObject returns a non-null lock object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitialized()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// On the first call it creates the lock object and resets the count, so the count goes from 0
	/// to 1. Later calls only increment it, for example from 1 to 2, and keep the same object.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnsureInitialized()
	{
		if (!IsInitialized())
		{
			SetLockObject(new object());
			LockRefCount = 0;
		}
		LockRefCount = LockRefCount + 1;
	}

	/// <summary>
	/// Decrements the count and releases the lock object only when the count reaches zero. Going
	/// from 2 to 1 keeps the object, while going from 1 to 0 releases it. Calls must pair with
	/// EnsureInitialized.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseInitialization()
	{
		LockRefCount = LockRefCount - 1;
		if (LockRefCount == 0)
		{
			ReleaseLockObject();
		}
	}

	/// <summary>
	/// Locks on the shared object. If the object has not been created, Monitor.Enter receives null
	/// and throws ArgumentNullException, which is why TryEnterLock checks IsInitialized first.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	/// <summary>
	/// Monitor.Exit requires the calling thread to own the lock; otherwise it throws
	/// SynchronizationLockException.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Enters the lock only when the lock object exists and reports whether it did, so the caller
	/// knows whether to call TryExitLock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (IsInitialized())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsInitialized())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Always increments the reference count before checking, so each call needs a matching
	/// ReleaseInitializationCount.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeAndCheck()
	{
		EnsureInitialized();
		return IsInitialized();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseInitializationCount()
	{
		ReleaseInitialization();
	}

	/// <summary>
	/// Allocates 256 bytes of unmanaged memory, room for 32 eight-byte function pointers. It stores
	/// the encoded start pointer as both the begin and the end of the list, which marks the list as
	/// empty, and records a capacity of 32. It returns 1 on success and 0 when initialization
	/// fails.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (InitializeAndCheck())
		{
			IntPtr block = Marshal.AllocHGlobal(256);
			ExitListBegin = (delegate*<void>*)EncodePointer(block.ToPointer());
			ExitListEnd = ExitListBegin;
			ExitListSize = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Sets up the app-domain exit list the same way as _initatexit_m, but returns 1 even when
	/// InitializeAndCheck fails and no list is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		if (InitializeAndCheck())
		{
			IntPtr block = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Wraps both the first exception and the later one, so neither is lost when reporting the load
	/// failure.
	/// </summary>
	internal static void ThrowNestedModuleLoadError(Exception innerException, Exception nestedException)
	{
		throw new NativeModuleLoading.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadError(string errorMessage)
	{
		throw new NativeModuleLoading.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadError(string errorMessage, Exception innerException)
	{
		throw new NativeModuleLoading.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the shared module uninitializer, which invokes its registered handlers
	/// when the module is torn down.
	/// </summary>
	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
		NativeModuleLoading.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns false while the recorded native loader reason is 0 or 1, and true for any other
	/// value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		switch (__scrt_native_dllmain_reason)
		{
		case 0u:
		case 1u:
			return false;
		default:
			return true;
		}
	}

	/// <summary>
	/// Does not read the cookie. It keeps a boxed int alive and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int KeepAliveCookie(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true in two cases: the default domain has not yet been initialized, or native
	/// startup is allowed, has not started, and is still in the Uninitialized state.
	/// RunExitCallback clears the flags this test reads.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunNativeStartup()
	{
		return (IsDefaultDomain() && !DefaultDomainInitialized) || (IsNativeStartupAllowed() && !NativeStartupStarted && __scrt_current_native_startup_state == __scrt_native_startup_state.Uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetNativeStartupFlag()
	{
		return NativeStartupFlag;
	}

	internal static void ResetExitHookArmed()
	{
		ExitHookArmed = 0;
	}

	internal static void ResetExitHookFired()
	{
		ExitHookFired = 0;
	}

	internal static void ClearModuleFlag()
	{
		ModuleFlag = false;
	}

	/// <summary>
	/// Puts ProgressC back to NotStarted; the neighboring Reset methods do the same for their own
	/// flags.
	/// </summary>
	internal static void ResetProgressC()
	{
		ProgressC = NativeModuleLoading.Progress.NotStarted;
	}

	internal static void ResetProgressB()
	{
		ProgressB = NativeModuleLoading.Progress.NotStarted;
	}

	internal static void ResetProgressE()
	{
		ProgressE = NativeModuleLoading.Progress.NotStarted;
	}

	internal static void ResetProgressD()
	{
		ProgressD = NativeModuleLoading.Progress.NotStarted;
	}

	/// <summary>
	/// Records the failure message in the support object first and then runs the step that message
	/// describes, so a failure during that step is reported with it.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe void FailAppDomainInitialization(NativeModuleLoading.LanguageSupport* support)
	{
		WriteHandleString((HandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	/// <summary>
	/// Records the unload-registration failure message before registering OnProcessExit with the
	/// module uninitializer.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FailUnloadRegistration(NativeModuleLoading.LanguageSupport* support)
	{
		WriteHandleString((HandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializeHandler(OnProcessExit);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback, then clears DefaultDomainInitialized. Only when the native CRT was
	/// initialized does it call _cexit and reset the startup state to Uninitialized and the CRT
	/// flag. It finally clears NativeStartupStarted, so ShouldRunNativeStartup can report true
	/// again.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int RunExitCallback(void* cookie)
	{
		_exit_callback();
		DefaultDomainInitialized = false;
		if (NativeCrtInitialized)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.Uninitialized;
			NativeCrtInitialized = false;
		}
		NativeStartupStarted = false;
		return 0;
	}
}
