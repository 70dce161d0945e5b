// Stand-in for the AutoCam engine (native C++, not to be had): the view manager,
// camera operations, renderer and navigation tools.
namespace AutoCam
{
	public struct ViewManager { }
	// Reads and moves the host camera through the CameraOps and ICamera of its bridge peer.
	public unsafe struct CameraOperations
	{
		// The renderer whose viewport the operations work in (set by the ViewManager).
		internal Renderer* renderer;

		private CameraOperations* Self
		{
			get { fixed (CameraOperations* self = &this) return self; }
		}

		// Copies the host's current camera into camera.
		public void GetCamera(CameraParameters* camera)
		{
			*camera = *CameraOperationsNative.Camera(Self).GetCamera().op_Implicit();
		}

		// Makes a copy of camera the host's current camera.
		public void SetCamera(CameraParameters* camera)
		{
			CameraOperationsNative.Camera(Self).SetCamera(new AutoCamLink.CameraParameters(camera));
		}

		public void BeginShot() => CameraOperationsNative.Ops(Self).OnBeginShot();

		public void EndShot() => CameraOperationsNative.Ops(Self).OnEndShot();

		// Whether (x, y) lies in the viewport of the renderer.
		public bool UpdateOperationParams(int x, int y, int type)
		{
			if (renderer == null)
			{
				return false;
			}
			AutoCamLink.IAutoCamCallbacks view = renderer->Callbacks;
			return x >= 0 && y >= 0 && x < view.ViewportWidth && y < view.ViewportHeight;
		}
	}

	// Reports the host's view state through the IAutoCamCallbacks of its bridge peer.
	public unsafe struct Renderer
	{
		internal AutoCamLink.IAutoCamCallbacks Callbacks
		{
			get { fixed (Renderer* self = &this) return RendererNative.Callbacks(self); }
		}
	}
	public struct Tool { }
	public struct LookTool { }
	public struct LookMoveTool { }
	public struct LookAtTool { }
	public struct OrbitTool { }
	public struct PanTool { }
	public struct WalkTool { }
	public struct ZoomTool { }
	public struct MouseWheelZoomTool { }
	public struct RectZoomTool { }
	public struct CenterTool { }
	public enum CursorID { }
}
