// Stand-in for the AutoCam engine (native C++, not to be had): the ShowMotion storyboard.
namespace AutoCam
{
	public struct Storyboard
	{
		public enum Mode { Authoring, Presentation }
	}

	public struct StoryboardObserver { }
	public struct ShotEditor { }
}
