// Stand-in for the AutoCam engine (native C++, not to be had): the 3D mouse controller.
namespace AutoCam
{
	public unsafe struct Cam3DController
	{
		// Sensitivity, input threshold, pivot ball threshold, translation and upright are those of its parameters.
		internal Cam3DControllerParameters parameters;
		internal bool selectionSensitivity;
		internal CameraOperations* ops;
		internal Renderer* renderer;
		internal RewindHistory* history;
		internal std.PointerVector observers;
		// The controller key that each 3D mouse button is mapped to.
		internal fixed int keyMap[(int)AutoCamLink.SpaceMouse.eSpaceMouseID_t.ID_SM_TOTAL_COUNT];

		private Cam3DController* Self
		{
			get { fixed (Cam3DController* self = &this) return self; }
		}

		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer, SetHistory; Destruct frees what it owns.
		public Cam3DController* Construct()
		{
			parameters.controller = Self;
			for (int i = 0; i < 12; i++)
			{
				parameters.translationMultipliers[i] = parameters.rotationMultipliers[i] = 1.0;
			}
			return Self;
		}

		public void Destruct()
		{
			for (ulong i = 0; i < observers.Count; i++)
			{
				((Cam3DControllerObserver*)observers[i])->controller = null;
			}
			observers.Free();
		}

		public void SetAutoCam(CameraOperations* ops) { this.ops = ops; }
		public void SetRenderer(Renderer* renderer) { this.renderer = renderer; }
		public void SetHistory(RewindHistory* history) { this.history = history; }
		public void MapKey(int button, Cam3DControllerKeyID key) { keyMap[button] = (int)key; }

		public bool AddObserver(Cam3DControllerObserver* observer)
		{
			if (observers.IndexOf(observer) >= 0)
			{
				return false;
			}
			observers.Add(observer);
			observer->controller = Self;
			return true;
		}

		public void RemoveObserver(Cam3DControllerObserver* observer)
		{
			if (observers.Remove(observer))
			{
				observer->controller = null;
			}
		}

		internal void NotifyNavigationModeChanged(Cam3DControllerParameters.NavigationMode mode)
		{
			for (ulong i = 0; i < observers.Count; i++)
			{
				SpaceMouseObserverNative.OnNavigationModeChanged((Cam3DControllerObserver*)observers[i], (int)mode);
			}
		}
	}

	public unsafe struct Cam3DControllerParameters
	{
		public enum NavigationMode { Object, Walk, Fly, Cam2D, Count }

		// The controller these are the parameters of, told of a navigation mode change.
		internal Cam3DController* controller;
		internal NavigationMode navigationMode;
		internal double sensitivity, inputThreshold, pivotBallHideDelay;
		internal int pivotBallThreshold;
		internal bool enableRotation, enableTranslation, keepSceneUpright;
		// Three multipliers per navigation mode.
		internal fixed double translationMultipliers[12];
		internal fixed double rotationMultipliers[12];

		public void SetNavigationMode(NavigationMode mode)
		{
			if (mode != navigationMode)
			{
				navigationMode = mode;
				controller->NotifyNavigationModeChanged(mode);
			}
		}

		public void SetTranslationMultipliers(NavigationMode mode, double* values) { for (int i = 0; i < 3; i++) translationMultipliers[3 * (int)mode + i] = values[i]; }
		public void GetTranslationMultipliers(NavigationMode mode, double* values) { for (int i = 0; i < 3; i++) values[i] = translationMultipliers[3 * (int)mode + i]; }
		public void SetRotationMultipliers(NavigationMode mode, double* values) { for (int i = 0; i < 3; i++) rotationMultipliers[3 * (int)mode + i] = values[i]; }
		public void GetRotationMultipliers(NavigationMode mode, double* values) { for (int i = 0; i < 3; i++) values[i] = rotationMultipliers[3 * (int)mode + i]; }
	}

	public unsafe struct Cam3DControllerObserver
	{
		// The controller this observer is added to.
		internal Cam3DController* controller;

		// Leaves the controller it observes.
		public void Destruct()
		{
			if (controller != null)
			{
				fixed (Cam3DControllerObserver* self = &this) controller->RemoveObserver(self);
			}
		}
	}

	public enum Cam3DControllerKeyID
	{
		ID_CAM3DC_SCROLL, ID_CAM3DC_TOP, ID_CAM3DC_BOTTOM, ID_CAM3DC_RIGHT, ID_CAM3DC_LEFT, ID_CAM3DC_FRONT, ID_CAM3DC_BACK,
		ID_CAM3DC_ZOOM, ID_CAM3DC_ZOOM_OUT, ID_CAM3DC_WINDOW, ID_CAM3DC_FIT, ID_CAM3DC_FIT_SELECTED,
		ID_CAM3DC_TOGGLE_ORBIT_WALK, ID_CAM3DC_TOGGLE_MOUSELOCK
	}
}
