// Stand-in for the AutoCam engine (native C++, not to be had): the rewind history.
using System.Runtime.InteropServices;

namespace AutoCam
{
	[StructLayout(LayoutKind.Sequential, Size = 416)]
	public unsafe struct RewindHistory
	{
		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public RewindHistory* Construct() { fixed (RewindHistory* self = &this) return self; }
		public void Destruct() { }
		public void SetAutoCam(CameraOperations* ops) { }
		public void SetRenderer(Renderer* renderer) { }
	}

	public struct RewindHistoryObserver { }
}
