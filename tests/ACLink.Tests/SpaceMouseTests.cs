/*
 * Checks the space mouse wrapper held by a TestHost's view manager. Its settings must read back
 * through the properties and the Parameters object. SetAutoCam must store the host's operations in
 * the native controller, and the mouse shares the manager's rewind history until given another.
 * Multipliers are kept per navigation mode, and only real mode changes reach a registered
 * observer.
 */
using System.Collections.Generic;
using AutoCamLink;
using Xunit;
using Mode = AutoCamLink.SpaceMouseParameters.eNavigationMode_t;

namespace ACLink.Tests
{
	public unsafe class SpaceMouseTests
	{
		private sealed class Recorder : SpaceMouseObserver
		{
			internal readonly List<Mode> Modes = new List<Mode>();
			/// <summary>
			/// Exposes the SpaceMouse the base observer is attached to, so the test can compare
			/// native pointers.
			/// </summary>
			internal SpaceMouse Mouse => SpaceMouse_P;
			public override void On3DControllerNavigationModeChanged(Mode newMode) => Modes.Add(newMode);
			public override void On3DControllerInputChange(double tx, double ty, double tz, double rx, double ry, double rz) { }
			public override void On3DControllerKeyDown(int keyCode) { }
			public override void On3DControllerKeyUp(int keyCode) { }
		}

		[Fact]
		public void KeepsItsSettingsAndHistory()
		{
			using (var other = new RewindHistory())
			using (var host = new TestHost())
			{
				var mouse = host.Manager.SpaceMouse_P;
				mouse.Sensitivity = 2.5;
				mouse.InputThreshold = 0.25;
				mouse.PivotBallThreshold = 7;
				mouse.EnableTranslation = true;
				mouse.KeepSceneUpright = true;
				mouse.SelectionSensitivity = true;
				Assert.Equal(2.5, mouse.Sensitivity);
				Assert.Equal(0.25, mouse.InputThreshold);
				Assert.Equal(7, mouse.PivotBallThreshold);
				Assert.True(mouse.EnableTranslation && mouse.KeepSceneUpright && mouse.SelectionSensitivity);
				Assert.Equal(2.5, mouse.Parameters.sensitivity);

				mouse.SetAutoCam(host.Ops);
				// Casting the wrapper to the native controller shows that SetAutoCam stored the
				// host's operations pointer.
				Assert.True(((AutoCam.Cam3DController*)SpaceMouse.op_Implicit(mouse))->ops == host.Ops.op_Implicit());
				Assert.True(RewindHistory.op_Implicit(mouse.History) == RewindHistory.op_Implicit(host.Manager.RewindHistory_P));
				mouse.History = other;
				Assert.True(RewindHistory.op_Implicit(mouse.History) == RewindHistory.op_Implicit(other));
			}
		}

		[Fact]
		public void KeepsMultipliersPerModeAndTellsObserversOfAModeChange()
		{
			using (var host = new TestHost())
			using (var observer = new Recorder())
			{
				var mouse = host.Manager.SpaceMouse_P;
				var parameters = mouse.Parameters;
				// Three doubles, one per axis; the same stack buffer is written and read by every
				// multiplier call below.
				double* values = stackalloc double[] { 1, 2, 3 };
				parameters.SetTranslationMultipliers(Mode.Walk, values);
				// Changing values[0] after the translation call leaves Walk translation at 1, 2,
				// 3, so the setter did not keep this buffer.
				values[0] = 4;
				parameters.SetRotationMultipliers(Mode.Walk, values);
				mouse.GetTranslationMultipliers(Mode.Walk, values);
				Assert.Equal(new[] { 1.0, 2, 3 }, new[] { values[0], values[1], values[2] });
				mouse.GetRotationMultipliers(Mode.Walk, values);
				Assert.Equal(4, values[0]);
				// Fly translation and Object rotation don't pick up the Walk values.
				parameters.GetTranslationMultipliers(Mode.Fly, values);
				Assert.NotEqual(2.0, values[1]);
				parameters.GetRotationMultipliers(Mode.Object, values);
				Assert.NotEqual(4.0, values[0]);

				Assert.True(mouse.AddObserver(observer));
				Assert.True(SpaceMouse.op_Implicit(observer.Mouse) == SpaceMouse.op_Implicit(mouse));
				parameters.navigationMode = Mode.Fly;
				// Setting Fly a second time sends nothing, and after RemoveObserver the Walk
				// change is not heard either, so the observer holds a single entry.
				parameters.navigationMode = Mode.Fly;
				mouse.RemoveObserver(observer);
				parameters.navigationMode = Mode.Walk;
				Assert.Equal(Mode.Fly, Assert.Single(observer.Modes));
				Assert.Equal(Mode.Walk, parameters.navigationMode);
			}
		}
	}
}
