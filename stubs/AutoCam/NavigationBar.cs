// Stand-in for the AutoCam engine (native C++, not to be had): the navigation bar and toolbar.
using System.Runtime.InteropServices;

namespace AutoCam
{
	public struct NavigationBar
	{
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
