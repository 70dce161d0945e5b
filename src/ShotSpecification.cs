/*
 * Wraps a native AutoCam.ShotSpecification in a managed disposable class. The public constructors
 * allocate a 320-byte native block and construct the spec in it. The internal constructor instead
 * adopts a pointer that belongs to a parent object. Every property and method forwards straight to
 * that pointer, casts enums by numeric value, and then calls GC.KeepAlive so the wrapper stays
 * reachable until the native call returns. Disposal frees the native spec only when no parent is
 * set. The nested RecordedElement holds its own copy of a native recorded element, and
 * RecordedElements converts between those copies and the spec's native list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ST=AutoCam.ShotSpecification;

namespace AutoCamLink
{
    public partial class ShotSpecification : IDisposable
    {
        /// <summary>
        /// Owner of the native spec, or null when this wrapper owns it. While it is non-null,
        /// DestroyObject leaves the native spec allocated.
        /// </summary>
        private Object _mpParent;
        /// <summary>
        /// Pointer to the native spec that every accessor dereferences, so accessors must not run
        /// after DestroyObject has nulled it.
        /// </summary>
        private unsafe ST *_pSpec;

        /// <summary>
        /// Hands the raw native pointer to native calls made by other wrappers; ownership stays
        /// with this object.
        /// </summary>
        internal unsafe ST* op_Implicit()
        {
            return _pSpec;
        }

        public unsafe ShotSpecification()
        {
            _mpParent = null;
            // Raw 320-byte allocation; Construct then builds the spec in place inside it.
            ST* pNative = (ST*)Module1.@new(320ul);
            bool constructed = false;
            ST* pSpec;
            try
            {
                // A null allocation leaves the spec pointer null instead of constructing. The flag
                // turns true only after Construct returns, so a throw leaves it false.
                pSpec = pNative != null ? pNative->Construct() : null;
                constructed = true;
            }
            finally
            {
                // Construct threw, so the raw block is released here and the exception then
                // propagates out of the constructor.
                if (!constructed)
                {
                    Module1.delete(pNative, 320ul);
                }
            }
            _pSpec = pSpec;
            GC.KeepAlive(this);
        }

        public unsafe ShotSpecification(CameraParameters cameraParams)
        {
            _mpParent = null;
            ST* pNative = (ST*)Module1.@new(320ul);
            bool constructed = false;
            ST* pSpec;
            try
            {
                // Same allocate-then-construct pattern as the default constructor, except the
                // native camera parameters pointer of cameraParams seeds the spec.
                pSpec = pNative != null ? pNative->Construct(cameraParams.op_Implicit()) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(pNative, 320ul);
                }
            }
            _pSpec = pSpec;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Adopts an existing native spec without allocating. A non-null parent keeps Dispose from
        /// deleting it.
        /// </summary>
        internal unsafe ShotSpecification(Object parent, ST* spec)
        {
            _mpParent = parent;
            _pSpec = spec;
        }

        /// <summary>
        /// Reassigning the owner changes who frees the spec: setting it to null makes this wrapper
        /// delete the native spec on Dispose.
        /// </summary>
        internal Object Owner
        {
            get { return _mpParent;}
            set { _mpParent = value;}
        }

        /// <summary>
        /// A second call does nothing further, because DestroyObject nulls _pSpec after freeing it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The native bool is marshalled as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]

        public unsafe bool BeginShot(CameraOps cameraOps)
        {
            bool result;

            // Passes the native pointer of cameraOps and returns the native result unchanged.
            result = _pSpec->BeginShot(cameraOps.op_Implicit());
            GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// The disposing flag is ignored: both paths run DestroyObject.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            DestroyObject();
        }

        ///
        /// Destruct unmanaged object
        ///
        private unsafe void DestroyObject()
        {
            ST* rNative;
            // Frees only a live spec that has no owner; a spec adopted from a parent is left for
            // that parent to release.
            if (_pSpec != null && _mpParent == null)
            {
                rNative = _pSpec;
                // Runs the native teardown before returning the 320 bytes, mirroring the
                // constructor's allocate-then-Construct order.
                rNative->Dispose();
                Module1.delete(rNative, 320ul);

                // Nulling the pointer makes repeated disposal a no-op.
                _pSpec = null;
            }
        }

        /// <summary>
        /// The setter passes the native pointer of value to SetCameraParameters. The getter builds
        /// a new CameraParameters on every read from the native result, passing this spec as the
        /// first argument.
        /// </summary>
        public unsafe CameraParameters CameraParameters_P
        {
            set
            {
                _pSpec->SetCameraParameters(value.op_Implicit());
                GC.KeepAlive(this);
                return;
            }
            get
            {
                CameraParameters result = new CameraParameters(this, _pSpec->GetCameraParameters());
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Casts between eTargetCamPos_t and AutoCam.TargetCamPos by numeric value, so the member
        /// order of the two enums must line up.
        /// </summary>
        public unsafe eTargetCamPos_t CameraPosition
        {
            set
            {
                _pSpec->CameraPosition = (AutoCam.TargetCamPos)value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                AutoCam.TargetCamPos result = _pSpec->CameraPosition;
                GC.KeepAlive(this);
                return (eTargetCamPos_t) result;
            }
        }

        /// <summary>
        /// This and the following double properties read and write the native fields directly, with
        /// no validation in this wrapper.
        /// </summary>
        public unsafe double Duration
        {
            set
            {
                _pSpec->Duration = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->Duration;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe double InOutDistance
        {
            set
            {
                _pSpec->InOutDistance = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->InOutDistance;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe double LeftRightAngle
        {
            set
            {
                _pSpec->LeftRightAngle = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->LeftRightAngle;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe double LeftRightDistance
        {
            set
            {
                _pSpec->LeftRightDistance = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->LeftRightDistance;
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Both directions marshal the bool as one byte.
        /// </summary>
        public unsafe bool LookAtCenterOfInterest
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _pSpec->LookAtCenterOfInterest = value;
                GC.KeepAlive(this);
                return;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result = _pSpec->LookAtCenterOfInterest;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Read-only. Each read copies the native name's null-terminated c_str buffer into a new
        /// managed string.
        /// </summary>
        public unsafe string Name
        {
            get
            {
                string result = new string(_pSpec->Name->c_str());
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Cast by number in both directions; for example Recorded (10) becomes native value 10.
        /// </summary>
        public unsafe eShotType_t ShotType
        {
            set
            {
                _pSpec->ShotType = (AutoCam.ShotType)(value);
                GC.KeepAlive(this);
                return;
            }
            get
            {
                AutoCam.ShotType result = _pSpec->ShotType;
                GC.KeepAlive(this);
                return (eShotType_t)(result);
            }
        }

        public unsafe double TransitionDuration
        {
            set
            {
                _pSpec->TransitionDuration = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->TransitionDuration;
                GC.KeepAlive(this);
                return result;
            }
        }
        /// <summary>
        /// Cast by number; for example CutToShot passes as 2.
        /// </summary>
        public unsafe eTransitionType_t TransitionType
        {
            set
            {
                _pSpec->TransitionType = (AutoCam.TransitionType)(value);
                GC.KeepAlive(this);
                return;
            }
            get
            {
                AutoCam.TransitionType result = _pSpec->TransitionType;
                GC.KeepAlive(this);
                return (eTransitionType_t)(result);
            }
        }

        public unsafe double UpDownAngle
        {
            set
            {
                _pSpec->UpDownAngle = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->UpDownAngle;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe double UpDownDistance
        {
            set
            {
                _pSpec->UpDownDistance = value;
                GC.KeepAlive(this);
                return;
            }
            get
            {
                double result = _pSpec->UpDownDistance;
                GC.KeepAlive(this);
                return result;
            }
        }
        #region Nested Types
        public partial class RecordedElement : IDisposable
        {
            /// <summary>
            /// Points to a 192-byte block that this element allocates itself and frees in
            /// DestroyObject.
            /// </summary>
            private unsafe ST.RecordedElement *_pElement;

            /// <summary>
            /// Allocates 192 bytes and struct-copies the source element into them, so this wrapper
            /// holds its own block rather than a pointer into the spec's list.
            /// </summary>
            internal unsafe RecordedElement(ST.RecordedElement* other)
            {
                _pElement = (ST.RecordedElement*)Module1.@new(192ul);
                *_pElement = *other;
            }

            internal unsafe ST.RecordedElement* op_Implicit()
            {
                return _pElement;
            }

            /// <summary>
            /// Frees the block once and nulls the pointer, so later calls do nothing.
            /// </summary>
            private unsafe void DestroyObject()
            {
                ST.RecordedElement *rNative;
                if (_pElement != null)
                {
                    rNative = _pElement;
                    ((AutoCam.CameraParameters*)rNative)->Dispose();
                    Module1.delete(rNative, 192ul);
                    _pElement = null;
                }
            }

            /// <summary>
            /// Each read wraps this element's own block in a new CameraParameters. The result
            /// points into that block, so it is only valid until this element is disposed.
            /// </summary>
            public unsafe CameraParameters camera
            {
                get
                {
                    return new CameraParameters(this, (AutoCam.CameraParameters*)_pElement);
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                GC.KeepAlive(this);
            }
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                DestroyObject();
            }
        }
        #endregion
        /// <summary>
        /// Appends one native element built from the camera's native pointer and the elapsed time.
        /// </summary>
        public unsafe void AddRecordedElement(CameraParameters camera, double elapsedTime)
        {
            _pSpec->AddRecordedElement(camera.op_Implicit(), elapsedTime);
            GC.KeepAlive(this);
            return;
        }

        public unsafe void ClearRecordedElements()
        {
            _pSpec->ClearRecordedElements();
            GC.KeepAlive(this);
            return;
        }
        public unsafe List<ShotSpecification.RecordedElement> RecordedElements
        {
            // Replaces rather than merges: the native list is cleared first, then each element's
            // native pointer is appended in list order. An empty list simply leaves the spec with
            // no elements, while a null list throws after the clear has already run.
            set
            {
                ST *rNative;
                ST.RecordedElement* pRecordedElement;
                this.ClearRecordedElements();

                List<ShotSpecification.RecordedElement>.Enumerator enumerator = value.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;
                    rNative = this._pSpec;
                    pRecordedElement = current.op_Implicit();
                    rNative->AddRecordedElement(pRecordedElement);
                }
                GC.KeepAlive(this);
                return;
            }
            get
            {
                // Native Count is narrowed to int. Each native item is copied into a new
                // RecordedElement that owns a 192-byte block released by its Dispose. Adding to or
                // removing from the returned list does not touch the spec; assign a list through
                // the setter to replace the native elements.
                var count = (int)(_pSpec->RecordedElements.Count);
                List<ShotSpecification.RecordedElement> list = new List<ShotSpecification.RecordedElement>(count);

                for (int index = 0; index < count; ++index)
                {
                    list.Add(new RecordedElement(_pSpec->RecordedElements.Item((ulong)index)));
                }

                GC.KeepAlive(this);

                return list;
            }
        }

        /// <summary>
        /// Members run from 0 (TrackLeft) to 10 (Recorded) and are cast by number to
        /// AutoCam.ShotType.
        /// </summary>
        public enum eShotType_t
        {
            TrackLeft,
            TrackRight,
            ZoomIn,
            ZoomOut,
            CraneUp,
            CraneDown,
            Look,
            Orbit,
            PanZoom,
            Still,
            Recorded

        }

        /// <summary>
        /// Values 0 to 2, cast by number to AutoCam.TransitionType.
        /// </summary>
        public enum eTransitionType_t
        {
            FadeFromBlack,
            FadeFromWhite,
            CutToShot
        }
    }

}
