/*
 * Base class for navigation bar observers. Each instance allocates a native peer block that holds
 * a native observer and a handle back to this managed object, and subclasses implement the
 * abstract callbacks. The peer's address is what NavigationBar.AddObserver and RemoveObserver pass
 * to the native bar. While the observer is attached, the peer knows its owner bar, which
 * IsItemHidden queries and which ReleaseNative detaches from before freeing the block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
    public abstract partial class NavigationBarObserver : IDisposable
    {
        /// <summary>
        /// The constructor allocates this peer block and ReleaseNative frees it; the field is null
        /// afterwards.
        /// </summary>
        private unsafe NavBarObserverNative* _pNative;

        protected unsafe NavigationBarObserver()
        {
            // A raw allocation sized to the peer struct. Its native observer field is filled in
            // next, and the handle then records this managed object inside the same block.
            _pNative = (NavBarObserverNative*)Module1.@new((ulong)sizeof(NavBarObserverNative));
            _pNative->_native = new AutoCam.NavigationBarObserver();
            NativeHandle.Alloc(&_pNative->_handle, this);
        }

        // Leaves the bar it was added to, then frees the peer and its handle.
        private unsafe void ReleaseNative()
        {
            if (_pNative == null)
            {
                return;
            }
            AutoCam.NavigationBar* pOwner = Module1.NavigationBarObserver_GetOwner((AutoCam.NavigationBarObserver*)_pNative);
            if (pOwner != null)
            {
                // Detaching first means the bar keeps no pointer to the block that is deleted two
                // steps later.
                Module1.NavigationBar_RemoveObserver(pOwner, (AutoCam.NavigationBarObserver*)_pNative);
            }
            Module1.FreeNavigationBarHandle(&_pNative->_handle);
            Module1.delete(_pNative, (ulong)sizeof(NavBarObserverNative));
            _pNative = null;
        }

        public abstract void OnButtonClicked(NavigationBar.eNavBarItems_t tag);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OnButtonFlyoutPressed(ref NavigationBar.eNavBarItems_t tag, int x, int y);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OnCustomizationPressed(int x, int y);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool OnButtonContextMenu(ref NavigationBar.eNavBarItems_t tag, int x, int y);

        public abstract void OnItemsPopulated();

        public abstract int OnMoreControlsPressed(int x, int y);

        public abstract void OnPositionChanged([MarshalAs(UnmanagedType.U1)] bool dragged);

        /// <summary>
        /// Returns the peer block's own address as the native observer pointer; after disposal this
        /// is null.
        /// </summary>
        [SpecialName]
        internal static unsafe AutoCam.NavigationBarObserver* op_Implicit(NavigationBarObserver other)
        {
            return (AutoCam.NavigationBarObserver*)other._pNative;
        }

        /// <summary>
        /// Returns false whenever the observer is not attached to a bar; otherwise it returns the
        /// owner bar's answer for that raw int tag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsItemHidden(int tag)
        {
            bool hidden;
            AutoCam.NavigationBar* pOwner = Module1.NavigationBarObserver_GetOwner((AutoCam.NavigationBarObserver*)_pNative);
            if (pOwner == null)
            {
                hidden = false;
            }
            else
            {
                hidden = Module1.NavigationBar_IsItemHidden(pOwner, tag);
            }
            GC.KeepAlive(this);
            return hidden;
        }

        /// <summary>
        /// Only an explicit Dispose frees the peer; when disposing is false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
