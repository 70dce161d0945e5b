// Stand-in for the AutoCam engine (native C++, not to be had): the ShowMotion storyboard.
using System.Diagnostics;

namespace AutoCam
{
	// Holds the current story (owned), the observers, the shot editor and the playback state.
	public unsafe struct Storyboard
	{
		private CameraOperations* _ops;
		private Renderer* _renderer;
		private Story* _story;
		private std.PointerVector _observers;
		private ShotEditor* _editor;
		private ShotSpecification* _editedShot;
		private ShotSpecification* _currentShot;
		private ShotSpecification* _menuShot;
		private Story* _playedStory;
		private Sequence* _playedSequence;
		private long _shotBegan, _pausedAt;
		private std.NativeCharBuffer _tooltip;
		private Mode _mode;
		private bool _visible, _playing, _paused, _previewing, _looped, _recording;
		private int _x, _y, _width, _height;

		private Storyboard* Self
		{
			get { fixed (Storyboard* self = &this) return self; }
		}

		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public Storyboard* Construct()
		{
			ResetToEmptyStory();
			return Self;
		}

		public void Destruct()
		{
			for (ulong i = 0; i < _observers.Count; i++)
			{
				((StoryboardObserver*)_observers[i])->Storyboard = null;
			}
			if (_editor != null)
			{
				_editor->storyboard = null;
			}
			_observers.Free();
			_tooltip.Free();
			Story.Delete(_story);
		}

		public void SetAutoCam(CameraOperations* ops) { _ops = ops; }
		public void SetRenderer(Renderer* renderer) { _renderer = renderer; }
		internal CameraOperations* GetAutoCam() => _ops;

		public enum Mode { Authoring, Presentation }

		// User interface
		public void SetViewportSize(int width, int height) { _width = width; _height = height; }
		public void SetPosition(int x, int y) { _x = x; _y = y; }
		public std.NativeCharBuffer* GetTooltip() { fixed (std.NativeCharBuffer* tooltip = &_tooltip) return tooltip; }
		public ShotSpecification* GetShotForOpenMenu() => _menuShot;
		public bool IsVisible => _visible;
		public Mode GetMode() => _mode;

		public void SetVisible(bool visible)
		{
			if (visible != _visible)
			{
				_visible = visible;
				for (ulong i = 0; i < _observers.Count; i++)
				{
					if (visible)
					{
						StoryboardObserverNative.OnOpened((StoryboardObserver*)_observers[i], _mode);
					}
					else
					{
						StoryboardObserverNative.OnClosed((StoryboardObserver*)_observers[i]);
					}
				}
			}
		}

		public void SetMode(Mode mode)
		{
			if (mode != _mode)
			{
				_mode = mode;
				for (ulong i = 0; i < _observers.Count; i++)
				{
					StoryboardObserverNative.OnModeChanged((StoryboardObserver*)_observers[i], mode);
				}
			}
		}

		// Whether the mouse lies in the panel: from its position to the viewport's far corner.
		public bool IsMouseInRegion()
		{
			AutoCamLink.IAutoCamCallbacks view = _renderer->Callbacks;
			return _visible && view.MouseX >= _x && view.MouseY >= _y && view.MouseX < _width && view.MouseY < _height;
		}

		// Story and shot management
		public Story* GetStory() => _story;

		public void SetStory(Story* story)
		{
			if (story != _story)
			{
				CloseShotEditor();
				StopPlayback();
				if (_story != null)
				{
					Story.Delete(_story);
				}
				_story = story;
			}
		}

		public void ResetToEmptyStory()
		{
			SetStory(((Story*)Module1.@new(56ul))->Construct());
		}

		// A new shot with the host's current camera, added to sequence.
		public ShotSpecification* CreateShot(Sequence* sequence)
		{
			ShotSpecification* shot = ((ShotSpecification*)Module1.@new(320ul))->Construct();
			_ops->GetCamera(shot->GetCameraParameters());
			sequence->AddShot(shot);
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnShotCreated((StoryboardObserver*)_observers[i]);
			}
			return shot;
		}

		public bool ResetShotToDefaults(ShotSpecification* shot)
		{
			shot->SetDefaults();
			return true;
		}

		public Sequence* GetSequenceForShot(ShotSpecification* shot) => _story->SequenceOf(shot);

		public void DeleteShot(ShotSpecification* shot)
		{
			Sequence* sequence = _story->SequenceOf(shot);
			if (sequence != null)
			{
				if (shot == _editedShot)
				{
					CloseShotEditor();
				}
				if (shot == _currentShot)
				{
					StopPlayback();
				}
				sequence->DeleteShot(shot);
			}
		}

		// Moves shot before "before", which may lie in another sequence.
		public void MoveShot(ShotSpecification* shot, ShotSpecification* before)
		{
			Sequence* from = _story->SequenceOf(shot);
			Sequence* to = _story->SequenceOf(before);
			if (from == null || to == null)
			{
				return;
			}
			if (from == to)
			{
				from->MoveShot(shot, before);
			}
			else
			{
				from->RemoveShot(shot);
				to->InsertShot((uint)to->IndexOf(before), shot);
			}
		}

		public void MoveSequence(Sequence* sequence, Sequence* before) => _story->MoveSequence(sequence, before);

		// Thumbnails: an icon per shot, nothing drawn.
		public DynamicIcon2D* GetThumbnail(ShotSpecification* shot) => shot->Thumbnail();
		public void RefreshThumbnail(Sequence* sequence, ShotSpecification* shot) => shot->Thumbnail();

		// Playback: asking whether it goes on first catches up with the time that has passed.
		public bool IsPlayingBack
		{
			get { CatchUp(); return _playing; }
		}

		public bool IsPreviewing
		{
			get { CatchUp(); return _previewing; }
		}

		public bool PlaybackStory(Story* story)
		{
			ShotSpecification* shot = story->FirstShot();
			if (shot == null)
			{
				return false;
			}
			bool played = Play(shot, false, story, null, false);
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnPlaybackStory((StoryboardObserver*)_observers[i], story);
			}
			return played;
		}

		public bool PlaybackSequence(Sequence* sequence)
		{
			if (sequence->IsEmpty)
			{
				return false;
			}
			bool played = Play(sequence->GetFirstShot(), false, null, sequence, false);
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnPlaybackSequence((StoryboardObserver*)_observers[i], sequence);
			}
			return played;
		}

		public bool PlaybackSingleShot(ShotSpecification* shot)
		{
			bool played = Play(shot, false, null, null, false);
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnPlaybackSingleShot((StoryboardObserver*)_observers[i], shot);
			}
			return played;
		}

		public bool PreviewShot(ShotSpecification* shot, bool looped)
		{
			bool played = Play(shot, true, null, null, looped);
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnPreviewShot((StoryboardObserver*)_observers[i], shot, looped);
			}
			return played;
		}

		// Ends each shot that has run for its Duration and begins the next, shot by shot;
		// after the last, playback stops. A looped preview begins its shot again.
		private void CatchUp()
		{
			while (_currentShot != null && !_paused)
			{
				long end = _shotBegan + (long)(_currentShot->Duration * Stopwatch.Frequency);
				if (Stopwatch.GetTimestamp() < end)
				{
					return;
				}
				if (_looped)
				{
					Play(_currentShot, true, null, null, true);
					return;
				}
				ShotSpecification* next = NextShot();
				if (next == null)
				{
					StopPlayback();
					return;
				}
				Play(next, _previewing, _playedStory, _playedSequence, false);
				_shotBegan = end;
			}
		}

		// The following shot of the same sequence; for a story, then the first shot of the next sequence that has one.
		private ShotSpecification* NextShot()
		{
			Sequence* sequence = _playedStory != null ? _playedStory->SequenceOf(_currentShot) : _playedSequence;
			if (sequence == null)
			{
				return null;
			}
			long index = sequence->IndexOf(_currentShot) + 1;
			if (index > 0 && (ulong)index < sequence->ShotCount)
			{
				return sequence->GetShot((uint)index);
			}
			return _playedStory != null ? _playedStory->FirstShot(sequence) : null;
		}

		// Ends the shot in play, if any, and begins shot, of a story or a sequence if given: its camera goes on the host.
		private bool Play(ShotSpecification* shot, bool preview, Story* story, Sequence* sequence, bool looped)
		{
			if (_currentShot != null)
			{
				_ops->EndShot();
			}
			if (_editor != null && preview != _previewing)
			{
				_editor->SetPreviewing(preview);
			}
			_currentShot = shot;
			_playing = !preview;
			_previewing = preview;
			_paused = false;
			_playedStory = story;
			_playedSequence = sequence;
			_looped = looped;
			_shotBegan = Stopwatch.GetTimestamp();
			return shot->BeginShot(_ops);
		}

		// Goes to the shot's camera at once.
		public bool TargetShot(ShotSpecification* shot)
		{
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnTargetShot((StoryboardObserver*)_observers[i], shot);
			}
			shot->BeginShot(_ops);
			_ops->EndShot();
			return true;
		}

		public bool TargetSequence(Sequence* sequence) => !sequence->IsEmpty && TargetShot(sequence->GetFirstShot());

		public bool StopPlayback()
		{
			if (_currentShot == null)
			{
				return false;
			}
			_ops->EndShot();
			if (_previewing && _editor != null)
			{
				_editor->SetPreviewing(false);
			}
			_currentShot = null;
			_playing = _paused = _previewing = false;
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnPlaybackStopped((StoryboardObserver*)_observers[i]);
			}
			return true;
		}

		public bool PausePlayback()
		{
			if (_currentShot == null || _paused)
			{
				return false;
			}
			_paused = true;
			_pausedAt = Stopwatch.GetTimestamp();
			return true;
		}

		public bool ResumePlayback()
		{
			if (!_paused)
			{
				return false;
			}
			_paused = false;
			_shotBegan += Stopwatch.GetTimestamp() - _pausedAt;
			for (ulong i = 0; i < _observers.Count; i++)
			{
				StoryboardObserverNative.OnPlaybackResumed((StoryboardObserver*)_observers[i]);
			}
			return true;
		}

		// The shot editor
		internal void SetEditor(ShotEditor* editor) { _editor = editor; }
		internal ShotEditor* GetEditor() => _editor;
		public ShotSpecification* GetShotInShotEditor() => _editedShot;

		// Shows the editor with shot loaded in it.
		public void EditShot(ShotSpecification* shot)
		{
			CancelRecordWalk();
			_editedShot = shot;
			if (_editor != null)
			{
				_editor->SetVisible(true);
				_editor->UpdateData(false);
			}
		}

		public void CloseShotEditor()
		{
			CancelRecordWalk();
			if (_editedShot != null && _editor != null)
			{
				_editor->SetVisible(false);
			}
			_editedShot = null;
		}

		// Walk recording: into the shot in the editor, if it is a recorded shot.
		public bool CanRecordWalk() => _editedShot != null && _editedShot->ShotType == ShotType.Recorded;
		public bool IsRecordingWalk => _recording;

		// Starts the walk again from the host's current camera.
		public bool BeginRecordWalk()
		{
			if (!CanRecordWalk())
			{
				return false;
			}
			CameraParameters camera;
			_ops->GetCamera(&camera);
			_editedShot->ClearRecordedElements();
			_editedShot->AddRecordedElement(&camera, 0.0);
			SetRecording(true);
			return true;
		}

		public bool CancelRecordWalk()
		{
			if (!_recording)
			{
				return false;
			}
			_editedShot->ClearRecordedElements();
			SetRecording(false);
			return true;
		}

		private void SetRecording(bool recording)
		{
			_recording = recording;
			if (_editor != null)
			{
				_editor->SetRecordingWalk(recording);
			}
		}

		// Observers
		public bool AddObserver(StoryboardObserver* observer)
		{
			if (_observers.IndexOf(observer) >= 0)
			{
				return false;
			}
			_observers.Add(observer);
			observer->Storyboard = Self;
			return true;
		}

		public void RemoveObserver(StoryboardObserver* observer)
		{
			if (_observers.Remove(observer))
			{
				observer->Storyboard = null;
			}
		}
	}

	// The AutoCam part of a storyboard observer's peer: the storyboard it observes.
	public unsafe struct StoryboardObserver
	{
		public Storyboard* Storyboard;
	}

	// The AutoCam part of a shot editor's peer: the storyboard it edits for; it works on the
	// storyboard's shot in the editor and calls the managed dialog through its peer.
	public unsafe struct ShotEditor
	{
		internal Storyboard* storyboard;

		private ShotEditor* Self
		{
			get { fixed (ShotEditor* self = &this) return self; }
		}

		public void SetStoryboard(Storyboard* board)
		{
			Detach();
			storyboard = board;
			board->SetEditor(Self);
		}

		// Lets go of the storyboard.
		internal void Detach()
		{
			if (storyboard != null && storyboard->GetEditor() == Self)
			{
				storyboard->SetEditor(null);
			}
			storyboard = null;
		}

		public ShotSpecification* GetShot() => storyboard->GetShotInShotEditor();
		public Sequence* GetSequence() => storyboard->GetSequenceForShot(GetShot());
		public DynamicIcon2D* GetThumbnail() => GetShot()->Thumbnail();
		public void PreviewShot(bool looped) => storyboard->PreviewShot(GetShot(), looped);

		// The host's current camera becomes the shot's.
		public void ResetCamera() => storyboard->GetAutoCam()->GetCamera(GetShot()->GetCameraParameters());

		public bool ResetParameters() => storyboard->ResetShotToDefaults(GetShot());
		public bool CanRecordWalk() => storyboard->CanRecordWalk();
		public void RecordWalk() => storyboard->BeginRecordWalk();
		public bool GetIsRecordingWalk() => storyboard->IsRecordingWalk;
		public void CancelRecordWalk() => storyboard->CancelRecordWalk();

		// The dialog's values go into the shot.
		public void SaveChanges() => UpdateData(true);

		internal bool SetVisible(bool visible) => ShotEditorNative.SetVisible(Self, visible);
		internal bool UpdateData(bool save) => ShotEditorNative.UpdateData(Self, save);
		internal void SetPreviewing(bool previewing) => ShotEditorNative.SetPreviewing(Self, previewing);
		internal void SetRecordingWalk(bool recording) => ShotEditorNative.SetRecordingWalk(Self, recording);
	}
}
