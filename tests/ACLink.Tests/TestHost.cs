using System;
using AutoCamLink;

namespace ACLink.Tests
{
	// A host as a 3D application writes one: a plain camera and viewport, and the
	// CameraOps, AcRenderer and ViewManager made over them.
	internal sealed class TestHost : ICamera, IAutoCamCallbacks, IDisposable
	{
		internal CameraParameters Camera = new CameraParameters();
		internal readonly CameraOps Ops;
		internal readonly AcRenderer Renderer;
		internal readonly ViewManager Manager;

		internal TestHost()
		{
			// Ops and Renderer come first because the manager is made over both; each is handed
			// this host.
			Ops = new CameraOps(this);
			Renderer = new AcRenderer(this);
			Manager = new ViewManager(Ops, Renderer);
		}

		/// <summary>
		/// Tests swap the camera through SetCamera, and the cube's next answer follows it.
		/// </summary>
		public CameraParameters GetCamera() => Camera;
		public void SetCamera(CameraParameters camera) => Camera = camera;

		public int ViewportWidth { get; set; } = 800;
		public int ViewportHeight { get; set; } = 600;
		public int MouseX { get; set; }
		public int MouseY { get; set; }
		public bool IsLeftMouseDown { get; set; }
		public bool IsMiddleMouseDown { get; set; }
		public bool IsRightMouseDown { get; set; }
		public bool IsShiftKeyDown { get; set; }

		// A writable camera whose eye is at (x, y, z), looking at the origin.
		internal static CameraParameters CameraAt(double x, double y, double z)
		{
			var camera = new CameraParameters();
			var eye = camera.eye;
			eye.X = x;
			eye.y = y;
			eye.z = z;
			return camera;
		}

		public void Dispose()
		{
			// Reverse of construction: the manager, built over the other two, goes first.
			Manager.Dispose();
			Renderer.Dispose();
			Ops.Dispose();
		}
	}
}
