using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
	public unsafe partial class Storyboard : IDisposable
	{
		//  Messing with this enum requires changing cpp interface
		public enum eMode_t
		{
			/// <summary>
			/// Mode casts these directly to and from AutoCam.Storyboard.Mode, so each value must
			/// equal its native counterpart.
			/// </summary>
			Authoring = 0,
			Presentation = 1
		};

		// Have to include a reference to the top managed object that we're
		// part of so the GC doesn't free it on us
		private object _pParent;
		/// <summary>
		/// Not owned here: nothing in this class deletes the native board.
		/// </summary>
		private AutoCam.Storyboard* _pBoard;
		private CameraOps _pCamera;
		private bool _bIsDestroyed;

		internal AutoCam.Storyboard* _nativeRef
		{
			get
			{
				return this._pBoard;
			}
		}

		internal AutoCam.Storyboard* op_Implicit()
		{
			return this._pBoard;
		}

		internal Storyboard(object parent, AutoCam.Storyboard* pBoard)
		{
			_pParent = parent;
			_pBoard = pBoard;
			_bIsDestroyed = true;
		}

		// The native storyboard belongs to the ViewManager: the wrapper only lets go of it.
		private void Cleanup()
		{
			_pBoard = null;
		}

		protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			Cleanup();
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
			System.GC.KeepAlive(this);
		}

		/////////////////////////////////////////////////////////
		//
		//  USER INTERFACE 
		//
		/////////////////////////////////////////////////////////
		public virtual void SetUndoQueue(UndoQueue undoQueue)
		{
		}

		public void SetViewportSize(System.Int32 viewportWidth, System.Int32 viewportHeight)
		{
			Module1.Storyboard_SetViewportSize(_nativeRef, viewportWidth, viewportHeight);
			// Keeps this wrapper, and the parent it holds, reachable until the native call has
			// returned.
			System.GC.KeepAlive(this);
			return;
		}

		public bool Visible
		{
			// MarshalAs U1 marshals the bool as a single byte, matching a native bool.
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool returnValue = Module1.Storyboard_Visible_get(_nativeRef);
				System.GC.KeepAlive(this);
				return returnValue;
			}

			[param: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				Module1.Storyboard_Visible_set(_nativeRef, value);

				System.GC.KeepAlive(this);
			}
		}

		/////////////////////////
		// Modes
		//////////////////////////
		public eMode_t Mode
		{
			get
			{
				AutoCam.Storyboard.Mode returnValue = Module1.Storyboard_Mode_get(_nativeRef);

				System.GC.KeepAlive(this);
				return (eMode_t)returnValue;
			}
			set
			{
				Module1.Storyboard_Mode_set(_nativeRef, (AutoCam.Storyboard.Mode)value);
				System.GC.KeepAlive(this);
			}
		}

		//// Set position of the transport menu
		public void SetPosition(int x,
		  int y)
		{
			Module1.Storyboard_SetPosition(_nativeRef, x, y);

			System.GC.KeepAlive(this);
			return;
		}

		//// Reset storyboard
		public void ResetToEmptyStory()
		{
			Module1.Storyboard_ResetToEmptyStory(_nativeRef);

			System.GC.KeepAlive(this);
			return;
		}


		//// Return Camera Ops layer instance.
		public CameraOps AutoCam_P
		{
			get
			{
				// Asks the native board again on every read; _pCamera keeps only the last result.
				_pCamera = CameraOperationsNative.Ops(_pBoard->GetAutoCam());
				return _pCamera;
			}
		}

		//// Whether the mouse is over the targetting region
		public bool IsMouseInRegion
		{
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool returnValue = Module1.Storyboard_IsMouseInRegion(_nativeRef);

				System.GC.KeepAlive(this);
				return returnValue;
			}
		}


		//// Whether we are playing back a story
		public bool IsPlayingBack
		{
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool returnValue = Module1.Storyboard_IsPlayingBack(_nativeRef);

				System.GC.KeepAlive(this);
				return returnValue;
			}
		}


		//// Start playing back a story
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool PlaybackStory(Story story)
		{
			// nativeRef throws InvalidOperationException for a read-only story, so only a writable
			// story can be played.
			bool returnValue = Module1.Storyboard_PlaybackStory(_nativeRef, story.nativeRef());

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Start playing back a sequence
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool PlaybackSequence(Sequence sequence)
		{
			bool returnValue = Module1.Storyboard_PlaybackSequence(_nativeRef, sequence);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Start playing back a single shot
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool PlaybackSingleShot(ShotSpecification shot)
		{
			bool returnValue = Module1.Storyboard_PlaybackSingleShot(_nativeRef, shot);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Whether we are previewing a shot
		public bool IsPreviewing
		{
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool returnValue = Module1.Storyboard_IsPreviewing(_nativeRef);

				System.GC.KeepAlive(this);
				return returnValue;
			}
		}


		//// Start previewing a shot
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool PreviewShot(ShotSpecification shot,
		  [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool looped)
		{
			bool returnValue = Module1.Storyboard_PreviewShot(_nativeRef, shot, looped);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Stop playing back
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool StopPlayback()
		{
			bool returnValue = Module1.Storyboard_StopPlayback(_nativeRef);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Pause/Resume playback.. without stopping it
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool PausePlayback()
		{
			bool returnValue = Module1.Storyboard_PausePlayback(_nativeRef);

			System.GC.KeepAlive(this);
			return returnValue;
		}
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool ResumePlayback()
		{
			bool returnValue = Module1.Storyboard_ResumePlayback(_nativeRef);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//////////////////////
		// Shot Management
		//////////////////////

		//// Create a shot for the given sequence
		public ShotSpecification CreateShot(Sequence sequence)
		{
			// The shot wrapper gets the sequence, not this board, as its parent.
			ShotSpecification returnValue = new ShotSpecification(sequence, Module1.Storyboard_CreateShot(_nativeRef, sequence));

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Reset the shot back to default values
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool ResetShotToDefaults(ShotSpecification shot)
		{
			bool returnValue = Module1.Storyboard_ResetShotToDefaults(_nativeRef, shot);

			System.GC.KeepAlive(this);
			return returnValue;
		}

		//// Get the shot for the open menu
		public ShotSpecification GetShotForOpenMenu()
		{
			// Shots and sequences returned by the board take this board as parent.
			ShotSpecification returnValue = new ShotSpecification(this, Module1.Storyboard_GetShotForOpenMenu(_nativeRef));

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Get the sequence for the shot passed in
		public Sequence GetSequenceForShot(ShotSpecification shot)
		{
			Sequence returnValue = new Sequence(this, Module1.Storyboard_GetSequenceForShot(_nativeRef, shot));

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Edit a shot... open it up in shot editor
		public void EditShot(ShotSpecification shot)
		{
			Module1.Storyboard_EditShot(_nativeRef, shot);

			System.GC.KeepAlive(this);
			return;
		}


		//// Get the shot that we're editing (using shot editor)
		public ShotSpecification GetShotInShotEditor()
		{
			ShotSpecification returnValue = new ShotSpecification(this, Module1.Storyboard_GetShotInShotEditor(_nativeRef));

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Close the Shot Editor UI
		public void CloseShotEditor()
		{
			Module1.Storyboard_CloseShotEditor(_nativeRef);

			System.GC.KeepAlive(this);
			return;
		}


		//// Delete a shot
		public void DeleteShot(ShotSpecification shot)
		{
			Module1.Storyboard_DeleteShot(_nativeRef, shot);

			System.GC.KeepAlive(this);
			return;
		}


		//// Moves the shot so that it appears before the "before" shot
		public void MoveShot(ShotSpecification shot,
		  ShotSpecification before)
		{
			Module1.Storyboard_MoveShot(_nativeRef, shot, before);

			System.GC.KeepAlive(this);
			return;
		}


		//// Moves the sequence so that it appears before the "before" sequence
		public void MoveSequence(Sequence sequence,
		  Sequence before)
		{
			Module1.Storyboard_MoveSequence(_nativeRef, sequence, before);

			System.GC.KeepAlive(this);
			return;
		}


		//// Refresh the icon/thumbnail for a shot
		public void RefreshThumbnail(Sequence sequence,
		  ShotSpecification shot)
		{
			Module1.Storyboard_RefreshThumbnail(_nativeRef, sequence, shot);

			System.GC.KeepAlive(this);
			return;
		}


		//// Get the thumbnail for a shot
		public DynamicIcon2D GetThumbnail(ShotSpecification shot)
		{
			DynamicIcon2D returnValue = new DynamicIcon2D(this, Module1.Storyboard_GetThumbnail(_nativeRef, shot));

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Target a sequence
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool TargetSequence(Sequence sequence)
		{
			bool returnValue = Module1.Storyboard_TargetSequence(_nativeRef, sequence);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Target a shot
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool TargetShot(ShotSpecification shot)
		{
			bool returnValue = Module1.Storyboard_TargetShot(_nativeRef, shot);

			System.GC.KeepAlive(this);
			return returnValue;
		}


		//// Returns the current story
		public Story Story_P
		{
			get
			{
				// The story wrapper gets this board as parent, so disposing or finalizing it never
				// frees the board's native story.
				Story returnValue = new Story(this, Module1.Storyboard_Story_get(_nativeRef));

				System.GC.KeepAlive(this);
				return returnValue;
			}

			set
			{
				// Set before the pointer is handed over: once it has an owner, the Story's Dispose
				// and finalizer no longer free the native story the board now holds.
				value.Owner = this;
				Module1.Storyboard_Story_set(_nativeRef, value.nativeRef());

				System.GC.KeepAlive(this);
				return;
			}
		}



		////////////////////////////////////////////////////
		//
		//  Interface to recording a walk
		//
		////////////////////////////////////////////////////
		public bool CanRecordWalk
		{
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool returnValue = Module1.Storyboard_CanRecordWalk(_nativeRef);

				System.GC.KeepAlive(this);
				return returnValue;
			}
		}

		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool BeginRecordWalk()
		{
			bool returnValue = Module1.Storyboard_BeginRecordWalk(_nativeRef);

			System.GC.KeepAlive(this);
			return returnValue;
		}

		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool CancelRecordWalk()
		{
			bool returnValue = Module1.Storyboard_CancelRecordWalk(_nativeRef);

			System.GC.KeepAlive(this);
			return returnValue;
		}

		public bool IsRecordingWalk
		{
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool returnValue = Module1.Storyboard_IsRecordingWalk(_nativeRef);

				System.GC.KeepAlive(this);
				return returnValue;
			}
		}

		////////////////////////////////////////////////////
		//
		//  Tooltip
		//
		////////////////////////////////////////////////////

		public string Tooltip
		{
			get
			{
				// Copies the native characters into a managed string, so the result does not
				// depend on the native buffer afterwards.
				var returnValue = new string(Module1.NativeCharBuffer_GetChars(Module1.Storyboard_Tooltip_get(_nativeRef)));

				System.GC.KeepAlive(this);
				return returnValue;
			}
		}

		////////////////////////////////////////////////////
		//
		//  Observer Pattern
		//
		////////////////////////////////////////////////////
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool AddObserver(StoryboardObserver observer)
		{
			bool returnValue = Module1.Storyboard_AddObserver(_nativeRef, observer);

			System.GC.KeepAlive(this);
			return returnValue;
		}
		public void RemoveObserver(StoryboardObserver observer)
		{
			Module1.Storyboard_RemoveObserver(_nativeRef, observer);

			System.GC.KeepAlive(this);
			return;
		}
	}
}
