// Stand-in for the C runtime (CRT) and the C++/CLI module startup that Module1.cs calls:
// memory, errno, the exit lists, the module lock. Each does its plain job.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal enum __scrt_native_startup_state
	{
		Uninitialized,
		Initializing,
		Initialized
	}

	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;
	internal static bool DefaultDomainInitialized;
	internal static bool NativeStartupStarted;
	internal static bool NativeStartupFlag;
	internal static bool NativeCrtInitialized;
	internal static bool ModuleFlag;
	internal static int ExitHookArmed;
	internal static int ExitHookFired;
	internal static NativeModuleLoading.Progress ProgressB, ProgressC, ProgressD, ProgressE;

	internal static delegate*<void>* ExitListBegin;
	internal static delegate*<void>* ExitListEnd;
	internal static ulong ExitListSize;
	internal static delegate*<void>* __onexitbegin_app_domain;
	internal static delegate*<void>* __onexitend_app_domain;
	internal static ulong __exit_list_size_app_domain;

	internal static void* LockHandle;
	internal static int LockRefCount;

	private static readonly int* ErrnoSlot = (int*)@new(4);

	// operator new: zeroed unmanaged memory.
	internal static void* @new(ulong size)
	{
		// C++ operator new leaves the new bytes indeterminate and throws std::bad_alloc on
		// failure; here a failure throws OutOfMemoryException from AllocHGlobal instead.
		byte* memory = (byte*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL)).ToPointer();
		for (ulong i = 0; i < size; i++)
		{
			memory[i] = 0;
		}
		return memory;
	}

	// operator delete(p, size)
	internal static void delete(void* memory, ulong size)
	{
		if (memory != null)
		{
			Marshal.FreeHGlobal(new IntPtr(memory));
		}
	}

	internal static void* AllocateLarge(ulong size) => @new(size);

	internal static void ThrowLengthError()
	{
		// The MSVC library throws std::length_error here; this stub throws a managed
		// ArgumentOutOfRangeException instead.
		throw new ArgumentOutOfRangeException("count", "vector too long");
	}

	// Copies count bytes; the two ranges may overlap.
	internal static void* memmove(void* destination, void* source, ulong count)
	{
		byte* to = (byte*)destination;
		byte* from = (byte*)source;
		if (to > from)
		{
			for (ulong i = count; i-- > 0;)
			{
				to[i] = from[i];
			}
		}
		else
		{
			for (ulong i = 0; i < count; i++)
			{
				to[i] = from[i];
			}
		}
		return destination;
	}

	/// <summary>
	/// One slot shared by the whole process, unlike the CRT's errno, which is kept per thread.
	/// </summary>
	internal static int* _errno() => ErrnoSlot;

	internal static void _invalid_parameter_noinfo()
	{
		// The CRT instead calls the invalid parameter handler, which by default ends the process;
		// this stub throws.
		throw new ArgumentException("An invalid parameter was passed to a C runtime function.");
	}

	/// <summary>
	/// Returns the pointer unchanged, unlike Windows EncodePointer, which returns an encoded value
	/// that only DecodePointer turns back.
	/// </summary>
	internal static void* EncodePointer(void* pointer) => pointer;

	internal static void GdipFree(void* memory) => delete(memory, 0);

	internal static void FreeStringData(long address) => delete((void*)address, 0);

	internal static void ThrowHResult(int hr) => Marshal.ThrowExceptionForHR(hr);

	internal static void ConstructElement(std.StdAllocatorBb* allocator, std.StdRecordArray* value)
	{
		for (int i = 0; i < 32; i++)
		{
			((byte*)value)[i] = 0;
		}
	}

	// Frees a std::vector's storage (first, last, end) and empties it.
	private static void Tidy(void** vector)
	{
		delete(vector[0], 0);
		vector[0] = vector[1] = vector[2] = null;
	}

	internal static void TidyVector2List(std.Vector2List* list) => Tidy((void**)list);
	internal static void TidyVector3List(std.Vector3List* list) => Tidy((void**)list);
	internal static void TidyFaceList(std.FaceList* list) => Tidy((void**)list);
	internal static void TidyObjectList(std.ObjectList* list) => Tidy((void**)list);
	internal static void TidyMaterialList(std.MaterialList* list) => Tidy((void**)list);
	internal static void TidyIntList(std.IntList* list) => Tidy((void**)list);
	internal static void ReleaseStorage(ulong address) => delete((void*)address, 0);

	// atexit for managed code: records the callback at the end of the exit list.
	internal static int _atexit_m(delegate*<void> callback)
	{
		if (ExitListBegin == null && _initatexit_m() == 0)
		{
			return -1;
		}
		ulong count = (ulong)(ExitListEnd - ExitListBegin);
		if (count == ExitListSize)
		{
			var grown = (delegate*<void>*)@new(count * 2 * 8);
			memmove(grown, ExitListBegin, count * 8);
			Marshal.FreeHGlobal(new IntPtr(ExitListBegin));
			ExitListBegin = grown;
			ExitListEnd = grown + count;
			ExitListSize = count * 2;
		}
		*ExitListEnd++ = callback;
		return 0;
	}

	private static void RunExitList(delegate*<void>* begin, delegate*<void>* end)
	{
		while (end > begin)
		{
			(*--end)();
		}
	}

	internal static void _exit_callback()
	{
		RunExitList(ExitListBegin, ExitListEnd);
		ExitListEnd = ExitListBegin;
	}

	internal static void _app_exit_callback()
	{
		RunExitList(__onexitbegin_app_domain, __onexitend_app_domain);
		__onexitend_app_domain = __onexitbegin_app_domain;
	}

	// The native C termination: the stand-in has no native atexit table of its own.
	internal static void _cexit()
	{
	}

	internal static void OnProcessExit(object source, EventArgs arguments) => _app_exit_callback();

	// The static ATL string manager and the globals whose destructors these are do not exist here.
	internal static void InitializeStringMgr()
	{
	}

	internal static void ExitCallbackA()
	{
	}

	internal static void ExitCallbackB()
	{
	}

	internal static void ExitCallbackC()
	{
	}

	internal static void ExitCallbackD()
	{
	}

	internal static bool IsDefaultDomain() => AppDomain.CurrentDomain.IsDefaultAppDomain();

	internal static bool IsNativeStartupAllowed() => !NativeStartupFlag;

	internal static void InitializeDefaultDomain() => DefaultDomainInitialized = true;

	internal static void WriteHandleString(HandleSlot* slot, string text)
	{
		*(long*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(text)).ToInt64();
	}

	// The module lock: a GCHandle to a lock object.
	internal static void StoreLockObject(object value)
	{
		LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object GetLockObject()
	{
		return LockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target;
	}

	internal static void ReleaseLockObject()
	{
		if (LockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
			LockHandle = null;
		}
	}
}
