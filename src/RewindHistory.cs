using System;
using AutoCamLink;

namespace AutoCamLink
{
	/// <summary>
	/// Stores previous camera parameters for later retrieval.
	/// </summary>
	/// <remarks>
	/// <para>Cameras can be retrieved from the history or the special
	/// transition camera using the <see cref="GetElementCamera"/> and
	/// <see cref="GetTransitionCamera"/> methods.</para>
	/// <para>Call <see cref="OpenTimeline"/> to show the timeline on the screen,
	/// <see cref="SlideTimeline"/> to move it and <see cref="CloseTimeline"/> to
	/// hide it again. <see cref="SetViewportSize"/>, <see cref="ThumbnailSize"/> and
	/// <see cref="ThumbnailGapSize"/> allow various timeline parameters to be
	/// customised.</para>
	/// </remarks>
	/// <seealso cref="CameraParameters"/>
	/// <seealso cref="AcRenderer"/>
	/// <seealso cref="CameraOps"/>
	/// <seealso cref="RewindHistoryObserver"/>
	public class RewindHistory : IDisposable
	{
		/// <summary>
		/// Freed by DestroyInternal only when _mpParent is null. Otherwise the parent keeps
		/// ownership.
		/// </summary>
		private unsafe AutoCam.RewindHistory* _pHistory;
		private object _mpParent;

		/// <summary>
		/// Constructs a new RewindHistory object, with no renderer or elements.
		/// </summary>
		public unsafe RewindHistory()
		{
			this._mpParent = null;
			// Raw allocation of 416 bytes. The same size must be passed to every delete of this
			// pointer.
			AutoCam.RewindHistory* pNew = (AutoCam.RewindHistory*)Module1.@new(416ul);
			bool constructed = false;
			AutoCam.RewindHistory* pHistory;
			try
			{
				// A null allocation leaves _pHistory null, which DestroyInternal treats as nothing
				// to free.
				pHistory = (pNew != null) ? pNew->Construct() : null;
				// Set only after Construct returns. If Construct throws, the finally frees the raw
				// memory without running Destruct on a half-built object.
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(pNew, 416ul);
				}
			}
			_pHistory = pHistory;
			// Keeps this object alive until _pHistory is stored, so the finalizer cannot see a
			// half-built wrapper.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wraps a history that belongs to mpParent. A non-null parent stops DestroyInternal from
		/// deleting it.
		/// </summary>
		internal unsafe RewindHistory(object mpParent, AutoCam.RewindHistory* pHist)
		{
			this._pHistory = pHist;
			this._mpParent = mpParent;
		}

		internal static unsafe AutoCam.RewindHistory* op_Implicit(RewindHistory other)
		{
			return other._pHistory;
		}

		/// <summary>
		/// Routes to the same release as Dispose, so an owned history that was never disposed is
		/// still freed.
		/// </summary>
		~RewindHistory()
		{
			Dispose(false);
		}

		private unsafe void DestroyInternal()
		{
			// Reads the pointer once. Clearing the field after delete makes a second call do
			// nothing.
			AutoCam.RewindHistory* pHistory = this._pHistory;
			if (pHistory != null)
			{
				if (this._mpParent == null)
				{
					pHistory->Destruct();
					// Same size as the allocation in the constructor.
					Module1.delete(pHistory, 416ul);
					this._pHistory = null;
				}
			}
		}

		/// <summary>
		/// Initialise the RewindHistory with a <see cref="CameraOps"/>
		/// for maintaining history and restoring cameras.
		/// </summary>
		/// <param name="camOps">The camera operations to be used to restore previous
		/// cameras.</param>
		public unsafe void SetAutoCam(CameraOps camOps)
		{
			this._pHistory->SetAutoCam(camOps.op_Implicit());
			// Every member ends with GC.KeepAlive(this) so the finalizer cannot free _pHistory
			// while the native call runs. Keep it after the call.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Initialise the RewindHistory with an <see cref="AcRenderer"/> for displaying
		/// the timeline.
		/// </summary>
		/// <param name="renderer">The renderer to be used to display the timeline.</param>
		public unsafe void SetRenderer(AcRenderer renderer)
		{
			this._pHistory->SetRenderer(renderer.op_Implicit());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Manually add a camera to the history.
		/// </summary>
		/// <param name="elementCamera">The <see cref="CameraParameters"/> to add.</param>
		/// <returns>The number of elements now in the history.</returns>
		public unsafe int AddHistoryElement(CameraParameters elementCamera)
		{
			// The native call receives null as its second argument. The return value is the new
			// element count.
			int result = this._pHistory->AddHistoryElement(elementCamera.op_Implicit(), null);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Remove all elements from the history.
		/// </summary>
		public unsafe void ClearHistory()
		{
			this._pHistory->ClearHistory();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Remove a number of recent elements from the history.
		/// </summary>
		/// <param name="count">The number of elements to remove.</param>
		/// <returns>The new total number of elements in the history.</returns>
		public unsafe int RemoveHistoryElements(int count)
		{
			int result = this._pHistory->RemoveHistoryElements(count);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Draw the history display for the given camera.
		/// </summary>
		/// <param name="camera">The current camera being viewed.</param>
		public unsafe void Draw(CameraParameters camera)
		{
			this._pHistory->Draw(camera.op_Implicit());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Update the timeline thumbnails.
		/// </summary>
		public unsafe void UpdateThumbnails()
		{
			this._pHistory->UpdateThumbnails();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Begin adding a new element to the history.
		/// </summary>
		/// <param name="elementCamera">The camera to record. This should
		/// not be modified until <see cref="EndElementRecord"/> is called.</param>
		/// <returns>True if recording is active.</returns>
		/// <remarks>Call <see cref="AddElementSubrecord"/> to record a new element
		/// between this element and the current one.</remarks>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool BeginElementRecord(CameraParameters elementCamera)
		{
			// The native side keeps using this camera until EndElementRecord, so the caller must
			// not change it before then.
			bool result = this._pHistory->BeginElementRecord(elementCamera.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Ends the recording of an in-progress <see cref="AddElementSubrecord"/>
		/// element or a <see cref="BeginElementRecord"/> element.
		/// </summary>
		/// <param name="elementCamera">The final camera position for the element.</param>
		/// <returns>True if recording is active.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool EndElementRecord(CameraParameters elementCamera)
		{
			bool result = this._pHistory->EndElementRecord(elementCamera.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Insert a new element between the previous and current elements.
		/// </summary>
		/// <param name="elementCamera">The camera to record. This should
		/// not be modified until <see cref="EndElementRecord"/> is called.</param>
		/// <returns>True if recording is active.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool AddElementSubrecord(CameraParameters elementCamera)
		{
			// Must be followed by EndElementRecord, which closes either kind of recording.
			bool result = this._pHistory->AddElementSubrecord(elementCamera.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Update the already recorded value of an element without adding a new element.
		/// </summary>
		/// <param name="elementCamera">The camera to write into the history.</param>
		/// <returns>True if recording is active.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool UpdateLastElement(CameraParameters elementCamera)
		{
			bool result = this._pHistory->UpdateLastElement(elementCamera.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Update the already recorded transition element without adding a new element.
		/// </summary>
		/// <param name="elementCamera">The camera to write into the history.</param>
		/// <returns>True if recording is active.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool UpdateCurrentElement(CameraParameters elementCamera)
		{
			bool result = this._pHistory->UpdateCurrentElement(elementCamera.op_Implicit());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Show the camera timeline at the specified 2D rendered location.
		/// </summary>
		/// <param name="location">The 2D screen location to anchor the timeline.</param>
		/// <param name="currentCamera">The current camera view.</param>
		public unsafe void OpenTimeline(System.Drawing.Point location,
			CameraParameters currentCamera)
		{
			// The Point is converted to a native Vector2 and passed by pointer.
			AutoCam.Vector2* locationPtr = new Vector2(location).op_Implicit();
			this._pHistory->OpenTimeline(locationPtr, currentCamera.op_Implicit());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Move the camera timeline to a new location.
		/// </summary>
		/// <param name="location">The 2D screen location to move the timeline to.</param>
		public unsafe void SlideTimeline(System.Drawing.Point location)
		{
			AutoCam.Vector2* locationPtr = new Vector2(location).op_Implicit();
			this._pHistory->SlideTimeline(locationPtr);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Hide the camera timeline.
		/// </summary>
		/// <param name="location">The mouse 2D location.</param>
		public unsafe void CloseTimeline(System.Drawing.Point location)
		{
			AutoCam.Vector2* locationPtr = new Vector2(location).op_Implicit();
			this._pHistory->CloseTimeline(locationPtr);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Shift back one camera in the camera timeline, if one is available.
		/// </summary>
		/// <returns>True if backing up was possible from this position.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ShiftBackOneElement()
		{
			bool result = this._pHistory->ShiftBackOneElement();
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Get the index of the element where the camera is now.
		/// </summary>
		/// <returns>The current element index.</returns>
		public unsafe int GetCurrentElementIndex()
		{
			int result = this._pHistory->GetCurrentElementIndex();
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Move to the element with this index.
		/// </summary>
		/// <param name="index">The index of the element to shift to.</param>
		/// <returns>True if the current element was changed.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool SetCurrentElementIndex(int index)
		{
			// Returns false when the current element did not change, for example when the index is
			// already current.
			bool result = this._pHistory->SetCurrentElementIndex(index);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Get the number of history elements recorded.
		/// </summary>
		public unsafe int ElementCount
		{
			get
			{
				int result = this._pHistory->ElementCount;
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Get the camera stored at this element.
		/// </summary>
		/// <param name="index">The index to query (0 to one less than <see cref="ElementCount"/>).</param>
		/// <param name="camera">The camera to receive the result of the query.</param>
		/// <returns>True if the element exists.</returns>
		/// <remarks>This function can be used to query the element at the current time using
		/// <see cref="GetCurrentElementIndex"/>.</remarks>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool GetElementCamera(int index, CameraParameters camera)
		{
			// Gets a pointer to the caller's camera, which the native call writes into. A null
			// camera throws before the native call.
			AutoCam.CameraParameters* cameraPtr = camera.nativeRef();
			bool result = this._pHistory->GetElementCamera(index, cameraPtr);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Get the special transition camera that was created for animating from
		/// the previous camera to the current one.
		/// </summary>
		/// <param name="camera">The camera to receive the result of the query.</param>
		/// <returns>True if a valid transition camera exists.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool GetTransitionCamera(CameraParameters camera)
		{
			// Filled in place. The return value says whether the contents are valid.
			AutoCam.CameraParameters* cameraPtr = camera.nativeRef();
			bool result = this._pHistory->GetTransitionCamera(cameraPtr);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Get the camera currently interpolated between the elements being
		/// animated.
		/// </summary>
		/// <param name="camera">The camera to receive the result of the query.</param>
		/// <returns>True if a valid interpolated camera exists.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool GetInterpolatedCamera(CameraParameters camera)
		{
			AutoCam.CameraParameters* cameraPtr = camera.nativeRef();
			bool result = this._pHistory->GetInterpolatedCamera(cameraPtr);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Returns true while the timeline is open.
		/// </summary>
		public unsafe bool IsTimelineOpen
		{
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool result = this._pHistory->IsTimelineOpen;
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Returns true if the timeline holds no elements.
		/// </summary>
		public unsafe bool IsTimelineEmpty
		{
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool result = this._pHistory->IsTimelineEmpty;
				GC.KeepAlive(this);
				return result;
			}
		}

		/// <summary>
		/// Set the size of thumbnails for display on the screen.
		/// </summary>
		public unsafe float ThumbnailSize
		{
			// Write-only. The native object holds the value and there is no getter.
			set
			{
				this._pHistory->ThumbnailSize = value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Set the gap between each thumbnail on the screen.
		/// </summary>
		public unsafe float ThumbnailGapSize
		{
			set
			{
				this._pHistory->ThumbnailGapSize = value;
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Tell the object what the viewport size is, so it can render to it.
		/// </summary>
		/// <param name="viewportWidth">The width (in pixels) of the camera view.</param>
		/// <param name="viewportHeight">The height (in pixels) of the camera view.</param>
		public unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
		{
			// Both sizes are in pixels of the camera view.
			this._pHistory->SetViewportSize(viewportWidth, viewportHeight);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Register an object to be notified of changes to the camera history.
		/// </summary>
		/// <param name="observer">The observer to register.</param>
		/// <returns>True on success, false on failure.</returns>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool AddObserver(RewindHistoryObserver observer)
		{
			// Passes the native observer pointer, so the managed observer must outlive its
			// registration.
			AutoCam.RewindHistoryObserver* observerPtr = RewindHistoryObserver.op_Implicit(observer);
			bool result = this._pHistory->AddObserver(observerPtr);
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Unregister a previously registered observer.
		/// </summary>
		/// <param name="observer">The observer to deregister.</param>
		public unsafe void RemoveObserver(RewindHistoryObserver observer)
		{
			AutoCam.RewindHistoryObserver* observerPtr = RewindHistoryObserver.op_Implicit(observer);
			this._pHistory->RemoveObserver(observerPtr);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Both paths do the same work. DestroyInternal touches only native memory, so it can also
		/// run from the finalizer.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool explicitlyCalled)
		{
			this.DestroyInternal();
		}

		public void Dispose()
		{
			Dispose(true);
			// Runs after the release so the finalizer does not repeat it.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
