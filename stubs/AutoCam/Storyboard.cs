// Stand-in for the AutoCam engine (native C++, not to be had): the ShowMotion storyboard.
namespace AutoCam
{
	public unsafe struct Storyboard
	{
		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public Storyboard* Construct() { fixed (Storyboard* self = &this) return self; }
		public void Destruct() { }
		public void SetAutoCam(CameraOperations* ops) { }
		public void SetRenderer(Renderer* renderer) { }

		public enum Mode { Authoring, Presentation }
	}

	public struct StoryboardObserver { }
	public struct ShotEditor { }
}
