// Stand-in thunks (Module1) for the AutoCam engine: camera values, icons, native arrays.
internal unsafe partial class Module1
{
	internal static AutoCam.Vector2* Vector2_Construct(AutoCam.Vector2* v, double value) => AutoCam.Vector2.Construct(v, value);
	internal static void Vector2_Destruct(AutoCam.Vector2* v) { }
	internal static void Vector2_Assign(AutoCam.Vector2* to, AutoCam.Vector2* from) => *to = *from;
	internal static void Vector3_Assign(AutoCam.Vector3* to, AutoCam.Vector3* from) => *to = *from;
	internal static AutoCam.Vector3* Vector3_Construct(AutoCam.Vector3* v, double value) => AutoCam.Vector3.Construct(v, value);
	internal static void Vector3_Destruct(AutoCam.Vector3* v) => AutoCam.Vector3.Destruct(v);

	internal static bool Box2_IsPointInside(AutoCam.Box2* box, AutoCam.Vector2* point) => box->IsPointInside(point);
	internal static bool Box2_GetLocalCoords(AutoCam.Box2* box, AutoCam.Vector2* point, AutoCam.Vector2* local) => box->GetLocalCoords(point, local);
	internal static void Box2_Destruct(AutoCam.Box2* box) { }

	internal static AutoCam.CameraParameters* CameraParameters_Construct(AutoCam.CameraParameters* camera) => camera->Construct();
	internal static AutoCam.CameraParameters* CameraParameters_Construct(AutoCam.CameraParameters* camera, AutoCam.CameraParameters* other) => camera->Construct(other);
	internal static void CameraParameters_Destruct(AutoCam.CameraParameters* camera) => camera->Destruct();
	internal static void CameraParameters_Assign(AutoCam.CameraParameters* camera, AutoCam.CameraParameters* other) => *camera = *other;
	internal static void CameraParameters_SetHorizontalFOV(AutoCam.CameraParameters* camera, double value) => camera->horizontalFOV = value;
	internal static void CameraParameters_SetVerticalFOV(AutoCam.CameraParameters* camera, double value) => camera->verticalFOV = value;
	internal static double CameraParameters_GetHorizontalFOV(AutoCam.CameraParameters* camera) => camera->horizontalFOV;
	internal static double CameraParameters_GetVerticalFOV(AutoCam.CameraParameters* camera) => camera->verticalFOV;

	internal static double Icon2D_GetWidth(AutoCam.Icon2D* icon) => icon->Width;
	internal static double Icon2D_GetHeight(AutoCam.Icon2D* icon) => icon->Height;
	internal static void Icon2D_SetSize(AutoCam.Icon2D* icon, double width, double height) => icon->SetSize(width, height);
	internal static double Icon2D_GetOpacity(AutoCam.Icon2D* icon) => icon->opacity;
	internal static void Icon2D_SetOpacity(AutoCam.Icon2D* icon, double value) => icon->opacity = value;
	internal static AutoCam.Box2* Icon2D_GetBounds(AutoCam.Icon2D* icon) => icon->Bounds;
	internal static void Icon2D_SetBounds(AutoCam.Icon2D* icon, AutoCam.Box2* bounds) => icon->bounds = *bounds;
	internal static void Icon2D_SetPosition(AutoCam.Icon2D* icon, AutoCam.Vector2* position) => icon->bounds.center = *position;
	internal static void Icon2D_Move(AutoCam.Icon2D* icon, AutoCam.Vector2* delta) => icon->Move(delta);
	internal static AutoCam.Vector2* Icon2D_GetPosition(AutoCam.Icon2D* icon) => icon->Position;
	internal static void Icon2D_GetIcon2DCoords(AutoCam.Icon2D* icon, AutoCam.Vector2* location, AutoCam.Vector2* coords) => icon->GetIcon2DCoords(location, coords);
	internal static int DynamicIcon2D_GetId(AutoCam.DynamicIcon2D* icon) => icon->id;

	internal static double ApplicationParameters_GetFlyMoveMultiplier(AutoCam.ApplicationParameters* parameters) => parameters->flyMoveMultiplier;
	internal static void ApplicationParameters_SetFlyMoveMultiplier(AutoCam.ApplicationParameters* parameters, double value) => parameters->flyMoveMultiplier = value;

	internal static void* NewArray(ulong size) => @new(size);
	internal static void DeleteArray(void* array) => delete(array, 0);
}
