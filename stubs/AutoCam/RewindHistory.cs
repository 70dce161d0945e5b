// Stand-in for the AutoCam engine (native C++, not to be had): the rewind history.
using System;
using System.Runtime.InteropServices;

namespace AutoCam
{
	// Copies of the cameras given, the current index, the open record and the timeline.
	// Observers are NativeRewindHistoryObserver peers, told through their static methods.
	[StructLayout(LayoutKind.Sequential, Size = 416)]
	public unsafe struct RewindHistory
	{
		private CameraOperations* ops;
		private Renderer* renderer;
		private std.PointerVector elements;
		private std.PointerVector observers;
		private int current;
		private bool recording;
		private bool timelineOpen;
		private int openIndex;
		private Vector2 anchor;
		private double weight;
		private int viewportWidth, viewportHeight;
		public float ThumbnailSize;
		public float ThumbnailGapSize;

		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		public RewindHistory* Construct()
		{
			current = -1;
			ThumbnailSize = 80;
			ThumbnailGapSize = 10;
			fixed (RewindHistory* self = &this) return self;
		}

		public void Destruct()
		{
			ClearElements();
			elements.Free();
			for (ulong i = 0; i < observers.Count; i++)
			{
				Observer(i)->History = null;
			}
			observers.Free();
		}

		public void SetAutoCam(CameraOperations* ops) => this.ops = ops;
		public void SetRenderer(Renderer* renderer) => this.renderer = renderer;
		public void SetViewportSize(int width, int height) { viewportWidth = width; viewportHeight = height; }
		public void Draw(CameraParameters* camera) { }
		public void UpdateThumbnails() { }

		public int ElementCount => (int)elements.Count;
		public bool IsTimelineOpen => timelineOpen;
		public bool IsTimelineEmpty => elements.IsEmpty;
		public int GetCurrentElementIndex() => current;

		private CameraParameters* Element(int index) => (CameraParameters*)elements[(ulong)index];
		private RewindHistoryObserver* Observer(ulong i) => (RewindHistoryObserver*)observers[i];

		public bool AddObserver(RewindHistoryObserver* observer)
		{
			if (observers.IndexOf(observer) >= 0)
			{
				return false;
			}
			observers.Add(observer);
			fixed (RewindHistory* self = &this) observer->History = self;
			return true;
		}

		public void RemoveObserver(RewindHistoryObserver* observer)
		{
			if (observers.Remove(observer))
			{
				observer->History = null;
			}
		}

		// Appends a copy of camera and makes it the current element.
		public int AddHistoryElement(CameraParameters* camera, void* thumbnail)
		{
			Insert(ElementCount, camera);
			SetCurrent(ElementCount - 1);
			return ElementCount;
		}

		private void Insert(int index, CameraParameters* camera)
		{
			CameraParameters* copy = (CameraParameters*)Module1.@new((ulong)sizeof(CameraParameters));
			*copy = *camera;
			elements.Insert((ulong)index, copy);
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.ElementAdded(Observer(i), index, copy);
			}
		}

		private void Update(int index, CameraParameters* camera)
		{
			*Element(index) = *camera;
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.ElementUpdated(Observer(i), index, Element(index));
			}
		}

		private void SetCurrent(int index)
		{
			current = index;
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.CurrentIndexChanged(Observer(i), index);
			}
		}

		// Removes the count most recent elements.
		public int RemoveHistoryElements(int count)
		{
			for (; count > 0 && !elements.IsEmpty; count--)
			{
				int index = ElementCount - 1;
				for (ulong i = 0; i < observers.Count; i++)
				{
					NativeRewindHistoryObserver.ElementWillBeRemoved(Observer(i), index);
				}
				Module1.delete(elements.RemoveAt((ulong)index), (ulong)sizeof(CameraParameters));
			}
			if (current >= ElementCount)
			{
				SetCurrent(ElementCount - 1);
				recording &= current >= 0;
			}
			return ElementCount;
		}

		public void ClearHistory()
		{
			ClearElements();
			current = -1;
			recording = false;
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.HistoryCleared(Observer(i));
			}
		}

		private void ClearElements()
		{
			for (ulong i = 0; i < elements.Count; i++)
			{
				Module1.delete(elements[i], (ulong)sizeof(CameraParameters));
			}
			elements.Clear();
		}

		public bool GetElementCamera(int index, CameraParameters* camera)
		{
			if (index < 0 || index >= ElementCount)
			{
				return false;
			}
			*camera = *Element(index);
			return true;
		}

		// Makes the element at index current and puts its camera on the host.
		public bool SetCurrentElementIndex(int index)
		{
			if (index < 0 || index >= ElementCount || index == current)
			{
				return false;
			}
			if (ops != null)
			{
				ops->SetCamera(Element(index));
			}
			SetCurrent(index);
			return true;
		}

		public bool ShiftBackOneElement() => SetCurrentElementIndex(current - 1);

		// A record opens with a new current element; the calls below answer false while none is open.
		public bool BeginElementRecord(CameraParameters* camera)
		{
			AddHistoryElement(camera, null);
			return recording = true;
		}

		// Inserts the new element before the current one; it becomes the current (recorded) element.
		public bool AddElementSubrecord(CameraParameters* camera)
		{
			if (recording)
			{
				Insert(Math.Max(current, 0), camera);
			}
			return recording;
		}

		public bool UpdateLastElement(CameraParameters* camera)
		{
			if (recording)
			{
				Update(ElementCount - 1, camera);
			}
			return recording;
		}

		public bool UpdateCurrentElement(CameraParameters* camera)
		{
			if (recording)
			{
				Update(current, camera);
			}
			return recording;
		}

		// Gives the recorded element its final camera and closes the record.
		public bool EndElementRecord(CameraParameters* camera)
		{
			bool wasRecording = UpdateCurrentElement(camera);
			recording = false;
			return wasRecording;
		}

		// Halfway between the previous and the current element.
		public bool GetTransitionCamera(CameraParameters* camera) => Between(camera, 0.5);

		// Between the previous and the current element, at the weight of the last timeline slide.
		public bool GetInterpolatedCamera(CameraParameters* camera) => Between(camera, weight);

		private bool Between(CameraParameters* camera, double t)
		{
			if (current < 1)
			{
				return false;
			}
			CameraParameters* a = Element(current - 1);
			CameraParameters* b = Element(current);
			*camera = *b;
			Mix(&camera->eye, &a->eye, &b->eye, t);
			Mix(&camera->target, &a->target, &b->target, t);
			Mix(&camera->up, &a->up, &b->up, t);
			camera->horizontalFOV = a->horizontalFOV + (b->horizontalFOV - a->horizontalFOV) * t;
			camera->verticalFOV = a->verticalFOV + (b->verticalFOV - a->verticalFOV) * t;
			return true;
		}

		private static void Mix(Vector3* result, Vector3* a, Vector3* b, double t)
		{
			result->x = a->x + (b->x - a->x) * t;
			result->y = a->y + (b->y - a->y) * t;
			result->z = a->z + (b->z - a->z) * t;
		}

		// The current element's thumbnail sits under the point where the timeline opens,
		// the others beside it, one ThumbnailSize + ThumbnailGapSize apart along x.
		public void OpenTimeline(Vector2* location, CameraParameters* camera)
		{
			timelineOpen = true;
			openIndex = current;
			anchor = *location;
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.TimelineOpened(Observer(i));
			}
		}

		// Makes the element under the point current; weight is how far into its slot the point lies.
		public void SlideTimeline(Vector2* location)
		{
			if (!timelineOpen || elements.IsEmpty)
			{
				return;
			}
			double position = openIndex + (location->x - anchor.x) / (ThumbnailSize + ThumbnailGapSize) + 0.5;
			int index = (int)Math.Max(0, Math.Min(Math.Floor(position), ElementCount - 1));
			weight = Math.Max(0, Math.Min(position - index, 1));
			SetCurrentElementIndex(index);
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.TimelineSlide(Observer(i), index, weight);
			}
		}

		public void CloseTimeline(Vector2* location)
		{
			timelineOpen = false;
			for (ulong i = 0; i < observers.Count; i++)
			{
				NativeRewindHistoryObserver.TimelineClosed(Observer(i));
			}
		}
	}

	// Its history is set by RewindHistory.AddObserver and cleared by RemoveObserver.
	public unsafe struct RewindHistoryObserver
	{
		public RewindHistory* History;
	}
}
