// Stand-in for the AutoCam engine (native C++, not to be had): the 3D mouse controller.
namespace AutoCam
{
	public unsafe struct Cam3DController
	{
		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer, SetHistory; Destruct frees what it owns.
		public Cam3DController* Construct() { fixed (Cam3DController* self = &this) return self; }
		public void Destruct() { }
		public void SetAutoCam(CameraOperations* ops) { }
		public void SetRenderer(Renderer* renderer) { }
		public void SetHistory(RewindHistory* history) { }
	}

	public struct Cam3DControllerParameters
	{
		public enum NavigationMode { Object }
	}

	public struct Cam3DControllerObserver { }

	public enum Cam3DControllerKeyID
	{
		ID_CAM3DC_SCROLL, ID_CAM3DC_TOP, ID_CAM3DC_BOTTOM, ID_CAM3DC_RIGHT, ID_CAM3DC_LEFT, ID_CAM3DC_FRONT, ID_CAM3DC_BACK,
		ID_CAM3DC_ZOOM, ID_CAM3DC_ZOOM_OUT, ID_CAM3DC_WINDOW, ID_CAM3DC_FIT, ID_CAM3DC_FIT_SELECTED,
		ID_CAM3DC_TOGGLE_ORBIT_WALK, ID_CAM3DC_TOGGLE_MOUSELOCK
	}
}
