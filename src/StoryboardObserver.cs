/*
 * Links an abstract managed observer to a native storyboard observer. The constructor allocates a
 * native block holding an AutoCam.StoryboardObserver and stores a handle to this managed object
 * beside it. Subclasses implement the abstract On... callbacks. Disposal detaches the native
 * observer from its storyboard if attached, frees the handle, then frees the block.
 */
using System;
using System.Runtime.InteropServices;

using ST=AutoCam.Storyboard;
using STO=AutoCam.StoryboardObserver;

namespace AutoCamLink
{
    public abstract partial class StoryboardObserver : IDisposable
    {
        /// <summary>
        /// op_Implicit and Storyboard_P reinterpret this block as the native observer itself, which
        /// relies on _native sitting at the start of the block.
        /// </summary>
        unsafe StoryboardObserverNative *_pObserver;

        protected unsafe StoryboardObserver()
        {
            // Raw allocation sized to the block; the native observer and the handle are then
            // written into it.
            _pObserver = (StoryboardObserverNative*)Module1.@new((ulong)sizeof(StoryboardObserverNative));
            _pObserver->_native = new AutoCam.StoryboardObserver();
            NativeHandle.Alloc(&_pObserver->_handle, this);
        }

        private unsafe void DestroyObject()
        {
            if (_pObserver != null)
            {
                // Detaching before the delete keeps the storyboard from holding a pointer into
                // freed memory.
                ST* pStoryboard = _pObserver->_native.Storyboard;
                if (pStoryboard != null)
                {
                    pStoryboard->RemoveObserver(&_pObserver->_native);
                }
                Module1.FreeStoryboardObserverHandle(&_pObserver->_handle);
                Module1.delete(_pObserver, (ulong)sizeof(StoryboardObserverNative));
                // Nulling the pointer makes repeated disposal a no-op.
                _pObserver = null;
            }
        }

        public abstract void OnOpened(Storyboard.eMode_t mode);
        public abstract void OnClosed();
        public abstract void OnModeChanged(Storyboard.eMode_t mode);
        public abstract void OnPartClicked(eStoryboardPart_t part);
        public abstract void OnShotCreated();
        public abstract void OnPlaybackStory(Story story);
        public abstract void OnPlaybackSequence(Sequence sequence);
        public abstract void OnPlaybackSingleShot(ShotSpecification shot);
        public abstract void OnPreviewShot(ShotSpecification shot, [MarshalAs(UnmanagedType.U1)] bool looped);
        public abstract void OnTargetShot(ShotSpecification shot);
        public abstract void OnPlaybackStopped();
        public abstract void OnPlaybackResumed();
        /// <summary>
        /// Builds a new Storyboard wrapper on every read, passing this observer as the first
        /// argument along with the native storyboard pointer.
        /// </summary>
        protected unsafe Storyboard Storyboard_P
        {
            get
            {
                ST* pStoryboard = ((STO*)_pObserver)->Storyboard;
                Storyboard result = new Storyboard(this, pStoryboard);
                GC.KeepAlive(this);
                return result;
            }
        }
        #region Operators
        internal static unsafe STO* op_Implicit(StoryboardObserver other)
        {
            return (STO *) other._pObserver;
        }

        #endregion Operators

        public enum eStoryboardPart_t
        {
            PanelPlay,
            PanelPause,
            PanelResume,
            PanelStop,
            PanelLoopOn,
            PanelLoopOff,
            PanelClose,
            SequenceCreate,
            SequencePlay,
            SequencePause,
            SequenceResume,
            SequenceGoThere,
            SequenceSelect,
            SequenceClose,
            ShotCreate,
            ShotPlay,
            ShotPause,
            ShotResume,
            ShotGoThere,
            ShotSelect
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The disposing flag is ignored; both paths run DestroyObject.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.DestroyObject();
        }
    }
}
