// Stand-in thunks (Module1) for the AutoCam engine: the view manager and the navigation tools.
internal unsafe partial class Module1
{
	internal static AutoCam.SteeringWheel* die(AutoCam.ViewManager* m) => m->wheel;
	internal static AutoCam.Storyboard* dif(AutoCam.ViewManager* m) => m->storyboard;
	internal static AutoCam.ViewCube* dig(AutoCam.ViewManager* m) => m->cube;
	internal static AutoCam.NavigationBar* did(AutoCam.ViewManager* m) => m->navBar;
	internal static AutoCam.Cam3DController* dic(AutoCam.ViewManager* m) => m->controller;
	internal static AutoCam.RewindHistory* dir(AutoCam.ViewManager* m) => m->history;
	internal static int dih(AutoCam.ViewManager* m) => m->renderer->Callbacks.ViewportWidth;
	internal static int dii(AutoCam.ViewManager* m) => m->renderer->Callbacks.ViewportHeight;
	internal static int dij(AutoCam.ViewManager* m) => m->renderer->Callbacks.MouseX;
	internal static int dik(AutoCam.ViewManager* m) => m->renderer->Callbacks.MouseY;
	internal static bool dil(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsLeftMouseDown;
	internal static bool dim(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsMiddleMouseDown;
	internal static bool din(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsRightMouseDown;
	internal static bool dio(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsShiftKeyDown;
	internal static std.NativeCharBuffer* dis(AutoCam.ViewManager* m) => m->navBar->GetTooltip();

	internal static int dgv(AutoCam.Tool* t) => t->renderer->Callbacks.MouseX;
	internal static int dgw(AutoCam.Tool* t) => t->renderer->Callbacks.MouseY;
	internal static bool dgx(AutoCam.Tool* t) => t->renderer->Callbacks.IsLeftMouseDown;
	internal static bool dgy(AutoCam.Tool* t) => t->mouseDragged;
	internal static bool dgz(AutoCam.Tool* t) => t->renderer->Callbacks.IsShiftKeyDown;
	internal static bool dha(AutoCam.Tool* t) => t->ctrlKeyDown;
	internal static bool dhb(AutoCam.Tool* t) => t->operating;
	internal static bool dhc(AutoCam.Tool* t) => t->animating;
	internal static AutoCam.CursorID dhd(AutoCam.Tool* t) => t->cursor;
	internal static void dhe(AutoCam.LookTool* t, bool invert) => t->invertVerticalAxis = invert;
	internal static bool dhf(AutoCam.LookTool* t) => t->invertVerticalAxis;
	internal static void dhg(AutoCam.LookMoveTool* t, double speedFactor) => t->speedFactor = speedFactor;
	internal static double dhh(AutoCam.LookMoveTool* t) => t->speedFactor;
	internal static void dhi(AutoCam.ZoomTool* t, bool enabled) => t->clickZoomEnabled = enabled;
	internal static bool dhj(AutoCam.ZoomTool* t) => t->clickZoomEnabled;
	internal static void dhk(AutoCam.ZoomTool* t, bool constrain) => t->constrainZoom = constrain;
	internal static bool dhl(AutoCam.ZoomTool* t) => t->constrainZoom;
	internal static void dhm(AutoCam.ZoomTool* t, bool usePivot) => t->useCurrentPivotPoint = usePivot;
	internal static bool dhn(AutoCam.ZoomTool* t) => t->useCurrentPivotPoint;
	internal static void dho(AutoCam.OrbitTool* t, bool preserve) => t->preserveSceneUp = preserve;
	internal static bool dhp(AutoCam.OrbitTool* t) => t->preserveSceneUp;
	internal static void dhq(AutoCam.WalkTool* t, double interval) => t->rewindHistoryInterval = interval;
	internal static double dhr(AutoCam.WalkTool* t) => t->rewindHistoryInterval;
}
