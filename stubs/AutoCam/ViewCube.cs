// Stand-in for the AutoCam engine (native C++, not to be had): the ViewCube.
namespace AutoCam
{
	public struct ViewCube
	{
		public enum OverlayPart { Invalid = -1 }
	}

	public struct ViewCubeParameters
	{
		public enum Location { TopRight }
	}

	public struct ViewCubeObserver { }
}
