// Stand-in thunks (Module1) for the AutoCam engine: the steering wheel and its observers.
internal unsafe partial class Module1
{
	internal static void div(AutoCam.SteeringWheel* w, bool visible) => w->SetVisible(visible);
	internal static void diw(AutoCam.SteeringWheel* w, bool enabled) => w->enabled = enabled;
	internal static bool dix(AutoCam.SteeringWheel* w) => w->enabled;
	internal static AutoCam.SteeringWheelParameters* diy(AutoCam.SteeringWheel* w) => w->GetParameters();
	internal static void diz(AutoCam.SteeringWheel* w, int size) => w->parameters.largeWheelSize = size;
	internal static void dja(AutoCam.SteeringWheel* w, int size) => w->parameters.miniWheelSize = size;
	internal static void djb(AutoCam.SteeringWheel* w, float opacity) => w->parameters.largeWheelOpacity = opacity;
	internal static void djc(AutoCam.SteeringWheel* w, float opacity) => w->parameters.miniWheelOpacity = opacity;
	internal static AutoCam.CursorID djd(AutoCam.SteeringWheel* w) => w->GetCurrentCursor();
	internal static void dje(AutoCam.SteeringWheel* w) => w->DecrementWalkSpeed();
	internal static void djf(AutoCam.SteeringWheel* w) => w->IncrementWalkSpeed();
	internal static void djg(AutoCam.SteeringWheel* w, int width, int height) => w->SetViewportSize(width, height);
	internal static AutoCam.RewindHistory* djh(AutoCam.SteeringWheel* w) => w->GetHistory();
	internal static void dji(AutoCam.SteeringWheel* w) => w->UpdateSettings();
	internal static void djj(AutoCam.SteeringWheel* w, int x, int y) => w->SetWelcomeMenuPosition(x, y);
	internal static bool djk(AutoCam.SteeringWheel* w, AutoCam.SteeringWheelObserver* observer) => w->AddObserver(observer);
	internal static void djl(AutoCam.SteeringWheel* w, AutoCam.SteeringWheelObserver* observer) => w->RemoveObserver(observer);
	internal static AutoCam.SteeringWheel* djo(AutoCam.SteeringWheelObserver* observer) => observer->wheel;
}
