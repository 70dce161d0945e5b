// Stand-in for the C++ standard library (std::vector, std::wstring, their allocators)
// that the managed wrappers were compiled against. Only what the project calls.
global using NativeCharBuffer = std.NativeCharBuffer;

using System;
using System.Runtime.InteropServices;

namespace std
{
	// std::wstring: a native, zero-terminated wide string.
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	public unsafe struct NativeCharBuffer
	{
		private char* _chars;
		private ulong _size;

		public struct _Bxty { }

		public char* c_str()
		{
			if (_chars == null)
			{
				Assign("");
			}
			return _chars;
		}

		public void Assign(string text)
		{
			Free();
			_size = (ulong)text.Length;
			_chars = (char*)Module1.@new((_size + 1) * 2);
			for (int i = 0; i < text.Length; i++)
			{
				_chars[i] = text[i];
			}
		}

		public override string ToString() => new string(c_str());

		public void Free()
		{
			if (_chars != null)
			{
				Module1.delete(_chars, (_size + 1) * 2);
				_chars = null;
			}
		}
	}

	public struct NativeByteBuffer
	{
		public struct _Bxty { }
	}

	// std::vector<T*>: first, last and end of storage.
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	public unsafe struct PointerVector
	{
		private void** _first;
		private void** _last;
		private void** _end;

		public ulong Count => _first == null ? 0 : (ulong)(_last - _first);

		public bool IsEmpty => Count == 0;

		/// <summary>
		/// In this stub an index past the end gives null, whereas std::vector's operator[] has
		/// undefined behaviour there and at() throws std::out_of_range.
		/// </summary>
		public void* this[ulong index] => index < Count ? _first[index] : null;

		public long IndexOf(void* item)
		{
			for (ulong i = 0; i < Count; i++)
			{
				if (_first[i] == item)
				{
					return (long)i;
				}
			}
			return -1;
		}

		public ulong Insert(ulong index, void* item)
		{
			ulong count = Count;
			if (_last == _end)
			{
				ulong capacity = count == 0 ? 4 : count * 2;
				void** grown = (void**)Module1.@new(capacity * 8);
				if (count > 0)
				{
					Module1.memmove(grown, _first, count * 8);
					Module1.delete(_first, (ulong)(_end - _first) * 8);
				}
				_first = grown;
				_last = grown + count;
				_end = grown + capacity;
			}
			// In this stub a position past the end is moved to the end, whereas
			// std::vector::insert requires a position within the vector.
			if (index > count)
			{
				index = count;
			}
			Module1.memmove(_first + index + 1, _first + index, (count - index) * 8);
			_first[index] = item;
			_last++;
			return Count;
		}

		public ulong Add(void* item) => Insert(Count, item);

		public void* RemoveAt(ulong index)
		{
			// In this stub an index past the end gives null, whereas std::vector::erase requires a
			// valid position.
			if (index >= Count)
			{
				return null;
			}
			void* item = _first[index];
			Module1.memmove(_first + index, _first + index + 1, (Count - index - 1) * 8);
			_last--;
			return item;
		}

		public bool Remove(void* item)
		{
			long index = IndexOf(item);
			return index >= 0 && RemoveAt((ulong)index) != null;
		}

		public void Clear()
		{
			_last = _first;
		}

		public void Free()
		{
			if (_first != null)
			{
				Module1.delete(_first, (ulong)(_end - _first) * 8);
			}
			_first = _last = _end = null;
		}
	}

	public struct StdAllocatorBa { }
	public struct StdAllocatorBb { }
	public struct StdAllocatorBd { }
	public struct StdAllocatorBe { }
	public struct StdAllocatorBj { }
	public struct StdAllocatorEp { }
	public struct StdAllocatorEr { }
	public struct StdCharAllocator { }
	public struct StdByteAllocator { }
	public struct StdRecordArray { }
	public struct StdBufferEs { }
	public struct Vector2Allocator { }
	public struct Vector3Allocator { }
	public struct FaceAllocator { }
	public struct ObjectAllocator { }
	public struct MaterialAllocator { }
	public struct IntAllocator { }
	// std::vector<T> of the model loader's values: first, last and end of storage.
	public unsafe struct Vector2List { public void* First, Last, End; }
	public unsafe struct Vector3List { public void* First, Last, End; }
	public unsafe struct FaceList { public void* First, Last, End; }
	public unsafe struct ObjectList { public void* First, Last, End; }
	public unsafe struct MaterialList { public void* First, Last, End; }
	public unsafe struct IntList { public void* First, Last, End; }
}
