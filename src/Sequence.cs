using System;
using AutoCamLink;

namespace AutoCamLink
{
	/// <summary>
	/// An ordered list of camera shots within a story.
	/// </summary>
	public class Sequence : IDisposable
	{
		private object _mpParent;
		/// <summary>
		/// Freed by DestroyInternal only when _mpParent is null.
		/// </summary>
		private unsafe AutoCam.Sequence* _pSequence;

		internal unsafe AutoCam.Sequence* op_Implicit()
		{
			return this._pSequence;
		}

		public unsafe Sequence()
		{
			this._mpParent = null;
			// Raw allocation of 56 bytes. DestroyInternal must delete it with the same size.
			AutoCam.Sequence* pNew = (AutoCam.Sequence*)Module1.@new(56ul);
			bool constructed = false;
			AutoCam.Sequence* pSequence;
			try
			{
				pSequence = (pNew != null) ? pNew->Construct() : null;
				// Set only after Construct returns, so a throwing Construct frees only the raw
				// memory.
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(pNew, 56ul);
				}
			}
			_pSequence = pSequence;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wraps a sequence that belongs to parent. DestroyInternal never deletes it while parent
		/// is set.
		/// </summary>
		internal unsafe Sequence(object parent, AutoCam.Sequence* pSeq)
		{
			this._mpParent = parent;
			this._pSequence = pSeq;
		}

		~Sequence()
		{
			Dispose(false);
		}

		/// <summary>
		/// For internal use: sets an object as owner of this one.
		/// </summary>
		internal object Owner
		{
			get
			{
				return this._mpParent;
			}
			// Setting a non-null owner hands deletion to that owner, and Dispose then leaves the
			// native sequence alone.
			set
			{
				this._mpParent = value;
			}
		}

		private unsafe void DestroyInternal()
		{
			AutoCam.Sequence* pSequence = this._pSequence;
			if (pSequence != null)
			{
				if (this._mpParent == null)
				{
					pSequence->Destruct();
					Module1.delete(pSequence, 56ul);
					this._pSequence = null;
				}
			}
		}

		/// <summary>
		/// Add a new shot to this sequence.
		/// </summary>
		/// <param name="shot">The shot to add.</param>
		/// <returns>The number of shots now in the sequence.</returns>
		public unsafe uint AddShot(ShotSpecification shot)
		{
			// Marks the shot as owned by this sequence before the native sequence takes it over.
			shot.Owner = this;
			ulong result = this._pSequence->AddShot(shot.op_Implicit());
			GC.KeepAlive(this);
			// The native count is a ulong narrowed to uint. Counts above uint.MaxValue wrap.
			return (uint)result;
		}

		/// <summary>
		/// Insert a new shot into the sequence at the specific index. Ownership transferred
		/// to the sequence.
		/// </summary>
		/// <param name="index">Position to insert the shot at.</param>
		/// <param name="shot">The shot to insert.</param>
		/// <returns>The number of shots now in the sequence.</returns>
		public unsafe uint InsertShot(uint index, ShotSpecification shot)
		{
			shot.Owner = this;
			ulong result = this._pSequence->InsertShot(index, shot.op_Implicit());
			GC.KeepAlive(this);
			return (uint)result;
		}

		/// <summary>
		/// Return the number of shots in this sequence.
		/// </summary>
		public unsafe uint ShotCount
		{
			get
			{
				ulong result = this._pSequence->ShotCount;
				GC.KeepAlive(this);
				return (uint)result;
			}
		}

		/// <summary>
		/// Determines whether the sequence is empty (has no shots).
		/// </summary>
		public unsafe bool IsEmpty
		{
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool result = this._pSequence->IsEmpty;
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Gets a shot from the sequence without releasing it.
		/// </summary>
		/// <param name="index">The index of the shot to retrieve.</param>
		/// <returns>The shot retrieved.</returns>
		public unsafe ShotSpecification GetShot(uint index)
		{
			// The wrapper is parented by this sequence because the shot stays in the list.
			ShotSpecification result = new ShotSpecification(this, this._pSequence->GetShot(index));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Gets the first shot in the sequence.
		/// </summary>
		public unsafe ShotSpecification GetFirstShot()
		{
			ShotSpecification result = new ShotSpecification(this, this._pSequence->GetFirstShot());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Remove a shot from the sequence, releasing ownership.
		/// </summary>
		/// <param name="shot">The shot to remove from the sequence.</param>
		/// <returns>The shot removed, which the caller is responsible for deleting.</returns>
		public unsafe ShotSpecification RemoveShot(ShotSpecification shot)
		{
			// A null parent gives the caller ownership of the removed shot.
			ShotSpecification result = new ShotSpecification(null, this._pSequence->RemoveShot(shot.op_Implicit()));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Delete a shot from the sequence.
		/// </summary>
		/// <param name="shot">The shot to delete.</param>
		/// <returns>True if the shot was found.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool DeleteShot(ShotSpecification shot)
		{
			bool result = this._pSequence->DeleteShot(shot.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Move a shot.
		/// </summary>
		/// <param name="toMove">Shot to move.</param>
		/// <param name="before">Shot to insert it before.</param>
		public unsafe void MoveShot(ShotSpecification toMove, ShotSpecification before)
		{
			this._pSequence->MoveShot(toMove.op_Implicit(), before.op_Implicit());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Get a display name for this sequence.
		/// </summary>
		public unsafe string Name
		{
			get
			{
				// Copies the native name into a new managed string.
				string result = new string(this._pSequence->GetName()->c_str());
				GC.KeepAlive(this);
				return result;
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitlyCalled)
		{
			this.DestroyInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
