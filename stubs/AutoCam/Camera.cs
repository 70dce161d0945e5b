// Stand-in for the AutoCam engine (native C++, not to be had): camera values.
using System.Runtime.InteropServices;

namespace AutoCam
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	public struct Vector2
	{
		public double x;
		public double y;
	}

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public struct Box2
	{
		public Vector2 center;
		public Vector2 halfSize;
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
	}

	public struct Icon2D { }
	public struct DynamicIcon2D { }
	public struct ApplicationParameters { }
	public struct OperationObserver { }
}
