using System;
using System.Runtime.InteropServices;
using Geometry;

namespace AutoCamLink
{
	public class ToolbarItem : IDisposable
	{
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

		public class List : IDisposable
		{
			[System.Runtime.CompilerServices.SpecialName]
			internal unsafe AutoCam.ToolbarItem.List* op_Implicit() => this._pNative;

			internal unsafe List(object pOwner, AutoCam.ToolbarItem.List* pNative)
			{
				this._pNative = pNative;
				this._pOwner = pOwner;
				_pLst = new System.Collections.Generic.List<ToolbarItem>();
				for (ulong index = 0; index < Module1.ddf(pNative); index++) {
					_pLst.Add(new ToolbarItem(this, Module1.ddg(pNative, index)));
				}
			}
			private unsafe void ReleaseNative()
			{
				if (null == this._pOwner) {
					AutoCam.ToolbarItem.List* pNative = this._pNative;
					if (pNative != null) {
						Module1.dcf(pNative);
						Module1.delete((void*)pNative, 24uL);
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
				this.Dispose(true);
				GC.SuppressFinalize(this);
				GC.KeepAlive(this);
			}

			public unsafe void Append(ToolbarItem item)
			{
				_pLst.Add(item); 
				AutoCam.ToolbarItem.List* pList = this._pNative;
				AutoCam.ToolbarItem* pItem = item.op_Implicit();
				Module1.dde(pList, pItem);
				GC.KeepAlive(this);
			}
			public unsafe int Count {
				get {
					int count = (int)Module1.ddf(this._pNative);
					GC.KeepAlive(this);
					return count;
				}
			}
			public unsafe ToolbarItem GetAt(int index)
			{
				if( _pLst.Count == Count && _pLst[index].op_Implicit() == Module1.ddg(this._pNative, (ulong)index) ) {
					ToolbarItem cached = _pLst[index];
					GC.KeepAlive(this);
					return cached;
				}
				AutoCam.ToolbarItem.List* pList = this._pNative;
				ToolbarItem item = new ToolbarItem(this, Module1.ddg(pList, (ulong)index));
				GC.KeepAlive(this);
				return item;
			}
			public unsafe bool IsEmpty {
				[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
				get {
					bool result = Module1.ddh(this._pNative);
					GC.KeepAlive(this);
					return result;
				}
			}
			public unsafe void InsertAt(int index, ToolbarItem item)
			{
				_pLst.Insert(index, item); 
				AutoCam.ToolbarItem.List* pList = this._pNative;
				AutoCam.ToolbarItem* pItem = item.op_Implicit();
				Module1.ddi(pList, (ulong)index, pItem);
				GC.KeepAlive(this);
			}
			public unsafe void RemoveAt(int index)
			{
				_pLst.RemoveAt(index);
				Module1.ddj(this._pNative, (ulong)index);
				GC.KeepAlive(this);
			}
			public unsafe void RemoveAll()
			{
				_pLst.Clear();
				Module1.ddk(this._pNative);
				GC.KeepAlive(this);
			}

			private object _pOwner;
			private System.Collections.Generic.List<ToolbarItem> _pLst;
			private unsafe AutoCam.ToolbarItem.List* _pNative;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal unsafe AutoCam.ToolbarItem* op_Implicit() => this._pNative;

		internal unsafe ToolbarItem(object pOwner, AutoCam.ToolbarItem* pNative)
		{
			this._pNative = pNative;
			this._pOwner = pOwner;
		}
		private unsafe void ReleaseNative()
		{
			if (null == this._pOwner) {
				AutoCam.ToolbarItem* pNative = this._pNative;
				if (pNative != null) {
					Module1.dce(pNative);
					Module1.delete((void*)pNative, 280uL);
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
		public unsafe void SetSize(int width, int height)
		{
			Module1.dam(this._pNative, width, height);
			GC.KeepAlive(this);
		}
		public unsafe int Width {
			get {
				int width = Module1.dan(this._pNative);
				GC.KeepAlive(this);
				return width;
			}
		}
		public unsafe int Height {
			get {
				int height = Module1.dao(this._pNative);
				GC.KeepAlive(this);
				return height;
			}
		}
		public unsafe int FlyoutIconSize {
			get {
				int size = Module1.das(this._pNative);
				GC.KeepAlive(this);
				return size;
			}
			set {
				Module1.dar(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Enabled {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dau(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dat(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Selected {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.daw(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dav(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Excluded {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.day(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dax(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool Hidden {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dba(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.daz(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe eType_t Type {
			get {
				AutoCam.ToolbarItem.Type type = Module1.dbc(this._pNative);
				GC.KeepAlive(this);
				return (ToolbarItem.eType_t)type;
			}
			set {
				Module1.dbb(this._pNative, (AutoCam.ToolbarItem.Type)value);
				GC.KeepAlive(this);
			}
		}
		public unsafe eState_t State {
			get {
				AutoCam.ToolbarItem.State state = Module1.dbe(this._pNative);
				GC.KeepAlive(this);
				return (ToolbarItem.eState_t)state;
			}
			set {
				Module1.dbd(this._pNative, (AutoCam.ToolbarItem.State)value);
				GC.KeepAlive(this);
			}
		}
		public unsafe int Tag {
			get {
				int tag = Module1.dbg(this._pNative);
				GC.KeepAlive(this);
				return tag;
			}
			set {
				Module1.dbf(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		public unsafe string ToolTip {
			get {
				string toolTip = new String(Module1.ccr((NativeCharBuffer*)Module1.dbi(this._pNative)));
				GC.KeepAlive(this);
				return toolTip;
			}
		}
		public unsafe List FlyoutItems {
			get {
				List items = new List(this, Module1.dbk(this._pNative));
				GC.KeepAlive(this);
				return items;
			}
		}
		public unsafe bool HasFlyoutItems {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dbl(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}

		private unsafe AutoCam.ToolbarItem* _pNative;
		private object _pOwner;
	}

	public partial class Toolbar : IDisposable
	{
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

		internal unsafe Toolbar(object pOwner, AutoCam.Toolbar* pNative)
		{
			this._pNative = pNative;
			this._pOwner = pOwner;
		}
		private unsafe void dpv()
		{
			if (null == this._pOwner) {
				AutoCam.Toolbar* pNative = this._pNative;
				if (pNative != null) {
					pNative->Destruct();
					Module1.delete((void*)pNative, (ulong)sizeof(AutoCam.Toolbar));
					this._pNative = null;
				}
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			dpv();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public unsafe void SetAutoCam(CameraOps autocam)
		{
			AutoCam.Toolbar* pToolbar = this._pNative;
			AutoCam.CameraOperations* pCameraOps = autocam.op_Implicit();
			Module1.dgt(pToolbar, pCameraOps);
			GC.KeepAlive(this);
		}
		public unsafe void SetRenderer(AcRenderer renderer)
		{
			AutoCam.Toolbar* pToolbar = this._pNative;
			AutoCam.Renderer* pRenderer = renderer.op_Implicit();
			Module1.dgu(pToolbar, pRenderer);
			GC.KeepAlive(this);
		}
		public unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
		{
			Module1.ddm(this._pNative, viewportWidth, viewportHeight);
			GC.KeepAlive(this);
		}
		
		public unsafe ePosition_t Position {
			get {
				AutoCam.Toolbar.Position position = Module1.dbp(this._pNative);
				GC.KeepAlive(this);
				return (Toolbar.ePosition_t)position;
			}
			set {
				Module1.ddn(this._pNative, (AutoCam.Toolbar.Position)value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe eOrientation_t Orientation {
			get {
				AutoCam.Toolbar.Orientation orientation = Module1.dbq(this._pNative);
				GC.KeepAlive(this);
				return (Toolbar.eOrientation_t)orientation;
			}
			set {
				Module1.ddo(this._pNative, (AutoCam.Toolbar.Orientation)value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe Vector2 CornerOffset {
			set {
				AutoCam.Toolbar* pToolbar = this._pNative;
				AutoCam.Vector2* pOffset = value.op_Implicit();
				Module1.dbr(pToolbar, pOffset);
				GC.KeepAlive(this);
			}
			get {
				Vector2 offset = new Vector2(this, Module1.dbs(this._pNative));
				GC.KeepAlive(this);
				return offset;
			}
		}
		
		public unsafe Vector2 EdgeOffset {
			set {
				AutoCam.Toolbar* pToolbar = this._pNative;
				AutoCam.Vector2* pOffset = value.op_Implicit();
				Module1.dbt(pToolbar, pOffset);
				GC.KeepAlive(this);
			}
			get {
				Vector2 offset = new Vector2(this, Module1.dbu(this._pNative));
				GC.KeepAlive(this);
				return offset;
			}
		}
		
		public unsafe bool Visible {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.ddq(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.ddp(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe float InactiveOpacity {
			get {
				float opacity = Module1.dbw(this._pNative);
				GC.KeepAlive(this);
				return opacity;
			}
			set {
				Module1.dbv(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe float ActiveOpacity {
			get {
				float opacity = Module1.dby(this._pNative);
				GC.KeepAlive(this);
				return opacity;
			}
			set {
				Module1.dbx(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe int BorderWidth {
			get {
				int width = Module1.dca(this._pNative);
				GC.KeepAlive(this);
				return width;
			}
			set {
				Module1.dbz(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe int Padding {
			get {
				int padding = Module1.dcc(this._pNative);
				GC.KeepAlive(this);
				return padding;
			}
			set {
				Module1.dcb(this._pNative, value);
				GC.KeepAlive(this);
			}
		}
		
		public unsafe ToolbarItem.List Items {
			get {
				ToolbarItem.List items = new ToolbarItem.List(this, Module1.dcd(this._pNative));
				GC.KeepAlive(this);
				return items;
			}
		}

		private unsafe AutoCam.Toolbar* _pNative;
		private object _pOwner;
	}

	public abstract partial class SpaceMouseObserver : IDisposable
	{
		private unsafe SpaceMouseObserverNative* _pObserver;

		[System.Runtime.CompilerServices.SpecialName]
		internal static unsafe AutoCam.Cam3DControllerObserver* op_Implicit(SpaceMouseObserver other) => (AutoCam.Cam3DControllerObserver*)other._pObserver;
		protected unsafe SpaceMouseObserver()
		{
			this._pObserver = (SpaceMouseObserverNative*)Module1.@new((ulong)sizeof(SpaceMouseObserverNative));
			this._pObserver->_native = new AutoCam.Cam3DControllerObserver();
			NativeHandle.Alloc(&this._pObserver->_handle, this);
		}
		private unsafe void drm()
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
			drm();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				Destroy();
			} else {
				drm();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		public abstract void On3DControllerInputChange(double transX, double transY, double transZ, double rotX, double rotY, double rotZ);
		public abstract void On3DControllerKeyDown(int keyCode);
		public abstract void On3DControllerKeyUp(int keyCode);
		public abstract void On3DControllerNavigationModeChanged(SpaceMouseParameters.eNavigationMode_t newMode);
		protected unsafe SpaceMouse SpaceMouse_P {
			get {
				return new SpaceMouse(Module1.dfy((AutoCam.Cam3DControllerObserver*) this._pObserver), (object)this);
			}
		}
	}

	public partial class Tool : IDisposable
	{
		private object _pOwner;
		private unsafe AutoCam.Tool* _pNative;
		private bool _bOwnsNative;

		[System.Runtime.CompilerServices.SpecialName]
		internal static unsafe AutoCam.Tool* op_Implicit(Tool other) => other._pNative;

		internal void DisownNative()
		{
			_bOwnsNative = false;
		}

		protected unsafe Tool(AutoCam.Tool* pNative)
		{
			this._pOwner = null;
			this._pNative = pNative;
			_bOwnsNative = true;
		}

		protected unsafe AutoCam.Tool* BaseTool() => this._pNative;
		private unsafe void dru()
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
			dru();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		public unsafe int MouseX {
			get {
				int x = Module1.dgv(this._pNative);
				GC.KeepAlive(this);
				return x;
			}
		}
		public unsafe int MouseY {
			get {
				int y = Module1.dgw(this._pNative);
				GC.KeepAlive(this);
				return y;
			}
		}
		public unsafe bool IsMouseDown {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dgx(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool WasMouseDragged {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dgy(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsShiftKeyDown {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dgz(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsCtrlKeyDown {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dha(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsOperating {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhb(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe bool IsAnimating {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhc(this._pNative);
				GC.KeepAlive(this);
				return result;
			}
		}
		public unsafe eCursorID_t CursorID {
			get {
				AutoCam.CursorID cursorID = Module1.dhd(this._pNative);
				GC.KeepAlive(this);
				return (eCursorID_t)cursorID;
			}
		}
	}

	public class LookTool : Tool
	{
		private unsafe AutoCam.LookTool* Native => (AutoCam.LookTool*)this.BaseTool();
		protected unsafe LookTool(AutoCam.LookTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe bool InvertVerticalAxis {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhf((AutoCam.LookTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dhe((AutoCam.LookTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	public class LookMoveTool : LookTool
	{
		private unsafe AutoCam.LookMoveTool* Native2 => (AutoCam.LookMoveTool*)this.BaseTool();
		internal unsafe LookMoveTool(AutoCam.LookMoveTool* pTool) : base((AutoCam.LookTool*)pTool)
		{
		}

		public unsafe double SpeedFactor {
			get {
				double speedFactor = Module1.dhh((AutoCam.LookMoveTool*) this.BaseTool());
				GC.KeepAlive(this);
				return speedFactor;
			}
			set {
				Module1.dhg((AutoCam.LookMoveTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	public class LookAtTool : Tool
	{
		private unsafe AutoCam.LookAtTool* Native2 => (AutoCam.LookAtTool*)this.BaseTool();
		internal unsafe LookAtTool(AutoCam.LookAtTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	public class OrbitTool : Tool
	{
		private unsafe AutoCam.OrbitTool* Native => (AutoCam.OrbitTool*)this.BaseTool();
		internal unsafe OrbitTool(AutoCam.OrbitTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe bool PreserveSceneUp {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhp((AutoCam.OrbitTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dho((AutoCam.OrbitTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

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

	public class WalkTool : Tool
	{
		private unsafe AutoCam.WalkTool* Native => (AutoCam.WalkTool*)this.BaseTool();
		internal unsafe WalkTool(AutoCam.WalkTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe double RewindHistoryInterval {
			get {
				double interval = Module1.dhr((AutoCam.WalkTool*) this.BaseTool());
				GC.KeepAlive(this);
				return interval;
			}
			set {
				Module1.dhq((AutoCam.WalkTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	public class ZoomTool : Tool
	{
		private unsafe AutoCam.ZoomTool* Native => (AutoCam.ZoomTool*)this.BaseTool();
		protected internal unsafe ZoomTool(AutoCam.ZoomTool* pTool) : base((AutoCam.Tool*)pTool)
		{
		}

		public unsafe bool ClickZoomEnabled {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhj((AutoCam.ZoomTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dhi((AutoCam.ZoomTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool ConstrainZoom {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhl((AutoCam.ZoomTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dhk((AutoCam.ZoomTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		public unsafe bool UseCurrentPivotPoint {
			[return: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			get {
				bool result = Module1.dhn((AutoCam.ZoomTool*) this.BaseTool());
				GC.KeepAlive(this);
				return result;
			}
			[param: System.Runtime.InteropServices.MarshalAs ( UnmanagedType.U1 )]
			set {
				Module1.dhm((AutoCam.ZoomTool*) this.BaseTool(), value);
				GC.KeepAlive(this);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

	public class MouseWheelZoomTool : ZoomTool
	{
		private unsafe AutoCam.MouseWheelZoomTool* Native2 => (AutoCam.MouseWheelZoomTool*)this.BaseTool();
		internal unsafe MouseWheelZoomTool(AutoCam.MouseWheelZoomTool* pTool) : base((AutoCam.ZoomTool*)pTool)
		{
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
	}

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
