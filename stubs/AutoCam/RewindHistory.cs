// Stand-in for the AutoCam engine (native C++, not to be had): the rewind history.
using System.Runtime.InteropServices;

namespace AutoCam
{
	[StructLayout(LayoutKind.Sequential, Size = 416)]
	public struct RewindHistory { }

	public struct RewindHistoryObserver { }
}
