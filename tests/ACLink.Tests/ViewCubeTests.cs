/*
 * Tests of the view cube that the host's manager owns, driven only through its public surface.
 * Each test builds a TestHost and sets the viewport size, the mouse position or the host camera.
 * It then reads back which cube part, overlay button or view direction the cube reports. Part
 * indices are compared as the ints of the observer's part enum. Directions are compared as vectors
 * that look at a part, so the front face is (0, 1, 0) and not its outward normal.
 */
using System;
using System.Linq;
using AutoCamLink;
using Xunit;
using GVC = Geometry.Vector3D_double;
using Part = AutoCamLink.ViewCubeObserver.eViewCubePart_t;

namespace ACLink.Tests
{
	public class ViewCubeTests
	{
		private sealed class Observer : ViewCubeObserver
		{
			/// <summary>
			/// Exposes the protected ViewCube_P so the test can read the cube through the observer
			/// once it is registered.
			/// </summary>
			internal ViewCube Cube => ViewCube_P;
			/// <summary>
			/// The handlers are empty because only registration is tested here, not event delivery.
			/// </summary>
			public override void OnClicked(eViewCubePart_t part) { }
			public override void OnDragBegin(eViewCubePart_t part) { }
			public override void OnDragEnd() { }
		}

		[Fact]
		public void CubeAnswersForTheMouseAndTheHostCamera()
		{
			using (var host = new TestHost())
			using (var observer = new Observer())
			{
				ViewCube cube = host.Manager.ViewCube_P;
				cube.SetViewportSize(800, 600);
				int size = cube.GetScreenSize();

				// The middle of the square in the top right corner is the front face.
				cube.SetViewportMousePosition(800 - size / 2, size / 2);
				Assert.True(cube.IsMouseInRegion);
				Assert.True(cube.IsMouseOnPart);
				Assert.True(cube.IsMouseOnGeometryPart);
				Assert.False(cube.IsMouseOnOverlayPart);
				Assert.Equal((int)Part.FaceFront, cube.ActiveGeometryPart);
				Assert.Equal(new GVC(0, 1, 0), cube.ActivePartDirection);

				// Outside the square: no part, no direction.
				cube.SetViewportMousePosition(100, 300);
				Assert.False(cube.IsMouseInRegion);
				Assert.False(cube.IsMouseOnPart);
				Assert.Equal(-1, cube.ActiveGeometryPart);
				Assert.Equal(ViewCube.eOverlayPart_t.Invalid, cube.ActiveOverlayPart);
				Assert.Equal(new GVC(0, 0, 0), cube.ActivePartDirection);

				// A camera looking down -Z (a little off) is nearest the top view.
				host.SetCamera(TestHost.CameraAt(0.3, -0.2, 5));
				Assert.Equal(new GVC(0, 0, -1), cube.ClosestViewDirection);
				Assert.Equal((int)Part.FaceTop, cube.ClosestGeometryPart);
				Assert.Equal("WCS", cube.ActiveUCS);

				// A second add of the same observer is refused, and removing it lets it register
				// again.
				Assert.True(cube.AddObserver(observer));
				Assert.False(cube.AddObserver(observer));
				Assert.Equal((int)Part.FaceTop, observer.Cube.ClosestGeometryPart);
				cube.RemoveObserver(observer);
				Assert.True(cube.AddObserver(observer));
			}
		}

		[Fact]
		public void LayoutPutsButtonsCompassAndCubeInTheirCells()
		{
			using (var host = new TestHost())
			{
				ViewCube cube = host.Manager.ViewCube_P;
				cube.SetViewportSize(800, 600);
				int s = cube.GetScreenSize(), left = 800 - s;
				// Maps fractions of the square to viewport pixels; with s = 100, at(0.8, 0.05)
				// moves the mouse to (780, 5).
				Func<double, double, ViewCube> at = (u, v) =>
				{
					cube.SetViewportMousePosition(left + (int)(u * s), (int)(v * s));
					return cube;
				};
				Assert.Equal(ViewCube.eOverlayPart_t.Home, at(0.05, 0.05).ActiveOverlayPart);
				Assert.Equal(ViewCube.eOverlayPart_t.RotateCCW, at(0.8, 0.05).ActiveOverlayPart);
				Assert.Equal(ViewCube.eOverlayPart_t.RotateCW, at(0.95, 0.05).ActiveOverlayPart);
				Assert.True(at(0.5, 0.95).IsMouseOnUCSMenu);
				Assert.True(at(0.5, 0.15).IsMouseOnCompassPart);
				// The compass hit is not also counted as a geometry part.
				Assert.False(cube.IsMouseOnGeometryPart);
				Assert.Equal((int)Part.CornerFrontLeftTop, at(0.3, 0.3).ActiveGeometryPart);
				Assert.Equal((int)Part.EdgeFrontRight, at(0.7, 0.5).ActiveGeometryPart);
				Assert.Equal((int)Part.CornerFrontRightBottom, at(0.7, 0.7).ActiveGeometryPart);
				Assert.False(at(0.5, 0.5).IsMouseOnCompassPart);
				// In the square but on no part.
				Assert.True(at(0.05, 0.5).IsMouseInRegion);
				Assert.False(cube.IsMouseOnPart);
			}
		}

		[Fact]
		public void PartDirectionsFollowTheirNamesAndMapBack()
		{
			var axes = new[] { ("Front", 0, -1, 0), ("Back", 0, 1, 0), ("Bott", 0, 0, -1), ("Top", 0, 0, 1), ("Left", -1, 0, 0), ("Right", 1, 0, 0) };
			using (var host = new TestHost())
			{
				ViewCube cube = host.Manager.ViewCube_P;
				// Indices 0 to 25 cover every face, edge and corner part, and each enum name
				// contains one to three face words.
				for (int n = 0; n < 26; n++)
				{
					// The direction looks at the part: minus the sum of its faces' outward axes.
					var faces = axes.Where(a => ((Part)n).ToString().Contains(a.Item1)).ToArray();
					// For a name with Front and Top, the outward axes are (0, -1, 0) and (0, 0,
					// 1), so the sum negated is (0, 1, -1), which normalizes to (0, 0.7071,
					// -0.7071).
					double x = -faces.Sum(a => a.Item2), y = -faces.Sum(a => a.Item3), z = -faces.Sum(a => a.Item4);
					double length = Math.Sqrt(x * x + y * y + z * z);
					GVC d = cube.get_GeometryPartDirection(n);
					Assert.Equal(x / length, d.X, 9);
					Assert.Equal(y / length, d.Y, 9);
					Assert.Equal(z / length, d.Z, 9);
					Assert.Equal(n, cube[d]);
					// Scaling by 3 and nudging each component still maps back to the same part, so
					// the lookup goes by direction and not by exact length.
					Assert.Equal(n, cube[new GVC(3 * d.X + 0.1, 3 * d.Y - 0.1, 3 * d.Z + 0.05)]);
				}
				// A zero vector matches no part, and index 26, past the last part, yields a zero
				// direction.
				Assert.Equal(-1, cube[new GVC(0, 0, 0)]);
				Assert.Equal(new GVC(0, 0, 0), cube.get_GeometryPartDirection(26));
			}
		}

		[Fact]
		public void AxisFlagsTellPrincipalAndPartViews()
		{
			using (var host = new TestHost())
			{
				ViewCube cube = host.Manager.ViewCube_P;
				var cases = new[]
				{
					(5.0, 0.0, 0.0, Part.FaceRight, true, true),
					(0.0, -4.0, 4.0, Part.EdgeFrontTop, false, true),
					(3.0, 3.0, 3.0, Part.CornerBackRightTop, false, true),
					(1.0, 2.0, 5.0, Part.FaceTop, false, false),
				};
				// The eye at (0, -4, 4) looks along (0, 1, -1), the direction of EdgeFrontTop.
				// Only an exact face direction counts as principal, and the off-axis eye at (1, 2,
				// 5) still picks the top face but sets neither flag.
				foreach (var (x, y, z, part, principal, onPart) in cases)
				{
					host.SetCamera(TestHost.CameraAt(x, y, z));
					Assert.Equal((int)part, cube.ClosestGeometryPart);
					Assert.Equal(principal, cube.ViewOnPrincipalAxis);
					Assert.Equal(onPart, cube.ViewOnPartAxis);
				}
			}
		}
	}
}
