// Stand-in thunks (Module1) for the AutoCam engine: the navigation bar, its toolbar and items; Win32 FreeLibrary.
internal unsafe partial class Module1
{
	internal static void NavigationBar_SetAutoCam(AutoCam.NavigationBar* b, AutoCam.CameraOperations* ops) => b->SetAutoCam(ops);
	internal static void NavigationBar_SetRenderer(AutoCam.NavigationBar* b, AutoCam.Renderer* renderer) => b->SetRenderer(renderer);
	internal static AutoCam.Toolbar* NavigationBar_GetToolbar(AutoCam.NavigationBar* b) => b->GetToolbar();
	internal static void NavigationBar_SetLocation(AutoCam.NavigationBar* b, AutoCam.NavigationBar.Location location, AutoCam.Vector2* offset) => b->SetLocation(location, offset);
	internal static AutoCam.NavigationBar.Location NavigationBar_GetLocation(AutoCam.NavigationBar* b) => b->GetLocation();
	internal static AutoCam.Vector2* NavigationBar_GetLocationOffset(AutoCam.NavigationBar* b) => b->GetLocationOffset();
	internal static bool NavigationBar_IsVisible(AutoCam.NavigationBar* b) => b->IsVisible();
	internal static void NavigationBar_SetVisible(AutoCam.NavigationBar* b, bool value) => b->SetVisible(value);
	internal static bool NavigationBar_IsMouseInBounds(AutoCam.NavigationBar* b) => b->IsMouseInBounds();
	internal static bool NavigationBar_IsMouseInRegion(AutoCam.NavigationBar* b) => b->IsMouseInRegion();
	internal static bool NavigationBar_IsMouseDownOnItem(AutoCam.NavigationBar* b) => b->IsMouseDownOnItem();
	internal static bool NavigationBar_AddObserver(AutoCam.NavigationBar* b, AutoCam.NavigationBarObserver* o) => b->AddObserver(o);
	internal static void NavigationBar_RemoveObserver(AutoCam.NavigationBar* b, AutoCam.NavigationBarObserver* o) => b->RemoveObserver(o);
	internal static bool NavigationBar_IsItemHidden(AutoCam.NavigationBar* b, int tag) => b->IsItemHidden(tag);
	internal static AutoCam.NavigationBar* NavigationBarObserver_GetOwner(AutoCam.NavigationBarObserver* o) => o->owner;

	internal static AutoCam.ToolbarItem.List* Toolbar_GetItems(AutoCam.Toolbar* t) => &t->items;
	internal static ulong ToolbarItemList_Count(AutoCam.ToolbarItem.List* l) => l->Count();
	internal static AutoCam.ToolbarItem* ToolbarItemList_GetAt(AutoCam.ToolbarItem.List* l, ulong index) => l->GetAt(index);
	internal static int ToolbarItem_GetTag(AutoCam.ToolbarItem* i) => i->tag;
	internal static AutoCam.ToolbarItem.Icon* ToolbarItem_GetIcon(AutoCam.ToolbarItem* i) => i->GetIcon();
	internal static std.NativeCharBuffer* ToolbarItem_GetToolTip(AutoCam.ToolbarItem* i) => i->GetToolTip();
	internal static uint Icon_GetTextureId(AutoCam.ToolbarItem.Icon* icon) => icon->textureId;

	// ToolbarItem
	internal static void ToolbarItem_SetSize(AutoCam.ToolbarItem* i, int width, int height) { i->width = width; i->height = height; }
	internal static int ToolbarItem_GetWidth(AutoCam.ToolbarItem* i) => i->width;
	internal static int ToolbarItem_GetHeight(AutoCam.ToolbarItem* i) => i->height;
	internal static void ToolbarItem_SetFlyoutIconSize(AutoCam.ToolbarItem* i, int size) => i->flyoutIconSize = size;
	internal static int ToolbarItem_GetFlyoutIconSize(AutoCam.ToolbarItem* i) => i->flyoutIconSize;
	internal static void ToolbarItem_SetEnabled(AutoCam.ToolbarItem* i, bool value) => i->enabled = value;
	internal static bool ToolbarItem_GetEnabled(AutoCam.ToolbarItem* i) => i->enabled;
	internal static void ToolbarItem_SetSelected(AutoCam.ToolbarItem* i, bool value) => i->selected = value;
	internal static bool ToolbarItem_GetSelected(AutoCam.ToolbarItem* i) => i->selected;
	internal static void ToolbarItem_SetExcluded(AutoCam.ToolbarItem* i, bool value) => i->excluded = value;
	internal static bool ToolbarItem_GetExcluded(AutoCam.ToolbarItem* i) => i->excluded;
	internal static void ToolbarItem_SetHidden(AutoCam.ToolbarItem* i, bool value) => i->hidden = value;
	internal static bool ToolbarItem_GetHidden(AutoCam.ToolbarItem* i) => i->hidden;
	internal static void ToolbarItem_SetType(AutoCam.ToolbarItem* i, AutoCam.ToolbarItem.Type type) => i->type = type;
	internal static AutoCam.ToolbarItem.Type ToolbarItem_GetType(AutoCam.ToolbarItem* i) => i->type;
	internal static void ToolbarItem_SetState(AutoCam.ToolbarItem* i, AutoCam.ToolbarItem.State state) => i->state = state;
	internal static AutoCam.ToolbarItem.State ToolbarItem_GetState(AutoCam.ToolbarItem* i) => i->state;
	internal static void ToolbarItem_SetTag(AutoCam.ToolbarItem* i, int tag) => i->tag = tag;
	internal static AutoCam.ToolbarItem.List* ToolbarItem_GetFlyoutItems(AutoCam.ToolbarItem* i) => i->GetFlyoutItems();
	internal static bool ToolbarItem_HasFlyoutItems(AutoCam.ToolbarItem* i) => !i->flyoutItems.IsEmpty();
	internal static void ToolbarItem_Destruct(AutoCam.ToolbarItem* i) => i->Destruct();

	// ToolbarItem.List
	internal static void ToolbarItemList_Destruct(AutoCam.ToolbarItem.List* l) => l->Destruct();
	internal static void ToolbarItemList_Append(AutoCam.ToolbarItem.List* l, AutoCam.ToolbarItem* item) => l->Append(item);
	internal static bool ToolbarItemList_IsEmpty(AutoCam.ToolbarItem.List* l) => l->IsEmpty();
	internal static void ToolbarItemList_InsertAt(AutoCam.ToolbarItem.List* l, ulong index, AutoCam.ToolbarItem* item) => l->InsertAt(index, item);
	internal static void ToolbarItemList_RemoveAt(AutoCam.ToolbarItem.List* l, ulong index) => l->RemoveAt(index);
	internal static void ToolbarItemList_RemoveAll(AutoCam.ToolbarItem.List* l) => l->RemoveAll();

	// Toolbar
	internal static void Toolbar_SetAutoCam(AutoCam.Toolbar* t, AutoCam.CameraOperations* ops) => t->SetAutoCam(ops);
	internal static void Toolbar_SetRenderer(AutoCam.Toolbar* t, AutoCam.Renderer* renderer) => t->SetRenderer(renderer);
	internal static void Toolbar_SetViewportSize(AutoCam.Toolbar* t, int width, int height) => t->SetViewportSize(width, height);
	internal static AutoCam.Toolbar.Position Toolbar_GetPosition(AutoCam.Toolbar* t) => t->position;
	internal static void Toolbar_SetPosition(AutoCam.Toolbar* t, AutoCam.Toolbar.Position position) => t->position = position;
	internal static AutoCam.Toolbar.Orientation Toolbar_GetOrientation(AutoCam.Toolbar* t) => t->orientation;
	internal static void Toolbar_SetOrientation(AutoCam.Toolbar* t, AutoCam.Toolbar.Orientation orientation) => t->orientation = orientation;
	internal static void Toolbar_SetCornerOffset(AutoCam.Toolbar* t, AutoCam.Vector2* offset) => t->cornerOffset = *offset;
	internal static AutoCam.Vector2* Toolbar_GetCornerOffset(AutoCam.Toolbar* t) => &t->cornerOffset;
	internal static void Toolbar_SetEdgeOffset(AutoCam.Toolbar* t, AutoCam.Vector2* offset) => t->edgeOffset = *offset;
	internal static AutoCam.Vector2* Toolbar_GetEdgeOffset(AutoCam.Toolbar* t) => &t->edgeOffset;
	internal static void Toolbar_SetInactiveOpacity(AutoCam.Toolbar* t, float opacity) => t->inactiveOpacity = opacity;
	internal static float Toolbar_GetInactiveOpacity(AutoCam.Toolbar* t) => t->inactiveOpacity;
	internal static void Toolbar_SetActiveOpacity(AutoCam.Toolbar* t, float opacity) => t->activeOpacity = opacity;
	internal static float Toolbar_GetActiveOpacity(AutoCam.Toolbar* t) => t->activeOpacity;
	internal static void Toolbar_SetBorderWidth(AutoCam.Toolbar* t, int width) => t->borderWidth = width;
	internal static int Toolbar_GetBorderWidth(AutoCam.Toolbar* t) => t->borderWidth;
	internal static void Toolbar_SetPadding(AutoCam.Toolbar* t, int padding) => t->padding = padding;
	internal static int Toolbar_GetPadding(AutoCam.Toolbar* t) => t->padding;
	internal static void Toolbar_SetVisible(AutoCam.Toolbar* t, bool value) => t->visible = value;
	internal static bool Toolbar_GetVisible(AutoCam.Toolbar* t) => t->visible;

	// Win32: no resource library is ever loaded.
	internal static int FreeLibrary(HINSTANCE__* module) => 1;
}
