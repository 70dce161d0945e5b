// Stand-in for the AutoCam engine (native C++, not to be had): the view manager,
// camera operations, renderer and navigation tools.
namespace AutoCam
{
	// Owns the components and the navigation bar's tools, all over one CameraOperations and Renderer.
	public unsafe struct ViewManager
	{
		internal CameraOperations* ops;
		internal Renderer* renderer;
		internal RewindHistory* history;
		internal SteeringWheel* wheel;
		internal Storyboard* storyboard;
		internal ViewCube* cube;
		internal NavigationBar* navBar;
		internal Cam3DController* controller;
		internal OrbitTool* orbit;
		internal OrbitTool* constrainedOrbit;
		internal PanTool* pan;
		internal ZoomTool* zoom;
		internal RectZoomTool* rectZoom;
		internal CenterTool* center;
		internal LookAtTool* lookAt;

		public ViewManager* Construct(CameraOperations* ops, Renderer* renderer)
		{
			this.ops = ops;
			this.renderer = renderer;
			ops->renderer = renderer;
			history = ((RewindHistory*)Module1.@new((ulong)sizeof(RewindHistory)))->Construct();
			history->SetAutoCam(ops);
			history->SetRenderer(renderer);
			wheel = ((SteeringWheel*)Module1.@new((ulong)sizeof(SteeringWheel)))->Construct();
			wheel->SetAutoCam(ops);
			wheel->SetRenderer(renderer);
			wheel->SetHistory(history);
			storyboard = ((Storyboard*)Module1.@new((ulong)sizeof(Storyboard)))->Construct();
			storyboard->SetAutoCam(ops);
			storyboard->SetRenderer(renderer);
			cube = ((ViewCube*)Module1.@new((ulong)sizeof(ViewCube)))->Construct();
			cube->SetAutoCam(ops);
			cube->SetRenderer(renderer);
			navBar = ((NavigationBar*)Module1.@new((ulong)sizeof(NavigationBar)))->Construct();
			navBar->SetAutoCam(ops);
			navBar->SetRenderer(renderer);
			controller = ((Cam3DController*)Module1.@new((ulong)sizeof(Cam3DController)))->Construct();
			controller->SetAutoCam(ops);
			controller->SetRenderer(renderer);
			controller->SetHistory(history);
			orbit = Tool.New<OrbitTool>(renderer, CursorID.Orbit);
			constrainedOrbit = Tool.New<OrbitTool>(renderer, CursorID.Orbit);
			constrainedOrbit->preserveSceneUp = true;
			pan = Tool.New<PanTool>(renderer, CursorID.Pan);
			zoom = Tool.New<ZoomTool>(renderer, CursorID.Zoom);
			rectZoom = Tool.New<RectZoomTool>(renderer, CursorID.ZoomWindow);
			center = Tool.New<CenterTool>(renderer, CursorID.Center);
			lookAt = Tool.New<LookAtTool>(renderer, CursorID.LookAt);
			fixed (ViewManager* self = &this) return self;
		}

		// Destructs and frees the components, then the tools.
		public void Destruct()
		{
			wheel->Destruct();
			Module1.delete(wheel, (ulong)sizeof(SteeringWheel));
			controller->Destruct();
			Module1.delete(controller, (ulong)sizeof(Cam3DController));
			storyboard->Destruct();
			Module1.delete(storyboard, (ulong)sizeof(Storyboard));
			cube->Destruct();
			Module1.delete(cube, (ulong)sizeof(ViewCube));
			navBar->Destruct();
			Module1.delete(navBar, (ulong)sizeof(NavigationBar));
			history->Destruct();
			Module1.delete(history, (ulong)sizeof(RewindHistory));
			Tool.Delete((Tool*)orbit);
			Tool.Delete((Tool*)constrainedOrbit);
			Tool.Delete((Tool*)pan);
			Tool.Delete((Tool*)zoom);
			Tool.Delete((Tool*)rectZoom);
			Tool.Delete((Tool*)center);
			Tool.Delete((Tool*)lookAt);
		}
	}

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
	// A navigation tool: the view state it reports is the host's, through the renderer.
	// Each kind starts with its base kind; the size of the whole tool is kept for Delete.
	public unsafe struct Tool
	{
		internal Renderer* renderer;
		internal CursorID cursor;
		internal ulong size;
		// Set only by mouse input and animation, which have no caller: they stay false.
		internal bool mouseDragged;
		internal bool ctrlKeyDown;
		internal bool operating;
		internal bool animating;

		internal static T* New<T>(Renderer* renderer, CursorID cursor) where T : unmanaged
		{
			Tool* tool = (Tool*)Module1.@new((ulong)sizeof(T));
			tool->renderer = renderer;
			tool->cursor = cursor;
			tool->size = (ulong)sizeof(T);
			return (T*)tool;
		}

		internal static void Delete(Tool* tool) => Module1.delete(tool, tool->size);
	}

	public struct LookTool
	{
		internal Tool tool;
		internal bool invertVerticalAxis;
	}

	public struct LookMoveTool
	{
		internal LookTool look;
		internal double speedFactor;
	}

	public struct LookAtTool { internal Tool tool; }

	public struct OrbitTool
	{
		internal Tool tool;
		internal bool preserveSceneUp;
	}

	public struct PanTool { internal Tool tool; }

	public struct WalkTool
	{
		internal Tool tool;
		internal double rewindHistoryInterval;
	}

	public struct ZoomTool
	{
		internal Tool tool;
		internal bool clickZoomEnabled;
		internal bool constrainZoom;
		internal bool useCurrentPivotPoint;
	}

	public struct MouseWheelZoomTool { internal ZoomTool zoom; }

	public struct RectZoomTool { internal ZoomTool zoom; }

	public struct CenterTool { internal Tool tool; }

	// The engine's cursors; AutoCamLink.eCursorID_t has the same names and numbers.
	public enum CursorID
	{
		Arrow,
		Orbit,
		Pan,
		Zoom,
		ZoomWindow,
		Look,
		Walk,
		Center,
		LookAt,
		Rewind,
		UpDown,
		Forward
	}
}
