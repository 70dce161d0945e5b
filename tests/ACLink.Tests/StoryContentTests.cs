/*
 * Checks the story content model on its own: a Story holds Sequences, and a Sequence holds
 * ShotSpecifications. Adding, inserting, moving, deleting and removing must keep the order and
 * rename each item by its place, as in Sequence 2 or Shot 1. A shot must keep its parameters, its
 * camera and a copy of its recorded walk. BeginShot must call the given CameraOps and put the
 * shot's camera on the host.
 */
using System.Linq;
using AutoCamLink;
using Xunit;

namespace ACLink.Tests
{
	public class StoryContentTests
	{
		// Tells the CameraOps' shot brackets apart.
		private sealed class CountingOps : CameraOps
		{
			/// <summary>
			/// The number of OnBeginShot calls.
			/// </summary>
			internal int Begun;
			internal CountingOps(ICamera camera) : base(camera) { }
			public override void OnBeginShot() => Begun++;
		}

		/// <summary>
		/// Builds a sequence with one shot per duration, in the order given, so shots can be told
		/// apart by duration.
		/// </summary>
		private static Sequence WithShots(params double[] durations)
		{
			var sequence = new Sequence();
			foreach (double duration in durations)
			{
				sequence.AddShot(new ShotSpecification { Duration = duration });
			}
			return sequence;
		}

		// The shot counts of the story's sequences, in order.
		private static string Order(Story story) =>
			string.Join(",", Enumerable.Range(0, (int)story.SequenceCount).Select(i => story.GetSequence((uint)i).ShotCount));

		/// <summary>
		/// A sequence's shot durations, joined in order.
		/// </summary>
		private static string Durations(Sequence sequence) =>
			string.Join(",", Enumerable.Range(0, (int)sequence.ShotCount).Select(i => sequence.GetShot((uint)i).Duration));

		[Fact]
		public void StoryKeepsSequencesAndShotsInOrderNamedByPlace()
		{
			using (var story = new Story())
			{
				Sequence a = WithShots(1), b = WithShots(2, 3), c = new Sequence();
				Assert.True(story.IsEmpty);
				// AddSequence and InsertSequence return the new count. Names follow place, so
				// inserting c at index 1 turns b from Sequence 2 into Sequence 3.
				Assert.Equal(1u, story.AddSequence(a));
				Assert.Equal(2u, story.AddSequence(b));
				Assert.Equal("Sequence 2", b.Name);
				Assert.Equal(3u, story.InsertSequence(1, c));
				Assert.Equal("1,0,2", Order(story));
				Assert.Equal("Sequence 3", b.Name);

				// Moving b to a's place gives b, a, c (shot counts 2,1,0), so b becomes Sequence 1
				// and a Sequence 2.
				story.MoveSequence(b, a);
				Assert.Equal("2,1,0", Order(story));
				Assert.Equal("Sequence 1", story.GetFirstSequence().Name);
				Assert.Equal("Sequence 2", a.Name);

				Assert.True(story.DeleteSequence(c));
				// A sequence that was never added is not deleted.
				Assert.False(story.DeleteSequence(new Sequence()));
				Assert.Equal("2,1", Order(story));

				var shot = new ShotSpecification { Duration = 4 };
				// The duration-4 shot inserted at 0 becomes the first of b's three shots.
				Assert.Equal(3u, b.InsertShot(0, shot));
				Assert.Equal("4,2,3", Durations(b));
				// Moved to the place of the shot at index 2 (duration 3), it ends up just before
				// that shot: 2,4,3, and it is now Shot 2.
				b.MoveShot(shot, b.GetShot(2));
				Assert.Equal("2,4,3", Durations(b));
				Assert.Equal("Shot 2", shot.Name);
				// Deleting the first shot moves the duration-4 shot to the front, renaming it Shot
				// 1.
				Assert.True(b.DeleteShot(b.GetFirstShot()));
				Assert.Equal("Shot 1", shot.Name);
				Assert.Equal(2u, b.ShotCount);
				Assert.False(b.IsEmpty);
			}
		}

		[Fact]
		public void ShotKeepsItsParametersCameraAndWalk()
		{
			using (var host = new TestHost())
			using (var ops = new CountingOps(host))
			{
				var shot = new ShotSpecification(TestHost.CameraAt(1, 2, 3))
				{
					Duration = 4.5, ShotType = ShotSpecification.eShotType_t.Orbit,
					TransitionType = ShotSpecification.eTransitionType_t.FadeFromWhite, TransitionDuration = 0.5,
					CameraPosition = eTargetCamPos_t.End, InOutDistance = 1, LeftRightAngle = 2,
					LeftRightDistance = 3, UpDownAngle = 4, UpDownDistance = 5, LookAtCenterOfInterest = true,
				};
				Assert.Equal(new object[] { 4.5, ShotSpecification.eShotType_t.Orbit, ShotSpecification.eTransitionType_t.FadeFromWhite, 0.5, eTargetCamPos_t.End, 1.0, 2.0, 3.0, 4.0, 5.0, true },
					new object[] { shot.Duration, shot.ShotType, shot.TransitionType, shot.TransitionDuration, shot.CameraPosition, shot.InOutDistance, shot.LeftRightAngle, shot.LeftRightDistance, shot.UpDownAngle, shot.UpDownDistance, shot.LookAtCenterOfInterest });
				Assert.Equal(2, shot.CameraParameters_P.eye.y);
				// Eye x 7 is the camera that BeginShot later puts on the host.
				shot.CameraParameters_P = TestHost.CameraAt(7, 0, 0);

				// Each recorded element pairs a camera with a second value, 0 and 0.5 here.
				shot.AddRecordedElement(TestHost.CameraAt(1, 0, 0), 0);
				shot.AddRecordedElement(TestHost.CameraAt(2, 0, 0), 0.5);
				var walk = shot.RecordedElements;
				Assert.Equal(new[] { 1.0, 2.0 }, walk.Select(e => e.camera.eye.X));
				shot.ClearRecordedElements();
				Assert.Empty(shot.RecordedElements);
				// Assigning the saved list back restores both elements.
				shot.RecordedElements = walk;
				walk[0].camera.eye.X = 9; // the shot holds copies
				Assert.Equal(new[] { 1.0, 2.0 }, shot.RecordedElements.Select(e => e.camera.eye.X));

				// BeginShot answers true, calls OnBeginShot once and moves the host to the shot's
				// eye x 7.
				Assert.True(shot.BeginShot(ops));
				Assert.Equal(1, ops.Begun);
				Assert.Equal(7, host.Camera.eye.X);
				shot.Dispose();
			}
		}

		[Fact]
		public void RemovedItemsLeaveTheirParentAndCanBeAddedElsewhere()
		{
			using (var story = new Story())
			using (var other = new Story())
			{
				Sequence first = WithShots(1, 2), second = WithShots();
				story.AddSequence(first);
				story.AddSequence(second);

				// RemoveShot detaches the shot and returns it. The remaining shot becomes Shot 1,
				// and first no longer holds the removed one, so DeleteShot on it fails.
				ShotSpecification removed = first.RemoveShot(first.GetFirstShot());
				Assert.Equal(1u, first.ShotCount);
				Assert.Equal("Shot 1", first.GetFirstShot().Name);
				Assert.False(first.DeleteShot(removed));
				// Added to the empty second sequence, it becomes that sequence's only shot.
				Assert.Equal(1u, second.AddShot(removed));
				Assert.Equal("1", Durations(second));

				// The removed sequence keeps its shot and can join another story, and second moves
				// up to Sequence 1.
				Sequence gone = story.RemoveSequence(first);
				Assert.Equal(1u, story.SequenceCount);
				Assert.Equal("Sequence 1", second.Name);
				Assert.Equal(1u, other.AddSequence(gone));
				Assert.Equal("2", Durations(other.GetFirstSequence()));
			}
		}
	}
}
