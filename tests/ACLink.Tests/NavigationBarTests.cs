/*
 * Tests the navigation bar wrapper inside a TestHost, which supplies the mouse position, the
 * button state and an 800x600 viewport. The tests check the default item tags and flyout lists,
 * tooltips and texture ids, and which observer callbacks fire and when. They also cover
 * hit-testing of the mouse against the shown items, round trips of toolbar and item settings, and
 * list editing. A last test shows string overrides from ACResource in the tooltips until the
 * resource is disposed.
 */
using System.Collections.Generic;
using AutoCamLink;
using Xunit;
using Item = AutoCamLink.NavigationBar.eNavBarItems_t;

namespace ACLink.Tests
{
	public unsafe class NavigationBarTests
	{
		/// <summary>
		/// Logs only the populated and position-changed callbacks as strings; the other callbacks
		/// do nothing or return false or 0.
		/// </summary>
		private sealed class Recorder : NavigationBarObserver
		{
			internal readonly List<string> Calls = new List<string>();
			public override void OnItemsPopulated() => Calls.Add("populated");
			public override void OnPositionChanged(bool dragged) => Calls.Add("moved " + dragged);
			public override void OnButtonClicked(Item tag) { }
			public override bool OnButtonFlyoutPressed(ref Item tag, int x, int y) => false;
			public override bool OnCustomizationPressed(int x, int y) => false;
			public override bool OnButtonContextMenu(ref Item tag, int x, int y) => false;
			public override int OnMoreControlsPressed(int x, int y) => 0;
		}

		/// <summary>
		/// Gives each item's Tag in list order.
		/// </summary>
		private static List<int> Tags(ToolbarItem.List list)
		{
			var tags = new List<int>();
			for (int i = 0; i < list.Count; i++)
			{
				tags.Add(list.GetAt(i).Tag);
			}
			return tags;
		}

		[Fact]
		public void HoldsTheNavigationItemsWithTheirTexturesAndTooltips()
		{
			using (var host = new TestHost())
			{
				var bar = host.Manager.NavigationBar_P;
				var items = bar.Toolbar_P.Items;
				Assert.Equal(new[] { (int)Item.Close, (int)Item.FullNavigationWheel, (int)Item.Pan, (int)Item.Zoom, (int)Item.Orbit, (int)Item.ShowMotion, (int)Item.Customize }, Tags(items));
				// Index 3 is Zoom, and its flyout holds four entries with Zoom first. Pan, at
				// index 2, has no flyout.
				var zoom = items.GetAt(3);
				Assert.True(zoom.HasFlyoutItems);
				Assert.Equal(new[] { (int)Item.Zoom, (int)Item.ZoomWindow, (int)Item.ZoomFitAll, (int)Item.ZoomSelected }, Tags(zoom.FlyoutItems));
				Assert.Equal("Constrained Orbit", items.GetAt(4).FlyoutItems.GetAt(1).ToolTip);
				Assert.False(items.GetAt(2).HasFlyoutItems);

				Assert.Equal("Pan", bar.GetItemToolTip(Item.Pan));
				Assert.NotEqual(bar.GetItemTextureId(Item.Pan), bar.GetItemTextureId(Item.Orbit));
				Assert.True(bar.GetItemTextureId(Item.Orbit) >= 0);
				// Select is not on the bar, so its texture id is -1. ZoomWindow exists only as a
				// flyout entry, and its tooltip comes back null.
				Assert.Equal(-1, bar.GetItemTextureId(Item.Select));
				Assert.Null(bar.GetItemToolTip(Item.ZoomWindow));
			}
		}

		[Fact]
		public void MovesAlongAViewportEdgeTellingItsObservers()
		{
			using (var host = new TestHost())
			using (var observer = new Recorder())
			{
				var bar = host.Manager.NavigationBar_P;
				// Adding returns true and sends the populated callback at once, before any move.
				Assert.True(bar.AddObserver(observer));
				Assert.Equal(new[] { "populated" }, observer.Calls);
				Assert.Equal(NavigationBar.eLocation_t.LinkedToViewCube, bar.Location);

				// Moving to the bottom edge turns the toolbar into a horizontal bottom-edge strip.
				// It also sends one position callback, with dragged false.
				bar.SetLocation(NavigationBar.eLocation_t.BottomViewportEdge, new AutoCam.Vector2 { x = 10, y = 20 });
				Assert.Equal(NavigationBar.eLocation_t.BottomViewportEdge, bar.Location);
				Assert.Equal(10.0, bar.LocationOffset.x);
				Assert.Equal(20.0, bar.LocationOffset.op_Implicit()->y);
				Assert.Equal(Toolbar.ePosition_t.BottomEdge, bar.Toolbar_P.Position);
				Assert.Equal(Toolbar.eOrientation_t.Horizontal, bar.Toolbar_P.Orientation);
				Assert.Equal(new[] { "populated", "moved False" }, observer.Calls);

				// The observer answers IsItemHidden from the bar's own items, so hiding Pan (index
				// 2) shows up there at once. After removal it answers false, and the later move
				// adds no third call.
				Assert.False(observer.IsItemHidden((int)Item.Pan));
				bar.Toolbar_P.Items.GetAt(2).Hidden = true;
				Assert.True(observer.IsItemHidden((int)Item.Pan));

				bar.RemoveObserver(observer);
				bar.SetLocation(NavigationBar.eLocation_t.LeftViewportEdge, new AutoCam.Vector2());
				Assert.Equal(2, observer.Calls.Count);
				Assert.False(observer.IsItemHidden((int)Item.Pan));
			}
		}

		[Fact]
		public void AnObserverDisposedWhileAddedLeavesTheBar()
		{
			using (var host = new TestHost())
			{
				var bar = host.Manager.NavigationBar_P;
				var gone = new Recorder();
				var kept = new Recorder();
				bar.AddObserver(gone);
				bar.AddObserver(kept);
				// Disposing an added observer takes it off the bar, so the later move reaches only
				// the kept one.
				gone.Dispose();
				bar.SetLocation(NavigationBar.eLocation_t.TopViewportEdge, new AutoCam.Vector2());
				Assert.Equal(new[] { "populated", "moved False" }, kept.Calls);
				kept.Dispose();
			}
		}

		// Linked to the ViewCube in an 800x600 viewport: 7 items of 28 and a border of 1,
		// so the bar covers x 770..799, y 0..197, its items y 1..196.
		[Fact]
		public void HitTestsTheMouseAgainstTheShownItems()
		{
			using (var host = new TestHost())
			{
				var bar = host.Manager.NavigationBar_P;
				// y 50 falls in the second item (y 29..56). The bounds test needs no button, but
				// MouseDownOnItem also needs the left button down.
				host.MouseX = 785;
				host.MouseY = 50;
				Assert.True(bar.MouseInBounds);
				Assert.False(bar.MouseDownOnItem);
				host.IsLeftMouseDown = true;
				Assert.True(bar.MouseDownOnItem);

				host.MouseY = 197; // on the border below the last item
				Assert.True(bar.MouseInBounds);
				Assert.False(bar.MouseDownOnItem);

				// With six items shown, the items end at y 168, so y 180 leaves the bounds. It
				// still counts as in the region, as does x 760, left of x 770. x 700 is outside
				// both.
				bar.Toolbar_P.Items.GetAt(6).Hidden = true; // the bar shrinks by one item
				host.MouseY = 180;
				Assert.False(bar.MouseInBounds);
				Assert.True(bar.MouseInRegion);

				host.MouseX = 760;
				host.MouseY = 50;
				Assert.False(bar.MouseInBounds);
				Assert.True(bar.MouseInRegion);
				host.MouseX = 700;
				Assert.False(bar.MouseInRegion);

				host.MouseX = 785;
				// A hidden bar reports the mouse neither in its bounds nor in its region.
				bar.Visible = false;
				Assert.False(bar.Visible);
				Assert.False(bar.MouseInBounds);
				Assert.False(bar.MouseInRegion);
			}
		}

		[Fact]
		public void ToolbarAndItemSettingsRoundTrip()
		{
			using (var host = new TestHost())
			{
				var toolbar = host.Manager.NavigationBar_P.Toolbar_P;
				// Each toolbar setting must read back as written.
				toolbar.Position = Toolbar.ePosition_t.TopLeftCorner;
				toolbar.Orientation = Toolbar.eOrientation_t.Horizontal;
				toolbar.CornerOffset = new AutoCam.Vector2 { x = 3, y = 4 };
				toolbar.EdgeOffset = new AutoCam.Vector2 { x = 5, y = 6 };
				toolbar.InactiveOpacity = 0.25f;
				toolbar.ActiveOpacity = 0.75f;
				toolbar.BorderWidth = 2;
				toolbar.Padding = 3;
				Assert.Equal(Toolbar.ePosition_t.TopLeftCorner, toolbar.Position);
				Assert.Equal(Toolbar.eOrientation_t.Horizontal, toolbar.Orientation);
				Assert.Equal(4.0, toolbar.CornerOffset.op_Implicit()->y);
				Assert.Equal(5.0, toolbar.EdgeOffset.x);
				Assert.Equal(0.25f, toolbar.InactiveOpacity);
				Assert.Equal(0.75f, toolbar.ActiveOpacity);
				Assert.Equal(2, toolbar.BorderWidth);
				Assert.Equal(3, toolbar.Padding);

				var item = toolbar.Items.GetAt(1);
				item.SetSize(22, 24);
				item.FlyoutIconSize = 8;
				item.Enabled = false;
				item.Selected = true;
				item.Excluded = true;
				item.Type = ToolbarItem.eType_t.FlyoutButton;
				item.State = ToolbarItem.eState_t.MouseDown;
				item.Tag = (int)Item.MiniFullNavigationWheel;
				// A second GetAt(1) sees every change, so both wrappers refer to the same native
				// item.
				var again = toolbar.Items.GetAt(1);
				Assert.Equal(22, again.Width);
				Assert.Equal(24, again.Height);
				Assert.Equal(8, again.FlyoutIconSize);
				Assert.False(again.Enabled);
				Assert.True(again.Selected);
				Assert.True(again.Excluded);
				Assert.Equal(ToolbarItem.eType_t.FlyoutButton, again.Type);
				Assert.Equal(ToolbarItem.eState_t.MouseDown, again.State);
				Assert.Equal((int)Item.MiniFullNavigationWheel, again.Tag);
			}
		}

		[Fact]
		public void ListsInsertAtTheFrontRemoveTheLastAndRemoveAll()
		{
			using (var host = new TestHost())
			{
				var zoom = host.Manager.NavigationBar_P.Toolbar_P.Items.GetAt(3);
				var flyout = zoom.FlyoutItems;
				// The removed item stays usable and can be inserted again, here at the front.
				var last = flyout.GetAt(3);
				flyout.RemoveAt(3);
				flyout.InsertAt(0, last);
				Assert.Equal(new[] { (int)Item.ZoomSelected, (int)Item.Zoom, (int)Item.ZoomWindow, (int)Item.ZoomFitAll }, Tags(zoom.FlyoutItems));

				// Index 3 now holds ZoomFitAll. After the append, ZoomSelected is in the list
				// twice, at 0 and 3.
				zoom.FlyoutItems.RemoveAt(3);
				Assert.Equal(new[] { (int)Item.ZoomSelected, (int)Item.Zoom, (int)Item.ZoomWindow }, Tags(zoom.FlyoutItems));
				zoom.FlyoutItems.Append(last);
				Assert.Equal((int)Item.ZoomSelected, zoom.FlyoutItems.GetAt(3).Tag);

				// RemoveAll leaves the list empty, and HasFlyoutItems follows it.
				zoom.FlyoutItems.RemoveAll();
				Assert.True(zoom.FlyoutItems.IsEmpty);
				Assert.Equal(0, zoom.FlyoutItems.Count);
				Assert.False(zoom.HasFlyoutItems);
			}
		}

		[Fact]
		public void ResourceOverridesShowInTheTooltipsUntilDisposed()
		{
			using (var host = new TestHost())
			{
				// GetInstance returns one shared instance. Setting the same string twice keeps the
				// later value.
				var resource = ACResource.GetInstance();
				Assert.Same(resource, ACResource.GetInstance());
				var bar = host.Manager.NavigationBar_P;
				resource.SetManagedString(eStringID_t.ShowMotion, "Motion");
				resource.SetManagedString(eStringID_t.ShowMotion, "Later");
				Assert.Equal("Later", bar.GetItemToolTip(Item.ShowMotion));

				// The tooltip is that of the item under the host's mouse (items 28 high from y 1).
				host.MouseX = 785;
				// y 150 lies in the sixth item (y 141..168), ShowMotion, and y 70 in the third
				// (57..84), Pan.
				host.MouseY = 150; // ShowMotion
				Assert.Equal("Later", host.Manager.GetTooltip());
				resource.SetManagedString(eStringID_t.Pan, "Slide");
				host.MouseY = 70; // Pan
				Assert.Equal("Slide", host.Manager.GetTooltip());
				// Off the bar the manager's tooltip is the empty string.
				host.MouseX = 700; // off the bar
				Assert.Equal("", host.Manager.GetTooltip());

				// Disposing the resource drops the overrides, so the default texts come back. With
				// the mouse back over Pan, the tooltip is "Pan" again.
				resource.Dispose();
				Assert.Equal("ShowMotion", bar.GetItemToolTip(Item.ShowMotion));
				host.MouseX = 785;
				Assert.Equal("Pan", host.Manager.GetTooltip());
			}
		}
	}
}
