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
	internal static void dam(AutoCam.ToolbarItem* i, int width, int height) { i->width = width; i->height = height; }
	internal static int dan(AutoCam.ToolbarItem* i) => i->width;
	internal static int dao(AutoCam.ToolbarItem* i) => i->height;
	internal static void dar(AutoCam.ToolbarItem* i, int size) => i->flyoutIconSize = size;
	internal static int das(AutoCam.ToolbarItem* i) => i->flyoutIconSize;
	internal static void dat(AutoCam.ToolbarItem* i, bool value) => i->enabled = value;
	internal static bool dau(AutoCam.ToolbarItem* i) => i->enabled;
	internal static void dav(AutoCam.ToolbarItem* i, bool value) => i->selected = value;
	internal static bool daw(AutoCam.ToolbarItem* i) => i->selected;
	internal static void dax(AutoCam.ToolbarItem* i, bool value) => i->excluded = value;
	internal static bool day(AutoCam.ToolbarItem* i) => i->excluded;
	internal static void daz(AutoCam.ToolbarItem* i, bool value) => i->hidden = value;
	internal static bool dba(AutoCam.ToolbarItem* i) => i->hidden;
	internal static void dbb(AutoCam.ToolbarItem* i, AutoCam.ToolbarItem.Type type) => i->type = type;
	internal static AutoCam.ToolbarItem.Type dbc(AutoCam.ToolbarItem* i) => i->type;
	internal static void dbd(AutoCam.ToolbarItem* i, AutoCam.ToolbarItem.State state) => i->state = state;
	internal static AutoCam.ToolbarItem.State dbe(AutoCam.ToolbarItem* i) => i->state;
	internal static void dbf(AutoCam.ToolbarItem* i, int tag) => i->tag = tag;
	internal static int dbg(AutoCam.ToolbarItem* i) => i->tag;
	internal static std.NativeCharBuffer* dbi(AutoCam.ToolbarItem* i) => i->GetToolTip();
	internal static AutoCam.ToolbarItem.List* dbk(AutoCam.ToolbarItem* i) => i->GetFlyoutItems();
	internal static bool dbl(AutoCam.ToolbarItem* i) => !i->flyoutItems.IsEmpty();
	internal static void dce(AutoCam.ToolbarItem* i) => i->Destruct();

	// ToolbarItem.List
	internal static void dcf(AutoCam.ToolbarItem.List* l) => l->Destruct();
	internal static void dde(AutoCam.ToolbarItem.List* l, AutoCam.ToolbarItem* item) => l->Append(item);
	internal static ulong ddf(AutoCam.ToolbarItem.List* l) => l->Count();
	internal static AutoCam.ToolbarItem* ddg(AutoCam.ToolbarItem.List* l, ulong index) => l->GetAt(index);
	internal static bool ddh(AutoCam.ToolbarItem.List* l) => l->IsEmpty();
	internal static void ddi(AutoCam.ToolbarItem.List* l, ulong index, AutoCam.ToolbarItem* item) => l->InsertAt(index, item);
	internal static void ddj(AutoCam.ToolbarItem.List* l, ulong index) => l->RemoveAt(index);
	internal static void ddk(AutoCam.ToolbarItem.List* l) => l->RemoveAll();

	// Toolbar
	internal static void dgt(AutoCam.Toolbar* t, AutoCam.CameraOperations* ops) => t->SetAutoCam(ops);
	internal static void dgu(AutoCam.Toolbar* t, AutoCam.Renderer* renderer) => t->SetRenderer(renderer);
	internal static void ddm(AutoCam.Toolbar* t, int width, int height) => t->SetViewportSize(width, height);
	internal static AutoCam.Toolbar.Position dbp(AutoCam.Toolbar* t) => t->position;
	internal static void ddn(AutoCam.Toolbar* t, AutoCam.Toolbar.Position position) => t->position = position;
	internal static AutoCam.Toolbar.Orientation dbq(AutoCam.Toolbar* t) => t->orientation;
	internal static void ddo(AutoCam.Toolbar* t, AutoCam.Toolbar.Orientation orientation) => t->orientation = orientation;
	internal static void dbr(AutoCam.Toolbar* t, AutoCam.Vector2* offset) => t->cornerOffset = *offset;
	internal static AutoCam.Vector2* dbs(AutoCam.Toolbar* t) => &t->cornerOffset;
	internal static void dbt(AutoCam.Toolbar* t, AutoCam.Vector2* offset) => t->edgeOffset = *offset;
	internal static AutoCam.Vector2* dbu(AutoCam.Toolbar* t) => &t->edgeOffset;
	internal static void dbv(AutoCam.Toolbar* t, float opacity) => t->inactiveOpacity = opacity;
	internal static float dbw(AutoCam.Toolbar* t) => t->inactiveOpacity;
	internal static void dbx(AutoCam.Toolbar* t, float opacity) => t->activeOpacity = opacity;
	internal static float dby(AutoCam.Toolbar* t) => t->activeOpacity;
	internal static void dbz(AutoCam.Toolbar* t, int width) => t->borderWidth = width;
	internal static int dca(AutoCam.Toolbar* t) => t->borderWidth;
	internal static void dcb(AutoCam.Toolbar* t, int padding) => t->padding = padding;
	internal static int dcc(AutoCam.Toolbar* t) => t->padding;
	internal static AutoCam.ToolbarItem.List* dcd(AutoCam.Toolbar* t) => &t->items;
	internal static void ddp(AutoCam.Toolbar* t, bool value) => t->visible = value;
	internal static bool ddq(AutoCam.Toolbar* t) => t->visible;

	// Win32: no resource library is ever loaded.
	internal static int FreeLibrary(HINSTANCE__* module) => 1;
}
