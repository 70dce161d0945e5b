// Stand-in thunks (Module1) for the AutoCam engine: the steering wheel and its observers.
internal unsafe partial class Module1
{
	internal static void SteeringWheel_SetVisible(AutoCam.SteeringWheel* w, bool visible) => w->SetVisible(visible);
	internal static void SteeringWheel_SetEnabled(AutoCam.SteeringWheel* w, bool enabled) => w->enabled = enabled;
	internal static bool SteeringWheel_GetEnabled(AutoCam.SteeringWheel* w) => w->enabled;
	internal static AutoCam.SteeringWheelParameters* SteeringWheel_GetParameters(AutoCam.SteeringWheel* w) => w->GetParameters();
	internal static void SteeringWheel_SetLargeWheelSize(AutoCam.SteeringWheel* w, int size) => w->parameters.largeWheelSize = size;
	internal static void SteeringWheel_SetMiniWheelSize(AutoCam.SteeringWheel* w, int size) => w->parameters.miniWheelSize = size;
	internal static void SteeringWheel_SetLargeWheelOpacity(AutoCam.SteeringWheel* w, float opacity) => w->parameters.largeWheelOpacity = opacity;
	internal static void SteeringWheel_SetMiniWheelOpacity(AutoCam.SteeringWheel* w, float opacity) => w->parameters.miniWheelOpacity = opacity;
	internal static AutoCam.CursorID SteeringWheel_GetCurrentCursor(AutoCam.SteeringWheel* w) => w->GetCurrentCursor();
	internal static void SteeringWheel_DecrementWalkSpeed(AutoCam.SteeringWheel* w) => w->DecrementWalkSpeed();
	internal static void SteeringWheel_IncrementWalkSpeed(AutoCam.SteeringWheel* w) => w->IncrementWalkSpeed();
	internal static void SteeringWheel_SetViewportSize(AutoCam.SteeringWheel* w, int width, int height) => w->SetViewportSize(width, height);
	internal static AutoCam.RewindHistory* SteeringWheel_GetHistory(AutoCam.SteeringWheel* w) => w->GetHistory();
	internal static void SteeringWheel_UpdateSettings(AutoCam.SteeringWheel* w) => w->UpdateSettings();
	internal static void SteeringWheel_SetWelcomeMenuPosition(AutoCam.SteeringWheel* w, int x, int y) => w->SetWelcomeMenuPosition(x, y);
	internal static bool SteeringWheel_AddObserver(AutoCam.SteeringWheel* w, AutoCam.SteeringWheelObserver* observer) => w->AddObserver(observer);
	internal static void SteeringWheel_RemoveObserver(AutoCam.SteeringWheel* w, AutoCam.SteeringWheelObserver* observer) => w->RemoveObserver(observer);
	internal static AutoCam.SteeringWheel* SteeringWheelObserver_GetWheel(AutoCam.SteeringWheelObserver* observer) => observer->wheel;
}
