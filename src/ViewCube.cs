/*
 * Wraps a native AutoCam.ViewCube that this wrapper never frees. The internal constructor takes
 * the cube pointer and an owner, and disposing only sets a flag. Queries about mouse position,
 * drag state, active and closest parts, and directions forward straight to the native cube,
 * followed by GC.KeepAlive. Observers are attached and detached by handing over their native
 * pointers from ViewCubeObserver. SetViewportSize caches the last size and skips the native call
 * when nothing changed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using GVC=Geometry.Vector3D_double;
using VC=AutoCam.ViewCube;

namespace AutoCamLink
{
    public partial class ViewCube : IDisposable
    {
        /// <summary>
        /// Object that created this wrapper; ViewCubeObserver.ViewCube_P, for example, passes
        /// itself.
        /// </summary>
        object _pOwner;
        unsafe VC *_pViewCube;
        /// <summary>
        /// Last size sent to the native cube. Both start at -1, so the first call with any real
        /// size is forwarded.
        /// </summary>
        int _viewportWidth;
        int _viewportHeight;
        /// <summary>
        /// Set by DestroyObject; _pViewCube is left as it is.
        /// </summary>
        bool _bIsDestroyed;

        /// <summary>
        /// Values 3 and 4 have no name, and Count follows UCS as 6, so a native value of 3 casts to
        /// an unnamed member.
        /// </summary>
        public enum eOverlayPart_t
        {
            Invalid = -1,
            RotateCCW = 0,
            RotateCW,
            Home,
            UCS=5,
            Count
        }

        internal unsafe ViewCube(VC *pCube, object pOwner)
        {
            _pOwner = pOwner;
            _pViewCube = pCube;
            _bIsDestroyed = false;
            _viewportWidth = -1;
            _viewportHeight = -1;
        }

        internal unsafe static VC *op_Implicit(ViewCube other)
        {
            return other._pViewCube;
        }

        /// <summary>
        /// Passes the observer's native block as the observer. The native bool is marshalled as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddObserver(ViewCubeObserver observer)
        {
            bool result = _pViewCube->AddObserver(ViewCubeObserver.op_Implicit(observer));
            GC.KeepAlive(this);
            return result;
        }
        public unsafe void AlignToOrbitUpDirection ()
        {
            _pViewCube->AlignToOrbitUpDirection();
            GC.KeepAlive(this);
            return;
        }

        /// <summary>
        /// Unlike the size, the mouse position is forwarded on every call without caching.
        /// </summary>
        public virtual unsafe void SetViewportMousePosition (int mouseX, int mouseY)
        {
            _pViewCube->SetViewportMousePosition(mouseX, mouseY);
            GC.KeepAlive(this);
            return;
        }
        public virtual unsafe void SetViewportSize(int viewportWidth, int viewportHeight)
        {
            // Example: SetViewportSize(800, 600) after construction differs from (-1, -1), so it
            // reaches the native cube. A repeat of (800, 600) changes nothing. The cache lives in
            // this wrapper, so a second wrapper for the same cube keeps its own.
            if (viewportWidth != _viewportWidth || viewportHeight != _viewportHeight)
            {
                _pViewCube->SetViewportSize(viewportWidth, viewportHeight);
                _viewportWidth = viewportWidth;
                _viewportHeight = viewportHeight;
            }
        }
        public virtual string ActiveUCS
        {
            get
            {
                unsafe
                {
                    // Each read copies the native null-terminated text into a new managed string.
                    string result = new string(_pViewCube->ActiveUCS);
                    GC.KeepAlive(this);
                    return result;
                }
            }
        }

        public virtual unsafe void LockToCurrentSelection()
        {
            // Always passes true to the native lock call.
            _pViewCube->LockToCurrentSelection(true);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the native direction value through a private helper that keeps the wrapper alive
        /// during the call.
        /// </summary>
        public GVC ClosestViewDirection
        {
            get { return _getClosestViewDirection(); }
        }
        public unsafe bool ViewOnPrincipalAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->ViewOnPrincipalAxis;
                GC.KeepAlive(this);
                return result;
            }
        }
        public unsafe bool ViewOnPartAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->ViewOnPartAxis;
                GC.KeepAlive(this);
                return result;
            }
        }
        public unsafe int ClosestGeometryPart
        {
            get
            {
                // Part index that get_GeometryPartDirection and the GeometryPartIndex indexer
                // translate to and from directions.
                int result = _pViewCube->ClosestGeometryPart;
                GC.KeepAlive(this);
                return result;
            }
        }
        public unsafe int ActiveGeometryPart
        {
            get
            {
                int result = _pViewCube->ActiveGeometryPart;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Cast by number; native values 3 and 4 have no named member.
        /// </summary>
        public unsafe eOverlayPart_t ActiveOverlayPart
        {
            get
            {
                VC.OverlayPart result = _pViewCube->ActiveOverlayPart;
                GC.KeepAlive(this);
                return (eOverlayPart_t) (result);
            }
        }

        public unsafe bool IsMouseInRegion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsMouseInRegion;
                GC.KeepAlive(this);
                return result;
            }
        }
        public unsafe bool IsMouseOnPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsMouseOnPart;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsMouseOnGeometryPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsMouseOnGeometryPart;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsMouseOnCompassPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsMouseOnCompassPart;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsMouseOnOverlayPart
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsMouseOnOverlayPart;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsDragActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsDragActive;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsMouseOnUCSMenu
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pViewCube->IsMouseOnUCSMenu;
                GC.KeepAlive(this);
                return result;
            }
        }
        public GVC ActivePartDirection
        {
            get { return _getActivePartDirection(); }
        }

        public GVC get_GeometryPartDirection(int n) { return _getGeometryPartDirection(n); }

        /// <summary>
        /// IndexerName exposes this indexer as GeometryPartIndex. It maps a direction to a part
        /// index, the reverse of get_GeometryPartDirection.
        /// </summary>
        [IndexerName("GeometryPartIndex")]
        public int this[GVC d]
        {
            get
            {
                return _getGeometryPartIndex(d);
            }
        }
        public unsafe int GetScreenSize()
        {
            int result = _pViewCube->GetScreenSize();
            GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// Builds a new parameters wrapper on every read, with this cube as its parent and the
        /// native parameters pointer.
        /// </summary>
        public unsafe ViewCubeParameters Parameters
        {
            get
            {
                ViewCubeParameters result = new ViewCubeParameters(this, _pViewCube->Parameters);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Must be given the same observer object passed to AddObserver, since both calls send its
        /// native block pointer.
        /// </summary>
        public unsafe void RemoveObserver(ViewCubeObserver observer)
        {
            _pViewCube->RemoveObserver(ViewCubeObserver.op_Implicit(observer));
            GC.KeepAlive(this);
            return;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The disposing flag is ignored; both paths only mark the wrapper destroyed.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.DestroyObject();
        }

        // The cube belongs to the ViewManager: the wrapper only lets go of it.
        private void DestroyObject()
        {
            _bIsDestroyed = true;
        }

        /// <summary>
        /// Each of these private helpers reads one value from the native cube, then calls
        /// GC.KeepAlive before returning it.
        /// </summary>
        private unsafe GVC _getClosestViewDirection()
        {
            GVC result = _pViewCube->ClosestViewDirection;
            GC.KeepAlive(this);
            return result;
        }

        private unsafe GVC _getActivePartDirection()
        {
            GVC result = _pViewCube->ActivePartDirection;
            GC.KeepAlive(this);
            return result;
        }

        private unsafe GVC _getGeometryPartDirection(int partIndex)
        {
            GVC result = _pViewCube->GetGeometryPartDirection(partIndex);
            GC.KeepAlive(this);
            return result;
        }

        private unsafe int _getGeometryPartIndex(GVC direction)
        {
            int result = _pViewCube->GetGeometryPartIndex(direction);
            GC.KeepAlive(this);
            return result;
        }
    }
}
