using System;
using AutoCamLink;

// A host as a 3D application writes one: a plain camera and viewport that ACLink reads and moves.
class Host : ICamera, IAutoCamCallbacks
{
	public CameraParameters Camera = new CameraParameters();

	public CameraParameters GetCamera() => Camera;
	public void SetCamera(CameraParameters camera) => Camera = camera;

	public int ViewportWidth => 800;
	public int ViewportHeight => 600;
	public int MouseX => 400;
	public int MouseY => 300;
	public bool IsLeftMouseDown => false;
	public bool IsMiddleMouseDown => false;
	public bool IsRightMouseDown => false;
	public bool IsShiftKeyDown => false;

	public void MoveEye(double x, double y, double z)
	{
		var camera = new CameraParameters();
		var eye = camera.eye;
		eye.X = x;
		eye.y = y;
		eye.z = z;
		Camera = camera;
	}

	public string Eye()
	{
		var eye = Camera.eye;
		return $"({eye.X}, {eye.y}, {eye.z})";
	}
}

static class Program
{
	static void Main()
	{
		var host = new Host();
		using (var ops = new CameraOps(host))
		using (var renderer = new AcRenderer(host))
		using (var manager = new ViewManager(ops, renderer))
		{
			// A story of two shots, each taken from where the host camera stands.
			Storyboard storyboard = manager.Storyboard_P;
			Story story = storyboard.Story_P;
			var sequence = new Sequence();
			story.AddSequence(sequence);
			host.MoveEye(0, -10, 0);
			ShotSpecification first = storyboard.CreateShot(sequence);
			host.MoveEye(10, 0, 0);
			ShotSpecification second = storyboard.CreateShot(sequence);
			Console.WriteLine($"Story: {story.Name}, {sequence.Name} with {sequence.ShotCount} shots");

			// Played to the end: the host asks each frame whether it goes on, and keeps each shot's camera.
			RewindHistory history = manager.RewindHistory_P;
			first.Duration = second.Duration = 0.2;
			CameraParameters seen = host.Camera;
			Console.WriteLine($"Playing the story: {storyboard.PlaybackStory(story)}");
			int begun = 0;
			while (storyboard.IsPlayingBack)
			{
				if (host.Camera != seen) // each shot as it begins puts its camera on the host
				{
					seen = host.Camera;
					Console.WriteLine($"{new[] { first, second }[begun++].Name} put the host camera at {host.Eye()}");
					history.AddHistoryElement(host.Camera);
				}
				System.Threading.Thread.Sleep(10);
			}
			Console.WriteLine("The story has ended");

			// Back one step in the rewind history.
			history.SetCurrentElementIndex(history.ElementCount - 2);
			Console.WriteLine($"History: {history.ElementCount} cameras, back at {history.GetCurrentElementIndex()}: host camera at {host.Eye()}");

			Geometry.Vector3D_double view = manager.ViewCube_P.ClosestViewDirection;
			Console.WriteLine($"ViewCube closest view direction: ({view.X}, {view.Y}, {view.Z})");
		}
	}
}
