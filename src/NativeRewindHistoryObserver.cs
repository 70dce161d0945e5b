/*
 * Passes rewind-history notifications from the native observer on to its managed
 * RewindHistoryObserver. Each static entry point casts the AutoCam observer pointer back to this
 * struct, reads the managed object from the handle slot, and calls the matching On... method with
 * the same index or weight.
 */
using System.Runtime.InteropServices;

// The native peer of a RewindHistoryObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct NativeRewindHistoryObserver
{
	internal AutoCam.RewindHistoryObserver _native;
	internal RewindHistoryHandle _handle;

	// What the native history tells its observers, passed on to the managed one.
	private static AutoCamLink.RewindHistoryObserver Managed(AutoCam.RewindHistoryObserver* observer)
	{
		// This works only for observers laid out as this struct, because the cast relies on
		// _native sitting at offset zero with the handle slot right after it.
		return Module1.GetRewindHistoryObserver(&((NativeRewindHistoryObserver*)observer)->_handle);
	}

	internal static void ElementAdded(AutoCam.RewindHistoryObserver* observer, int index, AutoCam.CameraParameters* camera)
	{
		AutoCamLink.RewindHistoryObserver managed = Managed(observer);
		// The native camera pointer is wrapped in a new CameraParameters, with the managed
		// observer as its first argument, so each notification gives the observer its own object.
		managed.OnElementAdded(index, new AutoCamLink.CameraParameters(managed, camera, true));
	}

	internal static void ElementUpdated(AutoCam.RewindHistoryObserver* observer, int index, AutoCam.CameraParameters* camera)
	{
		AutoCamLink.RewindHistoryObserver managed = Managed(observer);
		managed.OnElementUpdated(index, new AutoCamLink.CameraParameters(managed, camera, true));
	}

	internal static void ElementWillBeRemoved(AutoCam.RewindHistoryObserver* observer, int index) => Managed(observer).OnElementWillBeRemoved(index);
	internal static void HistoryCleared(AutoCam.RewindHistoryObserver* observer) => Managed(observer).OnHistoryCleared();
	internal static void CurrentIndexChanged(AutoCam.RewindHistoryObserver* observer, int index) => Managed(observer).OnCurrentIndexChanged(index);
	internal static void TimelineOpened(AutoCam.RewindHistoryObserver* observer) => Managed(observer).OnTimelineOpened();
	internal static void TimelineSlide(AutoCam.RewindHistoryObserver* observer, int index, double weight) => Managed(observer).OnTimelineSlide(index, weight);
	internal static void TimelineClosed(AutoCam.RewindHistoryObserver* observer) => Managed(observer).OnTimelineClosed();
}
