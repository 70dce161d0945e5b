/*
 * Checks the steering wheel wrapper held by a TestHost's view manager. It covers observer
 * registration, the notices sent when visibility changes, sizes and opacity written through to the
 * native parameters, the shared rewind history, and the limits on walk speed. Native fields are
 * read by converting the wrapper to an AutoCam.SteeringWheel pointer.
 */
using System.Collections.Generic;
using AutoCamLink;
using Xunit;

namespace ACLink.Tests
{
	public unsafe class SteeringWheelTests
	{
		private sealed class Recorder : SteeringWheelObserver
		{
			internal readonly List<string> Calls = new List<string>();
			internal SteeringWheel Wheel => SteeringWheel_P;
			public override void OnActivated(SteeringWheel.eWheelType_t type) => Calls.Add("activated " + type);
			public override void OnClosed() => Calls.Add("closed");
			public override void OnClicked(eSteeringWheelZone_t zone) { }
			public override void OnDragBegin(eSteeringWheelZone_t zone) { }
			public override void OnDragEnd() { }
			public override void OnKeyDown(eKeyID_t key) { }
			public override void OnKeyUp(eKeyID_t key) { }
			public override void OnWelcomeClicked(eWelcomeMenuPart_t part) { }
			public override void OnWelcomeClosed() { }
			public override void OnWelcomeEntered() { }
			public override void OnWelcomeExited() { }
		}

		[Fact]
		public void ShowsAndHidesTellingItsObserversAndKeepsItsSettings()
		{
			using (var host = new TestHost())
			using (var observer = new Recorder())
			{
				var wheel = host.Manager.SteeringWheel_P;
				Assert.True(wheel.AddObserver(observer));
				Assert.False(wheel.AddObserver(observer));
				// The observer's wheel is the same native object as the manager's.
				Assert.True((AutoCam.SteeringWheel*)observer.Wheel == (AutoCam.SteeringWheel*)wheel);

				wheel.Visible = true;
				// A repeated show sends nothing, the hide sends closed, and the show after removal
				// goes unheard, which leaves two entries. A wheel shown this way reports type
				// Full.
				wheel.Visible = true;
				wheel.Visible = false;
				wheel.RemoveObserver(observer);
				wheel.Visible = true;
				Assert.Equal(new[] { "activated Full", "closed" }, observer.Calls);

				wheel.LargeWheelSize = SteeringWheelParameters.SIZE_LARGE_LARGE;
				wheel.MiniWheelSize = SteeringWheelParameters.SIZE_MINI_SMALL;
				wheel.LargeWheelOpacity = 0.5f;
				AutoCam.SteeringWheel* native = wheel;
				// The named size constants reach the native fields as 256 and 32.
				Assert.Equal(256, native->parameters.largeWheelSize);
				Assert.Equal(32, native->parameters.miniWheelSize);
				Assert.Equal(0.5f, native->parameters.largeWheelOpacity);
				Assert.True(RewindHistory.op_Implicit(wheel.History) == RewindHistory.op_Implicit(host.Manager.RewindHistory_P));
			}
		}

		[Fact]
		public void AnObserverDisposedWhileAddedLeavesTheWheel()
		{
			using (var host = new TestHost())
			{
				var wheel = host.Manager.SteeringWheel_P;
				var observer = new Recorder();
				wheel.AddObserver(observer);
				// Disposed while still registered, the observer hears nothing when the wheel is
				// shown.
				observer.Dispose();
				wheel.Visible = true;
				Assert.Empty(observer.Calls);
			}
		}

		[Fact]
		public void WalkSpeedStaysWithinItsBounds()
		{
			using (var host = new TestHost())
			{
				var wheel = host.Manager.SteeringWheel_P;
				AutoCam.SteeringWheel* native = wheel;
				// Twenty increments go past the range, and the factor must stop exactly at the
				// maximum instead of overshooting.
				for (int i = 0; i < 20; i++)
				{
					wheel.IncrementWalkSpeed();
				}
				Assert.Equal(SteeringWheelParameters.maximumSpeedFactor, native->parameters.walkSpeedFactor);
				wheel.DecrementWalkSpeed();
				// One decrement moves the factor off the maximum.
				Assert.True(native->parameters.walkSpeedFactor < SteeringWheelParameters.maximumSpeedFactor);
				// Twenty decrements likewise stop exactly at the minimum.
				for (int i = 0; i < 20; i++)
				{
					wheel.DecrementWalkSpeed();
				}
				Assert.Equal(SteeringWheelParameters.minimumSpeedFactor, native->parameters.walkSpeedFactor);
			}
		}
	}
}
