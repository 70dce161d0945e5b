namespace AutoCamLink
{
	/// <summary>The host's camera, that the navigation components read and move.</summary>
	public interface ICamera
	{
		/// <summary>The host's current camera.</summary>
		CameraParameters GetCamera();

		/// <summary>Makes camera the host's current camera.</summary>
		void SetCamera(CameraParameters camera);
	}

	/// <summary>The host's view state, that the renderer reports to the components.</summary>
	public interface IAutoCamCallbacks
	{
		int ViewportWidth { get; }
		int ViewportHeight { get; }
		int MouseX { get; }
		int MouseY { get; }
		bool IsLeftMouseDown { get; }
		bool IsMiddleMouseDown { get; }
		bool IsRightMouseDown { get; }
		bool IsShiftKeyDown { get; }
	}

	public interface IMenuProvider
	{
	}

	public interface IAppReceiver
	{
	}

	public interface IModelWindow
	{
	}
}
