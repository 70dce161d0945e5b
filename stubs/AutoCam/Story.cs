// Stand-in for the AutoCam engine (native C++, not to be had): ShowMotion content.
using System.Runtime.InteropServices;

namespace AutoCam
{
	// A story: its sequences (owned), then its name.
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	public unsafe struct Story
	{
		private std.PointerVector _sequences;
		private std.NativeCharBuffer _name;

		public Story* Construct()
		{
			fixed (Story* self = &this)
			{
				self->_name.Assign("Story");
				return self;
			}
		}

		public void Destruct()
		{
			for (ulong i = 0; i < _sequences.Count; i++)
			{
				Sequence.Delete((Sequence*)_sequences[i]);
			}
			_sequences.Free();
			_name.Free();
		}

		public ulong SequenceCount => _sequences.Count;
		public bool IsEmpty => _sequences.IsEmpty;
		public Sequence* GetSequence(uint index) => (Sequence*)_sequences[index];
		public Sequence* GetFirstSequence() => GetSequence(0);
		public std.NativeCharBuffer* GetName() { fixed (std.NativeCharBuffer* name = &_name) return name; }

		public ulong AddSequence(Sequence* sequence) => InsertSequence((uint)_sequences.Count, sequence);

		public ulong InsertSequence(uint index, Sequence* sequence)
		{
			_sequences.Insert(index, sequence);
			Renumber();
			return _sequences.Count;
		}

		// Hands the sequence back (null if it is not in the story).
		public Sequence* RemoveSequence(Sequence* sequence)
		{
			if (!_sequences.Remove(sequence))
			{
				return null;
			}
			sequence->SetName("Sequence");
			Renumber();
			return sequence;
		}

		public bool DeleteSequence(Sequence* sequence)
		{
			if (RemoveSequence(sequence) == null)
			{
				return false;
			}
			Sequence.Delete(sequence);
			return true;
		}

		// Moves toMove before "before" (to the end if before is not in the story).
		public void MoveSequence(Sequence* toMove, Sequence* before)
		{
			if (_sequences.Remove(toMove))
			{
				long index = _sequences.IndexOf(before);
				_sequences.Insert(index < 0 ? _sequences.Count : (ulong)index, toMove);
				Renumber();
			}
		}

		internal bool Contains(Sequence* sequence) => _sequences.IndexOf(sequence) >= 0;

		// The sequence that holds shot, or null.
		internal Sequence* SequenceOf(ShotSpecification* shot)
		{
			for (ulong i = 0; i < _sequences.Count; i++)
			{
				if (((Sequence*)_sequences[i])->IndexOf(shot) >= 0)
				{
					return (Sequence*)_sequences[i];
				}
			}
			return null;
		}

		// The first shot of the first sequence (after "after", if given) that has one, or null.
		internal ShotSpecification* FirstShot(Sequence* after = null)
		{
			for (ulong i = (ulong)(_sequences.IndexOf(after) + 1); i < _sequences.Count; i++)
			{
				if (!((Sequence*)_sequences[i])->IsEmpty)
				{
					return ((Sequence*)_sequences[i])->GetFirstShot();
				}
			}
			return null;
		}

		internal static void Delete(Story* story)
		{
			story->Destruct();
			Module1.delete(story, 56ul);
		}

		private void Renumber()
		{
			for (ulong i = 0; i < _sequences.Count; i++)
			{
				((Sequence*)_sequences[i])->SetName("Sequence " + (i + 1));
			}
		}
	}

	// A sequence: its shots (owned), then its name.
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	public unsafe struct Sequence
	{
		private std.PointerVector _shots;
		private std.NativeCharBuffer _name;

		public Sequence* Construct()
		{
			fixed (Sequence* self = &this)
			{
				self->_name.Assign("Sequence");
				return self;
			}
		}

		public void Destruct()
		{
			for (ulong i = 0; i < _shots.Count; i++)
			{
				ShotSpecification.Delete((ShotSpecification*)_shots[i]);
			}
			_shots.Free();
			_name.Free();
		}

		public ulong ShotCount => _shots.Count;
		public bool IsEmpty => _shots.IsEmpty;
		public ShotSpecification* GetShot(uint index) => (ShotSpecification*)_shots[index];
		public ShotSpecification* GetFirstShot() => GetShot(0);
		public std.NativeCharBuffer* GetName() { fixed (std.NativeCharBuffer* name = &_name) return name; }

		public ulong AddShot(ShotSpecification* shot) => InsertShot((uint)_shots.Count, shot);

		public ulong InsertShot(uint index, ShotSpecification* shot)
		{
			_shots.Insert(index, shot);
			Renumber();
			return _shots.Count;
		}

		// Hands the shot back (null if it is not in the sequence).
		public ShotSpecification* RemoveShot(ShotSpecification* shot)
		{
			if (!_shots.Remove(shot))
			{
				return null;
			}
			shot->Name->Assign("Shot");
			Renumber();
			return shot;
		}

		public bool DeleteShot(ShotSpecification* shot)
		{
			if (RemoveShot(shot) == null)
			{
				return false;
			}
			ShotSpecification.Delete(shot);
			return true;
		}

		// Moves toMove before "before" (to the end if before is not in the sequence).
		public void MoveShot(ShotSpecification* toMove, ShotSpecification* before)
		{
			if (_shots.Remove(toMove))
			{
				long index = _shots.IndexOf(before);
				_shots.Insert(index < 0 ? _shots.Count : (ulong)index, toMove);
				Renumber();
			}
		}

		internal long IndexOf(ShotSpecification* shot) => _shots.IndexOf(shot);

		internal void SetName(string name) => _name.Assign(name);

		internal static void Delete(Sequence* sequence)
		{
			sequence->Destruct();
			Module1.delete(sequence, 56ul);
		}

		private void Renumber()
		{
			for (ulong i = 0; i < _shots.Count; i++)
			{
				((ShotSpecification*)_shots[i])->Name->Assign("Shot " + (i + 1));
			}
		}
	}

	public enum ShotType { TrackLeft, TrackRight, ZoomIn, ZoomOut, CraneUp, CraneDown, Look, Orbit, PanZoom, Still, Recorded }

	public enum TransitionType { FadeFromBlack, FadeFromWhite, CutToShot }

	// Where the shot's camera lies in its move.
	public enum TargetCamPos { Start, Middle, End }

	// A shot: its camera, its parameters, its name, its recorded walk (owned) and its thumbnail.
	[StructLayout(LayoutKind.Sequential, Size = 320)]
	public unsafe partial struct ShotSpecification
	{
		internal CameraParameters camera;
		public double Duration;
		public double TransitionDuration;
		public double InOutDistance;
		public double LeftRightAngle;
		public double LeftRightDistance;
		public double UpDownAngle;
		public double UpDownDistance;
		public ShotType ShotType;
		public TransitionType TransitionType;
		public TargetCamPos CameraPosition;
		public bool LookAtCenterOfInterest;
		private std.NativeCharBuffer _name;
		public RecordedElement.List RecordedElements;
		internal DynamicIcon2D* thumbnail;

		[StructLayout(LayoutKind.Sequential, Size = 192)]
		public struct RecordedElement
		{
			internal CameraParameters camera;
			internal double elapsedTime;

			[StructLayout(LayoutKind.Sequential, Size = 24)]
			public struct List
			{
				internal std.PointerVector items;

				public ulong Count => items.Count;
				public RecordedElement* Item(ulong index) => (RecordedElement*)items[index];
			}
		}

		public ShotSpecification* Construct()
		{
			fixed (ShotSpecification* self = &this)
			{
				self->camera.Construct();
				self->_name.Assign("Shot");
				self->SetDefaults();
				return self;
			}
		}

		public ShotSpecification* Construct(CameraParameters* cameraParams)
		{
			ShotSpecification* self = Construct();
			self->camera = *cameraParams;
			return self;
		}

		public void Dispose()
		{
			ClearRecordedElements();
			RecordedElements.items.Free();
			_name.Free();
			if (thumbnail != null)
			{
				Module1.delete(thumbnail, (ulong)sizeof(DynamicIcon2D));
				thumbnail = null;
			}
		}

		// The parameters of a new shot; the camera and the walk stay.
		internal void SetDefaults()
		{
			Duration = 3.0;
			TransitionDuration = 1.0;
			InOutDistance = LeftRightAngle = LeftRightDistance = UpDownAngle = UpDownDistance = 0.0;
			ShotType = ShotType.Still;
			TransitionType = TransitionType.CutToShot;
			CameraPosition = TargetCamPos.Start;
			LookAtCenterOfInterest = false;
		}

		public CameraParameters* GetCameraParameters() { fixed (CameraParameters* camera = &this.camera) return camera; }
		public void SetCameraParameters(CameraParameters* camera) => this.camera = *camera;
		public std.NativeCharBuffer* Name { get { fixed (std.NativeCharBuffer* name = &_name) return name; } }

		// Puts the shot's camera on the host, as the start of a shot.
		public bool BeginShot(CameraOperations* ops)
		{
			ops->BeginShot();
			ops->SetCamera(GetCameraParameters());
			return true;
		}

		public void AddRecordedElement(CameraParameters* camera, double elapsedTime)
		{
			RecordedElement* element = (RecordedElement*)Module1.@new(192ul);
			element->camera = *camera;
			element->elapsedTime = elapsedTime;
			RecordedElements.items.Add(element);
		}

		// Adds a copy of element.
		public void AddRecordedElement(RecordedElement* element)
		{
			AddRecordedElement(&element->camera, element->elapsedTime);
		}

		public void ClearRecordedElements()
		{
			for (ulong i = 0; i < RecordedElements.Count; i++)
			{
				Module1.delete(RecordedElements.Item(i), 192ul);
			}
			RecordedElements.items.Clear();
		}

		internal DynamicIcon2D* Thumbnail()
		{
			if (thumbnail == null)
			{
				thumbnail = (DynamicIcon2D*)Module1.@new((ulong)sizeof(DynamicIcon2D));
			}
			return thumbnail;
		}

		internal static void Delete(ShotSpecification* shot)
		{
			shot->Dispose();
			Module1.delete(shot, 320ul);
		}
	}
}
