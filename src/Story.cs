using System;
using AutoCamLink;

namespace AutoCamLink
{
	/// <summary>
	/// An object describing a logical division of a storyboard, holding sequences.
	/// </summary>
	/// <seealso cref="Storyboard"/>
	/// <seealso cref="Sequence"/>
	/// <seealso cref="ShotSpecification"/>
	public class Story : IDisposable
	{
		/// <summary>
		/// A non-null parent means another object owns the native story, so this wrapper never
		/// frees it.
		/// </summary>
		private object _pParent;
		private unsafe AutoCam.Story* _pStory;
		/// <summary>
		/// Equals _pStory for writable wrappers and is null for read-only ones; every mutator
		/// checks it and throws InvalidOperationException.
		/// </summary>
		private unsafe AutoCam.Story* _pWritable;

		/// <summary>
		/// Constructs an empty story segment.
		/// </summary>
		public unsafe Story()
		{
			this._pParent = null;
			// Allocates the 56-byte native story; if Construct throws, the finally block frees the
			// raw memory so nothing leaks.
			AutoCam.Story* pNew = (AutoCam.Story*)Module1.@new(56ul);
			bool constructed = false;
			AutoCam.Story* pStory;
			try
			{
				pStory = (pNew != null) ? pNew->Construct() : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(pNew, 56ul);
				}
			}
			// A story built here has no parent, so it owns the native object and frees it on
			// Dispose or finalization.
			this._pStory = (this._pWritable = pStory);
		}

		internal unsafe Story(object parent, AutoCam.Story* pStory, bool writable)
		{
			this._pParent = parent;
			this._pStory = pStory;
			// With writable false, nativeRef and every mutator throw InvalidOperationException.
			this._pWritable = writable ? pStory : null;
		}

		internal unsafe Story(object parent, AutoCam.Story* pStory)
			: this(parent, pStory, true)
		{
		}

		internal unsafe AutoCam.Story* op_Implicit()
		{
			return this._pStory;
		}

		/// <summary>
		/// Return a pointer to writeable data.
		/// </summary>
		/// <returns>A pointer to a non-const reference of this object's data.</returns>
		/// <exception cref="System.InvalidOperationException">This object can not be modified.</exception>
		internal unsafe AutoCam.Story* nativeRef()
		{
			if (this._pWritable == null)
			{
				throw new System.InvalidOperationException("Can not modify a \"const\" object");
			}
			// Keeps this wrapper reachable until the native work is done, so its finalizer cannot
			// free the native story in the middle of a call.
			GC.KeepAlive(this);
			return this._pWritable;
		}

		~Story()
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
				return this._pParent;
			}
			set
			{
				this._pParent = value;
			}
		}

		private unsafe void DestroyInternal()
		{
			// Only a story without an owner frees its native object; setting Owner hands that duty
			// to the owner. Clearing _pStory makes a second call free nothing.
			if (null == this._pParent)
			{
				AutoCam.Story* pStory = this._pStory;
				if (pStory != null)
				{
					pStory->Destruct();
					Module1.delete(pStory, 56ul);
					this._pStory = null;
				}
			}
		}

		/// <summary>
		/// Add a new sequence to this story.
		/// </summary>
		/// <param name="sequence">The sequence to add.</param>
		/// <returns>The number of sequences now in the story.</returns>
		public unsafe uint AddSequence(Sequence sequence)
		{
			if (this._pWritable == null)
			{
				throw new System.InvalidOperationException("Can not modify a \"const\" object");
			}
			// Marks this story as the sequence's owner before the native story takes the pointer.
			sequence.Owner = this;
			ulong result = this._pWritable->AddSequence(sequence.op_Implicit());
			GC.KeepAlive(this);
			// The native count is 64-bit; the cast keeps only the low 32 bits.
			return (uint)result;
		}

		/// <summary>
		/// Insert a new sequence into this story at the given index,
		/// transferring ownership to the story.
		/// </summary>
		/// <param name="index">Index to insert the sequence at.</param>
		/// <param name="sequence">The sequence to add.</param>
		/// <returns>Total number of sequences now in this story.</returns>
		public unsafe uint InsertSequence(uint index, Sequence sequence)
		{
			if (this._pWritable == null)
			{
				throw new System.InvalidOperationException("Can not modify a \"const\" object");
			}
			sequence.Owner = this;
			ulong result = this._pWritable->InsertSequence(index, sequence.op_Implicit());
			GC.KeepAlive(this);
			return (uint)result;
		}

		/// <summary>
		/// Returns the number of sequences in the story.
		/// </summary>
		public unsafe uint SequenceCount
		{
			get
			{
				ulong result = this._pStory->SequenceCount;
				GC.KeepAlive(this);
				return (uint)result;
			}
		}

		/// <summary>
		/// Determines whether the story is empty (has no sequences).
		/// </summary>
		public unsafe bool IsEmpty
		{
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool result = this._pStory->IsEmpty;
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Gets a sequence from the story without releasing it.
		/// </summary>
		/// <param name="index">The index of the sequence to retrieve.</param>
		/// <returns>The sequence retrieved.</returns>
		public unsafe Sequence GetSequence(uint index)
		{
			AutoCam.Sequence* pSequence = this._pStory->GetSequence(index);
			// The wrapper gets this story as parent; the sequence stays in the story.
			Sequence result = new Sequence(this, pSequence);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Gets the first sequence in the story.
		/// </summary>
		public unsafe Sequence GetFirstSequence()
		{
			AutoCam.Sequence* firstSequence = this._pStory->GetFirstSequence();
			Sequence result = new Sequence(this, firstSequence);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Remove a sequence from the story, releasing ownership.
		/// </summary>
		/// <param name="sequence">The sequence to remove from the story.</param>
		/// <returns>The sequence removed, which the caller is responsible for deleting.</returns>
		/// <exception cref="System.InvalidOperationException">This object can not be modified.</exception>
		public unsafe Sequence RemoveSequence(Sequence sequence)
		{
			if (this._pWritable == null)
			{
				throw new System.InvalidOperationException("Can not modify a \"const\" object");
			}
			// Null parent: the returned wrapper owns the detached sequence, matching the caller's
			// duty to delete it.
			Sequence result = new Sequence(null, this._pWritable->RemoveSequence(sequence.op_Implicit()));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Delete a sequence from the story.
		/// </summary>
		/// <param name="sequence">The sequence to delete.</param>
		/// <returns>True if the sequence was found.</returns>
		/// <exception cref="System.InvalidOperationException">This object can not be modified.</exception>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool DeleteSequence(Sequence sequence)
		{
			if (this._pWritable == null)
			{
				throw new System.InvalidOperationException("Can not modify a \"const\" object");
			}
			bool result = this._pWritable->DeleteSequence(sequence.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Move a sequence by removing it and reinserting it elsewhere.
		/// </summary>
		/// <param name="toMove">Sequence to move.</param>
		/// <param name="before">Sequence to insert it before.</param>
		/// <exception cref="System.InvalidOperationException">This object can not be modified.</exception>
		public unsafe void MoveSequence(Sequence toMove, Sequence before)
		{
			if (this._pWritable == null)
			{
				throw new System.InvalidOperationException("Can not modify a \"const\" object");
			}
			this._pWritable->MoveSequence(toMove.op_Implicit(), before.op_Implicit());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Get a display name for this story.
		/// </summary>
		public unsafe string Name
		{
			get
			{
				string result = new string(this._pStory->GetName()->c_str());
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
			// DestroyInternal has already run, so the finalizer is skipped; a second Dispose frees
			// nothing.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
