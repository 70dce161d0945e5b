// Stand-in for the AutoCam engine (native C++, not to be had): the steering wheels.
namespace AutoCam
{
	public struct SteeringWheel { }
	public struct SteeringWheelParameters { }
	public struct SteeringWheelObserver { }
}
