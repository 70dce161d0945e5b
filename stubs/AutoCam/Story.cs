// Stand-in for the AutoCam engine (native C++, not to be had): ShowMotion content.
using System.Runtime.InteropServices;

namespace AutoCam
{
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	public struct Story { }

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	public struct Sequence { }

	[StructLayout(LayoutKind.Sequential, Size = 320)]
	public partial struct ShotSpecification
	{
		[StructLayout(LayoutKind.Sequential, Size = 192)]
		public struct RecordedElement { }
	}

	public enum TargetCamPos { }
}
