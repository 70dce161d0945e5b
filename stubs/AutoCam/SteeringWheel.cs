// Stand-in for the AutoCam engine (native C++, not to be had): the steering wheels.
namespace AutoCam
{
	public unsafe struct SteeringWheel
	{
		internal bool visible, enabled;
		internal int wheelType, viewportWidth, viewportHeight, welcomeX, welcomeY;
		internal CursorID cursor;
		internal SteeringWheelParameters parameters;
		internal CameraOperations* ops;
		internal Renderer* renderer;
		internal RewindHistory* history;
		internal std.PointerVector observers;

		private SteeringWheel* Self
		{
			get { fixed (SteeringWheel* self = &this) return self; }
		}

		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer, SetHistory; Destruct frees what it owns.
		public SteeringWheel* Construct()
		{
			enabled = true;
			wheelType = (int)AutoCamLink.SteeringWheel.eWheelType_t.Full;
			parameters.walkSpeedFactor = 1.0;
			return Self;
		}

		public void Destruct()
		{
			for (ulong i = 0; i < observers.Count; i++)
			{
				((SteeringWheelObserver*)observers[i])->wheel = null;
			}
			observers.Free();
		}

		public void SetAutoCam(CameraOperations* ops) { this.ops = ops; }
		public void SetRenderer(Renderer* renderer) { this.renderer = renderer; }
		public void SetHistory(RewindHistory* history) { this.history = history; }
		public RewindHistory* GetHistory() => history;
		public SteeringWheelParameters* GetParameters() { fixed (SteeringWheelParameters* p = &parameters) return p; }
		public CursorID GetCurrentCursor() => cursor;

		// Showing activates the current wheel, hiding closes it: the observers are told of each change.
		public void SetVisible(bool value)
		{
			if (value == visible)
			{
				return;
			}
			visible = value;
			for (ulong i = 0; i < observers.Count; i++)
			{
				var observer = (SteeringWheelObserver*)observers[i];
				if (value)
				{
					SteeringWheelObserverNative.OnActivated(observer, wheelType);
				}
				else
				{
					SteeringWheelObserverNative.OnClosed(observer);
				}
			}
		}

		public void SetViewportSize(int width, int height) { viewportWidth = width; viewportHeight = height; }
		public void SetWelcomeMenuPosition(int x, int y) { welcomeX = x; welcomeY = y; }

		// Redraws with the current parameters: nothing drawn.
		public void UpdateSettings() { }

		// The walk speed doubles or halves within the parameters' bounds.
		public void IncrementWalkSpeed()
		{
			parameters.walkSpeedFactor = System.Math.Min(parameters.walkSpeedFactor * 2, AutoCamLink.SteeringWheelParameters.maximumSpeedFactor);
		}

		public void DecrementWalkSpeed()
		{
			parameters.walkSpeedFactor = System.Math.Max(parameters.walkSpeedFactor / 2, AutoCamLink.SteeringWheelParameters.minimumSpeedFactor);
		}

		public bool AddObserver(SteeringWheelObserver* observer)
		{
			if (observers.IndexOf(observer) >= 0)
			{
				return false;
			}
			observers.Add(observer);
			observer->wheel = Self;
			return true;
		}

		public void RemoveObserver(SteeringWheelObserver* observer)
		{
			if (observers.Remove(observer))
			{
				observer->wheel = null;
			}
		}
	}

	public struct SteeringWheelParameters
	{
		internal int largeWheelSize, miniWheelSize;
		internal float largeWheelOpacity, miniWheelOpacity;
		internal double walkSpeedFactor;
	}

	public unsafe struct SteeringWheelObserver
	{
		// The wheel this observer is added to.
		internal SteeringWheel* wheel;

		// Leaves the wheel it observes.
		public void Destruct()
		{
			if (wheel != null)
			{
				fixed (SteeringWheelObserver* self = &this) wheel->RemoveObserver(self);
			}
		}
	}
}
