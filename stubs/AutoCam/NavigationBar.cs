// Stand-in for the AutoCam engine (native C++, not to be had): the navigation bar and toolbar.
using System.Runtime.InteropServices;

namespace AutoCam
{
	public unsafe struct NavigationBar
	{
		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public NavigationBar* Construct() { fixed (NavigationBar* self = &this) return self; }
		public void Destruct() { }
		public void SetAutoCam(CameraOperations* ops) { }
		public void SetRenderer(Renderer* renderer) { }

		// The tooltip of the toolbar item in the MouseOver state, else an empty string.
		public std.NativeCharBuffer* GetTooltip() => null;

		public enum Location { LinkedToViewCube }
	}

	public struct NavigationBarObserver { }

	public struct Toolbar
	{
		public enum Position { LeftEdge }
		public enum Orientation { Vertical }
	}

	[StructLayout(LayoutKind.Sequential, Size = 280)]
	public struct ToolbarItem
	{
		public enum Type { PushButton }
		public enum State { Disabled }

		[StructLayout(LayoutKind.Sequential, Size = 24)]
		public struct List { }
	}
}
