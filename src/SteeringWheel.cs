/*
 * Wraps a native steering-wheel object behind a raw pointer that this class never frees. Most
 * members pass the pointer to a Module1 function and then call GC.KeepAlive. Releasing, through
 * Dispose or Destroy, only clears the pointer and marks the wrapper destroyed. The owner passed in
 * is held for the wrapper's lifetime. SetViewportSize caches the last size so that repeated sizes
 * skip the native call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
    public partial class SteeringWheel : IDisposable
    {
        /// <summary>
        /// Both branches only drop the pointer, since nothing here owns native memory; a repeat
        /// call just clears a pointer that is already null.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseNative();
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Created by a ViewManager or SteeringWheelObserver, which passes itself as pOwner so that
        /// it stays reachable while this wrapper is held.
        /// </summary>
        unsafe internal SteeringWheel(AutoCam.SteeringWheel* pWheel, object pOwner)
        {
            this._pOwner = pOwner;
            this._pWheel = pWheel;
            this._bIsDestroyed = false;
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        // The native wheel belongs to the ViewManager: this wrapper only lets it go.
        unsafe private void ReleaseNative()
        {
            _pWheel = null;
            _bIsDestroyed = true;
        }

        unsafe public void SetViewportSize(int viewportWidth, int viewportHeight)
        {
            // Only a changed size reaches the native wheel. The cache starts at 0 by 0, so a first
            // call of 800 by 600 is forwarded and stored, a repeat of 800 by 600 is skipped, and a
            // first call of 0 by 0 is skipped too.
            if (viewportWidth != this._viewportWidth || viewportHeight != this._viewportHeight)
            {
                Module1.SteeringWheel_SetViewportSize(_pWheel, viewportWidth, viewportHeight);
                this._viewportWidth = viewportWidth;
                this._viewportHeight = viewportHeight;
            }
        }

        public unsafe bool Visible
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.SteeringWheel_SetVisible(_pWheel, value);
                // Keeps this wrapper reachable until the native call above has returned, since
                // nothing else would after its last use of _pWheel.
                GC.KeepAlive(this);
            }
        }

        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.SteeringWheel_GetEnabled(_pWheel);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.SteeringWheel_SetEnabled(_pWheel, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe SteeringWheelParameters Parameters
        {
            get
            {
                // Each read builds a new parameters wrapper over the native parameters, with this
                // wheel as its parent.
                SteeringWheelParameters result = new SteeringWheelParameters(this, Module1.SteeringWheel_GetParameters(_pWheel));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe RewindHistory History
        {
            get
            {
                RewindHistory result = new RewindHistory(this, Module1.SteeringWheel_GetHistory(_pWheel));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int LargeWheelSize
        {
            set
            {
                Module1.SteeringWheel_SetLargeWheelSize(_pWheel, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int MiniWheelSize
        {
            set
            {
                Module1.SteeringWheel_SetMiniWheelSize(_pWheel, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe float LargeWheelOpacity
        {
            set
            {
                Module1.SteeringWheel_SetLargeWheelOpacity(_pWheel, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe float MiniWheelOpacity
        {
            set
            {
                Module1.SteeringWheel_SetMiniWheelOpacity(_pWheel, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe eCursorID_t CurrentCursor
        {
            get
            {
                // The native cursor id becomes the managed enum by numeric value, so both must
                // list cursors in the same order.
                AutoCam.CursorID result = Module1.SteeringWheel_GetCurrentCursor(_pWheel);
                GC.KeepAlive(this);
                return (eCursorID_t)result;
            }
        }

        unsafe public void UpdateSettings()
        {
            Module1.SteeringWheel_UpdateSettings(_pWheel);
            GC.KeepAlive(this);
        }

        unsafe public void SetWelcomeMenuPosition(int x, int y)
        {
            Module1.SteeringWheel_SetWelcomeMenuPosition(_pWheel, x, y);
            GC.KeepAlive(this);
        }

        unsafe public void IncrementWalkSpeed()
        {
            Module1.SteeringWheel_IncrementWalkSpeed(_pWheel);
            GC.KeepAlive(this);
        }

        unsafe public void DecrementWalkSpeed()
        {
            Module1.SteeringWheel_DecrementWalkSpeed(_pWheel);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool AddObserver(SteeringWheelObserver observer)
        {
            // The implicit conversion on SteeringWheelObserver yields its native observer pointer;
            // the bool result comes straight from the native add.
            AutoCam.SteeringWheelObserver* nativeObserver = (AutoCam.SteeringWheelObserver*)observer;
            bool result = Module1.SteeringWheel_AddObserver(this._pWheel, nativeObserver);
            GC.KeepAlive(this);
            return result;
        }

        unsafe public void RemoveObserver(SteeringWheelObserver observer)
        {
            // Uses the same conversion as AddObserver; an observer disposed since it was added
            // converts to null, not to the pointer that was added.
            AutoCam.SteeringWheelObserver* nativeObserver = (AutoCam.SteeringWheelObserver*)observer;
            Module1.SteeringWheel_RemoveObserver(_pWheel, nativeObserver);
            GC.KeepAlive(this);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Hands out the raw native pointer, which is null after release.
        /// </summary>
        unsafe public static implicit operator AutoCam.SteeringWheel*(SteeringWheel other)
        {
            return other._pWheel;
        }

        /// <summary>
        /// Numeric values run from Exterior 0 to MiniEight 6, then TotalCount 7 and None 8.
        /// </summary>
        public enum eWheelType_t
        {
            Exterior,
            Interior,
            Full,
            TwoD,
            MiniMini,
            MiniOther,
            MiniEight,
            TotalCount,
            None
        }

        /// <summary>
        /// Holding the owner keeps the ViewManager or observer that produced this wrapper reachable
        /// for as long as this wrapper is.
        /// </summary>
        private object _pOwner;

        unsafe private AutoCam.SteeringWheel* _pWheel;

        /// <summary>
        /// Last size forwarded by SetViewportSize; both values start at 0.
        /// </summary>
        private int _viewportWidth;

        private int _viewportHeight;

        private bool _bIsDestroyed;
    }
}
