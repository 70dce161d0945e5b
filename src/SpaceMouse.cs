/*
 * Wraps a native camera controller pointer that it never frees, forwarding tuning values, history,
 * the AutoCam link and observers to native functions through Module1, with GC.KeepAlive after each
 * call. Parameters returns a SpaceMouseParameters wrapper over the controller's parameter block,
 * and the multiplier getters read through that same block for a given navigation mode. MapKeys
 * binds fixed key numbers to controller commands. Disposal only clears the pointer and sets the
 * destroyed flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace AutoCamLink
{
    public partial class SpaceMouse : IDisposable
    {
        /// <summary>
        /// IDs run from 1 to 0x25. ID_SM_TOTAL_COUNT, 0x26, is one past the highest, so an array of
        /// that length can be indexed by any ID directly, with index 0 unused.
        /// </summary>
        public enum eSpaceMouseID_t : int
        {
            ID_SM_BUTTON1 = 0x1,
            ID_SM_BUTTON2 = 0x2,
            ID_SM_BUTTON3 = 0x3,
            ID_SM_BUTTON4 = 0x4,
            ID_SM_BUTTON5 = 0x5,
            ID_SM_BUTTON6 = 0x6,
            ID_SM_BUTTON7 = 0x7,
            ID_SM_BUTTON8 = 0x8,
            ID_SM_BUTTON9 = 0x9,
            ID_SM_BUTTON10 = 0xA,
            ID_SM_BUTTON11 = 0xB,
            ID_SM_BUTTON12 = 0xC,
            ID_SM_BUTTON13 = 0xD,
            ID_SM_BUTTON14 = 0xE,
            ID_SM_BUTTON15 = 0xF,
            ID_SM_BUTTON16 = 0x10,
            ID_SM_BUTTON17 = 0x11,
            ID_SM_BUTTON18 = 0x12,
            ID_SM_BUTTON19 = 0x13,
            ID_SM_BUTTON20 = 0x14,
            ID_SM_BUTTON21 = 0x15,
            ID_SM_BUTTON22 = 0x16,
            ID_SM_BUTTON23 = 0x17,
            ID_SM_BUTTON24 = 0x18,
            ID_SM_BUTTON25 = 0x19,
            ID_SM_BUTTON26 = 0x1A,
            ID_SM_BUTTON27 = 0x1B,
            ID_SM_BUTTON28 = 0x1C,
            ID_SM_BUTTON29 = 0x1D,
            ID_SM_APP_PANEL = 0x1E,
            ID_SM_FIT = 0x1F,
            ID_SM_3DX_PANEL = 0x20,
            ID_SM_SHIFT = 0x21,
            ID_SM_CTRL = 0x22,
            ID_SM_ALT = 0x23,
            ID_SM_ESC = 0x24,
            ID_SM_SPACE = 0x25,
            ID_SM_TOTAL_COUNT = 0x26
        }

        /// <summary>
        /// Stored by the constructor; ReleaseNative does not consult it.
        /// </summary>
        private object _pOwner;

        private unsafe AutoCam.Cam3DController* _pCam3DController;

        /// <summary>
        /// Becomes true in ReleaseNative at the same time as the pointer is cleared.
        /// </summary>
        private bool _bIsDestroyed;

        /// <summary>
        /// Stores the pointer as given; nothing here checks it for null.
        /// </summary>
        internal unsafe SpaceMouse(AutoCam.Cam3DController* pCam3DController, object pOwner)
        {
            _pOwner = pOwner;
            _pCam3DController = pCam3DController;
            _bIsDestroyed = false;
        }

        /// <summary>
        /// Returns the raw controller pointer for use in native calls; it is null after disposal.
        /// </summary>
        [SpecialName]
        internal static unsafe AutoCam.Cam3DController* op_Implicit(SpaceMouse other)
        {
            return other._pCam3DController;
        }

        private void ReleaseOnFinalize()
        {
            ReleaseNative();
        }

        // The native controller belongs to the ViewManager: this wrapper only lets it go.
        private unsafe void ReleaseNative()
        {
            _pCam3DController = null;
            _bIsDestroyed = true;
        }

        /// <summary>
        /// Returns a new wrapper on each read, holding this SpaceMouse as its parent so the
        /// SpaceMouse stays reachable while the parameters object is in use.
        /// </summary>
        public unsafe SpaceMouseParameters Parameters
        {
            get
            {
                SpaceMouseParameters result = new SpaceMouseParameters(this, Module1.Controller_GetParameters(_pCam3DController));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// The getter wraps the native history in a new RewindHistory; the setter hands the
        /// controller the raw pointer behind value.
        /// </summary>
        public unsafe RewindHistory History
        {
            get
            {
                RewindHistory result = new RewindHistory(this, Module1.Controller_GetHistory(_pCam3DController));
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.Controller_SetHistory(_pCam3DController, RewindHistory.op_Implicit(value));
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Read and written through the controller's own native calls, which are separate from the
        /// calls behind the same-named member on SpaceMouseParameters.
        /// </summary>
        public unsafe double Sensitivity
        {
            get
            {
                double result = Module1.Controller_GetSensitivity(_pCam3DController);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.Controller_SetSensitivity(_pCam3DController, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe double InputThreshold
        {
            get
            {
                double result = Module1.Controller_GetInputThreshold(_pCam3DController);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.Controller_SetInputThreshold(_pCam3DController, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe int PivotBallThreshold
        {
            get
            {
                int result = Module1.Controller_GetPivotBallThreshold(_pCam3DController);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                Module1.Controller_SetPivotBallThreshold(_pCam3DController, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool EnableTranslation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.Controller_GetEnableTranslation(_pCam3DController);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.Controller_SetEnableTranslation(_pCam3DController, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool KeepSceneUpright
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.Controller_GetKeepSceneUpright(_pCam3DController);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.Controller_SetKeepSceneUpright(_pCam3DController, value);
                GC.KeepAlive(this);
            }
        }

        public unsafe bool SelectionSensitivity
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.Controller_GetSelectionSensitivity(_pCam3DController);
                GC.KeepAlive(this);
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.Controller_SetSelectionSensitivity(_pCam3DController, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Subclasses may override this; the base version only forwards the raw CameraOps pointer
        /// to the controller.
        /// </summary>
        public virtual unsafe void SetAutoCam(CameraOps autoCam)
        {
            Module1.Controller_SetAutoCam(_pCam3DController, autoCam.op_Implicit());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes the mode's translation multipliers into the caller's buffer, with the mode passed
        /// by numeric value as the native NavigationMode. The buffer length is not checked here, so
        /// it must be at least as large as what the native call writes.
        /// </summary>
        public unsafe void GetTranslationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
            Module1.ControllerParameters_GetTranslationMultipliers(Module1.Controller_GetParameters(_pCam3DController), (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The rotation counterpart of GetTranslationMultipliers; both fetch the parameter block
        /// from the controller again on each call.
        /// </summary>
        public unsafe void GetRotationMultipliers(SpaceMouseParameters.eNavigationMode_t mode, double* multipliers)
        {
            Module1.ControllerParameters_GetRotationMultipliers(Module1.Controller_GetParameters(_pCam3DController), (AutoCam.Cam3DControllerParameters.NavigationMode)mode, multipliers);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Registers the observer's native pointer with the controller and returns the native
        /// result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddObserver(SpaceMouseObserver observer)
        {
            bool result = Module1.Controller_AddObserver(_pCam3DController, SpaceMouseObserver.op_Implicit(observer));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe void RemoveObserver(SpaceMouseObserver observer)
        {
            Module1.Controller_RemoveObserver(_pCam3DController, SpaceMouseObserver.op_Implicit(observer));
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Binds fixed key numbers to controller commands in one pass. Keys 23 and 24 both get
        /// ID_CAM3DC_WINDOW.
        /// </summary>
        private unsafe void MapKeys()
        {
            Module1.Controller_MapKey(_pCam3DController, 1, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_SCROLL);
            Module1.Controller_MapKey(_pCam3DController, 15, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_TOP);
            Module1.Controller_MapKey(_pCam3DController, 16, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_BOTTOM);
            Module1.Controller_MapKey(_pCam3DController, 17, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_RIGHT);
            Module1.Controller_MapKey(_pCam3DController, 18, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_LEFT);
            Module1.Controller_MapKey(_pCam3DController, 19, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_FRONT);
            Module1.Controller_MapKey(_pCam3DController, 20, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_BACK);
            Module1.Controller_MapKey(_pCam3DController, 21, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_ZOOM);
            Module1.Controller_MapKey(_pCam3DController, 22, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_ZOOM_OUT);
            Module1.Controller_MapKey(_pCam3DController, 23, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_WINDOW);
            Module1.Controller_MapKey(_pCam3DController, 24, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_WINDOW);
            Module1.Controller_MapKey(_pCam3DController, 25, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_FIT);
            Module1.Controller_MapKey(_pCam3DController, 26, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_FIT_SELECTED);
            Module1.Controller_MapKey(_pCam3DController, 32, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_TOGGLE_ORBIT_WALK);
            Module1.Controller_MapKey(_pCam3DController, 31, AutoCam.Cam3DControllerKeyID.ID_CAM3DC_TOGGLE_MOUSELOCK);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Both paths call ReleaseNative, which only clears fields. After Dispose, every property
        /// passes a null controller pointer to its native call.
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
        /// Clears the pointer, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
