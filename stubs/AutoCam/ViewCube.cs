// Stand-in for the AutoCam engine (native C++, not to be had): the ViewCube.
namespace AutoCam
{
	public unsafe struct ViewCube
	{
		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public ViewCube* Construct() { fixed (ViewCube* self = &this) return self; }
		public void Destruct() { }
		public void SetAutoCam(CameraOperations* ops) { }
		public void SetRenderer(Renderer* renderer) { }

		public enum OverlayPart { Invalid = -1 }
	}

	public struct ViewCubeParameters
	{
		public enum Location { TopRight }
	}

	public struct ViewCubeObserver { }
}
