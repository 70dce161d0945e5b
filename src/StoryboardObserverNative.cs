/*
 * Forwards each storyboard notification from the engine to the managed StoryboardObserver behind a
 * native observer. The engine's observer pointer is cast to this peer, whose handle leads to the
 * managed object. Mode arguments are cast to Storyboard.eMode_t by number, and story, sequence and
 * shot pointers are wrapped in new managed objects that carry the observer.
 */
using System.Runtime.InteropServices;
using AutoCamLink;

// The native peer of a StoryboardObserver: the AutoCam object first, then a handle to the managed object.
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct StoryboardObserverNative
{
	/// <summary>
	/// Must stay the first field, because the casts in Managed treat a pointer to it as a pointer
	/// to the whole peer.
	/// </summary>
	internal AutoCam.StoryboardObserver _native;
	internal StoryboardObserverHandle _handle;

	// The storyboard tells its observers through these: each calls the managed observer.
	private static StoryboardObserver Managed(AutoCam.StoryboardObserver* observer)
	{
		// Reads the GCHandle stored in _handle to reach the managed observer.
		return Module1.GetStoryboardObserver(&((StoryboardObserverNative*)observer)->_handle);
	}

	internal static void OnOpened(AutoCam.StoryboardObserver* observer, AutoCam.Storyboard.Mode mode)
	{
		// The cast keeps the number, so eMode_t must list the modes in the engine's order.
		Managed(observer).OnOpened((Storyboard.eMode_t)mode);
	}

	internal static void OnClosed(AutoCam.StoryboardObserver* observer)
	{
		Managed(observer).OnClosed();
	}

	internal static void OnModeChanged(AutoCam.StoryboardObserver* observer, AutoCam.Storyboard.Mode mode)
	{
		Managed(observer).OnModeChanged((Storyboard.eMode_t)mode);
	}

	internal static void OnShotCreated(AutoCam.StoryboardObserver* observer)
	{
		Managed(observer).OnShotCreated();
	}

	internal static void OnPlaybackStory(AutoCam.StoryboardObserver* observer, AutoCam.Story* story)
	{
		StoryboardObserver managed = Managed(observer);
		// Each call makes a new wrapper, so two notifications for one story give two distinct
		// managed objects.
		managed.OnPlaybackStory(new Story(managed, story));
	}

	internal static void OnPlaybackSequence(AutoCam.StoryboardObserver* observer, AutoCam.Sequence* sequence)
	{
		StoryboardObserver managed = Managed(observer);
		managed.OnPlaybackSequence(new Sequence(managed, sequence));
	}

	internal static void OnPlaybackSingleShot(AutoCam.StoryboardObserver* observer, AutoCam.ShotSpecification* shot)
	{
		StoryboardObserver managed = Managed(observer);
		managed.OnPlaybackSingleShot(new ShotSpecification(managed, shot));
	}

	internal static void OnPreviewShot(AutoCam.StoryboardObserver* observer, AutoCam.ShotSpecification* shot, bool looped)
	{
		StoryboardObserver managed = Managed(observer);
		managed.OnPreviewShot(new ShotSpecification(managed, shot), looped);
	}

	internal static void OnTargetShot(AutoCam.StoryboardObserver* observer, AutoCam.ShotSpecification* shot)
	{
		StoryboardObserver managed = Managed(observer);
		managed.OnTargetShot(new ShotSpecification(managed, shot));
	}

	internal static void OnPlaybackStopped(AutoCam.StoryboardObserver* observer)
	{
		Managed(observer).OnPlaybackStopped();
	}

	internal static void OnPlaybackResumed(AutoCam.StoryboardObserver* observer)
	{
		Managed(observer).OnPlaybackResumed();
	}
}
