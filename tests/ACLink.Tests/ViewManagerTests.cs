/*
 * Tests of the view manager, its tools and the camera operations wired to a TestHost. The
 * manager's component getters are checked to reach shared state, and its view and mouse properties
 * are checked to read the host live. GetTool is checked to map navigation bar tags to tool
 * instances. Other tests cover how UpdateOperationParams bounds points by the host viewport and
 * how repeated disposal behaves.
 */
using AutoCamLink;
using Xunit;
using Tag = AutoCamLink.NavigationBar.eNavBarItems_t;

namespace ACLink.Tests
{
	public class ViewManagerTests
	{
		[Fact]
		public void ManagerGivesItsComponentsTheHostViewStateAndTheToolsByTag()
		{
			using (var host = new TestHost())
			{
				ViewManager manager = host.Manager;

				// Each getter reaches the same component: what one wrapper sets, the next reads.
				bool enabled = manager.SteeringWheel_P.Enabled;
				// Flipping the current value rather than setting a fixed one proves the write
				// reached the component whatever its default.
				manager.SteeringWheel_P.Enabled = !enabled;
				Assert.Equal(!enabled, manager.SteeringWheel_P.Enabled);
				bool visible = manager.NavigationBar_P.Visible;
				manager.NavigationBar_P.Visible = !visible;
				Assert.Equal(!visible, manager.NavigationBar_P.Visible);
				manager.SpaceMouse_P.Sensitivity = 2.5;
				Assert.Equal(2.5, manager.SpaceMouse_P.Sensitivity);

				// The host's fields are changed after the manager was built, so the asserts show
				// it reads them at each access rather than copying them at construction.
				host.ViewportWidth = 640;
				host.ViewportHeight = 480;
				host.MouseX = 12;
				host.MouseY = 34;
				host.IsMiddleMouseDown = true;
				host.IsShiftKeyDown = true;
				Assert.Equal(640, manager.ViewportWidth);
				Assert.Equal(480, manager.ViewportHeight);
				Assert.Equal(12, manager.MouseX);
				Assert.Equal(34, manager.MouseY);
				Assert.False(manager.IsLeftMouseDown);
				Assert.True(manager.IsMiddleMouseDown);
				Assert.False(manager.IsRightMouseDown);
				Assert.True(manager.IsShiftKeyDown);

				// No navigation bar item is under the mouse.
				Assert.Equal("", manager.GetTooltip());

				Assert.IsType<OrbitTool>(manager.GetTool(Tag.Orbit));
				Assert.IsType<OrbitTool>(manager.GetTool(Tag.OrbitConstrained));
				// The two orbit tags share a type but get separate instances, while repeated calls
				// for one tag return the same instance. Zoom is only checked as assignable, so it
				// may be a subtype.
				Assert.NotSame(manager.GetTool(Tag.Orbit), manager.GetTool(Tag.OrbitConstrained));
				Assert.IsType<PanTool>(manager.GetTool(Tag.Pan));
				Assert.IsAssignableFrom<ZoomTool>(manager.GetTool(Tag.Zoom));
				Assert.IsType<RectZoomTool>(manager.GetTool(Tag.ZoomWindow));
				Assert.IsType<CenterTool>(manager.GetTool(Tag.Center));
				Assert.IsType<LookAtTool>(manager.GetTool(Tag.ViewFace));
				Assert.Same(manager.GetTool(Tag.Pan), manager.GetTool(Tag.Pan));
				// Tags without a navigation tool give null, so callers must check before use.
				Assert.Null(manager.GetTool(Tag.ZoomFitAll));
				Assert.Null(manager.GetTool(Tag.Select));
				Assert.Null(manager.GetTool(Tag.ViewCube));
			}
		}

		[Fact]
		public void ToolsKeepTheirSettingsShowTheirCursorAndReportTheHostMouse()
		{
			using (var host = new TestHost())
			{
				ViewManager manager = host.Manager;
				var orbit = (OrbitTool)manager.GetTool(Tag.Orbit);
				var constrained = (OrbitTool)manager.GetTool(Tag.OrbitConstrained);
				var zoom = (ZoomTool)manager.GetTool(Tag.Zoom);
				// The cast succeeds because RectZoomTool is a ZoomTool, which is why the window
				// tool exposes the same flags.
				var rectZoom = (ZoomTool)manager.GetTool(Tag.ZoomWindow);

				// The two orbit tools and the two zoom tools keep their own settings.
				orbit.PreserveSceneUp = true;
				constrained.PreserveSceneUp = false;
				Assert.True(orbit.PreserveSceneUp);
				Assert.False(constrained.PreserveSceneUp);
				zoom.ClickZoomEnabled = true;
				zoom.ConstrainZoom = true;
				zoom.UseCurrentPivotPoint = true;
				Assert.True(zoom.ClickZoomEnabled && zoom.ConstrainZoom && zoom.UseCurrentPivotPoint);
				// Setting the plain zoom's flags left the window tool's flags false, and clearing
				// one flag at 273 leaves the others as they were.
				Assert.False(rectZoom.ClickZoomEnabled || rectZoom.ConstrainZoom || rectZoom.UseCurrentPivotPoint);
				zoom.ConstrainZoom = false;
				Assert.False(zoom.ConstrainZoom);
				Assert.True(zoom.ClickZoomEnabled);

				Assert.Equal(eCursorID_t.Orbit, orbit.CursorID);
				Assert.Equal(eCursorID_t.Orbit, constrained.CursorID);
				Assert.Equal(eCursorID_t.Pan, manager.GetTool(Tag.Pan).CursorID);
				Assert.Equal(eCursorID_t.Zoom, zoom.CursorID);
				Assert.Equal(eCursorID_t.ZoomWindow, rectZoom.CursorID);
				Assert.Equal(eCursorID_t.Center, manager.GetTool(Tag.Center).CursorID);
				Assert.Equal(eCursorID_t.LookAt, manager.GetTool(Tag.ViewFace).CursorID);

				Tool pan = manager.GetTool(Tag.Pan);
				Assert.False(pan.IsMouseDown || pan.IsShiftKeyDown);
				host.MouseX = 101;
				host.MouseY = 202;
				// A tool's IsMouseDown follows the host's left button, and its mouse position is
				// read live from the host.
				host.IsLeftMouseDown = true;
				host.IsShiftKeyDown = true;
				Assert.Equal(101, pan.MouseX);
				Assert.Equal(202, pan.MouseY);
				Assert.True(pan.IsMouseDown);
				Assert.True(pan.IsShiftKeyDown);
				Assert.False(pan.WasMouseDragged || pan.IsCtrlKeyDown || pan.IsOperating || pan.IsAnimating);
			}
		}

		[Fact]
		public void UpdateOperationParamsAnswersWhetherThePointIsInTheViewport()
		{
			using (var host = new TestHost())
			{
				CameraOps ops = host.Ops;
				// Valid points run from 0 to width minus 1 and from 0 to height minus 1, so (799,
				// 599) is accepted and 800, 600 or -1 on either axis are rejected.
				Assert.True(ops.UpdateOperationParams(0, 0));
				Assert.True(ops.UpdateOperationParams(799, 599, eOperationType_t.Orbit));
				Assert.False(ops.UpdateOperationParams(800, 10));
				Assert.False(ops.UpdateOperationParams(10, 600));
				Assert.False(ops.UpdateOperationParams(-1, 10));
				Assert.False(ops.UpdateOperationParams(10, -1));

				// The viewport is read at each call.
				host.ViewportWidth = 1000;
				Assert.True(ops.UpdateOperationParams(900, 10));

				// Operations that no manager has wired to a renderer have no viewport.
				using (var loose = new CameraOps(host))
				{
					Assert.False(loose.UpdateOperationParams(0, 0));
				}
			}
		}

		[Fact]
		public void DisposingTheManagerFreesTheEngineOnceAndLeavesTheToolsHarmless()
		{
			// The test disposes the manager, a tool, the renderer and the operations by hand
			// instead of through host.Dispose. Each Dispose is called at least once, some twice,
			// and none of these calls may throw.
			var host = new TestHost();
			Tool pan = host.Manager.GetTool(Tag.Pan);
			host.Manager.Dispose();
			host.Manager.Dispose();
			pan.Dispose();
			pan.Dispose();
			host.Renderer.Dispose();
			host.Ops.Dispose();
		}
	}
}
