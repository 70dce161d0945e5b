// Stand-in thunks (Module1) for the AutoCam engine: the view manager and the navigation tools.
internal unsafe partial class Module1
{
	internal static AutoCam.SteeringWheel* ViewManager_GetWheel(AutoCam.ViewManager* m) => m->wheel;
	internal static AutoCam.Storyboard* ViewManager_GetStoryboard(AutoCam.ViewManager* m) => m->storyboard;
	internal static AutoCam.ViewCube* ViewManager_GetCube(AutoCam.ViewManager* m) => m->cube;
	internal static AutoCam.NavigationBar* ViewManager_GetNavigationBar(AutoCam.ViewManager* m) => m->navBar;
	internal static AutoCam.Cam3DController* ViewManager_GetController(AutoCam.ViewManager* m) => m->controller;
	internal static AutoCam.RewindHistory* ViewManager_GetHistory(AutoCam.ViewManager* m) => m->history;
	internal static int ViewManager_GetViewportWidth(AutoCam.ViewManager* m) => m->renderer->Callbacks.ViewportWidth;
	internal static int ViewManager_GetViewportHeight(AutoCam.ViewManager* m) => m->renderer->Callbacks.ViewportHeight;
	internal static int ViewManager_GetMouseX(AutoCam.ViewManager* m) => m->renderer->Callbacks.MouseX;
	internal static int ViewManager_GetMouseY(AutoCam.ViewManager* m) => m->renderer->Callbacks.MouseY;
	internal static bool ViewManager_IsLeftMouseDown(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsLeftMouseDown;
	internal static bool ViewManager_IsMiddleMouseDown(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsMiddleMouseDown;
	internal static bool ViewManager_IsRightMouseDown(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsRightMouseDown;
	internal static bool ViewManager_IsShiftKeyDown(AutoCam.ViewManager* m) => m->renderer->Callbacks.IsShiftKeyDown;
	internal static std.NativeCharBuffer* ViewManager_GetTooltip(AutoCam.ViewManager* m) => m->navBar->GetTooltip();

	internal static int Tool_GetMouseX(AutoCam.Tool* t) => t->renderer->Callbacks.MouseX;
	internal static int Tool_GetMouseY(AutoCam.Tool* t) => t->renderer->Callbacks.MouseY;
	internal static bool Tool_IsLeftMouseDown(AutoCam.Tool* t) => t->renderer->Callbacks.IsLeftMouseDown;
	internal static bool Tool_IsMouseDragged(AutoCam.Tool* t) => t->mouseDragged;
	internal static bool Tool_IsShiftKeyDown(AutoCam.Tool* t) => t->renderer->Callbacks.IsShiftKeyDown;
	internal static bool Tool_IsCtrlKeyDown(AutoCam.Tool* t) => t->ctrlKeyDown;
	internal static bool Tool_IsOperating(AutoCam.Tool* t) => t->operating;
	internal static bool Tool_IsAnimating(AutoCam.Tool* t) => t->animating;
	internal static AutoCam.CursorID Tool_GetCursor(AutoCam.Tool* t) => t->cursor;
	internal static void LookTool_SetInvertVerticalAxis(AutoCam.LookTool* t, bool invert) => t->invertVerticalAxis = invert;
	internal static bool LookTool_GetInvertVerticalAxis(AutoCam.LookTool* t) => t->invertVerticalAxis;
	internal static void LookMoveTool_SetSpeedFactor(AutoCam.LookMoveTool* t, double speedFactor) => t->speedFactor = speedFactor;
	internal static double LookMoveTool_GetSpeedFactor(AutoCam.LookMoveTool* t) => t->speedFactor;
	internal static void ZoomTool_SetClickZoomEnabled(AutoCam.ZoomTool* t, bool enabled) => t->clickZoomEnabled = enabled;
	internal static bool ZoomTool_GetClickZoomEnabled(AutoCam.ZoomTool* t) => t->clickZoomEnabled;
	internal static void ZoomTool_SetConstrainZoom(AutoCam.ZoomTool* t, bool constrain) => t->constrainZoom = constrain;
	internal static bool ZoomTool_GetConstrainZoom(AutoCam.ZoomTool* t) => t->constrainZoom;
	internal static void ZoomTool_SetUseCurrentPivotPoint(AutoCam.ZoomTool* t, bool usePivot) => t->useCurrentPivotPoint = usePivot;
	internal static bool ZoomTool_GetUseCurrentPivotPoint(AutoCam.ZoomTool* t) => t->useCurrentPivotPoint;
	internal static void OrbitTool_SetPreserveSceneUp(AutoCam.OrbitTool* t, bool preserve) => t->preserveSceneUp = preserve;
	internal static bool OrbitTool_GetPreserveSceneUp(AutoCam.OrbitTool* t) => t->preserveSceneUp;
	internal static void WalkTool_SetRewindHistoryInterval(AutoCam.WalkTool* t, double interval) => t->rewindHistoryInterval = interval;
	internal static double WalkTool_GetRewindHistoryInterval(AutoCam.WalkTool* t) => t->rewindHistoryInterval;
}
