/*
 * Exposes a native camera controller parameter block as properties, forwarding each get and set to
 * Module1 functions and calling GC.KeepAlive afterwards. SpaceMouse.Parameters creates instances
 * with the parent SpaceMouse and the block's pointer, and nothing here frees the block. Navigation
 * modes are passed to native code by numeric value. Per-mode translation and rotation multipliers
 * are copied between native storage and caller buffers.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace AutoCamLink
{
    public class SpaceMouseParameters
    {
        /// <summary>
        /// Cast to the native NavigationMode by value, so these must match the native numbers.
        /// Count, 4, equals the number of real modes and is not itself a mode.
        /// </summary>
        public enum eNavigationMode_t : int
        {
            Object = 0x0,
            Walk = 0x1,
            Fly = 0x2,
            Cam2D = 0x3,
            Count = 0x4
        }

        /// <summary>
        /// Holding the parent keeps the SpaceMouse reachable for as long as this object is.
        /// </summary>
        private SpaceMouse _mpParent;

        /// <summary>
        /// A borrowed pointer into the controller's parameters; this wrapper has no code that frees
        /// it.
        /// </summary>
        private unsafe AutoCam.Cam3DControllerParameters* _rNative;

        internal unsafe SpaceMouseParameters(SpaceMouse mpParent, AutoCam.Cam3DControllerParameters* rNative)
        {
            _mpParent = mpParent;
            _rNative = rNative;
        }

        /// <summary>
        /// The getter casts whatever mode number the native code returns without a range check, so
        /// a value outside Object through Cam2D comes back as an unnamed enum value.
        /// </summary>
        public unsafe eNavigationMode_t navigationMode
        {
            get
            {
                var result = (eNavigationMode_t)Module1.ControllerParameters_GetNavigationMode(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.ControllerParameters_SetNavigationMode(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double sensitivity
        {
            get
            {
                double result = Module1.ControllerParameters_GetSensitivity(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.ControllerParameters_SetSensitivity(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double inputThreshold
        {
            get
            {
                double result = Module1.ControllerParameters_GetInputThreshold(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.ControllerParameters_SetInputThreshold(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int pivotBallThreshold
        {
            get
            {
                int result = Module1.ControllerParameters_GetPivotBallThreshold(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.ControllerParameters_SetPivotBallThreshold(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double pivotBallHideDelay
        {
            get
            {
                double result = Module1.ControllerParameters_GetPivotBallHideDelay(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.ControllerParameters_SetPivotBallHideDelay(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Rotation and translation are switched by separate flags, each with its own native getter
        /// and setter.
        /// </summary>
        public unsafe bool enableRotation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ControllerParameters_GetEnableRotation(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.ControllerParameters_SetEnableRotation(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool enableTranslation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ControllerParameters_GetEnableTranslation(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.ControllerParameters_SetEnableTranslation(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads and writes the native KeepSceneUpright setting of this parameter block.
        /// </summary>
        public unsafe bool keepSceneUprights
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ControllerParameters_GetKeepSceneUpright(_rNative);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.ControllerParameters_SetKeepSceneUpright(_rNative, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Copies one mode's translation multipliers from the caller's buffer into native storage.
        /// The buffer length is not checked here, so it must hold as many doubles as the native
        /// call reads.
        /// </summary>
        public unsafe void SetTranslationMultipliers(eNavigationMode_t mode, double* multipliers)
        {
            Module1.ControllerParameters_SetTranslationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Works in the opposite direction to SetTranslationMultipliers: the native values for the
        /// mode are written into the caller's buffer.
        /// </summary>
        public unsafe void GetTranslationMultipliers(eNavigationMode_t mode, double* multipliers)
        {
            Module1.ControllerParameters_GetTranslationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The rotation counterpart of SetTranslationMultipliers, with the same rule that the
        /// buffer length is unchecked.
        /// </summary>
        public unsafe void SetRotationMultipliers(eNavigationMode_t mode, double* multipliers)
        {
            Module1.ControllerParameters_SetRotationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Fills the caller's buffer with the mode's rotation multipliers; the buffer must be large
        /// enough for what the native call writes.
        /// </summary>
        public unsafe void GetRotationMultipliers(eNavigationMode_t mode, double* multipliers)
        {
            Module1.ControllerParameters_GetRotationMultipliers(_rNative, (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
            GC.KeepAlive(this);
        }
    }
}
