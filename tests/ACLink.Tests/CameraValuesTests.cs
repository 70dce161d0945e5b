/*
 * Tests the AutoCamLink value wrappers: camera parameters and their eye vector, a 2D icon's
 * bounds, and three-element float and double arrays over native memory. Each test writes through
 * one wrapper and reads back through another, so it checks where values are shared and where they
 * are copied. Conversions to and from the Geometry and System.Drawing types run along the way.
 * Views that may only be read must throw when written to.
 */
using System;
using System.Drawing;
using AutoCamLink;
using Geometry;
using Xunit;

namespace ACLink.Tests
{
	public unsafe class CameraValuesTests
	{
		/// <summary>
		/// Passes only if the write throws InvalidOperationException and its message contains
		/// "const", which is how read-only views refuse a write.
		/// </summary>
		private static void AssertConst(Action write)
		{
			Assert.Contains("const", Assert.Throws<InvalidOperationException>(write).Message);
		}

		/// <summary>
		/// Reads y through the native pointer that the wrapper converts to.
		/// </summary>
		private static double Y(AutoCamLink.Vector2 v) => v.op_Implicit()->y;

		[Fact]
		public void CameraKeepsItsValuesCopiesAreItsOwnAndVectorsConvert()
		{
			using (var camera = new CameraParameters())
			using (AutoCamLink.Vector3 eye = new Vector3D_double(1, 2, 3))
			using (AutoCamLink.Vector3 other = new Vertex(4, 5, 6))
			{
				camera.eye = eye;
				camera.horizontalFOV = 0.5;
				camera.verticalFOV = 0.25;
				// camera.eye gives a view that writes through to the camera, so z becomes 7 while
				// x and y keep 1 and 2 from the earlier copy.
				camera.eye.z = 7;
				Assert.Equal(new Vertex(1, 2, 7), (Vertex)camera.eye);
				Assert.Equal(0.5, camera.horizontalFOV);
				Assert.Equal(0.25, camera.verticalFOV);
				Assert.Equal(new Vector3D_double(4, 5, 6), (Vector3D_double)other);

				// The copy is built from the camera's native data. The steps below change each
				// side in turn and check that the other keeps its values: 0.5 and (1,2,7) in the
				// copy, then 1 and (4,5,6) in the camera.
				using (var copy = new CameraParameters(camera.op_Implicit()))
				{
					camera.horizontalFOV = 1;
					camera.eye = other;
					Assert.Equal(0.5, copy.horizontalFOV);
					Assert.Equal(new Vector3D_double(1, 2, 7), copy.eye.ToVector3DDouble());

					copy.horizontalFOV = 2;
					copy.eye = other;
					copy.eye.z = 8;
					Assert.Equal(new Vertex(4, 5, 8), copy.eye.ToVertex());
					Assert.Equal(new Vertex(4, 5, 6), camera.eye.ToVertex());
					Assert.Equal(1, camera.horizontalFOV);
				}
			}
		}

		[Fact]
		public void IconBoundsAnswerInsideAndLocalCoordinates()
		{
			var native = (AutoCam.DynamicIcon2D*)Module1.@new((ulong)sizeof(AutoCam.DynamicIcon2D));
			using (var icon = new DynamicIcon2D(null, native))
			{
				AutoCamLink.Vector2 local = new Point();
				// A size of 4x2 centred at (10,20) spans x 8..12 and y 19..21, with the edges
				// counted as inside. So (12,21) is inside, while (13,20) and (10,22) are outside.
				icon.SetSize(4, 2);
				icon.Position = new Point(10, 20);
				icon.Opacity = 0.5;
				Box2 bounds = icon.Bounds;

				Assert.True(bounds.IsPointInside(new Point(11, 20)));
				Assert.True(bounds.IsPointInside(new Point(12, 21)));
				Assert.False(bounds.IsPointInside(new Point(13, 20)));
				Assert.False(bounds.IsPointInside(new Point(10, 22)));
				Assert.False(bounds.IsPointInside(new Point(7, 18)));

				// Local coordinates are measured from the minimum corner (8,19): (9,20) gives
				// (1,1). For the outside point (5,25) the call returns false but still writes
				// (-3,6).
				Assert.True(bounds.GetLocalCoords(new Point(9, 20), local));
				Assert.Equal(1, local.x);
				Assert.Equal(1, Y(local));
				Assert.False(bounds.GetLocalCoords(new Point(5, 25), local));
				Assert.Equal(-3, local.x);
				Assert.Equal(6, Y(local));

				// The move puts the centre at (20,19), so the corner is at (18,18) and (20,20)
				// maps to (2,2).
				icon.Move((ValueType)new AutoCam.Vector2 { x = 10, y = -1 });
				icon.GetIcon2DCoords(new Point(20, 20), local);
				Assert.Equal(2, local.x);
				Assert.Equal(2, Y(local));
				Assert.Equal(20, icon.Position.x);
				Assert.Equal(19, Y(icon.Position));
				Assert.Equal(4, icon.Width);
				Assert.Equal(2, icon.Height);
				Assert.Equal(0.5, icon.Opacity);

				// Bounds and Position are read-only views. Assigning to them, or passing Position
				// as the output of GetLocalCoords, must throw.
				AssertConst(() => bounds.center = new Point());
				AssertConst(() => icon.Position.x = 1);
				AssertConst(() => bounds.GetLocalCoords(new Point(), icon.Position));
			}
		}

		[Fact]
		public void ArraysCopyAndAssignFromGeometryVectors()
		{
			var owner = new object();
			// 12 bytes hold three floats; the doubles below take 24.
			float* f = (float*)Module1.NewArray(12), g = (float*)Module1.NewArray(12);
			var floats = new ArrayFloat3(owner, f);
			floats.AssignFrom(new Vector3D(1, 2, 3));
			// The copy keeps 1,2,3 after the source is overwritten, and op_Assign then writes
			// those values into g. AssignFrom returns its wrapper, so calls can be chained.
			using (var copy = new ArrayFloat3(floats))
			{
				floats.AssignFrom(new Vector3D(0, 0, 0)).AssignFrom(new Vector3D(4, 5, 6));
				new ArrayFloat3(owner, g).op_Assign(copy);
			}
			Assert.Equal(new float[] { 4, 5, 6 }, new[] { f[0], f[1], f[2] });
			Assert.Equal(new float[] { 1, 2, 3 }, new[] { g[0], g[1], g[2] });

			double* d = (double*)Module1.NewArray(24), e = (double*)Module1.NewArray(24);
			var doubles = new ArrayDouble3(owner, d);
			doubles.AssignFrom(new Vector3D_double(1, 2, 3));
			using (var copy = new ArrayDouble3(doubles))
			{
				doubles.AssignFrom(new Vector3D_double(0, 0, 0)).AssignFrom(new Vector3D_double(4, 5, 6));
				new ArrayDouble3(owner, e).op_Assign(copy);
				// Overwriting the copy after op_Assign leaves e at 1,2,3. The copy is then
				// disposed three times in all, counting the using block.
				copy.AssignFrom(new Vector3D_double(7, 8, 9)).Dispose();
				copy.Dispose();
			}
			Assert.Equal(new double[] { 4, 5, 6 }, new[] { d[0], d[1], d[2] });
			Assert.Equal(new double[] { 1, 2, 3 }, new[] { e[0], e[1], e[2] });

			// The test allocated all four arrays itself and frees them here.
			foreach (var array in new void*[] { f, g, d, e })
			{
				Module1.DeleteArray(array);
			}
		}
	}
}
