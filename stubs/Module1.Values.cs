// Stand-in thunks (Module1) for the AutoCam engine: camera values, icons, native arrays.
internal unsafe partial class Module1
{
	internal static AutoCam.Vector2* ctf(AutoCam.Vector2* v, double value) => AutoCam.Vector2.Construct(v, value);
	internal static void ctg(AutoCam.Vector2* v) { }
	internal static void cth(AutoCam.Vector2* to, AutoCam.Vector2* from) => *to = *from;
	internal static void ctk(AutoCam.Vector3* to, AutoCam.Vector3* from) => *to = *from;
	internal static AutoCam.Vector3* Vector3_Construct(AutoCam.Vector3* v, double value) => AutoCam.Vector3.Construct(v, value);
	internal static void Vector3_Destruct(AutoCam.Vector3* v) => AutoCam.Vector3.Destruct(v);

	internal static bool ctn(AutoCam.Box2* box, AutoCam.Vector2* point) => box->IsPointInside(point);
	internal static bool cto(AutoCam.Box2* box, AutoCam.Vector2* point, AutoCam.Vector2* local) => box->GetLocalCoords(point, local);
	internal static void ctp(AutoCam.Box2* box) { }

	internal static AutoCam.CameraParameters* ctq(AutoCam.CameraParameters* camera) => camera->Construct();
	internal static AutoCam.CameraParameters* ctq(AutoCam.CameraParameters* camera, AutoCam.CameraParameters* other) => camera->Construct(other);
	internal static void cub(AutoCam.CameraParameters* camera) => camera->Destruct();
	internal static void cuc(AutoCam.CameraParameters* camera, AutoCam.CameraParameters* other) => *camera = *other;
	internal static void ctr(AutoCam.CameraParameters* camera, double value) => camera->horizontalFOV = value;
	internal static void cts(AutoCam.CameraParameters* camera, double value) => camera->verticalFOV = value;
	internal static double ctt(AutoCam.CameraParameters* camera) => camera->horizontalFOV;
	internal static double ctu(AutoCam.CameraParameters* camera) => camera->verticalFOV;

	internal static double cxj(AutoCam.Icon2D* icon) => icon->Width;
	internal static double cxk(AutoCam.Icon2D* icon) => icon->Height;
	internal static void cxl(AutoCam.Icon2D* icon, double width, double height) => icon->SetSize(width, height);
	internal static double cxm(AutoCam.Icon2D* icon) => icon->opacity;
	internal static void cxn(AutoCam.Icon2D* icon, double value) => icon->opacity = value;
	internal static AutoCam.Box2* cze(AutoCam.Icon2D* icon) => icon->Bounds;
	internal static void czf(AutoCam.Icon2D* icon, AutoCam.Box2* bounds) => icon->bounds = *bounds;
	internal static void czg(AutoCam.Icon2D* icon, AutoCam.Vector2* position) => icon->bounds.center = *position;
	internal static void czh(AutoCam.Icon2D* icon, AutoCam.Vector2* delta) => icon->Move(delta);
	internal static AutoCam.Vector2* czi(AutoCam.Icon2D* icon) => icon->Position;
	internal static void czj(AutoCam.Icon2D* icon, AutoCam.Vector2* location, AutoCam.Vector2* coords) => icon->GetIcon2DCoords(location, coords);
	internal static int cxu(AutoCam.DynamicIcon2D* icon) => icon->id;

	internal static double cxs(AutoCam.ApplicationParameters* parameters) => parameters->flyMoveMultiplier;
	internal static void cxt(AutoCam.ApplicationParameters* parameters, double value) => parameters->flyMoveMultiplier = value;

	internal static void* NewArray(ulong size) => @new(size);
	internal static void DeleteArray(void* array) => delete(array, 0);
}
