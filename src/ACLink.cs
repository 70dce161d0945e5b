/*
 * Wraps native camera-navigation objects in disposable managed classes: toolbar items and their
 * lists, toolbars, a 3D-controller observer and a family of navigation tools. Their members mostly
 * forward to a Module1 function on a held native pointer. Most wrappers keep an owner object:
 * ownerless ones destroy and delete their native object on Dispose, while owned ones leave it
 * alone. Lists and offset vectors returned by properties are built fresh on each read and get the
 * parent as owner. Enum values cross the boundary by numeric cast, and most native calls are
 * followed by GC.KeepAlive(this) so the wrapper stays reachable until the call returns.
 */
using System;
using System.Runtime.InteropServices;
using Geometry;

namespace AutoCamLink
{
	/// <summary>
	/// Wraps one native toolbar item. Items created by a List get that list as owner, so disposing
	/// them leaves the native item alive.
	/// </summary>
	public class ToolbarItem : IDisposable
	{
		/// <summary>
		/// Values are cast to and from the native item type by number, so member order here must
		/// match the native enum; reordering or inserting members remaps every later value.
		/// </summary>
		public enum eType_t
		{
			PushButton,
			SplitButton,
			FlyoutButton,
			CloseButton,
			CustomizeButton,
			GripHandle,
			MoreButton,
			Separator
		};
		
		/// <summary>
		/// Cast by number like eType_t, so order matters here too.
		/// </summary>
		public enum eState_t
		{
			Disabled,
			Enabled,
			Selected,
			MouseOver,
			MouseOverFlyout,
			MouseDown,
			MouseDownFlyout
		};

		/// <summary>
		/// Mirrors a native item list with a managed List&lt;ToolbarItem&gt; cache. Append,
		/// InsertAt, RemoveAt and RemoveAll each change the cache first and then the native list,
		/// keeping the two aligned position for position.
		/// </summary>
		public class List : IDisposable
		{
			/// <summary>
			/// Gives code in this assembly the raw native list pointer for passing back into
			/// Module1 calls.
			/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			internal unsafe AutoCam.ToolbarItem.List* op_Implicit() => this._pNative;

			/// <summary>
			/// Snapshots the native list: one wrapper per native entry, each owned by this list.
			/// The native count is re-read on every loop pass, and an empty list yields an empty
			/// cache.
			/// </summary>
			internal unsafe List(object pOwner, AutoCam.ToolbarItem.List* pNative)
			{
				this._pNative = pNative;
				this._pOwner = pOwner;
				_pLst = new System.Collections.Generic.List<ToolbarItem>();
				for (ulong index = 0; index < Module1.ToolbarItemList_Count(pNative); index++) {
					_pLst.Add(new ToolbarItem(this, Module1.ToolbarItemList_GetAt(pNative, index)));
				}
			}
			/// <summary>
			/// Frees the native list only when no owner was given. Lists from Toolbar.Items and
			/// FlyoutItems pass their parent as owner, so disposing them leaves the native list
			/// intact. Nulling the pointer makes a repeated call a no-op.
			/// </summary>
			private unsafe void ReleaseNative()
			{
				if (null == this._pOwner) {
					AutoCam.ToolbarItem.List* pNative = this._pNative;
					if (pNative != null) {
						Module1.ToolbarItemList_Destruct(pNative);
						Module1.delete(pNative, 24uL);
						this._pNative = null;
					}
				}
			}
			[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose(bool disposing)
			{
				ReleaseNative();
			}
			/// <summary>
			/// SuppressFinalize runs after the release, and KeepAlive holds the object reachable
			/// until both steps have finished.
			/// </summary>
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}

			/// <summary>
			/// Adds the wrapper itself to the cache and its native pointer to the native list.
			/// Later GetAt calls can then return this same wrapper while the two sides stay
			/// aligned.
			/// </summary>
			public unsafe void Append(ToolbarItem item)
			{
				_pLst.Add(item); 
				Module1.ToolbarItemList_Append(this._pNative, item.op_Implicit());
				GC.KeepAlive(this);
			}
			/// <summary>
			/// Reads the count from the native list on every access, not from the cache, and
			/// narrows the unsigned native value to int.
			/// </summary>
			public unsafe int Count {
				get {
					int count = (int)Module1.ToolbarItemList_Count(this._pNative);
					GC.KeepAlive(this);
					return count;
				}
			}
			/// <summary>
			/// Returns the cached wrapper only when the cache and native list have equal length and
			/// the cached entry points at the same native item. Otherwise, for instance after the
			/// native list changed without going through this wrapper, it returns a new wrapper
			/// owned by this list. Example: cache of 3, native count 3, and the pointers at index 1
			/// match, so _pLst[1] is returned.
			/// </summary>
			public unsafe ToolbarItem GetAt(int index)
			{
				// The && short-circuits, so the cached entry is indexed only when the lengths
				// agree.
				if( _pLst.Count == Count && _pLst[index].op_Implicit() == Module1.ToolbarItemList_GetAt(this._pNative, (ulong)index) ) {
					ToolbarItem cached = _pLst[index];
					GC.KeepAlive(this);
					return cached;
				}
				ToolbarItem item = new ToolbarItem(this, Module1.ToolbarItemList_GetAt(this._pNative, (ulong)index));
				GC.KeepAlive(this);
				return item;
			}
			public unsafe bool IsEmpty {
				[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
				get {
					bool result = Module1.ToolbarItemList_IsEmpty(this._pNative);
					GC.KeepAlive(this);
					return result;
				}
			}
			/// <summary>
			/// Inserting at the same index on both sides keeps cache and native positions matched.
			/// </summary>
			public unsafe void InsertAt(int index, ToolbarItem item)
			{
				_pLst.Insert(index, item); 
				Module1.ToolbarItemList_InsertAt(this._pNative, (ulong)index, item.op_Implicit());
				GC.KeepAlive(this);
			}
			/// <summary>
			/// The removed wrapper is dropped from the cache without being disposed.
			/// </summary>
			public unsafe void RemoveAt(int index)
			{
				_pLst.RemoveAt(index);
				Module1.ToolbarItemList_RemoveAt(this._pNative, (ulong)index);
				GC.KeepAlive(this);
			}
			/// <summary>
			/// Cached wrappers are discarded without Dispose; both sides end up empty.
			/// </summary>
			public unsafe void RemoveAll()
			{
				_pLst.Clear();
				Module1.ToolbarItemList_RemoveAll(this._pNative);
				GC.KeepAlive(this);
			}

			/// <summary>
			/// Null only for a list built without an owner, which is the case where ReleaseNative
			/// frees the native list.
			/// </summary>
			private object _pOwner;
			/// <summary>
			/// Managed wrappers held in native order, so GetAt can return the same object for the
			/// same entry.
			/// </summary>
			private System.Collections.Generic.List<ToolbarItem> _pLst;
			private unsafe AutoCam.ToolbarItem.List* _pNative;
		}

		/// <summary>
		/// Exposes the native item pointer for Module1 calls such as the one in List.Append.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal unsafe AutoCam.ToolbarItem* op_Implicit() => this._pNative;

		/// <summary>
		/// A non-null owner marks the native item as belonging elsewhere; the wrapper then never
		/// frees it.
		/// </summary>
		internal unsafe ToolbarItem(object pOwner, AutoCam.ToolbarItem* pNative)
		{
			this._pNative = pNative;
			this._pOwner = pOwner;
		}
		/// <summary>
		/// Destroys and deletes the native item only for an ownerless wrapper, then nulls the
		/// pointer so a second Dispose does nothing.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (null == this._pOwner) {
				AutoCam.ToolbarItem* pNative = this._pNative;
				if (pNative != null) {
					Module1.ToolbarItem_Destruct(pNative);
					Module1.delete(pNative, 280uL);
					this._pNative = null;
				}
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			ReleaseNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Width and Height read back from native, so they show whatever the native item keeps
		/// after this call.
		/// </summary>
		public unsafe void SetSize(int width, int height)
		{
			Module1.ToolbarItem_SetSize(this._pNative, width, height);
			GC.KeepAlive(this);
		}
		public unsafe int Width {
			get {
				int width = Module1.ToolbarItem_GetWidth(this._pNative);
				GC.KeepAlive(this);
				return width;
			}
		}
		public unsafe int Height {
			get {
				int height = Module1.ToolbarItem_GetHeight(this._pNative);
				GC.KeepAlive(this);
				return height;
			}
		}
		public unsafe int FlyoutIconSize {
			get {
				int size = Module1.ToolbarItem_GetFlyoutIconSize(this._pNative);
				GC.KeepAlive(this);
				return size;
			}
			set {
				Module1.ToolbarItem_SetFlyoutIconSize(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Enabled {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ToolbarItem_GetEnabled(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ToolbarItem_SetEnabled(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Selected {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ToolbarItem_GetSelected(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ToolbarItem_SetSelected(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Excluded {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ToolbarItem_GetExcluded(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ToolbarItem_SetExcluded(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Hidden {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ToolbarItem_GetHidden(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ToolbarItem_SetHidden(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Casts by numeric value both ways; a number outside eType_t passes through unchanged in
		/// either direction.
		/// </summary>
		public unsafe eType_t Type {
			get {
				AutoCam.ToolbarItem.Type type = Module1.ToolbarItem_GetType(this._pNative);
				GC.KeepAlive(this);
				return (ToolbarItem.eType_t)type;
			}
			set {
				Module1.ToolbarItem_SetType(this._pNative, (AutoCam.ToolbarItem.Type)value);
				GC.KeepAlive(this);
			}
		}
		public unsafe eState_t State {
			get {
				AutoCam.ToolbarItem.State state = Module1.ToolbarItem_GetState(this._pNative);
				GC.KeepAlive(this);
				return (ToolbarItem.eState_t)state;
			}
			set {
				Module1.ToolbarItem_SetState(this._pNative, (AutoCam.ToolbarItem.State)value);
				GC.KeepAlive(this);
			}
		}
		public unsafe int Tag {
			get {
				int tag = Module1.ToolbarItem_GetTag(this._pNative);
				GC.KeepAlive(this);
				return tag;
			}
			set {
				Module1.ToolbarItem_SetTag(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe string ToolTip {
			get {
				// Copies the characters from the native buffer into a new managed string, so the
				// returned string does not change if the native tooltip changes later.
				string toolTip = new String(Module1.NativeCharBuffer_GetChars(Module1.ToolbarItem_GetToolTip(this._pNative)));
				GC.KeepAlive(this);
				return toolTip;
			}
		}
		/// <summary>
		/// Builds a new List on every read, owned by this item. Its wrappers reflect the native
		/// flyout entries at that moment, and disposing it does not free them.
		/// </summary>
		public unsafe List FlyoutItems {
			get {
				List items = new List(this, Module1.ToolbarItem_GetFlyoutItems(this._pNative));
				GC.KeepAlive(this);
				return items;
			}
		}
		public unsafe bool HasFlyoutItems {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ToolbarItem_HasFlyoutItems(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}

		private unsafe AutoCam.ToolbarItem* _pNative;
		/// <summary>
		/// Null means this wrapper frees the native item on Dispose.
		/// </summary>
		private object _pOwner;
	}

	public partial class Toolbar : IDisposable
	{
		/// <summary>
		/// Cast by number to the native position type, so member order must match the native enum.
		/// </summary>
		public enum ePosition_t
		{
			LeftEdge,
			TopEdge,
			RightEdge,
			BottomEdge,
			TopLeftCorner,
			TopRightCorner,
			BottomRightCorner,
			BottomLeftCorner
		};

		public enum eOrientation_t
		{
			Vertical,
			Horizontal
		};

		[System.Runtime.CompilerServices.SpecialName]
		internal unsafe AutoCam.Toolbar* op_Implicit() => this._pNative;

		/// <summary>
		/// As with ToolbarItem, passing a null owner makes this wrapper responsible for deleting
		/// the native toolbar.
		/// </summary>
		internal unsafe Toolbar(object pOwner, AutoCam.Toolbar* pNative)
		{
			this._pNative = pNative;
			this._pOwner = pOwner;
		}
		/// <summary>
		/// Only an ownerless toolbar runs the native destructor and deletes the memory. The size
		/// passed to delete is that of the native struct.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (null == this._pOwner) {
				AutoCam.Toolbar* pNative = this._pNative;
				if (pNative != null) {
					pNative->Destruct();
					Module1.delete(pNative, (ulong)sizeof(AutoCam.Toolbar));
					this._pNative = null;
				}
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			ReleaseNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only the camera's native pointer is handed over; this wrapper keeps no reference to the
		/// managed object.
		/// </summary>
		public unsafe void SetAutoCam(CameraOps autocam)
		{
			Module1.Toolbar_SetAutoCam(this._pNative, autocam.op_Implicit());
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Like SetAutoCam, this passes just the renderer's native pointer on.
		/// </summary>
		public unsafe void SetRenderer(AcRenderer renderer)
		{
			Module1.Toolbar_SetRenderer(this._pNative, renderer.op_Implicit());
			GC.KeepAlive(this);
		}
		public unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
		{
			Module1.Toolbar_SetViewportSize(this._pNative, viewportWidth, viewportHeight);
			GC.KeepAlive(this);
		}
		
		public unsafe ePosition_t Position {
			get {
				AutoCam.Toolbar.Position position = Module1.Toolbar_GetPosition(this._pNative);
				GC.KeepAlive(this);
				return (Toolbar.ePosition_t)position;
			}
			set {
				Module1.Toolbar_SetPosition(this._pNative, (AutoCam.Toolbar.Position)value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe eOrientation_t Orientation {
			get {
				AutoCam.Toolbar.Orientation orientation = Module1.Toolbar_GetOrientation(this._pNative);
				GC.KeepAlive(this);
				return (Toolbar.eOrientation_t)orientation;
			}
			set {
				Module1.Toolbar_SetOrientation(this._pNative, (AutoCam.Toolbar.Orientation)value);
				GC.KeepAlive(this);
			}
		}
		
		/// <summary>
		/// The setter hands over the given vector's native pointer. The getter wraps the pointer
		/// returned by Module1 in a new Vector2 and passes this toolbar as its owner.
		/// </summary>
		public unsafe Vector2 CornerOffset {
			set {
				Module1.Toolbar_SetCornerOffset(this._pNative, value.op_Implicit());
				GC.KeepAlive(this);
			}
			get {
				Vector2 offset = new Vector2(this, Module1.Toolbar_GetCornerOffset(this._pNative));
				GC.KeepAlive(this);
				return offset;
			}
		}
		
		public unsafe Vector2 EdgeOffset {
			set {
				Module1.Toolbar_SetEdgeOffset(this._pNative, value.op_Implicit());
				GC.KeepAlive(this);
			}
			get {
				Vector2 offset = new Vector2(this, Module1.Toolbar_GetEdgeOffset(this._pNative));
				GC.KeepAlive(this);
				return offset;
			}
		}
		
		public unsafe bool Visible {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.Toolbar_GetVisible(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.Toolbar_SetVisible(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		/// <summary>
		/// The value is forwarded without any range check; the same holds for ActiveOpacity.
		/// </summary>
		public unsafe float InactiveOpacity {
			get {
				float opacity = Module1.Toolbar_GetInactiveOpacity(this._pNative);
				GC.KeepAlive(this);
				return opacity;
			}
			set {
				Module1.Toolbar_SetInactiveOpacity(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe float ActiveOpacity {
			get {
				float opacity = Module1.Toolbar_GetActiveOpacity(this._pNative);
				GC.KeepAlive(this);
				return opacity;
			}
			set {
				Module1.Toolbar_SetActiveOpacity(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe int BorderWidth {
			get {
				int width = Module1.Toolbar_GetBorderWidth(this._pNative);
				GC.KeepAlive(this);
				return width;
			}
			set {
				Module1.Toolbar_SetBorderWidth(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe int Padding {
			get {
				int padding = Module1.Toolbar_GetPadding(this._pNative);
				GC.KeepAlive(this);
				return padding;
			}
			set {
				Module1.Toolbar_SetPadding(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		/// <summary>
		/// Returns a new List on every read, so cached wrappers from one read are not shared with
		/// the next.
		/// </summary>
		public unsafe ToolbarItem.List Items {
			get {
				ToolbarItem.List items = new ToolbarItem.List(this, Module1.Toolbar_GetItems(this._pNative));
				GC.KeepAlive(this);
				return items;
			}
		}

		private unsafe AutoCam.Toolbar* _pNative;
		private object _pOwner;
	}

	public abstract partial class SpaceMouseObserver : IDisposable
	{
		/// <summary>
		/// Points to an unmanaged block allocated in the constructor. The block holds the native
		/// observer and a handle back to this managed object.
		/// </summary>
		private unsafe SpaceMouseObserverNative* _pObserver;

		/// <summary>
		/// Hands native code the observer by casting the whole block pointer to the native observer
		/// type.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal static unsafe AutoCam.Cam3DControllerObserver* op_Implicit(SpaceMouseObserver other) => (AutoCam.Cam3DControllerObserver*)other._pObserver;
		/// <summary>
		/// Allocates the block, constructs a native observer in it, then stores a handle to this
		/// object in it. ReleaseNative destroys the observer, frees the handle and deletes the
		/// block.
		/// </summary>
		protected unsafe SpaceMouseObserver()
		{
			this._pObserver = (SpaceMouseObserverNative*)Module1.@new((ulong)sizeof(SpaceMouseObserverNative));
			this._pObserver->_native = new AutoCam.Cam3DControllerObserver();
			NativeHandle.Alloc(&this._pObserver->_handle, this);
		}
		/// <summary>
		/// The null check, together with nulling the pointer, makes a repeated Dispose a no-op.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (this._pObserver != null) {
				this._pObserver->_native.Destruct();
				Module1.FreeSpaceMouseObserverHandle(&this._pObserver->_handle);
				Module1.delete(this._pObserver, (ulong)sizeof(SpaceMouseObserverNative));
				this._pObserver = null;
			}
		}
		private void Destroy()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Both branches reach ReleaseNative; the disposing path goes through Destroy.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				Destroy();
			} else {
				ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Subclasses implement these four callbacks. Translation and rotation each arrive as three
		/// doubles.
		/// </summary>
		public abstract void On3DControllerInputChange(double transX, double transY, double transZ, double rotX, double rotY, double rotZ);
		public abstract void On3DControllerKeyDown(int keyCode);
		public abstract void On3DControllerKeyUp(int keyCode);
		public abstract void On3DControllerNavigationModeChanged(SpaceMouseParameters.eNavigationMode_t newMode);
		/// <summary>
		/// Each read wraps the controller fetched through the native observer in a new SpaceMouse
		/// and passes this observer as the second argument.
		/// </summary>
		protected unsafe SpaceMouse SpaceMouse_P {
			get {
				return new SpaceMouse(Module1.ControllerObserver_GetController((AutoCam.Cam3DControllerObserver*) this._pObserver), this);
			}
		}
	}

	public partial class Tool : IDisposable
	{
		private object _pOwner;
		private unsafe AutoCam.Tool* _pNative;
		/// <summary>
		/// True from construction. When false, ReleaseNative drops the pointer without deleting the
		/// native tool.
		/// </summary>
		private bool _bOwnsNative;

		[System.Runtime.CompilerServices.SpecialName]
		internal static unsafe AutoCam.Tool* op_Implicit(Tool other) => other._pNative;

		/// <summary>
		/// After this call, Dispose only clears the pointer and no longer deletes the native tool.
		/// It has effect only if called before Dispose.
		/// </summary>
		internal void DisownNative()
		{
			_bOwnsNative = false;
		}

		/// <summary>
		/// Subclasses pass their native tool upcast to the base type, and the wrapper starts out
		/// owning it.
		/// </summary>
		protected unsafe Tool(AutoCam.Tool* pNative)
		{
			this._pOwner = null;
			this._pNative = pNative;
			_bOwnsNative = true;
		}

		/// <summary>
		/// Subclasses cast this pointer back to their own native type for their type-specific
		/// Module1 calls.
		/// </summary>
		protected unsafe AutoCam.Tool* BaseTool() => this._pNative;
		/// <summary>
		/// Deletes through AutoCam.Tool.Delete only while owned, and nulls the pointer either way
		/// so later calls skip the release.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			AutoCam.Tool* pNative = this._pNative;
			if (null != pNative) {
				if (_bOwnsNative) {
					AutoCam.Tool.Delete(pNative);
				}
				this._pNative = null;
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			ReleaseNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		public unsafe int MouseX {
			get {
				int x = Module1.Tool_GetMouseX(this._pNative);
				GC.KeepAlive(this);
				return x;
			}
		}
		public unsafe int MouseY {
			get {
				int y = Module1.Tool_GetMouseY(this._pNative);
				GC.KeepAlive(this);
				return y;
			}
		}
		public unsafe bool IsMouseDown {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				// Only the left button is checked.
				bool result = Module1.Tool_IsLeftMouseDown(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool WasMouseDragged {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.Tool_IsMouseDragged(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsShiftKeyDown {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.Tool_IsShiftKeyDown(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsCtrlKeyDown {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.Tool_IsCtrlKeyDown(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsOperating {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.Tool_IsOperating(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsAnimating {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.Tool_IsAnimating(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		/// <summary>
		/// Numeric cast from the native cursor type, so eCursorID_t must keep the native member
		/// order.
		/// </summary>
		public unsafe eCursorID_t CursorID {
			get {
				AutoCam.CursorID cursorID = Module1.Tool_GetCursor(this._pNative);
				GC.KeepAlive(this);
				return (eCursorID_t)cursorID;
			}
		}
	}

	/// <summary>
	/// Adds vertical-axis inversion. The protected constructor means only subclasses such as
	/// LookMoveTool can create one.
	/// </summary>
	public class LookTool : Tool
	{
		private unsafe AutoCam.LookTool* Native => (AutoCam.LookTool*)this.BaseTool();
		protected unsafe LookTool(AutoCam.LookTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe bool InvertVerticalAxis {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.LookTool_GetInvertVerticalAxis((AutoCam.LookTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.LookTool_SetInvertVerticalAxis((AutoCam.LookTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		/// <summary>
		/// Forwards to Tool.Dispose, so the release follows the ownership flag set there.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Adds a speed factor; the native pointer is upcast through LookTool to Tool on construction.
	/// </summary>
	public class LookMoveTool : LookTool
	{
		private unsafe AutoCam.LookMoveTool* Native => (AutoCam.LookMoveTool*)this.BaseTool();
		internal unsafe LookMoveTool(AutoCam.LookMoveTool* pTool) : base((AutoCam.LookTool*)pTool)
		{
		}

		public unsafe double SpeedFactor {
			get {
				double speedFactor = Module1.LookMoveTool_GetSpeedFactor((AutoCam.LookMoveTool*) this.BaseTool());
				GC.KeepAlive(this);
				return speedFactor;
			}
			set {
				Module1.LookMoveTool_SetSpeedFactor((AutoCam.LookMoveTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Adds no settings of its own beyond Tool.
	/// </summary>
	public class LookAtTool : Tool
	{
		private unsafe AutoCam.LookAtTool* Native => (AutoCam.LookAtTool*)this.BaseTool();
		internal unsafe LookAtTool(AutoCam.LookAtTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Adds the scene-up setting, read and written on the native orbit tool.
	/// </summary>
	public class OrbitTool : Tool
	{
		private unsafe AutoCam.OrbitTool* Native => (AutoCam.OrbitTool*)this.BaseTool();
		internal unsafe OrbitTool(AutoCam.OrbitTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe bool PreserveSceneUp {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.OrbitTool_GetPreserveSceneUp((AutoCam.OrbitTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.OrbitTool_SetPreserveSceneUp((AutoCam.OrbitTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Has no members beyond Tool; release goes through Tool's ownership rule.
	/// </summary>
	public class PanTool : Tool
	{
		internal unsafe PanTool(AutoCam.PanTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Exposes the rewind history interval as a double, forwarded unchanged to native code.
	/// </summary>
	public class WalkTool : Tool
	{
		private unsafe AutoCam.WalkTool* Native => (AutoCam.WalkTool*)this.BaseTool();
		internal unsafe WalkTool(AutoCam.WalkTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe double RewindHistoryInterval {
			get {
				double interval = Module1.WalkTool_GetRewindHistoryInterval((AutoCam.WalkTool*) this.BaseTool());
				GC.KeepAlive(this);
				return interval;
			}
			set {
				Module1.WalkTool_SetRewindHistoryInterval((AutoCam.WalkTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The protected internal constructor lets both this assembly and subclasses such as
	/// MouseWheelZoomTool and RectZoomTool build one.
	/// </summary>
	public class ZoomTool : Tool
	{
		private unsafe AutoCam.ZoomTool* Native => (AutoCam.ZoomTool*)this.BaseTool();
		protected internal unsafe ZoomTool(AutoCam.ZoomTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		/// <summary>
		/// Each of the three flags below is a plain native get/set pair on the zoom tool.
		/// </summary>
		public unsafe bool ClickZoomEnabled {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ZoomTool_GetClickZoomEnabled((AutoCam.ZoomTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ZoomTool_SetClickZoomEnabled((AutoCam.ZoomTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool ConstrainZoom {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ZoomTool_GetConstrainZoom((AutoCam.ZoomTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ZoomTool_SetConstrainZoom((AutoCam.ZoomTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool UseCurrentPivotPoint {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ZoomTool_GetUseCurrentPivotPoint((AutoCam.ZoomTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ZoomTool_SetUseCurrentPivotPoint((AutoCam.ZoomTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Inherits the zoom flags; its native pointer is upcast to the zoom tool type.
	/// </summary>
	public class MouseWheelZoomTool : ZoomTool
	{
		private unsafe AutoCam.MouseWheelZoomTool* Native => (AutoCam.MouseWheelZoomTool*)this.BaseTool();
		internal unsafe MouseWheelZoomTool(AutoCam.MouseWheelZoomTool* pTool) : base((AutoCam.ZoomTool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Like MouseWheelZoomTool, this adds nothing beyond ZoomTool.
	/// </summary>
	public class RectZoomTool : ZoomTool
	{
		internal unsafe RectZoomTool(AutoCam.RectZoomTool* pTool) : base((AutoCam.ZoomTool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// The protected internal constructor allows subclasses outside this assembly as well as
	/// internal creation.
	/// </summary>
	public class CenterTool : Tool
	{
		private unsafe AutoCam.CenterTool* Native => (AutoCam.CenterTool*)this.BaseTool();
		protected internal unsafe CenterTool(AutoCam.CenterTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
