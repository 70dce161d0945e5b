/*
 * Lets managed subclasses act as native steering-wheel observers. The constructor allocates one
 * native block, constructs a native observer in it and stores a handle to this managed object
 * there. The implicit conversion hands that block to native code, for example through
 * SteeringWheel.AddObserver. ReleaseNative tears the block down once, and subclasses implement the
 * event methods.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
    public abstract partial class SteeringWheelObserver : IDisposable
    {
        unsafe protected SteeringWheelObserver()
        {
            // Raw allocation sized to the whole block; the native observer is then built in place
            // and the handle filled, and ReleaseNative undoes all three steps.
            _pObserver = (SteeringWheelObserverNative*)Module1.@new((ulong)sizeof(SteeringWheelObserverNative));
            _pObserver->_native = new AutoCam.SteeringWheelObserver();
            NativeHandle.Alloc(&_pObserver->_handle, this);
        }

        unsafe private void ReleaseNative()
        {
            // The null check makes release run once: the native observer is destructed, the handle
            // freed, the block deleted with the size it was allocated with, and the pointer
            // cleared so that later calls do nothing.
            if (_pObserver != null)
            {
                _pObserver->_native.Destruct();
                Module1.FreeSteeringWheelObserverHandle(&_pObserver->_handle);
                Module1.delete(_pObserver, (ulong)sizeof(SteeringWheelObserverNative));
                _pObserver = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        unsafe protected SteeringWheel SteeringWheel_P
        {
            get
            {
                // Casts the block pointer itself to the native observer type, as the implicit
                // operator does, and returns a new wheel wrapper owned by this observer on each
                // read.
                return new SteeringWheel(Module1.SteeringWheelObserver_GetWheel((AutoCam.SteeringWheelObserver*)_pObserver), this);
            }
        }

        /// <summary>
        /// Subclasses must implement every one of these event handlers, because the class is
        /// abstract.
        /// </summary>
        public abstract void OnActivated(SteeringWheel.eWheelType_t type);

        public abstract void OnClosed();

        public abstract void OnClicked(eSteeringWheelZone_t zone);

        public abstract void OnDragBegin(eSteeringWheelZone_t zone);

        public abstract void OnDragEnd();

        public abstract void OnKeyDown(eKeyID_t key);

        public abstract void OnKeyUp(eKeyID_t key);

        public abstract void OnWelcomeClicked(eWelcomeMenuPart_t part);

        public abstract void OnWelcomeClosed();

        public abstract void OnWelcomeEntered();

        public abstract void OnWelcomeExited();

        unsafe public static implicit operator AutoCam.SteeringWheelObserver*(SteeringWheelObserver other)
        {
            return (AutoCam.SteeringWheelObserver*)other._pObserver;
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public enum eSteeringWheelZone_t
        {
            Center,
            Close,
            Forward,
            Look,
            Menu,
            Orbit,
            Pan,
            Rewind,
            Walk,
            UpDown,
            Zoom
        }

        public enum eWelcomeMenuPart_t
        {
            DefaultFamiliarWith3DWheel,
            DefaultNewTo3DWheel,
            TabFamiliarWith3D,
            TabNewTo3D,
            TryFamiliarWith3DFullNavigationLargeWheel,
            TryFamiliarWith3DFullNavigationMiniWheel,
            TryFamiliarWith3DTourBuildingMiniWheel,
            TryFamiliarWith3DViewObjectMiniWheel,
            TryNewTo3DTourBuildingWheel,
            TryNewTo3DViewObjectWheel
        }

        unsafe private SteeringWheelObserverNative* _pObserver;
    }
}
