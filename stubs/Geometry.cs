// Stand-in for the Geometry library: plain 3D value types.
namespace Geometry
{
	public struct Vector3D
	{
		public float X, Y, Z;

		public Vector3D(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct Vector3D_double
	{
		public double X, Y, Z;

		public Vector3D_double(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct Vertex
	{
		public double X, Y, Z;

		public Vertex(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
