/*
 * Wraps a native three-component vector that is either owned, created by _makeVec and destroyed on
 * Dispose, or borrowed from a parent whose reference is kept. Reads go through _rNative, writes go
 * through _pWriteNative, and _pNative marks what this object must free. FromConst clears the write
 * pointer, so every setter and nativeRef throw InvalidOperationException for such a view. Each
 * implicit conversion from a managed vector or vertex allocates a fresh owned native vector.
 */
using System;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
	/**
	* @brief libAutoCam::Vector3
	*/
	public unsafe partial class Vector3 : IDisposable
	{
		private object _mpParent;
		private AutoCam.Vector3* _rNative;
		private AutoCam.Vector3* _pWriteNative;
		private AutoCam.Vector3* _pNative;

		private AutoCam.Vector3* _makeVec()
		{
			// If Vector3_Construct throws, constructed stays false and the finally block returns
			// the 24 bytes. A null allocation skips construction and leaves all pointers null.
			AutoCam.Vector3* memory = (AutoCam.Vector3*)Module1.@new(24UL);
			AutoCam.Vector3* vec = null;
			bool constructed = false;
			try
			{
				if (memory != null)
				{
					vec = Module1.Vector3_Construct(memory, 0d);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(memory, 24UL);
				}
			}
			_pNative = vec;
			_pWriteNative = vec;
			GC.KeepAlive(this);
			return _pNative;
		}

		//! Copy constructor from other coordinate system
		internal Vector3(Geometry.Vector3D_double vec)
		{
			_mpParent = null;
			_rNative = _makeVec();
			op_Assign(vec);
			GC.KeepAlive(this);
		}

		internal Vector3(Geometry.Vertex pt)
		{
			_mpParent = null;
			_rNative = _makeVec();
			op_Assign(pt);
			GC.KeepAlive(this);
		}

		//! Default constructor
		internal Vector3()
		{
			_mpParent = null;
			_rNative = _makeVec();
		}

		/// <summary>
		/// Borrowed views leave _pNative null, so ReleaseNative never destroys the parent's vector.
		/// </summary>
		internal Vector3(object pParent, AutoCam.Vector3* rNative)
		{
			_mpParent = pParent;
			_rNative = rNative;
			_pWriteNative = rNative;
			_pNative = null;
		}

		internal static Vector3 FromConst(object pParent, AutoCam.Vector3* rNative)
		{
			Vector3 result = new Vector3(pParent, rNative);
			result._pWriteNative = null;
			return result;
		}

		private void ReleaseNative()
		{
			// Destruct runs before delete, the reverse of _makeVec's allocate-then-construct.
			// _pNative is cleared so that a second Dispose does nothing.
			if (null == _mpParent)
			{
				AutoCam.Vector3* native = _pNative;
				if (native != null)
				{
					Module1.Vector3_Destruct(native);
					Module1.delete(native, 24UL);
					_pNative = null;
				}
			}
		}

		internal AutoCam.Vector3* NativePointer
		{
			get { return _rNative; }
		}

		internal AutoCam.Vector3* nativeRef
		{
			get
			{
				if (_pWriteNative == null)
				{
					throw new InvalidOperationException("Can not modify a \"const\" object");
				}
				GC.KeepAlive(this);
				return _pWriteNative;
			}
		}

		public static implicit operator Vector3(Geometry.Vector3D_double other)
		{
			return new Vector3(other);
		}

		public static implicit operator Vector3(Geometry.Vertex other)
		{
			return new Vector3(other);
		}

		public static implicit operator Geometry.Vertex(Vector3 here)
		{
			return here.ToVertex();
		}

		public static implicit operator Geometry.Vector3D_double(Vector3 here)
		{
			return here.ToVector3DDouble();
		}

		public Vector3 op_Assign(Geometry.Vertex other)
		{
			// Goes through the setters, so a const view throws at X before any component changes.
			X = other.X;
			y = other.Y;
			z = other.Z;
			GC.KeepAlive(this);
			return this;
		}

		public Vector3 op_Assign(Geometry.Vector3D_double other)
		{
			X = other.X;
			y = other.Y;
			z = other.Z;
			GC.KeepAlive(this);
			return this;
		}

		public double X
		{
			get
			{
				return _rNative->x;
			}
			set
			{
				// X checks the write pointer itself, while y and z get the same check through
				// nativeRef.
				AutoCam.Vector3* writable = _pWriteNative;
				if (writable == null)
				{
					throw new InvalidOperationException("Can not modify a \"const\" object");
				}
				writable->x = value;
			}
		}

		public double y
		{
			get { return _rNative->y; }
			set { nativeRef->y = value; }
		}

		public double z
		{
			get { return _rNative->z; }
			set { nativeRef->z = value; }
		}

		public Geometry.Vertex ToVertex()
		{
			return new Geometry.Vertex(X, y, z);
		}

		public Geometry.Vector3D_double ToVector3DDouble()
		{
			return new Geometry.Vector3D_double(X, y, z);
		}

		internal AutoCam.Vector3* op_Implicit()
		{
			return _rNative;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ReleaseNative();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
