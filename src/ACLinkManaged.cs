/*
 * Managed wrappers around native AutoCam objects, each holding raw pointers into native memory.
 * Most wrappers keep a const pointer for reads and a separate writable pointer. A null writable
 * pointer makes the wrapper read-only, and every setter or write accessor then throws
 * InvalidOperationException. A non-null parent reference marks a view into memory owned by another
 * object, so releasing it frees nothing. A null parent means the wrapper owns its allocation and
 * destroys it in Dispose. GC.KeepAlive after native calls keeps the wrapper reachable until the
 * call returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AutoCam;

namespace AutoCamLink
{
   /// <summary>
   /// Keeps three pointers: _rNative for reads, _pWriteNative for writes (null when read-only) and
   /// _pNative for memory this instance allocated. Which constructor runs decides which of the
   /// three are set.
   /// </summary>
   public class Vector2 : IDisposable
   {
      /// <summary>
      /// Read-only wrapper over an external vector. The write and owned pointers stay null, so
      /// setters throw and Dispose frees nothing.
      /// </summary>
      internal unsafe Vector2(AutoCam.Vector2 *vec)
      {
         _mpParent = null;
         _rNative = vec;
         _pWriteNative = null;
         _pNative = null;
      }

      /// <summary>
      /// Allocates a fresh owned vector and copies the given value into it. Through the implicit
      /// conversion below, this runs for every ValueType assigned to a Vector2.
      /// </summary>
      internal unsafe Vector2(ValueType pt)
      {
         _mpParent = null;
         _rNative = _makeVec();
         // A System.Drawing.Point is converted field by field, so Point(3,4) gives x=3.0, y=4.0.
         // Any other value type is unboxed as AutoCam.Vector2, and unboxing a different type
         // throws InvalidCastException.
         AutoCam.Vector2 native = pt is System.Drawing.Point p ? new AutoCam.Vector2 { x = p.X, y = p.Y } : (AutoCam.Vector2)pt;
         // Works only because _makeVec has already set _pWriteNative; op_Assign would throw on a
         // null write pointer.
         op_Assign(&native);
         GC.KeepAlive(this);
      }

      /// <summary>
      /// Owned, writable, zero-initialised vector; _makeVec sets the write and owned pointers, and
      /// its return value becomes _rNative.
      /// </summary>
      internal unsafe Vector2()
      {
         _mpParent = null;
         _rNative = _makeVec();
      }

      /// <summary>
      /// Writable view into memory owned by pParent. Holding pParent keeps that wrapper reachable
      /// while this view exists.
      /// </summary>
      internal unsafe Vector2(object pParent, AutoCam.Vector2 *rNative)
      {
         _mpParent = pParent;
         _rNative = rNative;
         _pWriteNative = rNative;
         _pNative = null;
      }

      /// <summary>
      /// The value of readOnly is never read; picking this overload is what leaves _pWriteNative
      /// null and makes the view read-only.
      /// </summary>
      internal unsafe Vector2(object pParent, AutoCam.Vector2 *rNative, bool readOnly)
      {
         _mpParent = pParent;
         _rNative = rNative;
         _pWriteNative = null;
         _pNative = null;
      }

      /// <summary>
      /// Frees only memory recorded in _pNative, and only when there is no parent. Vectors built
      /// with an external pointer or as a view are left alone.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         // Clearing _pNative after the delete makes a second call do nothing.
         if (null == _mpParent) {
            AutoCam.Vector2 *pOld = _pNative;

            if (null != pOld) {
               Module1.Vector2_Destruct(pOld);
               Module1.delete(pOld, 16UL);

               _pNative = null;
            }
         }


         // Runs even for views, so a released wrapper can no longer be written through.
         _pWriteNative = null;
      }
      /// <summary>
      /// Gives native code a destination to write into. Callers such as Box2.GetLocalCoords and
      /// Icon2D.GetIcon2DCoords read it before the native call, so a read-only vector fails before
      /// any native work starts.
      /// </summary>
      internal unsafe AutoCam.Vector2 *nativeRef
      {
         get
         {
            if (null == _pWriteNative) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }


            GC.KeepAlive(this);

            return _pWriteNative;
         }
      }

      /// <summary>
      /// Copies the pointed-to native vector into this wrapper's writable memory through
      /// Vector2_Assign, so the source pointer is not retained. Returns this so calls can be
      /// chained.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe Vector2 op_Assign(AutoCam.Vector2 *other)
      {
         AutoCam.Vector2 *pWrite = _pWriteNative;

         if (null == pWrite) {
            throw new InvalidOperationException("Can not modify a \"const\" object");
         }

         Module1.Vector2_Assign(pWrite, other);

         GC.KeepAlive(this);

         return this;
      }

      private unsafe AutoCam.Vector2 *_makeVec()
      {
         AutoCam.Vector2 *pReturn;
         AutoCam.Vector2 *pNative = (AutoCam.Vector2*)(Module1.@new(16UL));
         bool bDone = false;

         try {
            if (null != pNative) {
               pReturn = Module1.Vector2_Construct(pNative, 0.000000);
               bDone = true;
            } else {
               pReturn = null;
               bDone = true;
            }
         } finally {
            if (!bDone) {
               Module1.delete(pNative, 16UL);
            }
         }

         // The same pointer becomes both the owned pointer (freed by ReleaseNative) and the write
         // pointer.
         _pNative = pReturn;

         _pWriteNative = pReturn;


         GC.KeepAlive(this);


         return _pNative;
      }
      /// <summary>
      /// Exposes the read pointer, which is valid even for read-only wrappers. Native calls that
      /// only read a vector use this.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      public unsafe AutoCam.Vector2 *op_Implicit()
      {
         return _rNative;
      }

      /// <summary>
      /// Each conversion allocates a new owned native vector, which should be disposed to free it.
      /// </summary>
      public static implicit operator Vector2(ValueType other) { return new Vector2(other); }
      /// <summary>
      /// Dereferences the read pointer and boxes a copy, so later changes to the wrapper do not
      /// affect the returned value.
      /// </summary>
      public static unsafe implicit operator ValueType(Vector2 here) { return *here.op_Implicit(); }


      /// <summary>
      /// Reads go through _rNative. Writes go through _pWriteNative and throw when the wrapper is
      /// read-only.
      /// </summary>
      public unsafe double x
      {
         get
         {
            return _rNative->x;
         }
         set
         {
            AutoCam.Vector2 *pWrite = _pWriteNative;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            pWrite->x = value;
         }
      }
      /// <summary>
      /// Read pointer, set by every constructor; op_Implicit and the x getter use it.
      /// </summary>
      private unsafe AutoCam.Vector2 *_rNative;
      /// <summary>
      /// Write pointer; null means const, and nativeRef, op_Assign and the x setter throw.
      /// </summary>
      private unsafe AutoCam.Vector2 *_pWriteNative;

      /// <summary>
      /// Non-null only for vectors allocated by _makeVec; the only pointer ReleaseNative deletes.
      /// </summary>
      private unsafe AutoCam.Vector2 *_pNative;

      /// <summary>
      /// Owning wrapper for views; a null value lets ReleaseNative free _pNative.
      /// </summary>
      private object _mpParent;

      /// <summary>
      /// Both branches run the same release, so explicit disposal and the disposing=false path free
      /// the same native memory.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               ReleaseNative();
            }
         } else {
            {
               ReleaseNative();
            }
         }
      }

      /// <summary>
      /// Releases before suppressing finalization; calling it again finds the pointers already
      /// null.
      /// </summary>
      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
   }

   /// <summary>
   /// Wraps a native box through a const pointer and an optional writable pointer. The release path
   /// deletes only when no parent was given.
   /// </summary>
   public class Box2 : IDisposable
   {
      /// <summary>
      /// Writable view: the same pointer serves reads and writes.
      /// </summary>
      internal unsafe Box2(object parent, AutoCam.Box2 *b)
      {
         _pParent = parent;
         _pConstNative = b;
         _pNative = b;
      }


      /// <summary>
      /// As in Vector2, the readOnly argument is ignored; this overload leaves _pNative null.
      /// </summary>
      internal unsafe Box2(object parent, AutoCam.Box2 *b, bool readOnly)
      {
         _pParent = parent;
         _pConstNative = b;
         _pNative = null;
      }


      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe AutoCam.Box2 *op_Implicit()
      {
         return _pConstNative;
      }

      /// <summary>
      /// Write pointer for native calls that change the box; throws on a read-only box.
      /// </summary>
      internal unsafe AutoCam.Box2 *nativeRef
      {
         get
         {
            if (null == _pNative) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }


            GC.KeepAlive(this);

            return _pNative;
         }
      }

      /// <summary>
      /// Destroys and deletes through the const pointer, and only for a null parent. Nulling both
      /// pointers makes repeated calls do nothing.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         if (null == _pParent) {
            AutoCam.Box2 *pOld = _pConstNative;

            if (null != pOld) {
               Module1.Box2_Destruct(pOld);
               Module1.delete(pOld, 32UL);

               _pNative = null;
               _pConstNative = null;
            }
         }
      }
      /// <summary>
      /// The casts treat the start of the box as its center vector, so the returned Vector2 aliases
      /// box memory instead of copying it.
      /// </summary>
      public unsafe Vector2 center
      {
         get
         {
            AutoCam.Box2 *pWrite = _pNative;

            // The view takes this box as parent, so disposing it frees nothing, and it is
            // read-only when the box is read-only.
            return null != pWrite ? new Vector2(this, (AutoCam.Vector2*)pWrite) : new Vector2(this, (AutoCam.Vector2*)_pConstNative, true);
         }
         set
         {
            AutoCam.Box2 *pWrite = _pNative;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            // Copies the value's native vector into the box; the value's wrapper can be disposed
            // afterwards.
            Module1.Vector2_Assign((AutoCam.Vector2*)_pNative, value.op_Implicit());

            GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// Uses only the const pointer, so it works on read-only boxes.
      /// </summary>
      public unsafe System.Boolean IsPointInside(Vector2 point)
      {
         System.Boolean returnValue;
         returnValue = Module1.Box2_IsPointInside(_pConstNative, point.op_Implicit());
         GC.KeepAlive(this);
         return returnValue;
      }
      /// <summary>
      /// Writes the local coordinates into pointLocal. pointLocal must be writable, such as one
      /// built from a value, or nativeRef throws before the native call.
      /// </summary>
      public unsafe System.Boolean GetLocalCoords(Vector2 point, Vector2 pointLocal)
      {
         System.Boolean returnValue;
         returnValue = Module1.Box2_GetLocalCoords(_pConstNative, point.op_Implicit(), pointLocal.nativeRef);
         GC.KeepAlive(this);
         return returnValue;
      }

      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               ReleaseNative();
            }
         } else {
            {
               ReleaseNative();
            }
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
      private object _pParent;


      /// <summary>
      /// Read pointer used by queries and the release path.
      /// </summary>
      private unsafe AutoCam.Box2 *_pConstNative;


      /// <summary>
      /// Write pointer; null makes the box const.
      /// </summary>
      private unsafe AutoCam.Box2 *_pNative;
   }
   /// <summary>
   /// Native camera parameters wrapper: the public constructors allocate and own a copy, and the
   /// internal ones create writable or read-only views under a parent.
   /// </summary>
   public class CameraParameters : IDisposable
   {
      /// <summary>
      /// Allocates and copy-constructs from the given native parameters, so the wrapper owns its
      /// copy and does not depend on other's lifetime.
      /// </summary>
      public unsafe CameraParameters(AutoCam.CameraParameters *other)
      {
         _pParent = null;
         _pWritable = null;
         AutoCam.CameraParameters *pNative = (AutoCam.CameraParameters*)(Module1.@new(184UL));
         bool bDone = false;

         AutoCam.CameraParameters *pReturn;
         try {
            if (null != pNative) {
               pReturn = Module1.CameraParameters_Construct(pNative, other);
               bDone = true;
            } else {
               pReturn = null;
               bDone = true;
            }
         } finally {
            // Deletes the raw allocation only when CameraParameters_Construct threw. A null
            // allocation leaves both pointers null.
            if (!bDone) {
               Module1.delete(pNative, 184UL);
            }
         }

         _pWritable = pReturn;

         _pConst = pReturn;


         GC.KeepAlive(this);
      }
      /// <summary>
      /// Default-constructed owned parameters, writable, with no parent.
      /// </summary>
      public unsafe CameraParameters()
      {
         _pParent = null;
         AutoCam.CameraParameters *pNative = (AutoCam.CameraParameters*)(Module1.@new(184UL));
         bool bDone = false;

         AutoCam.CameraParameters *pReturn;
         try {
            if (null != pNative) {
               pReturn = Module1.CameraParameters_Construct(pNative);
               bDone = true;
            } else {
               pReturn = null;
               bDone = true;
            }
         } finally {
            if (!bDone) {
               Module1.delete(pNative, 184UL);
            }
         }

         _pWritable = pReturn;

         _pConst = pReturn;


      }

      /// <summary>
      /// Read-only view; the readOnly value itself is not examined.
      /// </summary>
      internal unsafe CameraParameters(object pParent, AutoCam.CameraParameters *pParams, bool readOnly)
      {
         _pParent = pParent;
         _pConst = pParams;
         _pWritable = null;
      }

      /// <summary>
      /// Writable view into a parent's parameters; releasing it frees nothing.
      /// </summary>
      internal unsafe CameraParameters(object pParent, AutoCam.CameraParameters *pParams)
      {
         _pParent = pParent;
         _pConst = pParams;
         _pWritable = pParams;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe AutoCam.CameraParameters *op_Implicit()
      {
         return _pConst;
      }
      /// <summary>
      /// Returns the writable pointer for native calls that modify the parameters; throws on a
      /// read-only view.
      /// </summary>
      internal unsafe AutoCam.CameraParameters *nativeRef()
      {
         if (null == _pWritable) {
            throw new InvalidOperationException("Can not modify a \"const\" object");
         }


         GC.KeepAlive(this);


         return _pWritable;
      }

      /// <summary>
      /// Copies other into this object's native memory via CameraParameters_Assign; throws on a
      /// read-only view.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe CameraParameters op_Assign(AutoCam.CameraParameters *other)
      {
         AutoCam.CameraParameters *pWrite = _pWritable;

         if (null == pWrite) {
            throw new InvalidOperationException("Can not modify a \"const\" object");
         }

         Module1.CameraParameters_Assign(pWrite, other);

         GC.KeepAlive(this);

         return this;
      }

      /// <summary>
      /// Destructs and deletes only for owned instances (null parent), then nulls both pointers.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         if (null == _pParent) {
            AutoCam.CameraParameters *pOld = _pConst;

            if (null != pOld) {
               Module1.CameraParameters_Destruct(pOld);
               Module1.delete(pOld, 184UL);

               _pWritable = null;
               _pConst = null;
            }
         }
      }
      /// <summary>
      /// The casts treat the start of the parameters as the eye vector, so the getter returns a
      /// view aliasing that memory, parented by this object.
      /// </summary>
      public unsafe Vector3 eye
      {
         get
         {
            AutoCam.CameraParameters *pWrite = _pWritable;

            // Writable parameters give a writable Vector3 view; otherwise Vector3.FromConst
            // receives the const pointer.
            return null != pWrite ? new Vector3(this, (AutoCam.Vector3*)pWrite) : Vector3.FromConst(this, (AutoCam.Vector3*)_pConst);
         }
         set
         {
            AutoCam.CameraParameters *pWrite = _pWritable;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            // Copies the value's native vector into the eye position inside the parameters.
            Module1.Vector3_Assign((AutoCam.Vector3*)_pWritable, value.op_Implicit());

            GC.KeepAlive(this);
         }
      }
      /// <summary>
      /// Getters read through the const pointer; setters need the writable pointer and throw
      /// otherwise.
      /// </summary>
      public unsafe System.Double horizontalFOV
      {
         get
         {
            System.Double returnValue;
            returnValue = Module1.CameraParameters_GetHorizontalFOV(_pConst);
            GC.KeepAlive(this);
            return returnValue;
         }
         set
         {
            AutoCam.CameraParameters *pWrite = _pWritable;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            Module1.CameraParameters_SetHorizontalFOV(pWrite, value);

            GC.KeepAlive(this);
         }
      }
      public unsafe System.Double verticalFOV
      {
         get
         {
            System.Double returnValue;
            returnValue = Module1.CameraParameters_GetVerticalFOV(_pConst);
            GC.KeepAlive(this);
            return returnValue;
         }
         set
         {
            AutoCam.CameraParameters *pWrite = _pWritable;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            Module1.CameraParameters_SetVerticalFOV(pWrite, value);

            GC.KeepAlive(this);
         }
      }
      /// <summary>
      /// Parent reference: non-null means the memory belongs elsewhere and ReleaseNative skips it.
      /// </summary>
      private object _pParent;


      private unsafe AutoCam.CameraParameters *_pConst;
      private unsafe AutoCam.CameraParameters *_pWritable;


      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               ReleaseNative();
            }
         } else {
            {
               ReleaseNative();
            }
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
   }
   /// <summary>
   /// View over native application parameters with no const/writable split and no Dispose. It never
   /// frees the native object.
   /// </summary>
   public class ApplicationParameters
   {
      internal unsafe ApplicationParameters(object pParent, AutoCam.ApplicationParameters *rParams)
      {
         _mpParent = pParent;
         _rNative = rParams;
      }

      /// <summary>
      /// Both accessors pass _rNative straight to native code; the setter has no read-only check.
      /// </summary>
      public unsafe System.Double FlyMoveMultiplier
      {
         get
         {
            System.Double returnValue;
            returnValue = Module1.ApplicationParameters_GetFlyMoveMultiplier(_rNative);
            GC.KeepAlive(this);
            return returnValue;
         }
         set
         {
            Module1.ApplicationParameters_SetFlyMoveMultiplier(_rNative, value);

            GC.KeepAlive(this);
         }
      }
      /// <summary>
      /// Held only as a reference so the owning object stays reachable while this view exists.
      /// </summary>
      private object _mpParent;


      private unsafe AutoCam.ApplicationParameters *_rNative;
   }
   public abstract partial class OperationObserver : IDisposable
   {
      /// <summary>
      /// Callbacks for subclasses: begin, per-step perform with elapsed deltaTime, and end of a
      /// camera operation of the given type.
      /// </summary>
      public abstract void OnBeginOperation(eOperationType_t type, CameraParameters camera);

      public abstract void OnPerformOperation(eOperationType_t type, double deltaTime, CameraParameters camera);

      public abstract void OnEndOperation(eOperationType_t type);

      /// <summary>
      /// Wraps a native observer owned by pParent, so ReleaseNative will not delete it.
      /// </summary>
      internal unsafe OperationObserver(object pParent, AutoCam.OperationObserver *pObserver)
      {
         _pParent = pParent;
         _observerNative = pObserver;
      }

      /// <summary>
      /// With no parent, ReleaseNative deletes the native observer using
      /// sizeof(AutoCam.OperationObserver).
      /// </summary>
      internal unsafe OperationObserver(AutoCam.OperationObserver *pObserver)
      {
         _pParent = null;
         _observerNative = pObserver;
      }

      /// <summary>
      /// Static form taking the instance; a null argument throws NullReferenceException.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal static unsafe AutoCam.OperationObserver *op_Implicit(OperationObserver other)
      {
         return  other._observerNative;
      }


      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               ReleaseNative();
            }
         } else {
            {
               ReleaseNative();
            }
         }
      }
      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
      /// <summary>
      /// Deletes only when unparented, with no destructor call before it. It nulls the pointer in
      /// either case, so repeated calls do nothing.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         AutoCam.OperationObserver *pObserver = _observerNative;

         if (null != pObserver) {
            if (null == _pParent) {
               Module1.delete(pObserver, (ulong)sizeof(AutoCam.OperationObserver));
            }
            _observerNative = null;
         }
      }
      private object _pParent;


      private unsafe AutoCam.OperationObserver *_observerNative;
   }
   public partial class CameraOps : IDisposable
   {
      /// <summary>
      /// Native code receives the CameraOperationsNative object through this cast to
      /// AutoCam.CameraOperations.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe AutoCam.CameraOperations *op_Implicit()
      {
         return (AutoCam.CameraOperations*)_pCamOps;
      }
      /// <summary>
      /// Builds the native operations object, handing it this wrapper and the camera. If
      /// construction throws, the finally block deletes the raw allocation.
      /// </summary>
      public unsafe CameraOps(ICamera camera)
      {
         CameraOperationsNative *pNative = (CameraOperationsNative*)(Module1.@new(2488UL));
         bool bDone = false;

         CameraOperationsNative *pReturn;
         try {
            if (null != pNative) {
               pReturn = Module1.CameraOperationsNative_Construct(pNative, this, camera);
               bDone = true;
            } else {
               pReturn = null;
               bDone = true;
            }
         } finally {
            if (!bDone) {
               Module1.delete(pNative, 2488UL);
            }
         }

         // Null only if @new returned null; later calls then dereference null.
         _pCamOps = pReturn;
      }

      /// <summary>
      /// Convenience overload that updates parameters for eOperationType_t.All.
      /// </summary>
      public bool UpdateOperationParams(int cursorX, int cursorY)
      {
         return UpdateOperationParams(cursorX, cursorY, eOperationType_t.All);
      }

      /// <summary>
      /// Passes the cursor position and the operation type (as an int) to the native object and
      /// returns its result.
      /// </summary>
      public unsafe bool UpdateOperationParams(int cursorX, int cursorY, eOperationType_t type)
      {
         bool returnValue = ((AutoCam.CameraOperations*)_pCamOps)->UpdateOperationParams(cursorX, cursorY, (int)type);
         GC.KeepAlive(this);
         return returnValue;
      }

      /// <summary>
      /// Empty virtual hooks; subclasses override them to react to shots and bounds recalculation.
      /// </summary>
      public virtual void OnBeginShot()
      {
      }

      public virtual void OnEndShot()
      {
      }

      public virtual void RecalculateSelectionBounds()
      {
      }

      public virtual void RecalculateGlobalBounds()
      {
      }
      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               this.ReleaseNative();
            }
         } else {
            {
               this.ReleaseNative();
            }
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
      /// <summary>
      /// Runs the native destructor before freeing, then nulls the pointer so a second Dispose does
      /// nothing.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         CameraOperationsNative *pCamOps = _pCamOps;

         if (null != pCamOps) {
            CameraOperationsNative.Destruct(pCamOps);
            Module1.delete(pCamOps, 2488UL);
            _pCamOps = null;
         }
      }
      private unsafe CameraOperationsNative *_pCamOps;
   }
   public partial class Icon2D : IDisposable
   {
      /// <summary>
      /// Read-only view: only the const pointer is set, so every setter and mutator throws.
      /// </summary>
      internal unsafe Icon2D(object parent, AutoCam.Icon2D *pIcon, bool readOnly)
      {
         _pParent = parent;
         _pIcon = null;
         _pConstIcon = pIcon;
      }


      /// <summary>
      /// Writable view: both pointers refer to the same icon.
      /// </summary>
      internal unsafe Icon2D(object parent, AutoCam.Icon2D *pIcon)
      {
         _pParent = parent;
         _pIcon = pIcon;
         _pConstIcon = pIcon;
      }



      public unsafe System.Double Width
      {
         get
         {
            System.Double returnValue;
            returnValue = Module1.Icon2D_GetWidth(_pConstIcon);
            GC.KeepAlive(this);
            return returnValue;
         }
      }
      public unsafe System.Double Height
      {
         get
         {
            System.Double returnValue;
            returnValue = Module1.Icon2D_GetHeight(_pConstIcon);
            GC.KeepAlive(this);
            return returnValue;
         }
      }
      /// <summary>
      /// The getter wraps the pointer from Icon2D_GetBounds as a read-only Box2 parented by this
      /// icon, so disposing it frees nothing.
      /// </summary>
      public unsafe Box2 Bounds
      {
         get
         {
            Box2 returnValue;
            returnValue = new Box2(this, Module1.Icon2D_GetBounds(_pConstIcon), true);
            GC.KeepAlive(this);
            return returnValue;
         }
         // The setter copies the given box through Icon2D_SetBounds and needs a writable icon.
         set
         {
            AutoCam.Icon2D *pWrite = _pIcon;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            Module1.Icon2D_SetBounds(pWrite, value.op_Implicit());

            GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// SetSize, Move and the setters below all throw on a read-only icon before calling native
      /// code.
      /// </summary>
      public unsafe void SetSize(System.Double width, System.Double height)
      {
         AutoCam.Icon2D *pWrite = _pIcon;

         if (null == pWrite) {
            throw new InvalidOperationException("Can not modify a \"const\" object");
         }

         Module1.Icon2D_SetSize(pWrite, width, height);

         GC.KeepAlive(this);
      }
      public unsafe void Move(Vector2 delta)
      {
         AutoCam.Icon2D *pWrite = _pIcon;

         if (null == pWrite) {
            throw new InvalidOperationException("Can not modify a \"const\" object");
         }

         Module1.Icon2D_Move(pWrite, delta.op_Implicit());

         GC.KeepAlive(this);
      }

      /// <summary>
      /// The getter returns a read-only view of the native position, parented by the icon; changing
      /// it goes through the setter.
      /// </summary>
      public unsafe Vector2 Position
      {
         get
         {
            Vector2 returnValue;
            returnValue = new Vector2(this, Module1.Icon2D_GetPosition(_pConstIcon), true);
            GC.KeepAlive(this);
            return returnValue;
         }
         set
         {
            AutoCam.Icon2D *pWrite = _pIcon;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            Module1.Icon2D_SetPosition(pWrite, value.op_Implicit());

            GC.KeepAlive(this);
         }
      }
      public unsafe System.Double Opacity
      {
         get
         {
            System.Double returnValue;
            returnValue = Module1.Icon2D_GetOpacity(_pConstIcon);
            GC.KeepAlive(this);
            return returnValue;
         }
         set
         {
            AutoCam.Icon2D *pWrite = _pIcon;

            if (null == pWrite) {
               throw new InvalidOperationException("Can not modify a \"const\" object");
            }

            Module1.Icon2D_SetOpacity(pWrite, value);

            GC.KeepAlive(this);
         }
      }

      /// <summary>
      /// Reads through the const pointer but writes the result into coords, which must be writable
      /// or nativeRef throws.
      /// </summary>
      public unsafe void GetIcon2DCoords(Vector2 location, Vector2 coords)
      {
         Module1.Icon2D_GetIcon2DCoords(_pConstIcon, location.op_Implicit(), coords.nativeRef);
         GC.KeepAlive(this);
      }
      private object _pParent;

      private unsafe AutoCam.Icon2D *_pIcon;
      private unsafe AutoCam.Icon2D *_pConstIcon;

      /// <summary>
      /// Deletes only unparented icons, using sizeof(AutoCam.Icon2D) and no destructor call, then
      /// nulls both pointers so repeated calls do nothing.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         AutoCam.Icon2D *pIcon = _pConstIcon;

         if (null != pIcon) {
            if (null == _pParent) {
               Module1.delete(pIcon, (ulong)sizeof(AutoCam.Icon2D));
            }
            _pIcon = null;
            _pConstIcon = null;
         }
      }


      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               ReleaseNative();
            }
         } else {
            {
               ReleaseNative();
            }
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
   }
   /// <summary>
   /// Adds an ID and typed pointers on top of Icon2D; the base receives the same address cast to
   /// AutoCam.Icon2D.
   /// </summary>
   public class DynamicIcon2D : Icon2D
   {
      /// <summary>
      /// Always writable: this constructor sets both typed pointers to pIcon.
      /// </summary>
      internal unsafe DynamicIcon2D(object parent, AutoCam.DynamicIcon2D *pIcon)
         : base(parent, (AutoCam.Icon2D*)pIcon)
      {
         _pConstIcon = pIcon;
         _pIcon = pIcon;
      }

      /// <summary>
      /// Returns the typed const pointer for native calls expecting AutoCam.DynamicIcon2D.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe AutoCam.DynamicIcon2D *op_Implicit()
      {
         return _pConstIcon;
      }
      /// <summary>
      /// Throws if the writable typed pointer is null; the only constructor sets it to pIcon.
      /// </summary>
      internal unsafe AutoCam.DynamicIcon2D *nativeRef()
      {
         if (null == _pIcon) {
            throw new InvalidOperationException("Can not modify a \"const\" object");
         }


         GC.KeepAlive(this);





         return _pIcon;
      }
      /// <summary>
      /// Read through the typed const pointer, so it works without the writable pointer.
      /// </summary>
      public unsafe Int32 ID
      {
         get
         {
            Int32 returnValue;
            returnValue = Module1.DynamicIcon2D_GetId(_pConstIcon);
            GC.KeepAlive(this);
            return returnValue;
         }
      }

      /// <summary>
      /// These private fields are separate from Icon2D's fields of the same names, which this class
      /// cannot reach.
      /// </summary>
      private unsafe AutoCam.DynamicIcon2D *_pConstIcon;
      private unsafe AutoCam.DynamicIcon2D *_pIcon;
   }
   public partial class AcRenderer : IDisposable
   {
      /// <summary>
      /// Prefers _pRendererOverride when it is non-null; otherwise the owned RendererNative is
      /// passed as AutoCam.Renderer.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal unsafe AutoCam.Renderer *op_Implicit()
      {
         AutoCam.Renderer *pRendererOverride = _pRendererOverride;

         return null != pRendererOverride ? pRendererOverride : (AutoCam.Renderer*)_pRenderer;
      }

      /// <summary>
      /// Allocates and constructs the native renderer with the callbacks; the finally block frees
      /// the raw allocation only if construction threw.
      /// </summary>
      public unsafe AcRenderer(IAutoCamCallbacks aCallbacks)
      {
         _pRendererOverride = null;
         RendererNative *pNative = (RendererNative*)(Module1.@new(248UL));
         bool bDone = false;

         RendererNative *pReturn;
         try {
            if (null != pNative) {
               pReturn = Module1.RendererNative_Construct(pNative, aCallbacks);
               bDone = true;
            } else {
               pReturn = null;
               bDone = true;
            }
         } finally {
            if (!bDone) {
               Module1.delete(pNative, 248UL);
            }
         }

         _pRenderer = pReturn;


         GC.KeepAlive(this);
      }


      /// <summary>
      /// Returns the stored _mpMenus reference as is.
      /// </summary>
      public IMenuProvider MenuProvider
      {
         get
         {
            return _mpMenus;
         }
      }

      private unsafe AutoCam.Renderer *_pRendererOverride;
      private unsafe RendererNative *_pRenderer;


      private IAppReceiver _mpAppReceiver;
      private IMenuProvider _mpMenus;

      /// <summary>
      /// Destructs and deletes only _pRenderer, then nulls it; the override pointer is never freed
      /// here.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         RendererNative *pRenderer = _pRenderer;

         if (null != pRenderer) {
            RendererNative.Destruct(pRenderer);
            Module1.delete(pRenderer, 248UL);
            _pRenderer = null;
         }
      }

      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               ReleaseNative();
            }
         } else {
            {
               ReleaseNative();
            }
         }
      }

      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }
   }

   public abstract partial class RewindHistoryObserver : IDisposable
   {
      /// <summary>
      /// Allocates a native block holding the native observer and a handle back to this managed
      /// object, so native code can reach the managed instance.
      /// </summary>
      protected unsafe RewindHistoryObserver()
      {
         // The allocation result is not checked for null before the next line writes through it.
         NativeRewindHistoryObserver *pObserver = (NativeRewindHistoryObserver*)(Module1.@new((ulong)sizeof(NativeRewindHistoryObserver)));
         pObserver->_native = new AutoCam.RewindHistoryObserver();
         // Allocates the handle to this object inside the native block; ReleaseNative frees it
         // with FreeRewindHistoryHandle.
         NativeHandle.Alloc(&pObserver->_handle, this);
         _pObserver = pObserver;
      }

      /// <summary>
      /// Order matters: detach from the history, free the handle, then delete the block.
      /// </summary>
      private unsafe void ReleaseNative()
      {
         NativeRewindHistoryObserver *pObserver = _pObserver;

         if (null != pObserver) {
            AutoCam.RewindHistoryObserver *native = (AutoCam.RewindHistoryObserver*)pObserver;
            // Detaching first means the history does not keep a pointer to the block after it is
            // deleted.
            if (null != native->History) {
               native->History->RemoveObserver(native);
            }
            Module1.FreeRewindHistoryHandle(&pObserver->_handle);
            Module1.delete(pObserver, (ulong)sizeof(NativeRewindHistoryObserver));
            _pObserver = null;
         }
      }

      /// <summary>
      /// Callbacks for subclasses, fired on history and timeline changes; index is a position in
      /// the history.
      /// </summary>
      public abstract void OnCurrentIndexChanged(int index);


      public abstract void OnElementAdded(int index, CameraParameters camera);


      public abstract void OnElementUpdated(int index, CameraParameters camera);


      public abstract void OnElementWillBeRemoved(int index);


      public abstract void OnHistoryCleared();


      public abstract void OnTimelineClosed();


      public abstract void OnTimelineOpened();


      public abstract void OnTimelineSlide(int index, double weight);


      /// <summary>
      /// Casts the whole native block to the native observer type; this pointer is what gets
      /// registered with a history.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal static unsafe AutoCam.RewindHistoryObserver *op_Implicit(RewindHistoryObserver other)
      {
         return  (AutoCam.RewindHistoryObserver*)other._pObserver;
      }


      private void Destroy()
      {
         this.ReleaseNative();
      }
      /// <summary>
      /// Both branches end in ReleaseNative, the disposing path through Destroy.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing) {
            {
               Destroy();
            }
         } else {
            {
               this.ReleaseNative();
            }
         }
      }
      public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
         GC.KeepAlive(this);
      }

      private unsafe NativeRewindHistoryObserver *_pObserver;
   }
}
