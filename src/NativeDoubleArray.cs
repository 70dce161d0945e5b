/*
 * Wraps one native block of three doubles. The block is either owned, allocated and copied by the
 * public constructor and freed on Dispose, or borrowed from a parent object that the reference
 * keeps reachable. ArrayDouble3.AssignFrom writes in place and returns a view over that same
 * memory, not a copy, so a write through one wrapper shows in all of them.
 */
using System;
using System.Runtime.InteropServices;

// View of an array of 3 doubles.
// An array of these is a 2D array of size (n,3), i.e. n number of 3D vectors.
namespace AutoCamLink
{
	public unsafe partial class NativeDoubleArray : IDisposable
	{
		private object _mpParent;
		private double* _array;

		public NativeDoubleArray(NativeDoubleArray other)
		{
			_mpParent = null;

			// 24 bytes is three 8-byte doubles, one vector, which the raw 24-byte memmove in
			// op_Assign then fills from other.
			_array = (double*)Module1.NewArray(24UL);

			op_Assign( other );
			GC.KeepAlive(this);
		}

		internal NativeDoubleArray(object mpParent, double* inArray)
		{
			_mpParent = mpParent;
			_array = inArray;
		}

		protected static ArrayDouble3 ToArrayDouble3( NativeDoubleArray other )
		{
			// An owned source becomes the new view's parent, so the view never frees the shared
			// block and the owner stays reachable while the view exists.
			return new ArrayDouble3( other._mpParent ?? other, other._array );
		}

		private void ReleaseArray()
		{
			if( _array != null && _mpParent == null )
			{
				Module1.DeleteArray( _array );
				_array = null;
			}
		}

		public NativeDoubleArray op_Assign( NativeDoubleArray other )
		{
			Module1.memmove( _array, other._array, 24UL );
			return this;
		}

		public NativeDoubleArray op_Assign( Geometry.Vector3D_double other )
		{
			_array[0] = other.X;
			_array[1] = other.Y;
			_array[2] = other.Z;
			return this;
		}

		public NativeDoubleArray AssignFrom( Geometry.Vector3D_double other )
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


	public class ArrayDouble3 : NativeDoubleArray
	{
		public ArrayDouble3( ArrayDouble3 other )
		: base( other )
		{
		}

		internal unsafe ArrayDouble3( object mpParent, double* inArray )
		: base( mpParent, inArray )
		{
		}

		public new ArrayDouble3 AssignFrom( Geometry.Vector3D_double other )
		{
			return ToArrayDouble3( base.AssignFrom( other ) );
		}
	}
}
