// Stand-in for the ObjFile model loader: its types appear only behind pointers here.
using System.Runtime.InteropServices;

namespace ObjFile
{
	[StructLayout(LayoutKind.Sequential, Size = 568)]
	public struct t3DObject { }

	[StructLayout(LayoutKind.Sequential, Size = 104)]
	public struct tFace { }

	[StructLayout(LayoutKind.Sequential, Size = 556)]
	public struct tMaterialInfo { }
}
