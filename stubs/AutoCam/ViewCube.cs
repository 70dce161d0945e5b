// Stand-in for the AutoCam engine (native C++, not to be had): the ViewCube.
using System;
using Geometry;

namespace AutoCam
{
	// Axes: Z is up, the front face is on the -Y side, the right face on the +X side.
	// A part's direction is the view direction that shows it, from the part through the
	// cube's centre (the top face's is (0, 0, -1)); the 26 parts are in the order of
	// ViewCubeObserver.eViewCubePart_t.
	// On screen the cube is a square of GetScreenSize() pixels in the viewport corner of its
	// location (y downward). In cells of an eighth of that size: Home is the top-left cell,
	// RotateCCW and RotateCW the two top-right cells, the UCS menu the middle four cells of the
	// bottom row; the cube is the middle half, seen from the front in a 3x3 grid (corners and
	// edges around the front face); the compass is the ring of cells around the cube.
	public unsafe struct ViewCube
	{
		// Outward offset of each part from the cube's centre: 6 faces, 12 edges, 8 corners.
		private static readonly sbyte[] Offsets =
		{
			0, -1, 0,  0, 1, 0,  0, 0, -1,  0, 0, 1,  -1, 0, 0,  1, 0, 0,
			0, -1, -1,  0, -1, 1,  0, 1, -1,  0, 1, 1,  -1, 0, -1,  1, 0, -1,
			-1, 0, 1,  1, 0, 1,  -1, -1, 0,  -1, 1, 0,  1, -1, 0,  1, 1, 0,
			-1, -1, -1,  1, -1, -1,  -1, -1, 1,  1, -1, 1,  -1, 1, -1,  1, 1, -1,  -1, 1, 1,  1, 1, 1,
		};

		private CameraOperations* ops;
		private Renderer* renderer;
		private std.PointerVector observers;
		private ViewCubeParameters parameters;
		private int viewportWidth, viewportHeight, mouseX, mouseY;
		private bool lockToSelection;
		private fixed sbyte ucsName[4];

		public enum OverlayPart { Invalid = -1, RotateCCW = 0, RotateCW, Home, UCS = 5 }

		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public ViewCube* Construct()
		{
			ucsName[0] = (sbyte)'W';
			ucsName[1] = (sbyte)'C';
			ucsName[2] = (sbyte)'S';
			fixed (ViewCube* self = &this) return self;
		}

		public void Destruct()
		{
			for (ulong i = 0; i < observers.Count; i++)
			{
				((ViewCubeObserver*)observers[i])->ViewCube = null;
			}
			observers.Free();
		}

		public void SetAutoCam(CameraOperations* ops) { this.ops = ops; }
		public void SetRenderer(Renderer* renderer) { this.renderer = renderer; }

		public bool AddObserver(ViewCubeObserver* observer)
		{
			if (observers.IndexOf(observer) >= 0)
			{
				return false;
			}
			observers.Add(observer);
			fixed (ViewCube* self = &this) observer->ViewCube = self;
			return true;
		}

		public void RemoveObserver(ViewCubeObserver* observer)
		{
			if (observers.Remove(observer))
			{
				observer->ViewCube = null;
			}
		}

		public ViewCubeParameters* Parameters
		{
			get { fixed (ViewCubeParameters* p = &parameters) return p; }
		}

		public sbyte* ActiveUCS
		{
			get { fixed (sbyte* p = ucsName) return p; }
		}

		public void LockToCurrentSelection(bool locked) { lockToSelection = locked; }

		// Rolls the host camera so that its up is the cube's up (+Z), unless it looks along Z.
		public void AlignToOrbitUpDirection()
		{
			CameraParameters camera;
			ops->GetCamera(&camera);
			if (Math.Abs(Unit(ViewDirection(&camera)).Z) < 1 - 1e-9)
			{
				camera.up.x = 0;
				camera.up.y = 0;
				camera.up.z = 1;
				ops->SetCamera(&camera);
			}
		}

		// A drag only starts from a mouse button, which nothing here sends.
		public bool IsDragActive => false;

		// The camera's view direction (target minus eye) and the parts nearest to it.
		private static Vector3D_double ViewDirection(CameraParameters* c)
		{
			return new Vector3D_double(c->target.x - c->eye.x, c->target.y - c->eye.y, c->target.z - c->eye.z);
		}

		private Vector3D_double CurrentViewDirection()
		{
			CameraParameters camera;
			ops->GetCamera(&camera);
			return ViewDirection(&camera);
		}

		public int ClosestGeometryPart => GetGeometryPartIndex(CurrentViewDirection());

		public Vector3D_double ClosestViewDirection => GetGeometryPartDirection(ClosestGeometryPart);

		public bool ViewOnPartAxis
		{
			get
			{
				Vector3D_double d = Unit(CurrentViewDirection());
				return Dot(d, GetGeometryPartDirection(GetGeometryPartIndex(d))) > 1 - 1e-9;
			}
		}

		public bool ViewOnPrincipalAxis => ViewOnPartAxis && ClosestGeometryPart < 6;

		// The unit direction of part n; zero for no part.
		public Vector3D_double GetGeometryPartDirection(int n)
		{
			if (n < 0 || n >= 26)
			{
				return default(Vector3D_double);
			}
			return Unit(new Vector3D_double(-Offsets[3 * n], -Offsets[3 * n + 1], -Offsets[3 * n + 2]));
		}

		// The part whose direction is nearest to d; -1 for a zero d.
		public int GetGeometryPartIndex(Vector3D_double d)
		{
			int best = -1;
			double bestDot = 0;
			for (int n = 0; n < 26; n++)
			{
				double dot = Dot(d, GetGeometryPartDirection(n));
				if (dot > bestDot)
				{
					best = n;
					bestDot = dot;
				}
			}
			return best;
		}

		private static double Dot(Vector3D_double a, Vector3D_double b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

		private static Vector3D_double Unit(Vector3D_double v)
		{
			double length = Math.Sqrt(Dot(v, v));
			return length == 0 ? v : new Vector3D_double(v.X / length, v.Y / length, v.Z / length);
		}

		// Screen layout and hit tests of the mouse position.
		public void SetViewportSize(int width, int height)
		{
			viewportWidth = width;
			viewportHeight = height;
		}

		public void SetViewportMousePosition(int x, int y)
		{
			mouseX = x;
			mouseY = y;
		}

		// Tiny 64, Small 96, Normal 128, Large 160 pixels; Automatic a fifth of the viewport's smaller side within those.
		public int GetScreenSize()
		{
			if (parameters.size != ViewCubeParameters.Size.Automatic)
			{
				return 32 + 32 * (int)parameters.size;
			}
			return Math.Max(64, Math.Min(160, Math.Min(viewportWidth, viewportHeight) / 5));
		}

		// The mouse position in the cube's square, each coordinate from 0 to 1 inside it.
		private bool MouseInSquare(out double u, out double v)
		{
			int size = GetScreenSize();
			ViewCubeParameters.Location at = parameters.location;
			bool right = at == ViewCubeParameters.Location.TopRight || at == ViewCubeParameters.Location.BottomRight;
			bool bottom = at == ViewCubeParameters.Location.BottomRight || at == ViewCubeParameters.Location.BottomLeft;
			u = (double)(mouseX - (right ? viewportWidth - size : 0)) / size;
			v = (double)(mouseY - (bottom ? viewportHeight - size : 0)) / size;
			return u >= 0 && u < 1 && v >= 0 && v < 1;
		}

		public bool IsMouseInRegion => MouseInSquare(out _, out _);

		public int ActiveGeometryPart
		{
			get
			{
				if (!MouseInSquare(out double u, out double v) || u < 0.25 || u >= 0.75 || v < 0.25 || v >= 0.75)
				{
					return -1;
				}
				// Column and row from -1 to 1; the cell's outward offset is (column, -1, -row).
				int column = (int)((u - 0.25) * 6) - 1;
				int row = (int)((v - 0.25) * 6) - 1;
				return GetGeometryPartIndex(new Vector3D_double(-column, 1, row));
			}
		}

		public Vector3D_double ActivePartDirection => GetGeometryPartDirection(ActiveGeometryPart);

		public OverlayPart ActiveOverlayPart
		{
			get
			{
				if (!MouseInSquare(out double u, out double v))
				{
					return OverlayPart.Invalid;
				}
				int column = (int)(u * 8), row = (int)(v * 8);
				if (row == 0)
				{
					return column == 0 ? OverlayPart.Home : column == 6 ? OverlayPart.RotateCCW : column == 7 ? OverlayPart.RotateCW : OverlayPart.Invalid;
				}
				return row == 7 && column >= 2 && column <= 5 ? OverlayPart.UCS : OverlayPart.Invalid;
			}
		}

		public bool IsMouseOnCompassPart
		{
			get
			{
				MouseInSquare(out double u, out double v);
				return u >= 0.125 && u < 0.875 && v >= 0.125 && v < 0.875 && !IsMouseOnGeometryPart;
			}
		}

		public bool IsMouseOnGeometryPart => ActiveGeometryPart >= 0;
		public bool IsMouseOnOverlayPart => ActiveOverlayPart != OverlayPart.Invalid;
		public bool IsMouseOnUCSMenu => ActiveOverlayPart == OverlayPart.UCS;
		public bool IsMouseOnPart => IsMouseOnGeometryPart || IsMouseOnCompassPart || IsMouseOnOverlayPart;
	}

	// Zeroed memory is the default: Automatic size at the top right.
	public struct ViewCubeParameters
	{
		public enum Location { TopRight, BottomRight, TopLeft, BottomLeft }
		public enum Size { Automatic, Tiny, Small, Normal, Large }

		internal Location location;
		internal Size size;
	}

	// Its cube is set by ViewCube.AddObserver and cleared by RemoveObserver.
	public unsafe struct ViewCubeObserver
	{
		public ViewCube* ViewCube;
	}
}
