// Stand-in for the AutoCam engine (native C++, not to be had): the navigation bar and toolbar.
using System;
using System.Runtime.InteropServices;
using NavBarItem = AutoCamLink.NavigationBar.eNavBarItems_t;
using StringID = AutoCamLink.eStringID_t;

namespace AutoCam
{
	public unsafe struct NavigationBar
	{
		internal Toolbar* toolbar;
		internal CameraOperations* ops;
		internal Renderer* renderer;
		internal Location location;
		internal Vector2 offset;
		internal std.PointerVector observers;
		internal std.NativeCharBuffer tooltip;

		private NavigationBar* Self
		{
			get { fixed (NavigationBar* self = &this) return self; }
		}

		// Set up by the ViewManager: Construct, SetAutoCam, SetRenderer; Destruct frees what it owns.
		// The toolbar holds the navigation items, top to bottom, linked to the ViewCube.
		public NavigationBar* Construct()
		{
			toolbar = ((Toolbar*)Module1.@new((ulong)sizeof(Toolbar)))->Construct();
			ToolbarItem.List* items = &toolbar->items;
			items->Append(toolbar->NewItem(NavBarItem.Close, ToolbarItem.Type.CloseButton, StringID.Close));
			items->Append(toolbar->NewItem(NavBarItem.FullNavigationWheel, ToolbarItem.Type.PushButton, StringID.FullNavigationWheel));
			items->Append(toolbar->NewItem(NavBarItem.Pan, ToolbarItem.Type.PushButton, StringID.Pan));
			ToolbarItem* zoom = toolbar->NewItem(NavBarItem.Zoom, ToolbarItem.Type.SplitButton, StringID.Zoom);
			zoom->flyoutItems.Append(toolbar->NewItem(NavBarItem.Zoom, ToolbarItem.Type.PushButton, StringID.Zoom));
			zoom->flyoutItems.Append(toolbar->NewItem(NavBarItem.ZoomWindow, ToolbarItem.Type.PushButton, StringID.ZoomWindow));
			zoom->flyoutItems.Append(toolbar->NewItem(NavBarItem.ZoomFitAll, ToolbarItem.Type.PushButton, StringID.ZoomFitAll));
			zoom->flyoutItems.Append(toolbar->NewItem(NavBarItem.ZoomSelected, ToolbarItem.Type.PushButton, StringID.ZoomSelected));
			items->Append(zoom);
			ToolbarItem* orbit = toolbar->NewItem(NavBarItem.Orbit, ToolbarItem.Type.SplitButton, StringID.Orbit);
			orbit->flyoutItems.Append(toolbar->NewItem(NavBarItem.Orbit, ToolbarItem.Type.PushButton, StringID.Orbit));
			orbit->flyoutItems.Append(toolbar->NewItem(NavBarItem.OrbitConstrained, ToolbarItem.Type.PushButton, StringID.OrbitConstrained));
			items->Append(orbit);
			items->Append(toolbar->NewItem(NavBarItem.ShowMotion, ToolbarItem.Type.PushButton, StringID.ShowMotion));
			items->Append(toolbar->NewItem(NavBarItem.Customize, ToolbarItem.Type.CustomizeButton, StringID.Customize));
			toolbar->position = Toolbar.Position.RightEdge;
			return Self;
		}

		public void Destruct()
		{
			for (ulong i = 0; i < observers.Count; i++)
			{
				((NavigationBarObserver*)observers[i])->owner = null;
			}
			observers.Free();
			tooltip.Free();
			toolbar->Destruct();
			Module1.delete(toolbar, (ulong)sizeof(Toolbar));
		}

		public void SetAutoCam(CameraOperations* ops) { this.ops = ops; toolbar->SetAutoCam(ops); }
		public void SetRenderer(Renderer* renderer) { this.renderer = renderer; toolbar->SetRenderer(renderer); }
		public Toolbar* GetToolbar() => toolbar;

		// The tooltip of the shown item under the host's mouse, else an empty string.
		public std.NativeCharBuffer* GetTooltip()
		{
			ToolbarItem* over = renderer == null ? null : toolbar->ItemAt(renderer->Callbacks.MouseX, renderer->Callbacks.MouseY);
			fixed (std.NativeCharBuffer* text = &tooltip)
			{
				text->Assign(over == null ? "" : Strings.Get(over->stringId));
				return text;
			}
		}

		// Linked to the ViewCube, the bar runs down the right edge; otherwise along the edge it is put on.
		public void SetLocation(Location location, Vector2* offset)
		{
			this.location = location;
			this.offset = *offset;
			toolbar->position = location == Location.LinkedToViewCube ? Toolbar.Position.RightEdge : (Toolbar.Position)(location - 1);
			toolbar->orientation = location == Location.TopViewportEdge || location == Location.BottomViewportEdge ? Toolbar.Orientation.Horizontal : Toolbar.Orientation.Vertical;
			toolbar->edgeOffset = *offset;
			for (ulong i = 0; i < observers.Count; i++)
			{
				NavBarObserverNative.OnPositionChanged((NavBarObserverNative*)observers[i], false);
			}
		}

		public Location GetLocation() => location;
		public Vector2* GetLocationOffset() { fixed (Vector2* p = &offset) return p; }
		public bool IsVisible() => toolbar->visible;
		public void SetVisible(bool value) => toolbar->visible = value;

		// Hit tests of the host's mouse position: the bar, the bar with a margin of one item around it, an item under a pressed left button.
		public bool IsMouseInBounds() => renderer != null && toolbar->Contains(renderer->Callbacks.MouseX, renderer->Callbacks.MouseY, 0);
		public bool IsMouseInRegion() => renderer != null && toolbar->Contains(renderer->Callbacks.MouseX, renderer->Callbacks.MouseY, AutoCamLink.NavigationBar.COMMON_ITEM_WIDTH);
		public bool IsMouseDownOnItem() => renderer != null && renderer->Callbacks.IsLeftMouseDown && toolbar->ItemAt(renderer->Callbacks.MouseX, renderer->Callbacks.MouseY) != null;

		public bool IsItemHidden(int tag)
		{
			ToolbarItem* item = toolbar->items.Find(tag);
			return item != null && item->hidden;
		}

		// A new observer is told that the items are there.
		public bool AddObserver(NavigationBarObserver* observer)
		{
			if (observers.IndexOf(observer) >= 0)
			{
				return false;
			}
			observers.Add(observer);
			observer->owner = Self;
			NavBarObserverNative.OnItemsPopulated((NavBarObserverNative*)observer);
			return true;
		}

		public void RemoveObserver(NavigationBarObserver* observer)
		{
			if (observers.Remove(observer))
			{
				observer->owner = null;
			}
		}

		public enum Location { LinkedToViewCube, LeftViewportEdge, TopViewportEdge, RightViewportEdge, BottomViewportEdge }
	}

	public unsafe struct NavigationBarObserver
	{
		internal NavigationBar* owner;
	}

	public unsafe struct Toolbar
	{
		internal ToolbarItem.List items;
		internal std.PointerVector created;
		internal CameraOperations* ops;
		internal Renderer* renderer;
		internal int viewportWidth, viewportHeight, borderWidth, padding;
		internal Position position;
		internal Orientation orientation;
		internal Vector2 cornerOffset, edgeOffset;
		internal bool visible;
		internal float inactiveOpacity, activeOpacity;

		public Toolbar* Construct()
		{
			visible = true;
			borderWidth = 1;
			inactiveOpacity = 0.5f;
			activeOpacity = 1f;
			fixed (Toolbar* self = &this) return self;
		}

		// Frees every item it made (wherever the host moved them), then its list.
		public void Destruct()
		{
			for (ulong i = 0; i < created.Count; i++)
			{
				((ToolbarItem*)created[i])->Destruct();
				Module1.delete(created[i], (ulong)sizeof(ToolbarItem));
			}
			created.Free();
			items.Destruct();
		}

		// An enabled item of the common size whose icon is the texture of its tag (ACResource's texture table).
		internal ToolbarItem* NewItem(NavBarItem tag, ToolbarItem.Type type, StringID stringId)
		{
			var item = (ToolbarItem*)Module1.@new((ulong)sizeof(ToolbarItem));
			item->width = AutoCamLink.NavigationBar.COMMON_ITEM_WIDTH;
			item->height = AutoCamLink.NavigationBar.COMMON_ITEM_HEIGHT;
			item->tag = (int)tag;
			item->type = type;
			item->state = ToolbarItem.State.Enabled;
			item->enabled = true;
			item->stringId = stringId;
			item->icon.textureId = (uint)Array.IndexOf(Enum.GetValues(typeof(NavBarItem)), tag);
			created.Add(item);
			return item;
		}

		public void SetAutoCam(CameraOperations* ops) => this.ops = ops;
		public void SetRenderer(Renderer* renderer) => this.renderer = renderer;

		// The rectangle of the shown items end to end along the orientation, put at the position
		// (counted from the right or bottom for those edges and corners) with the edge or corner offset.
		internal void GetBounds(out int left, out int top, out int width, out int height)
		{
			bool vertical = orientation == Orientation.Vertical;
			int length = 2 * borderWidth, thickness = 0;
			for (ulong i = 0; i < items.Count(); i++)
			{
				ToolbarItem* item = items.GetAt(i);
				if (!item->hidden)
				{
					length += (vertical ? item->height : item->width) + padding;
					thickness = Math.Max(thickness, vertical ? item->width : item->height);
				}
			}
			thickness += 2 * borderWidth;
			width = vertical ? thickness : length;
			height = vertical ? length : thickness;
			Vector2 offset = position <= Position.BottomEdge ? edgeOffset : cornerOffset;
			bool fromRight = position == Position.RightEdge || position == Position.TopRightCorner || position == Position.BottomRightCorner;
			bool fromBottom = position == Position.BottomEdge || position == Position.BottomRightCorner || position == Position.BottomLeftCorner;
			left = fromRight ? viewportWidth - width - (int)offset.x : (int)offset.x;
			top = fromBottom ? viewportHeight - height - (int)offset.y : (int)offset.y;
		}

		// Whether the visible toolbar, grown by margin on each side, holds (x, y) of the renderer's viewport.
		internal bool Contains(int x, int y, int margin)
		{
			if (!visible)
			{
				return false;
			}
			SetViewportSize(renderer->Callbacks.ViewportWidth, renderer->Callbacks.ViewportHeight);
			GetBounds(out int left, out int top, out int width, out int height);
			return x >= left - margin && y >= top - margin && x < left + width + margin && y < top + height + margin;
		}

		// The shown item at (x, y), else null.
		internal ToolbarItem* ItemAt(int x, int y)
		{
			if (!Contains(x, y, 0))
			{
				return null;
			}
			GetBounds(out int left, out int top, out _, out _);
			bool vertical = orientation == Orientation.Vertical;
			int at = (vertical ? y - top : x - left) - borderWidth;
			for (ulong i = 0; i < items.Count(); i++)
			{
				ToolbarItem* item = items.GetAt(i);
				if (!item->hidden)
				{
					int size = vertical ? item->height : item->width;
					if (at >= 0 && at < size)
					{
						return item;
					}
					at -= size + padding;
				}
			}
			return null;
		}

		public void SetViewportSize(int width, int height) { viewportWidth = width; viewportHeight = height; }

		public enum Position { LeftEdge, TopEdge, RightEdge, BottomEdge, TopLeftCorner, TopRightCorner, BottomRightCorner, BottomLeftCorner }
		public enum Orientation { Vertical, Horizontal }
	}

	// A toolbar button: its size, flags, state, tag, the id of its tooltip, its icon and its flyout.
	[StructLayout(LayoutKind.Sequential, Size = 280)]
	public unsafe struct ToolbarItem
	{
		internal int width, height, flyoutIconSize, tag;
		internal bool enabled, selected, excluded, hidden;
		internal Type type;
		internal State state;
		internal StringID stringId;
		internal Icon icon;
		internal List flyoutItems;
		internal std.NativeCharBuffer toolTip;

		public void Destruct()
		{
			flyoutItems.Destruct();
			toolTip.Free();
		}

		// The tooltip from the engine's string lookup.
		public std.NativeCharBuffer* GetToolTip()
		{
			fixed (std.NativeCharBuffer* text = &toolTip)
			{
				text->Assign(Strings.Get(stringId));
				return text;
			}
		}

		public Icon* GetIcon() { fixed (Icon* p = &icon) return p; }
		public List* GetFlyoutItems() { fixed (List* p = &flyoutItems) return p; }

		public struct Icon
		{
			internal uint textureId;
		}

		public enum Type { PushButton, SplitButton, FlyoutButton, CloseButton, CustomizeButton, GripHandle, MoreButton, Separator }
		public enum State { Disabled, Enabled, Selected, MouseOver, MouseOverFlyout, MouseDown, MouseDownFlyout }

		// A list of items: a native vector of item pointers.
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		public struct List
		{
			internal std.PointerVector items;

			public ulong Count() => items.Count;
			public bool IsEmpty() => items.IsEmpty;
			public ToolbarItem* GetAt(ulong index) => (ToolbarItem*)items[index];
			public void Append(ToolbarItem* item) => items.Add(item);
			public void InsertAt(ulong index, ToolbarItem* item) => items.Insert(index, item);
			public void RemoveAt(ulong index) => items.RemoveAt(index);
			public void RemoveAll() => items.Clear();

			// The first item of the tag, else null.
			public ToolbarItem* Find(int tag)
			{
				for (ulong i = 0; i < items.Count; i++)
				{
					if (GetAt(i)->tag == tag)
					{
						return GetAt(i);
					}
				}
				return null;
			}

			// Frees the list (the toolbar that made the items frees them).
			public void Destruct() => items.Free();
		}
	}

	// The engine's string lookup: the host's override (ACResource.SetManagedString), else the default text.
	internal static class Strings
	{
		private static readonly string[] defaults =
		{
			"Close", "Customize", "Full Navigation Wheel", "Pan", "Zoom", "Zoom Window", "Zoom Extents",
			"Zoom Selected", "Orbit", "Constrained Orbit", "ShowMotion",
		};

		internal static string Get(StringID id) => AutoCamLink.ACResource.GetOverriddenString(id) ?? defaults[(int)id];
	}
}
