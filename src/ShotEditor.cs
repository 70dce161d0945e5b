/*
 * Wraps a native shot editor so managed UI code can drive it: derived classes supply visibility,
 * data exchange and preview or walk-recording state, while the base class owns an unmanaged block
 * holding the native editor plus a handle back to this managed object. Its concrete members
 * forward to the native editor through op_Implicit, and returned sequences, thumbnails and shots
 * are wrapped with this editor as their parent. Teardown runs from Dispose or the finalizer; it
 * detaches the native editor, frees the handle and deletes the block.
 */
using System;
using AutoCamLink;

namespace AutoCamLink
{
	/// <summary>
	/// An interface for editing camera storyboards containing single-shot sequences.
	/// </summary>
	/// <seealso cref="Storyboard"/>
	/// <seealso cref="ShotSpecification"/>
	public abstract partial class ShotEditor : IDisposable
	{
		/// <summary>
		/// Unmanaged block owned by this wrapper; it becomes null once DestroyInternal has run.
		/// </summary>
		private unsafe ShotEditorNative* _pEditor;

		protected unsafe ShotEditor()
		{
			// The allocation is sized from the struct itself, matching the delete in
			// DestroyInternal, so both follow any change to ShotEditorNative's fields.
			this._pEditor = (ShotEditorNative*)Module1.@new((ulong)sizeof(ShotEditorNative));
			this._pEditor->_native = new AutoCam.ShotEditor();
			// The handle stored in the block refers back to this managed instance and is released
			// by Module1.FreeShotEditorHandle during teardown.
			NativeHandle.Alloc(&this._pEditor->_handle, this);
		}

		private unsafe void DestroyInternal()
		{
			ShotEditorNative* pEditor = this._pEditor;
			if (pEditor != null)
			{
				// Detaching happens first, while the native editor's storage is still allocated;
				// the handle and then the block are released after it.
				pEditor->_native.Detach();
				Module1.FreeShotEditorHandle(&pEditor->_handle);
				Module1.delete(pEditor, (ulong)sizeof(ShotEditorNative));
				// Clearing the pointer makes any later DestroyInternal call, from a second Dispose
				// or the finalizer, skip teardown.
				this._pEditor = null;
			}
		}

		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		protected abstract bool SetVisible([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool visible);

		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		protected abstract bool UpdateData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool saveAndValidate);

		public abstract bool Visible
		{
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get;
		}

		public abstract bool IsPreviewing
		{
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			set;
		}

		public abstract bool IsRecordingWalk
		{
			[param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Internal forwarders let other code in this assembly invoke the protected abstract
		/// overrides that derived classes implement.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal bool SetVisibleInt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool visible)
		{
			return this.SetVisible(visible);
		}

		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		internal bool UpdateDataInt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool saveAndValidate)
		{
			return this.UpdateData(saveAndValidate);
		}

		/// <summary>
		/// The pointer to the whole block is reinterpreted as the native editor, which lines up
		/// with _native only while that field sits at the start of ShotEditorNative.
		/// </summary>
		internal unsafe AutoCam.ShotEditor* op_Implicit()
		{
			return (AutoCam.ShotEditor*)this._pEditor;
		}

		protected unsafe Sequence Sequence_P
		{
			get
			{
				AutoCam.Sequence* pSequence = ((AutoCam.ShotEditor*)this._pEditor)->GetSequence();
				// Passing this as parent marks the wrapper as non-owning: Sequence's
				// DestroyInternal deletes the native sequence only when its parent is null, so
				// disposing this wrapper leaves it in place.
				Sequence result = new Sequence(this, pSequence);
				GC.KeepAlive(this);
				return result;
			}
		}

		protected unsafe DynamicIcon2D Thumbnail
		{
			get
			{
				AutoCam.DynamicIcon2D* pIcon = ((AutoCam.ShotEditor*)this._pEditor)->GetThumbnail();
				// Wrapped with this editor as parent, as Sequence_P does.
				DynamicIcon2D result = new DynamicIcon2D(this, pIcon);
				GC.KeepAlive(this);
				return result;
			}
		}

		protected unsafe void PreviewShot([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool looped)
		{
			((AutoCam.ShotEditor*)this._pEditor)->PreviewShot(looped);
			// KeepAlive keeps this object, and so its finalizer that deletes the native block,
			// from being collected while the native call is still running.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Restore the default camera placement for this shot.
		/// </summary>
		protected unsafe void ResetCamera()
		{
			((AutoCam.ShotEditor*)this._pEditor)->ResetCamera();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Restore default camera parameters for this shot.
		/// </summary>
		/// <returns>True if the parameters were reset.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		protected unsafe bool ResetParameters()
		{
			bool result = ((AutoCam.ShotEditor*)this._pEditor)->ResetParameters();
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Returns true if the shot supports walkthrough recording.
		/// </summary>
		/// <returns>True if walking is supported.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		protected unsafe bool CanRecordWalk()
		{
			bool result = ((AutoCam.ShotEditor*)this._pEditor)->CanRecordWalk();
			GC.KeepAlive(this);
			return result;
		}

		protected unsafe void RecordWalk()
		{
			((AutoCam.ShotEditor*)this._pEditor)->RecordWalk();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns true if walkthrough recording is in progress.
		/// </summary>
		/// <returns>True if recording is on-going.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		protected unsafe bool GetIsRecordingWalk()
		{
			bool result = ((AutoCam.ShotEditor*)this._pEditor)->GetIsRecordingWalk();
			GC.KeepAlive(this);
			return result;
		}

		protected unsafe void CancelRecordWalk()
		{
			((AutoCam.ShotEditor*)this._pEditor)->CancelRecordWalk();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Finalizer path: runs the same teardown as Dispose for editors that were never disposed
		/// explicitly.
		/// </summary>
		~ShotEditor()
		{
			Dispose(false);
		}

		/// <summary>
		/// Associate the shot editor with the given storyboard.
		/// </summary>
		/// <param name="storyboard">The storyboard to associate.</param>
		public unsafe void SetStoryboard(Storyboard storyboard)
		{
			((AutoCam.ShotEditor*)this._pEditor)->SetStoryboard(storyboard.op_Implicit());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Gets the current shot being edited.
		/// </summary>
		/// <returns>The current shot.</returns>
		public unsafe ShotSpecification GetShot()
		{
			ShotSpecification result = new ShotSpecification(this, ((AutoCam.ShotEditor*)this._pEditor)->GetShot());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Save the pending changes of the shot being edited.
		/// </summary>
		public unsafe void SaveChanges()
		{
			((AutoCam.ShotEditor*)this._pEditor)->SaveChanges();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// explicitlyCalled is not consulted; both explicit disposal and finalization perform
		/// identical teardown.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitlyCalled)
		{
			this.DestroyInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			// After explicit disposal the block is already released, so the finalizer is
			// suppressed.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
