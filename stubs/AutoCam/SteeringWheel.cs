// Stand-in for the AutoCam engine (native C++, not to be had): the steering wheels.
namespace AutoCam
{
	public unsafe struct SteeringWheel
	{
		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer, SetHistory; Destruct frees what it owns.
		public SteeringWheel* Construct() { fixed (SteeringWheel* self = &this) return self; }
		public void Destruct() { }
		public void SetAutoCam(CameraOperations* ops) { }
		public void SetRenderer(Renderer* renderer) { }
		public void SetHistory(RewindHistory* history) { }
	}
	public struct SteeringWheelParameters { }
	public struct SteeringWheelObserver { }
}
