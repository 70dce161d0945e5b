// Stand-in thunks (Module1) for the AutoCam engine: the 3D mouse controller, its parameters and observers.
internal unsafe partial class Module1
{
	internal static AutoCam.RewindHistory* Controller_GetHistory(AutoCam.Cam3DController* c) => c->history;
	internal static void Controller_SetHistory(AutoCam.Cam3DController* c, AutoCam.RewindHistory* history) => c->SetHistory(history);
	internal static double Controller_GetSensitivity(AutoCam.Cam3DController* c) => c->parameters.sensitivity;
	internal static void Controller_SetSensitivity(AutoCam.Cam3DController* c, double value) => c->parameters.sensitivity = value;
	internal static double Controller_GetInputThreshold(AutoCam.Cam3DController* c) => c->parameters.inputThreshold;
	internal static void Controller_SetInputThreshold(AutoCam.Cam3DController* c, double value) => c->parameters.inputThreshold = value;
	internal static int Controller_GetPivotBallThreshold(AutoCam.Cam3DController* c) => c->parameters.pivotBallThreshold;
	internal static void Controller_SetPivotBallThreshold(AutoCam.Cam3DController* c, int value) => c->parameters.pivotBallThreshold = value;
	internal static bool Controller_GetEnableTranslation(AutoCam.Cam3DController* c) => c->parameters.enableTranslation;
	internal static void Controller_SetEnableTranslation(AutoCam.Cam3DController* c, bool value) => c->parameters.enableTranslation = value;
	internal static bool Controller_GetKeepSceneUpright(AutoCam.Cam3DController* c) => c->parameters.keepSceneUpright;
	internal static void Controller_SetKeepSceneUpright(AutoCam.Cam3DController* c, bool value) => c->parameters.keepSceneUpright = value;
	internal static bool Controller_GetSelectionSensitivity(AutoCam.Cam3DController* c) => c->selectionSensitivity;
	internal static void Controller_SetSelectionSensitivity(AutoCam.Cam3DController* c, bool value) => c->selectionSensitivity = value;
	internal static void Controller_SetAutoCam(AutoCam.Cam3DController* c, AutoCam.CameraOperations* ops) => c->SetAutoCam(ops);
	internal static AutoCam.Cam3DControllerParameters* Controller_GetParameters(AutoCam.Cam3DController* c) => &c->parameters;
	internal static bool Controller_AddObserver(AutoCam.Cam3DController* c, AutoCam.Cam3DControllerObserver* observer) => c->AddObserver(observer);
	internal static void Controller_RemoveObserver(AutoCam.Cam3DController* c, AutoCam.Cam3DControllerObserver* observer) => c->RemoveObserver(observer);
	internal static void Controller_MapKey(AutoCam.Cam3DController* c, int button, AutoCam.Cam3DControllerKeyID key) => c->MapKey(button, key);
	internal static AutoCam.Cam3DController* ControllerObserver_GetController(AutoCam.Cam3DControllerObserver* observer) => observer->controller;

	internal static AutoCam.Cam3DControllerParameters.NavigationMode ControllerParameters_GetNavigationMode(AutoCam.Cam3DControllerParameters* p) => p->navigationMode;
	internal static void ControllerParameters_SetNavigationMode(AutoCam.Cam3DControllerParameters* p, AutoCam.Cam3DControllerParameters.NavigationMode mode) => p->SetNavigationMode(mode);
	internal static double ControllerParameters_GetSensitivity(AutoCam.Cam3DControllerParameters* p) => p->sensitivity;
	internal static void ControllerParameters_SetSensitivity(AutoCam.Cam3DControllerParameters* p, double value) => p->sensitivity = value;
	internal static double ControllerParameters_GetInputThreshold(AutoCam.Cam3DControllerParameters* p) => p->inputThreshold;
	internal static void ControllerParameters_SetInputThreshold(AutoCam.Cam3DControllerParameters* p, double value) => p->inputThreshold = value;
	internal static int ControllerParameters_GetPivotBallThreshold(AutoCam.Cam3DControllerParameters* p) => p->pivotBallThreshold;
	internal static void ControllerParameters_SetPivotBallThreshold(AutoCam.Cam3DControllerParameters* p, int value) => p->pivotBallThreshold = value;
	internal static double ControllerParameters_GetPivotBallHideDelay(AutoCam.Cam3DControllerParameters* p) => p->pivotBallHideDelay;
	internal static void ControllerParameters_SetPivotBallHideDelay(AutoCam.Cam3DControllerParameters* p, double value) => p->pivotBallHideDelay = value;
	internal static bool ControllerParameters_GetEnableRotation(AutoCam.Cam3DControllerParameters* p) => p->enableRotation;
	internal static void ControllerParameters_SetEnableRotation(AutoCam.Cam3DControllerParameters* p, bool value) => p->enableRotation = value;
	internal static bool ControllerParameters_GetEnableTranslation(AutoCam.Cam3DControllerParameters* p) => p->enableTranslation;
	internal static void ControllerParameters_SetEnableTranslation(AutoCam.Cam3DControllerParameters* p, bool value) => p->enableTranslation = value;
	internal static bool ControllerParameters_GetKeepSceneUpright(AutoCam.Cam3DControllerParameters* p) => p->keepSceneUpright;
	internal static void ControllerParameters_SetKeepSceneUpright(AutoCam.Cam3DControllerParameters* p, bool value) => p->keepSceneUpright = value;
	internal static void ControllerParameters_SetTranslationMultipliers(AutoCam.Cam3DControllerParameters* p, AutoCam.Cam3DControllerParameters.NavigationMode mode, double* values) => p->SetTranslationMultipliers(mode, values);
	internal static void ControllerParameters_GetTranslationMultipliers(AutoCam.Cam3DControllerParameters* p, AutoCam.Cam3DControllerParameters.NavigationMode mode, double* values) => p->GetTranslationMultipliers(mode, values);
	internal static void ControllerParameters_SetRotationMultipliers(AutoCam.Cam3DControllerParameters* p, AutoCam.Cam3DControllerParameters.NavigationMode mode, double* values) => p->SetRotationMultipliers(mode, values);
	internal static void ControllerParameters_GetRotationMultipliers(AutoCam.Cam3DControllerParameters* p, AutoCam.Cam3DControllerParameters.NavigationMode mode, double* values) => p->GetRotationMultipliers(mode, values);
}
