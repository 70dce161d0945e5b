// Stand-in for the AutoCam engine (native C++, not to be had): camera values.
using System;
using System.Runtime.InteropServices;

namespace AutoCam
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public unsafe struct Vector2
	{
		public double x;
		public double y;

		public static Vector2* Construct(Vector2* v, double value)
		{
			v->x = v->y = value;
			return v;
		}
	}

	// x, y, z: the first double of the project's declaration (src/CPP/AutoCam.cs), then the two after it.
	internal unsafe partial struct Vector3
	{
		private double* Data
		{
			get { fixed (Vector3* self = &this) return (double*)self; }
		}

		public double x { get => Data[0]; set => Data[0] = value; }
		public double y { get => Data[1]; set => Data[1] = value; }
		public double z { get => Data[2]; set => Data[2] = value; }

		public static Vector3* Construct(Vector3* v, double value)
		{
			v->x = v->y = v->z = value;
			return v;
		}

		public static void Destruct(Vector3* v)
		{
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public unsafe struct Box2
	{
		public Vector2 center;
		public Vector2 halfSize;

		public bool IsPointInside(Vector2* point)
		{
			return Math.Abs(point->x - center.x) <= halfSize.x && Math.Abs(point->y - center.y) <= halfSize.y;
		}

		// The point measured from the box's lower corner; whether it lies inside.
		public bool GetLocalCoords(Vector2* point, Vector2* local)
		{
			local->x = point->x - (center.x - halfSize.x);
			local->y = point->y - (center.y - halfSize.y);
			return IsPointInside(point);
		}
	}

	// The eye, the target, the up vector, then the two fields of view.
	[StructLayout(LayoutKind.Sequential, Size = 184)]
	public unsafe struct CameraParameters
	{
		internal Vector3 eye;
		internal Vector3 target;
		internal Vector3 up;
		public double horizontalFOV;
		public double verticalFOV;

		private CameraParameters* Self
		{
			get { fixed (CameraParameters* self = &this) return self; }
		}

		public CameraParameters* Construct()
		{
			*Self = default;
			eye.z = 1;
			up.y = 1;
			horizontalFOV = verticalFOV = Math.PI / 4;
			return Self;
		}

		public CameraParameters* Construct(CameraParameters* other)
		{
			*Self = *other;
			return Self;
		}

		public void Destruct()
		{
		}

		public void Dispose() => Destruct();
	}

	// Its bounds hold its position (their center) and its size (twice their half size).
	public unsafe struct Icon2D
	{
		internal Box2 bounds;
		internal double opacity;

		private Icon2D* Self
		{
			get { fixed (Icon2D* self = &this) return self; }
		}

		public double Width => 2 * bounds.halfSize.x;
		public double Height => 2 * bounds.halfSize.y;
		public Box2* Bounds => &Self->bounds;
		public Vector2* Position => &Self->bounds.center;

		public void SetSize(double width, double height)
		{
			bounds.halfSize.x = width / 2;
			bounds.halfSize.y = height / 2;
		}

		public void Move(Vector2* delta)
		{
			bounds.center.x += delta->x;
			bounds.center.y += delta->y;
		}

		public void GetIcon2DCoords(Vector2* location, Vector2* coords) => bounds.GetLocalCoords(location, coords);
	}

	// Starts with its Icon2D, so that one pointer serves both.
	public struct DynamicIcon2D
	{
		internal Icon2D icon;
		internal int id;
	}

	public struct ApplicationParameters
	{
		internal double flyMoveMultiplier;
	}

	public struct OperationObserver { }
}
