/*
 * Wraps a native navigation bar pointer and forwards each setting, query and observer call to
 * native functions through Module1, calling GC.KeepAlive after every call. A bar is built from a
 * native pointer plus an owner object, and only a bar with no owner deletes its native memory when
 * released. Item lookups walk the native toolbar's item list and match each item's tag against an
 * eNavBarItems_t value. Observers are registered by handing the native bar the raw peer pointer of
 * a NavigationBarObserver.
 */
using AutoCam;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace AutoCamLink
{
    public partial class NavigationBar : IDisposable
    {
        /// <summary>
        /// These values are compared directly with native toolbar item tags in GetItemTextureId and
        /// GetItemToolTip, so each must equal the tag the native bar uses. The numbering has gaps
        /// and does not follow declaration order: ViewFace, 0xE, is listed after the separators.
        /// </summary>
        public enum eNavBarItems_t : int
        {
            None = 0x0,
            Close = 0x1,
            Customize = 0x2,
            ViewCube = 0x5,
            FullNavigationWheel = 0x6,
            MiniFullNavigationWheel = 0x7,
            MiniViewObjectWheel = 0x8,
            MiniTourBuildingWheel = 0x9,
            ViewObjectWheel = 0xA,
            TourBuildingWheel = 0xB,
            TwoDWheel = 0xC,
            ShowMotion = 0xD,
            Orbit = 0xF,
            OrbitConstrained = 0x10,
            Pan = 0x13,
            Zoom = 0x15,
            ZoomFitAll = 0x1B,
            ZoomSelected = 0x23,
            ZoomWindow = 0x25,
            SeparatorTop = 0x2C,
            SeparatorBottom = 0x2D,
            ViewFace = 0xE,
            Center = 0x26,
            Cam3DCObject = 0x27,
            Cam3DCWalk = 0x28,
            Cam3DCFly = 0x29,
            Cam3DC2D = 0x2A,
            Cam3DCProperties = 0x2B,
            Select = 0x2E
        }

        /// <summary>
        /// Cast straight to the native Location enum in SetLocation and back in the Location
        /// getter, so these numbers must match the native values one for one.
        /// </summary>
        public enum eLocation_t : int
        {
            LinkedToViewCube = 0x0,
            LeftViewportEdge = 0x1,
            TopViewportEdge = 0x2,
            RightViewportEdge = 0x3,
            BottomViewportEdge = 0x4
        }

        /// <summary>
        /// A non-null owner means another object owns the native bar, and ReleaseNative then leaves
        /// the native memory alone.
        /// </summary>
        private object _pOwner;

        /// <summary>
        /// This is the raw native bar that every method passes to Module1; ReleaseNative sets it to
        /// null once it has deleted the bar.
        /// </summary>
        private unsafe AutoCam.NavigationBar* _pNavBar;

        private unsafe AutoCam.NavigationBarObserver* _pInit;

        /// <summary>
        /// The constructor sets this to null, and the spaceMouse property returns it as is.
        /// </summary>
        private SpaceMouse _pSpaceMouse;

        /// <summary>
        /// Item sizes kept as public constants: 0x1C is 28 for common items and 0x16 is 22 for
        /// application items, the same for width and height.
        /// </summary>
        public const int COMMON_ITEM_WIDTH = 0x1C;

        public const int COMMON_ITEM_HEIGHT = 0x1C;

        public const int APPLICATION_ITEM_WIDTH = 0x16;

        public const int APPLICATION_ITEM_HEIGHT = 0x16;

        /// <summary>
        /// Takes the pointer as given; whether it is freed later depends only on whether pOwner is
        /// null.
        /// </summary>
        internal unsafe NavigationBar(AutoCam.NavigationBar* pBar, object pOwner)
        {
            _pOwner = pOwner;
            _pNavBar = pBar;
            _pSpaceMouse = null;
        }

        /// <summary>
        /// Lets internal code hand this wrapper to native calls as its raw bar pointer. The wrapper
        /// keeps ownership, and the pointer is null after the bar is released.
        /// </summary>
        [SpecialName]
        internal static unsafe AutoCam.NavigationBar* op_Implicit(NavigationBar other)
        {
            return other._pNavBar;
        }

        /// <summary>
        /// Runs the native destructor before freeing the block with its size, then clears the
        /// field, so a second call finds null and does nothing. A bar created with an owner is
        /// never deleted here.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (_pOwner == null && _pNavBar != null)
            {
                _pNavBar->Destruct();
                Module1.delete(_pNavBar, (ulong)sizeof(AutoCam.NavigationBar));
                _pNavBar = null;
            }
        }

        private void ReleaseOnFinalize()
        {
            ReleaseNative();
        }

        /// <summary>
        /// The KeepAlive after each native call keeps this wrapper reachable until the call has
        /// returned, so the GC cannot collect it while its pointer is in use.
        /// </summary>
        public unsafe void SetAutoCam(CameraOps autoCam)
        {
            Module1.NavigationBar_SetAutoCam(_pNavBar, autoCam.op_Implicit());
            GC.KeepAlive(this);
        }

        public unsafe void SetRenderer(AcRenderer renderer)
        {
            Module1.NavigationBar_SetRenderer(_pNavBar, renderer.op_Implicit());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds a new Toolbar wrapper on every read, so two reads give two distinct wrapper
        /// objects.
        /// </summary>
        public unsafe Toolbar Toolbar_P
        {
            get
            {
                Toolbar result = new Toolbar(this, Module1.NavigationBar_GetToolbar(_pNavBar));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The location is passed as its numeric value, and the offset is converted to native form
        /// by the Vector2's own op_Implicit.
        /// </summary>
        public unsafe void SetLocation(eLocation_t location, Vector2 offset)
        {
            Module1.NavigationBar_SetLocation(_pNavBar, (AutoCam.NavigationBar.Location)location, offset.op_Implicit());
            GC.KeepAlive(this);
        }

        public unsafe eLocation_t Location
        {
            get
            {
                var result = (eLocation_t)Module1.NavigationBar_GetLocation(_pNavBar);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Like Toolbar_P, this returns a newly made Vector2 wrapper each time it is read.
        /// </summary>
        public unsafe Vector2 LocationOffset
        {
            get
            {
                Vector2 result = new Vector2(this, Module1.NavigationBar_GetLocationOffset(_pNavBar));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool Visible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.NavigationBar_IsVisible(_pNavBar);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.NavigationBar_SetVisible(_pNavBar, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool MouseInBounds
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.NavigationBar_IsMouseInBounds(_pNavBar);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool MouseInRegion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.NavigationBar_IsMouseInRegion(_pNavBar);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool MouseDownOnItem
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.NavigationBar_IsMouseDownOnItem(_pNavBar);
                GC.KeepAlive(this);
                return result;
            }
        }

        public SpaceMouse spaceMouse => _pSpaceMouse;

        /// <summary>
        /// Searches the native toolbar's items in order and returns the texture id of the first
        /// item whose tag equals tag; -1 means there is no toolbar or no match. For example, with
        /// items tagged Orbit (0xF) then Pan (0x13), asking for Pan fails at index 0, matches at
        /// index 1 and returns that item's icon texture id. When tags repeat, the earliest item
        /// wins.
        /// </summary>
        public unsafe int GetItemTextureId(eNavBarItems_t tag)
        {
            AutoCam.Toolbar* toolbar = Module1.NavigationBar_GetToolbar(_pNavBar);
            if (toolbar == null)
            {
                GC.KeepAlive(this);
                return -1;
            }
            AutoCam.ToolbarItem.List* items = Module1.Toolbar_GetItems(toolbar);
            ulong index = 0uL;
            // The count check guards the do-while, so an empty list returns -1 without calling
            // GetAt at index 0.
            if (0uL < Module1.ToolbarItemList_Count(items))
            {
                do
                {
                    if (Module1.ToolbarItem_GetTag(Module1.ToolbarItemList_GetAt(items, index)) == (int)tag)
                    {
                        int result = (int)Module1.Icon_GetTextureId(Module1.ToolbarItem_GetIcon(Module1.ToolbarItemList_GetAt(items, index)));
                        GC.KeepAlive(this);
                        return result;
                    }
                    index++;
                }
                while (index < Module1.ToolbarItemList_Count(items));
            }
            GC.KeepAlive(this);
            return -1;
        }

        /// <summary>
        /// Runs the same search as GetItemTextureId but copies the matching item's tooltip
        /// characters into a new managed string. Null, not an empty string, signals that there is
        /// no toolbar or no matching tag.
        /// </summary>
        public unsafe string GetItemToolTip(eNavBarItems_t tag)
        {
            AutoCam.Toolbar* toolbar = Module1.NavigationBar_GetToolbar(_pNavBar);
            if (toolbar == null)
            {
                GC.KeepAlive(this);
                return null;
            }
            AutoCam.ToolbarItem.List* items = Module1.Toolbar_GetItems(toolbar);
            ulong index = 0uL;
            if (0uL < Module1.ToolbarItemList_Count(items))
            {
                do
                {
                    if (Module1.ToolbarItem_GetTag(Module1.ToolbarItemList_GetAt(items, index)) == (int)tag)
                    {
                        // The managed string is a copy of the characters, so it does not depend on
                        // the native buffer afterwards.
                        string result = new string(Module1.NativeCharBuffer_GetChars(Module1.ToolbarItem_GetToolTip(Module1.ToolbarItemList_GetAt(items, index))));
                        GC.KeepAlive(this);
                        return result;
                    }
                    index++;
                }
                while (index < Module1.ToolbarItemList_Count(items));
            }
            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// Registers the observer's native peer with this bar and returns the native call's result
        /// unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddObserver(NavigationBarObserver observer)
        {
            bool result = Module1.NavigationBar_AddObserver(_pNavBar, NavigationBarObserver.op_Implicit(observer));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The observer is identified by its peer pointer, which is fixed for each instance, so
        /// pass the same object that was added.
        /// </summary>
        public unsafe void RemoveObserver(NavigationBarObserver observer)
        {
            Module1.NavigationBar_RemoveObserver(_pNavBar, NavigationBarObserver.op_Implicit(observer));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The disposing path and the finalizer path release the native bar in the same way,
        /// because ReleaseNative touches only native memory and this object's own fields.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
                return;
            }
            ReleaseNative();
        }

        /// <summary>
        /// Releases the native bar first, then tells the GC that this object needs no finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
