/*
 * Base for managed observers of a native view cube. The constructor allocates a native block
 * holding an AutoCam.ViewCubeObserver plus a handle to this managed object, and subclasses
 * implement OnClicked, OnDragBegin and OnDragEnd. ViewCube.AddObserver and RemoveObserver pass the
 * block through op_Implicit as the native observer. Releasing detaches from the observed cube if
 * there is one, then frees the handle and the block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using VCO = AutoCam.ViewCubeObserver;

namespace AutoCamLink
{
    public abstract partial class ViewCubeObserver : IDisposable
    {
        /// <summary>
        /// op_Implicit, ReleaseNative and ViewCube_P all cast this block to the native observer,
        /// which relies on _native lying at its start.
        /// </summary>
        unsafe ViewCubeObserverNative *_pObserver;

        /// <summary>
        /// 42 members numbered 0 to 41: six faces, twelve edges, eight corners, six arrows, five
        /// buttons and five compass parts. ButtonHome, for example, is 34.
        /// </summary>
        public enum eViewCubePart_t
        {
            FaceFront,
            FaceBack,
            FaceBottom,
            FaceTop,
            FaceLeft,
            FaceRight,
            EdgeFrontBottom,
            EdgeFrontTop,
            EdgeBackBottom,
            EdgeBackTop,
            EdgeLeftBottom,
            EdgeRightBottm,
            EdgeLeftTop,
            EdgeRightTop,
            EdgeFrontLeft,
            EdgeBackLeft,
            EdgeFrontRight,
            EdgeBackRight,
            CornerFrontLeftBottom,
            CornerFrontRightBottom,
            CornerFrontLeftTop,
            CornerFrontRightTop,
            CornerBackLeftBottom,
            CornerBackRightBottom,
            CornerBackLeftTop,
            CornerBackRightTop,
            ArrowFront,
            ArrowBack,
            ArrowBottom,
            ArrowTop,
            ArrowLeft,
            ArrowRight,
            ButtonRotateCCW,
            ButtonRotateCW,
            ButtonHome,
            ButtonLock,
            ButtonMenu,
            CompassEast,
            CompassWest,
            CompassSouth,
            CompassNorth,
            CompassRing
        }
        
        public abstract void OnClicked(eViewCubePart_t part);
        public abstract void OnDragBegin(eViewCubePart_t part);
        public abstract void OnDragEnd();

        protected unsafe ViewCubeObserver()
        {
            // Raw allocation sized to the block; the native observer and the handle are then
            // written into it.
            _pObserver = (ViewCubeObserverNative*)Module1.@new((ulong)sizeof(ViewCubeObserverNative));
            _pObserver->_native = new AutoCam.ViewCubeObserver();
            NativeHandle.Alloc(&_pObserver->_handle, this);
        }

        // Leaves the cube it observes, then frees the handle and the peer, once.
        private unsafe void ReleaseNative()
        {
            if (_pObserver != null)
            {
                VCO* native = (VCO*)_pObserver;
                // A null cube means the observer is not attached, so there is nothing to remove it
                // from.
                if (native->ViewCube != null)
                {
                    native->ViewCube->RemoveObserver(native);
                }
                Module1.FreeViewCubeObserverHandle(&_pObserver->_handle);
                Module1.delete(_pObserver, (ulong)sizeof(ViewCubeObserverNative));
                _pObserver = null;
            }
        }

        #region Operators
        internal static unsafe VCO* op_Implicit (ViewCubeObserver other)
        {
            return (VCO *)(other._pObserver);
        }

        #endregion Operators

        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Each read builds a new ViewCube wrapper with this observer as owner. Disposing that
        /// wrapper leaves the cube allocated.
        /// </summary>
        protected unsafe ViewCube ViewCube_P
        {
            get
            {
                return new ViewCube(((VCO*)_pObserver)->ViewCube, this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in ReleaseNative; the disposing path simply passes through Destroy
            // first.
            if (disposing)
            {
                this.Destroy();
            }
            else
            {
                this.ReleaseNative();
            }
        }
    }
}
