/*
 * Tests the storyboard owned by a ViewManager built over a TestHost. A storyboard observer and a
 * CameraOps subclass write to one shared log, so notifications and shot begin and end calls are
 * checked in their combined order. The Board fixture wires the host, operations, manager and
 * observer together and creates shots from a chosen host camera. The Editor subclass of ShotEditor
 * shows which protected hooks the storyboard calls. The tests cover managing shots, sequences,
 * thumbnails and the panel, immediate and timed playback, pausing, empty content and shot editing
 * with walk recording, and two of them wait on real time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using AutoCamLink;
using Xunit;

namespace ACLink.Tests
{
	public class StoryboardTests
	{
		// Writes down what the storyboard tells it, and the CameraOps' shot brackets, in one log.
		private sealed class Recorder : StoryboardObserver
		{
			private readonly List<string> _log;
			internal Recorder(List<string> log) { _log = log; }
			internal Storyboard Board => Storyboard_P;
			public override void OnOpened(Storyboard.eMode_t mode) => _log.Add("opened " + mode);
			public override void OnClosed() => _log.Add("closed");
			public override void OnModeChanged(Storyboard.eMode_t mode) => _log.Add("mode " + mode);
			public override void OnPartClicked(eStoryboardPart_t part) { }
			public override void OnShotCreated() => _log.Add("created");
			/// <summary>
			/// IsPlayingBack is logged with each playback notice to show it is already true when
			/// the observer is told.
			/// </summary>
			public override void OnPlaybackStory(Story story) => _log.Add("story " + story.SequenceCount + " " + Board.IsPlayingBack);
			public override void OnPlaybackSequence(Sequence sequence) => _log.Add(sequence.Name);
			public override void OnPlaybackSingleShot(ShotSpecification shot) => _log.Add("single " + shot.Name + " " + Board.IsPlayingBack);
			/// <summary>
			/// Logs both the looped flag and IsPreviewing as seen during the notice.
			/// </summary>
			public override void OnPreviewShot(ShotSpecification shot, bool looped) => _log.Add("preview " + shot.Name + " " + looped + " " + Board.IsPreviewing);
			public override void OnTargetShot(ShotSpecification shot) => _log.Add("target " + shot.Name);
			public override void OnPlaybackStopped() => _log.Add("stopped");
			public override void OnPlaybackResumed() => _log.Add("resumed");
		}

		private sealed class Ops : CameraOps
		{
			private readonly List<string> _log;
			private readonly ICamera _camera;
			internal readonly List<double> Ended = new List<double>(); // the host's eye x at each shot's end
			internal Ops(ICamera camera, List<string> log) : base(camera) { _log = log; _camera = camera; }
			public override void OnBeginShot() => _log.Add("begin");
			/// <summary>
			/// Reads the host camera at the moment a shot ends, and the timed tests compare these
			/// values with the shots' eye x.
			/// </summary>
			public override void OnEndShot() { _log.Add("end"); Ended.Add(_camera.GetCamera().eye.X); }
		}

		// A host's view manager over logging CameraOps, its storyboard with one sequence, and an observer.
		private sealed class Board : IDisposable
		{
			internal readonly List<string> Log = new List<string>();
			internal readonly TestHost Host = new TestHost();
			internal readonly Ops Ops;
			internal readonly ViewManager Manager;
			internal readonly Storyboard Storyboard;
			internal readonly Recorder Observer;
			internal readonly Sequence Sequence = new Sequence();

			internal Board()
			{
				Ops = new Ops(Host, Log);
				// The manager is built over these logging operations, so every shot begin and end
				// lands in Log.
				Manager = new ViewManager(Ops, Host.Renderer);
				Storyboard = Manager.Storyboard_P;
				// Gives the story its first sequence, which Shot uses when no sequence is passed.
				Storyboard.Story_P.AddSequence(Sequence);
				Observer = new Recorder(Log);
				Assert.True(Storyboard.AddObserver(Observer));
			}

			internal ShotSpecification Shot(double eyeX, Sequence sequence = null)
			{
				// The host camera is set first because CreateShot takes the new shot's camera from
				// the host, as the eye x checks show.
				Host.SetCamera(TestHost.CameraAt(eyeX, 0, 0));
				return Storyboard.CreateShot(sequence ?? Sequence);
			}

			public void Dispose()
			{
				// Disposes in the reverse of creation order: observer, manager, operations, then
				// host.
				Observer.Dispose();
				Manager.Dispose();
				Ops.Dispose();
				Host.Dispose();
			}
		}

		// Opens dialogs and shows what the storyboard tells it; its values are a duration.
		private sealed class Editor : ShotEditor
		{
			internal readonly List<string> Log = new List<string>();
			internal double Duration;
			private bool _visible;
			/// <summary>
			/// Logs each show or hide and always reports success.
			/// </summary>
			protected override bool SetVisible(bool visible) { _visible = visible; Log.Add("visible " + visible); return true; }
			protected override bool UpdateData(bool save)
			{
				// With save the editor's Duration is written into the shot; otherwise the shot's
				// duration is loaded into Duration.
				if (save) GetShot().Duration = Duration; else Duration = GetShot().Duration;
				return true;
			}
			public override bool Visible => _visible;
			/// <summary>
			/// Setter-only overrides, so the storyboard's changes show up only as log entries.
			/// </summary>
			public override bool IsPreviewing { set => Log.Add("previewing " + value); }
			public override bool IsRecordingWalk { set => Log.Add("recording " + value); }
			internal string SequenceName => Sequence_P.Name;
			/// <summary>
			/// These wrappers expose the protected ShotEditor calls to the tests.
			/// </summary>
			internal void Preview() => PreviewShot(false);
			internal void TakeHostCamera() => ResetCamera();
			internal bool Reset() => ResetParameters();
			internal bool CanRecord => CanRecordWalk();
			internal void Record() => RecordWalk();
			internal bool Recording => GetIsRecordingWalk();
			internal void Cancel() => CancelRecordWalk();
		}

		[Fact]
		public void HostManagesTheStoryShotsAndPanel()
		{
			using (var b = new Board())
			{
				Storyboard sb = b.Storyboard;
				// AutoCam_P hands back the very CameraOps the manager was built with.
				Assert.Same(b.Ops, sb.AutoCam_P);
				// Board already registered this observer, so the second add is refused.
				Assert.False(sb.AddObserver(b.Observer));
				Assert.Equal(1u, b.Observer.Board.Story_P.SequenceCount);
				var second = new Sequence();
				sb.Story_P.AddSequence(second);
				// s1 and s2 go into the first sequence and s3 into second, each taking the host
				// eye x that Shot sets.
				ShotSpecification s1 = b.Shot(4), s2 = b.Shot(5), s3 = b.Shot(6, second);
				Assert.Equal(4, s1.CameraParameters_P.eye.X);
				Assert.Equal("Sequence 2", sb.GetSequenceForShot(s3).Name);

				// Moving s2 to s1's place makes it Shot 1.
				sb.MoveShot(s2, s1);
				Assert.Equal("Shot 1", s2.Name);
				sb.MoveShot(s1, s3); // into the other sequence
				Assert.Equal("Sequence 2", sb.GetSequenceForShot(s1).Name);
				// That leaves s2 alone in the first sequence, with s1 and s3 in the second.
				Assert.Equal(new[] { 1u, 2u }, new[] { b.Sequence.ShotCount, second.ShotCount });
				sb.DeleteShot(s3);
				Assert.Equal(1u, second.ShotCount);
				// Moving second before the first sequence renames it Sequence 1.
				sb.MoveSequence(second, b.Sequence);
				Assert.Equal("Sequence 1", second.Name);

				s1.Duration = 9;
				Assert.True(sb.ResetShotToDefaults(s1));
				// The reset duration equals that of a freshly constructed shot.
				Assert.Equal(new ShotSpecification().Duration, s1.Duration);

				// Only s1's thumbnail is sized; after the refresh it keeps width 10, while s2's
				// untouched thumbnail stays at width 0.
				sb.GetThumbnail(s1).SetSize(10, 20);
				sb.RefreshThumbnail(second, s1);
				Assert.Equal(10, sb.GetThumbnail(s1).Width);
				Assert.Equal(0, sb.GetThumbnail(s2).Width);

				// The panel sits at 0, 500 in an 800 by 600 viewport. The mouse at 10, 550 counts
				// as inside only once the panel is visible, and at y 100 it is outside.
				sb.SetViewportSize(800, 600);
				sb.SetPosition(0, 500);
				b.Host.MouseX = 10;
				b.Host.MouseY = 550;
				Assert.False(sb.IsMouseInRegion);
				sb.Visible = true;
				// A repeated show sends no second opened notice.
				sb.Visible = true;
				Assert.True(sb.IsMouseInRegion);
				b.Host.MouseY = 100;
				Assert.False(sb.IsMouseInRegion);
				Assert.Equal("", sb.Tooltip);
				sb.Mode = Storyboard.eMode_t.Presentation;
				sb.Visible = false;
				Assert.Equal(Storyboard.eMode_t.Presentation, sb.Mode);
				// The log holds only the three creations, one opened, the mode change and the
				// close. The mode survives hiding.
				Assert.Equal(new[] { "created", "created", "created", "opened Authoring", "mode Presentation", "closed" }, b.Log);

				sb.RemoveObserver(b.Observer);
				b.Shot(1);
				// Once removed, the observer misses the fourth creation, so the log stays at six
				// entries.
				Assert.Equal(6, b.Log.Count);

				var mine = new Story();
				mine.AddSequence(new Sequence());
				// The assigned story replaces the storyboard's own, and ResetToEmptyStory then
				// leaves an empty one.
				sb.Story_P = mine;
				Assert.Equal(1u, sb.Story_P.SequenceCount);
				sb.ResetToEmptyStory();
				Assert.True(sb.Story_P.IsEmpty);
			}
		}

		[Fact]
		public void PlayingPutsEachShotsCameraOnTheHostAndTellsObservers()
		{
			using (var b = new Board())
			{
				Storyboard sb = b.Storyboard;
				ShotSpecification s1 = b.Shot(1), s2 = b.Shot(2);
				// Clearing drops the two creation notices, so the log starts at playback.
				b.Log.Clear();

				// PlaybackStory begins the first shot at once, putting eye x 1 on the host.
				Assert.True(sb.PlaybackStory(sb.Story_P));
				Assert.True(sb.IsPlayingBack);
				Assert.Equal(1, b.Host.Camera.eye.X);
				// Resume fails while playback runs. A pause succeeds only once, and the paused
				// playback then resumes, which logs "resumed".
				Assert.False(sb.ResumePlayback());
				Assert.True(sb.PausePlayback());
				Assert.False(sb.PausePlayback());
				Assert.True(sb.ResumePlayback());
				// Starting a single shot during the story ends the running shot first, so the log
				// shows end before begin.
				Assert.True(sb.PlaybackSingleShot(s2));
				Assert.Equal(2, b.Host.Camera.eye.X);
				Assert.True(sb.StopPlayback());
				Assert.False(sb.IsPlayingBack);
				// The second stop has nothing left to stop.
				Assert.False(sb.StopPlayback());

				// A looped preview counts as previewing but not as playing back.
				Assert.True(sb.PreviewShot(s1, true));
				Assert.True(sb.IsPreviewing);
				Assert.False(sb.IsPlayingBack);
				Assert.True(sb.StopPlayback());
				Assert.False(sb.IsPreviewing);

				// TargetShot puts the shot's camera on the host and logs target before a begin and
				// end pair.
				Assert.True(sb.TargetShot(s2));
				Assert.Equal(2, b.Host.Camera.eye.X);
				Assert.True(sb.PlaybackSequence(b.Sequence));
				Assert.True(sb.TargetSequence(b.Sequence));
				// Targeting the sequence targets its first shot, leaving eye x 1 on the host.
				Assert.Equal(1, b.Host.Camera.eye.X);
				Assert.Equal(new[]
				{
					"begin", "story 1 True", "resumed", "end", "begin", "single Shot 2 True", "end", "stopped",
					"begin", "preview Shot 1 True True", "end", "stopped", "target Shot 2", "begin", "end",
					"begin", "Sequence 1", "target Shot 1", "begin", "end",
				}, b.Log);
			}
		}

		// Shots in two sequences with an empty one between them, each taken from eye x 1, 2, 3.
		private static void ThreeShots(Board b, double duration)
		{
			// This empty sequence sits between the first and second sequences, and playback must
			// pass over it.
			b.Storyboard.Story_P.AddSequence(new Sequence());
			var second = new Sequence();
			b.Storyboard.Story_P.AddSequence(second);
			foreach (ShotSpecification shot in new[] { b.Shot(1), b.Shot(2), b.Shot(3, second) })
			{
				shot.Duration = duration;
			}
			// The log is cleared so the tests see only playback.
			b.Log.Clear();
		}

		[Fact]
		public void AStoryPlaysItsShotsInTimeAndStopsByItself()
		{
			using (var b = new Board())
			{
				ThreeShots(b, 0.05);
				Assert.True(b.Storyboard.PlaybackStory(b.Storyboard.Story_P));
				// At 0.05 seconds a shot, the story ends well within the ten-second limit, polled
				// every 10 ms.
				var clock = Stopwatch.StartNew();
				while (b.Storyboard.IsPlayingBack && clock.Elapsed.TotalSeconds < 10)
				{
					Thread.Sleep(10);
				}
				// Each shot ended with its own camera on the host. "story 3" counts the empty
				// sequence, which adds no entries.
				Assert.Equal(new double[] { 1, 2, 3 }, b.Ops.Ended);
				Assert.Equal(new[] { "begin", "story 3 True", "end", "begin", "end", "begin", "end", "stopped" }, b.Log);
			}
		}

		[Fact]
		public void PausedPlaybackHoldsItsClock()
		{
			using (var b = new Board())
			{
				// Three shots of 0.3 seconds take 0.9 seconds in all. After a 1.5 second pause the
				// first shot is still on the host, and 1.5 seconds after resuming all three have
				// ended.
				ThreeShots(b, 0.3);
				Assert.True(b.Storyboard.PlaybackStory(b.Storyboard.Story_P));
				Assert.True(b.Storyboard.PausePlayback());
				Thread.Sleep(1500);
				Assert.True(b.Storyboard.IsPlayingBack);
				Assert.Equal(1, b.Host.Camera.eye.X);
				Assert.True(b.Storyboard.ResumePlayback());
				Thread.Sleep(1500);
				Assert.False(b.Storyboard.IsPlayingBack);
				Assert.Equal(new double[] { 1, 2, 3 }, b.Ops.Ended);
			}
		}

		[Fact]
		public void EmptyContentDoesNotPlayAndTellsNobody()
		{
			using (var b = new Board())
			{
				Storyboard sb = b.Storyboard;
				// With no shots, every play and target call fails, nothing is logged and the host
				// keeps eye x 3.
				b.Host.SetCamera(TestHost.CameraAt(3, 0, 0));
				Assert.False(sb.PlaybackSequence(b.Sequence));
				Assert.False(sb.PlaybackStory(sb.Story_P));
				Assert.False(sb.TargetSequence(b.Sequence));
				Assert.False(sb.IsPlayingBack);
				Assert.False(sb.PausePlayback());
				Assert.Empty(b.Log);
				Assert.Equal(3, b.Host.Camera.eye.X);
			}
		}

		[Fact]
		public void EditorLoadsSavesAndRecordsTheShot()
		{
			using (var b = new Board())
			using (var editor = new Editor())
			{
				Storyboard sb = b.Storyboard;
				ShotSpecification shot = b.Shot(1);
				shot.Duration = 5;
				editor.SetStoryboard(sb);
				// EditShot shows the editor and loads the shot's duration 5 into it through
				// UpdateData.
				sb.EditShot(shot);
				Assert.True(editor.Visible);
				Assert.Equal(5, editor.Duration);
				Assert.Equal("Shot 1", editor.GetShot().Name);
				Assert.Equal("Shot 1", sb.GetShotInShotEditor().Name);
				Assert.Equal("Sequence 1", editor.SequenceName);

				editor.Duration = 8;
				// SaveChanges writes the editor's 8 back into the shot.
				editor.SaveChanges();
				Assert.Equal(8, shot.Duration);
				b.Host.SetCamera(TestHost.CameraAt(6, 0, 0));
				// ResetCamera copies the host's current camera, eye x 6, into the shot.
				editor.TakeHostCamera();
				Assert.Equal(6, shot.CameraParameters_P.eye.X);
				Assert.True(editor.Reset());
				Assert.Equal(new ShotSpecification().Duration, shot.Duration);

				// A preview started from the editor is a storyboard preview, reported to the
				// editor as previewing True and, once stopped, False.
				editor.Preview();
				Assert.True(sb.IsPreviewing);
				sb.StopPlayback();

				// Only a recorded shot records a walk, from the host's camera.
				Assert.False(editor.CanRecord);
				Assert.False(sb.BeginRecordWalk());
				shot.ShotType = ShotSpecification.eShotType_t.Recorded;
				Assert.True(sb.CanRecordWalk);
				// Recording starts with one element taken from the host camera at eye x 6.
				editor.Record();
				Assert.True(sb.IsRecordingWalk);
				Assert.True(editor.Recording);
				Assert.Equal(6, Assert.Single(shot.RecordedElements).camera.eye.X);
				// Cancelling discards the walk, and a second cancel finds nothing to cancel.
				editor.Cancel();
				Assert.False(sb.IsRecordingWalk);
				Assert.Empty(shot.RecordedElements);
				Assert.False(sb.CancelRecordWalk());

				// Loading another shot ends the walk recorded into this one, and leaves the other's.
				ShotSpecification other = b.Shot(2);
				// other gets its own element so the test can see it kept.
				other.AddRecordedElement(TestHost.CameraAt(7, 0, 0), 0);
				editor.Record();
				sb.EditShot(other);
				Assert.False(sb.IsRecordingWalk);
				Assert.Empty(shot.RecordedElements);
				Assert.Single(other.RecordedElements);
				sb.EditShot(shot);

				sb.CloseShotEditor();
				Assert.False(editor.Visible);
				// Each EditShot logs "visible True" even while the editor is already shown, and
				// closing logs "visible False".
				Assert.Equal(new[] { "visible True", "previewing True", "previewing False", "recording True", "recording False", "recording True", "recording False", "visible True", "visible True", "visible False" }, editor.Log);
			}
		}
	}
}
