/*
 * Owns the native view manager. The constructor allocates and constructs it and wraps seven of its
 * native tools in managed Tool objects, keyed by navigation-bar item. Getters pass the manager
 * pointer to Module1 functions and wrap the results, and the wheel, cube, bar, controller,
 * storyboard and history wrappers are all handed this manager. ReleaseNative, run by Dispose or
 * Destroy, detaches the tools and then destructs and frees the manager only once.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
    public partial class ViewManager : IDisposable
    {
        public unsafe ViewManager(CameraOps autoCam, AcRenderer renderer)
        {
            // Raw memory the size of the native manager; Construct then builds the manager in
            // place, and its return value is what gets stored and later freed.
            AutoCam.ViewManager* pManager = (AutoCam.ViewManager*)Module1.@new((ulong)sizeof(AutoCam.ViewManager));
            _pManager = pManager->Construct(autoCam.op_Implicit(), renderer.op_Implicit());
            // Each tool wraps a field of the newly constructed manager. Orbit and OrbitConstrained
            // both use OrbitTool, but over different native tools, and items not listed here have
            // no tool.
            mTools = new Dictionary<NavigationBar.eNavBarItems_t, Tool>
            {
                { NavigationBar.eNavBarItems_t.Orbit, new OrbitTool(pManager->orbit) },
                { NavigationBar.eNavBarItems_t.OrbitConstrained, new OrbitTool(pManager->constrainedOrbit) },
                { NavigationBar.eNavBarItems_t.Pan, new PanTool(pManager->pan) },
                { NavigationBar.eNavBarItems_t.Zoom, new ZoomTool(pManager->zoom) },
                { NavigationBar.eNavBarItems_t.ZoomWindow, new RectZoomTool(pManager->rectZoom) },
                { NavigationBar.eNavBarItems_t.Center, new CenterTool(pManager->center) },
                { NavigationBar.eNavBarItems_t.ViewFace, new LookAtTool(pManager->lookAt) }
            };
        }

        // Frees the engine once; the tools let go of their natives first, as the engine frees them.
        private unsafe void ReleaseNative()
        {
            // The flag turns a second Dispose, or a Destroy after Dispose, into a no-op instead of
            // a second free.
            if (!_bIsDestroyed)
            {
                _bIsDestroyed = true;
                foreach (Tool tool in mTools.Values)
                {
                    // Detaching before Destruct means no tool still points into the manager at any
                    // moment after its memory is gone.
                    tool.DisownNative();
                }
                _pManager->Destruct();
                // Deletes with the same size the constructor allocated.
                Module1.delete(_pManager, (ulong)sizeof(AutoCam.ViewManager));
                _pManager = null;
            }
        }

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

        private void Destroy()
        {
            ReleaseNative();
        }

        public unsafe SteeringWheel SteeringWheel_P
        {
            get
            {
                // A new wheel wrapper is made on each read, with this manager as its owner, which
                // keeps the manager reachable while the wheel wrapper is held.
                return new SteeringWheel(Module1.ViewManager_GetWheel(_pManager), this);
            }
        }

        public unsafe Storyboard Storyboard_P
        {
            get
            {
                Storyboard result = new Storyboard(this, Module1.ViewManager_GetStoryboard(_pManager));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe ViewCube ViewCube_P
        {
            get
            {
                return new ViewCube(Module1.ViewManager_GetCube(_pManager), this);
            }
        }

        public unsafe NavigationBar NavigationBar_P
        {
            get
            {
                return new NavigationBar(Module1.ViewManager_GetNavigationBar(_pManager), this);
            }
        }

        public unsafe SpaceMouse SpaceMouse_P
        {
            get
            {
                return new SpaceMouse(Module1.ViewManager_GetController(_pManager), this);
            }
        }

        public unsafe RewindHistory RewindHistory_P
        {
            get
            {
                RewindHistory result = new RewindHistory(this, Module1.ViewManager_GetHistory(_pManager));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int ViewportWidth
        {
            get
            {
                // KeepAlive keeps this manager reachable until the native read returns, so it
                // cannot be collected mid-call.
                int result = Module1.ViewManager_GetViewportWidth(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int ViewportHeight
        {
            get
            {
                int result = Module1.ViewManager_GetViewportHeight(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int MouseX
        {
            get
            {
                int result = Module1.ViewManager_GetMouseX(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe int MouseY
        {
            get
            {
                int result = Module1.ViewManager_GetMouseY(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsLeftMouseDown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ViewManager_IsLeftMouseDown(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsMiddleMouseDown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ViewManager_IsMiddleMouseDown(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsRightMouseDown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ViewManager_IsRightMouseDown(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe bool IsShiftKeyDown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = Module1.ViewManager_IsShiftKeyDown(_pManager);
                GC.KeepAlive(this);
                return result;
            }
        }

        public Tool GetTool(NavigationBar.eNavBarItems_t tag)
        {
            Tool result = null;
            // Tags outside the seven set in the constructor return null, and each call for a given
            // tag returns the same Tool instance.
            if (this.mTools.TryGetValue(tag, out result))
            {
                GC.KeepAlive(this);
                return result;
            }
            return null;
        }

        public unsafe string GetTooltip()
        {
            // The characters of the native tooltip buffer are copied into a new managed string,
            // read up to the first null character.
            string result = new string(Module1.NativeCharBuffer_GetChars(Module1.ViewManager_GetTooltip(this._pManager)));
            GC.KeepAlive(this);
            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        unsafe private AutoCam.ViewManager* _pManager;

        private bool _bIsDestroyed;

        /// <summary>
        /// Filled once in the constructor and read by GetTool and ReleaseNative.
        /// </summary>
        private readonly Dictionary<NavigationBar.eNavBarItems_t, Tool> mTools;
    }
}
