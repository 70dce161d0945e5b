/*
 * Tests the rewind history through its public calls and a recording observer, checking both the
 * values returned and the exact order of notifications. Each test builds a history in one of two
 * ways: standalone and pointed at a TestHost's camera operations through SetAutoCam, or taken from
 * the host's view manager. It then adds cameras that differ only in eye x and compares the
 * observer's log with an expected list of strings. The tests cover observer registration, removal
 * and disposal, element records, the timeline slide and out-of-range indices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AutoCamLink;
using Xunit;

namespace ACLink.Tests
{
	public class RewindHistoryTests
	{
		// Writes down what the history tells it, with the eye x of the cameras it is given.
		private sealed class Recorder : RewindHistoryObserver
		{
			internal readonly List<string> Log = new List<string>();
			public override void OnCurrentIndexChanged(int index) => Log.Add("current " + index);
			public override void OnElementAdded(int index, CameraParameters camera) => Log.Add("added " + index + " " + camera.eye.X);
			public override void OnElementUpdated(int index, CameraParameters camera) => Log.Add("updated " + index + " " + camera.eye.X);
			public override void OnElementWillBeRemoved(int index) => Log.Add("removing " + index);
			public override void OnHistoryCleared() => Log.Add("cleared");
			public override void OnTimelineClosed() => Log.Add("closed");
			public override void OnTimelineOpened() => Log.Add("opened");
			/// <summary>
			/// The weight is rounded to three places so the log can be compared as text, for
			/// example "slide 1 0.7".
			/// </summary>
			public override void OnTimelineSlide(int index, double weight) => Log.Add("slide " + index + " " + Math.Round(weight, 3));
		}

		/// <summary>
		/// Fails the test when GetElementCamera answers false, so callers can read an element's eye
		/// x directly.
		/// </summary>
		private static double EyeX(RewindHistory history, int index)
		{
			var camera = new CameraParameters();
			Assert.True(history.GetElementCamera(index, camera));
			return camera.eye.X;
		}

		[Fact]
		public void GoingBackPutsThePreviousCameraOnTheHost()
		{
			using (var host = new TestHost())
			using (var history = new RewindHistory())
			using (var observer = new Recorder())
			{
				// Without SetAutoCam this standalone history has no host camera to move, and the
				// host.Camera check after the step back depends on it.
				history.SetAutoCam(host.Ops);
				Assert.True(history.AddObserver(observer));
				// The second add of the same observer is refused, so the observer is notified only
				// once per event.
				Assert.False(history.AddObserver(observer));
				var first = TestHost.CameraAt(1, 0, 0);
				// AddHistoryElement returns the new count (1, 2, 3), while observers are told
				// zero-based indices.
				Assert.Equal(1, history.AddHistoryElement(first));
				Assert.Equal(2, history.AddHistoryElement(TestHost.CameraAt(2, 0, 0)));
				Assert.Equal(3, history.AddHistoryElement(TestHost.CameraAt(3, 0, 0)));
				first.eye.X = 9; // the history holds copies
				Assert.Equal(1, EyeX(history, 0));

				var transition = new CameraParameters();
				// With eyes 1, 2, 3 and the current index at 2, the transition camera sits at 2.5,
				// halfway between the last two elements.
				Assert.True(history.GetTransitionCamera(transition));
				Assert.Equal(2.5, transition.eye.X);

				// Stepping back moves the current index from 2 to 1 and puts that element's eye x
				// 2 on the host.
				Assert.True(history.ShiftBackOneElement());
				Assert.Equal(1, history.GetCurrentElementIndex());
				Assert.Equal(2, host.Camera.eye.X);
				// Each add is reported as added then current, and the step back adds only "current
				// 1".
				Assert.Equal(new[] { "added 0 1", "current 0", "added 1 2", "current 1", "added 2 3", "current 2", "current 1" }, observer.Log);

				history.RemoveObserver(observer);
				history.ShiftBackOneElement();
				// After RemoveObserver the step back still runs, but the log stays at its seven
				// entries.
				Assert.Equal(7, observer.Log.Count);
			}
		}

		[Fact]
		public void ADisposedObserverLeavesItsHistory()
		{
			using (var host = new TestHost())
			using (var kept = new Recorder())
			{
				// This history belongs to the host's view manager, so it is reached through
				// RewindHistory_P and is not disposed here.
				RewindHistory history = host.Manager.RewindHistory_P;
				var disposed = new Recorder();
				history.AddObserver(kept);
				history.AddObserver(disposed);
				// Disposing a registered observer takes it out of the history, so only kept logs
				// the two adds.
				disposed.Dispose();
				history.AddHistoryElement(TestHost.CameraAt(1, 0, 0));
				history.AddHistoryElement(TestHost.CameraAt(2, 0, 0));
				Assert.Equal(new[] { "added 0 1", "current 0", "added 1 2", "current 1" }, kept.Log);
				Assert.Empty(disposed.Log);
			}
		}

		[Fact]
		public void RecordOpensWithAnElementAndCloses()
		{
			using (var history = new RewindHistory())
			using (var observer = new Recorder())
			{
				history.AddObserver(observer);
				// No record open: nothing written.
				Assert.False(history.AddElementSubrecord(TestHost.CameraAt(8, 0, 0)));
				Assert.False(history.UpdateLastElement(TestHost.CameraAt(8, 0, 0)));
				Assert.False(history.UpdateCurrentElement(TestHost.CameraAt(8, 0, 0)));
				Assert.False(history.EndElementRecord(TestHost.CameraAt(8, 0, 0)));
				// None of the four refused calls created an element.
				Assert.Equal(0, history.ElementCount);

				// BeginElementRecord adds its camera as element 0 and makes it current.
				Assert.True(history.BeginElementRecord(TestHost.CameraAt(1, 0, 0)));
				// The subrecord goes before the current element and is the one recorded.
				Assert.True(history.AddElementSubrecord(TestHost.CameraAt(2, 0, 0)));
				// Trace: the subrecord went in at index 0 and pushed the begun camera (eye 1) to
				// index 1. No current event was sent, so current stays 0 and now names the
				// subrecord. UpdateLastElement replaces index 1 with eye 5.
				Assert.True(history.UpdateLastElement(TestHost.CameraAt(5, 0, 0)));
				// UpdateCurrentElement and EndElementRecord both write index 0, and
				// EndElementRecord's eye 3 is the value kept.
				Assert.True(history.UpdateCurrentElement(TestHost.CameraAt(4, 0, 0)));
				Assert.True(history.EndElementRecord(TestHost.CameraAt(3, 0, 0)));
				// A second end finds no open record.
				Assert.False(history.EndElementRecord(TestHost.CameraAt(8, 0, 0)));

				Assert.Equal(2, history.ElementCount);
				Assert.Equal(3, EyeX(history, 0));
				Assert.Equal(5, EyeX(history, 1));
				Assert.Equal(new[] { "added 0 1", "current 0", "added 0 2", "updated 1 5", "updated 0 4", "updated 0 3" }, observer.Log);
			}
		}

		[Fact]
		public void TimelineSlidePicksTheElementUnderThePoint()
		{
			using (var host = new TestHost())
			using (var observer = new Recorder())
			{
				RewindHistory history = host.Manager.RewindHistory_P;
				// A thumbnail 40 wide plus a gap of 10 puts neighbouring elements 50 apart: at
				// 200, 250 and 300 for the opening point used below.
				history.ThumbnailSize = 40;
				history.ThumbnailGapSize = 10;
				for (int x = 1; x <= 3; x++)
				{
					history.AddHistoryElement(TestHost.CameraAt(x, 0, 0));
				}
				// The observer is added after the three elements, so its log starts with the
				// timeline events.
				history.AddObserver(observer);

				// The current (last) element sits under the opening point, the others 50 apart.
				history.OpenTimeline(new Point(300, 20), host.Camera);
				Assert.True(history.IsTimelineOpen);
				// The point 260 falls on element 1, which becomes current and puts its eye x 2 on
				// the host.
				history.SlideTimeline(new Point(260, 20));
				Assert.Equal(1, history.GetCurrentElementIndex());
				Assert.Equal(2, host.Camera.eye.X);
				var between = new CameraParameters();
				// The eye x 1.7 lies between the eyes of elements 0 and 1 and goes with the "slide
				// 1 0.7" entry checked below.
				Assert.True(history.GetInterpolatedCamera(between));
				Assert.Equal(1.7, between.eye.X, 6);

				// Past either end: the end element.
				history.SlideTimeline(new Point(0, 20));
				Assert.Equal(0, history.GetCurrentElementIndex());
				// Each slide that changes the element logs current and then slide, so after
				// "opened" the slides land at entries 2, 4 and 6.
				Assert.Equal("slide 0 0", observer.Log[4]);
				history.SlideTimeline(new Point(1000, 20));
				Assert.Equal(2, history.GetCurrentElementIndex());
				Assert.Equal(3, host.Camera.eye.X);
				Assert.Equal("slide 2 1", observer.Log[6]);
				Assert.True(history.GetInterpolatedCamera(between));
				// Past the right end the weight is 1, and the interpolated eye stays between the
				// last two elements.
				Assert.InRange(between.eye.X, 2, 3);

				history.CloseTimeline(new Point(1000, 20));
				Assert.False(history.IsTimelineOpen);
				// Once the timeline is closed a slide moves nothing, and the current index stays
				// 2.
				history.SlideTimeline(new Point(200, 20));
				Assert.Equal(2, history.GetCurrentElementIndex());
				Assert.Equal("opened", observer.Log[0]);
				Assert.Equal("slide 1 0.7", observer.Log[2]);
				Assert.Equal("closed", observer.Log[observer.Log.Count - 1]);
			}
		}

		[Fact]
		public void OutOfRangeAnswersFalseAndLeavesTheHostCamera()
		{
			using (var host = new TestHost())
			using (var history = new RewindHistory())
			using (var observer = new Recorder())
			{
				history.SetAutoCam(host.Ops);
				var camera = new CameraParameters();
				// On an empty history every query answers false, the current index is -1 and
				// removing one element removes none.
				Assert.True(history.IsTimelineEmpty);
				Assert.Equal(-1, history.GetCurrentElementIndex());
				Assert.False(history.GetElementCamera(0, camera));
				Assert.False(history.GetTransitionCamera(camera));
				Assert.False(history.ShiftBackOneElement());
				Assert.False(history.SetCurrentElementIndex(0));
				// RemoveHistoryElements answers the number of elements left: 0 here, and 1 below
				// after two of three are removed.
				Assert.Equal(0, history.RemoveHistoryElements(1));

				history.AddHistoryElement(TestHost.CameraAt(1, 0, 0));
				history.AddHistoryElement(TestHost.CameraAt(2, 0, 0));
				history.AddHistoryElement(TestHost.CameraAt(3, 0, 0));
				// The host is moved to eye x 7 so that failed index changes can be seen not to
				// touch it. Index 2 is already current, and 3 and -1 are out of range.
				host.SetCamera(TestHost.CameraAt(7, 0, 0));
				Assert.False(history.SetCurrentElementIndex(2)); // unchanged
				Assert.False(history.SetCurrentElementIndex(3));
				Assert.False(history.SetCurrentElementIndex(-1));
				Assert.False(history.GetElementCamera(3, camera));
				Assert.Equal(7, host.Camera.eye.X);

				// Removing the most recent elements moves the current index back in range.
				history.AddObserver(observer);
				// Removal runs from the newest element down, each announced before it goes. Only
				// then is the current index, moved back to 0, reported.
				Assert.Equal(1, history.RemoveHistoryElements(2));
				Assert.Equal(0, history.GetCurrentElementIndex());
				// With one element left there is no transition camera.
				Assert.False(history.GetTransitionCamera(camera));
				history.ClearHistory();
				Assert.True(history.IsTimelineEmpty);
				Assert.Equal(new[] { "removing 2", "removing 1", "current 0", "cleared" }, observer.Log);
			}
		}
	}
}
