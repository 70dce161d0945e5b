/*
 * Single-precision counterpart of the double wrapper: one native block of three floats. The block
 * is owned when made by the copy constructor and freed on Dispose, or borrowed from a parent when
 * wrapped, and then Dispose leaves it alone. ArrayFloat3.AssignFrom writes the components in place
 * and returns a view of that same block.
 */
using System;
using System.Runtime.InteropServices;

// View of an array of 3 floats.
// An array of these is a 2D array of size (n,3), i.e. n number of 3D vectors.
namespace AutoCamLink
{
	public unsafe partial class NativeFloatArray : IDisposable
	{
		private object _mpParent;
		private float* _array;

		public NativeFloatArray(NativeFloatArray other)
		{
			_mpParent = null;

			// 12 bytes holds three 4-byte floats, the size that the memmove in op_Assign copies.
			_array = (float*)Module1.NewArray(12UL);

			op_Assign( other );
			GC.KeepAlive(this);
		}

		internal NativeFloatArray(object mpParent, float* inArray)
		{
			_mpParent = mpParent;
			_array = inArray;
		}

		protected static ArrayFloat3 ToArrayFloat3( NativeFloatArray other )
		{
			return new ArrayFloat3( other._mpParent ?? other, other._array );
		}

		private void ReleaseArray()
		{
			// A non-null parent means the block belongs elsewhere, so freeing it here would
			// release memory that is still in use.
			if( _array != null && _mpParent == null )
			{
				Module1.DeleteArray( _array );
				_array = null;
			}
		}

		public NativeFloatArray op_Assign( NativeFloatArray other )
		{
			Module1.memmove( _array, other._array, 12UL );
			return this;
		}

		public NativeFloatArray op_Assign( Geometry.Vector3D other )
		{
			_array[0] = other.X;
			_array[1] = other.Y;
			_array[2] = other.Z;
			return this;
		}

		public NativeFloatArray AssignFrom( Geometry.Vector3D other )
		{
			op_Assign( other );
			GC.KeepAlive(this);

			return this;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ReleaseArray();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}


	public class ArrayFloat3 : NativeFloatArray
	{
		public ArrayFloat3( ArrayFloat3 other )
		: base( other )
		{
		}

		internal unsafe ArrayFloat3( object mpParent, float* inArray )
		: base( mpParent, inArray )
		{
		}

		public new ArrayFloat3 AssignFrom( Geometry.Vector3D other )
		{
			return ToArrayFloat3( base.AssignFrom( other ) );
		}
	}
}
