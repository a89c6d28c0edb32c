/*
 * Stand-in for Windows' user32.dll on X11 (not part of the program): the user32 functions that
 * ScreenSharp's NativeMethods calls, doing their work on the X display with Xlib. Built to
 * libuser32.so beside ScreenSharp.exe, where Mono finds it for DllImport("user32.dll").
 * Window handles are X window ids; the desktop window is the root window.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <pthread.h>
#include <poll.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

typedef int (*enum_proc)(uintptr_t hwnd, intptr_t lparam);

typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct {
    uint32_t cbSize; RECT rcWindow, rcClient; uint32_t dwStyle, dwExStyle, dwWindowStatus;
    uint32_t cxWindowBorders, cyWindowBorders; uint16_t atomWindowType, wCreatorVersion;
} WINDOWINFO;
typedef struct { int32_t length, flags, showCmd; int32_t minX, minY, maxX, maxY; RECT normal; } WINDOWPLACEMENT;

#define WS_MINIMIZE 0x20000000u
#define WS_VISIBLE  0x10000000u
#define WS_MAXIMIZE 0x01000000u
#define WM_HOTKEY   0x0312

typedef struct { uintptr_t hwnd; int id, vk, mods; KeyCode code; unsigned int mask; } hotkey_t;

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static hotkey_t *hotkeys;
static int hotkey_count;
static int x_error;
static int (*old_handler)(Display *, XErrorEvent *);

static int on_error(Display *d, XErrorEvent *e)
{
    if (d == dpy) { x_error = e->error_code; return 0; }
    return old_handler ? old_handler(d, e) : 0;
}

/* Runs a block of requests with errors of this connection caught instead of ending the process. */
static void begin(void) { pthread_mutex_lock(&lock); x_error = 0; old_handler = XSetErrorHandler(on_error); }
static int end(void) { XSync(dpy, False); XSetErrorHandler(old_handler); pthread_mutex_unlock(&lock); return x_error; }

static void *hotkey_thread(void *arg);
static pthread_t thread;
static volatile int stopping;

static void init(void)
{
    XInitThreads();
    dpy = XOpenDisplay(NULL);
    if (dpy) pthread_create(&thread, NULL, hotkey_thread, NULL);
}

/* Stops the hot key thread before the process's libraries are torn down. */
__attribute__((destructor)) static void stop(void)
{
    if (!dpy) return;
    stopping = 1;
    pthread_join(thread, NULL);
}

static int ready(void) { pthread_once(&once, init); return dpy != NULL; }

static Window root(void) { return DefaultRootWindow(dpy); }

/* The child of the root that holds w (w itself for a top-level window). */
static Window toplevel(Window w)
{
    Window r, parent, *kids;
    unsigned int n;
    while (w && w != root() && XQueryTree(dpy, w, &r, &parent, &kids, &n)) {
        if (kids) XFree(kids);
        if (parent == r) return w;
        w = parent;
    }
    return w;
}

static int get_rect(Window w, RECT *rect)
{
    XWindowAttributes a;
    Window child;
    int x, y;
    if (!XGetWindowAttributes(dpy, w, &a)) return 0;
    XTranslateCoordinates(dpy, w, root(), 0, 0, &x, &y, &child);
    rect->left = x; rect->top = y; rect->right = x + a.width; rect->bottom = y + a.height;
    return 1;
}

static int has_state(Window w, const char *name)
{
    Atom type, want = XInternAtom(dpy, name, False);
    int format, found = 0;
    unsigned long n, after, i;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, XInternAtom(dpy, "_NET_WM_STATE", False), 0, 64, False, XA_ATOM,
                           &type, &format, &n, &after, &data) == Success && data) {
        for (i = 0; i < n; i++) if (((Atom *)data)[i] == want) found = 1;
        XFree(data);
    }
    return found;
}

static int is_iconic(Window w)
{
    Atom type, wm_state = XInternAtom(dpy, "WM_STATE", False);
    int format, iconic = 0;
    unsigned long n, after;
    unsigned char *data = NULL;
    if (XGetWindowProperty(dpy, w, wm_state, 0, 2, False, wm_state, &type, &format, &n, &after,
                           &data) == Success && data) {
        if (n > 0 && ((long *)data)[0] == IconicState) iconic = 1;
        XFree(data);
    }
    return iconic || has_state(w, "_NET_WM_STATE_HIDDEN");
}

static int is_maximized(Window w)
{
    return has_state(w, "_NET_WM_STATE_MAXIMIZED_VERT") && has_state(w, "_NET_WM_STATE_MAXIMIZED_HORZ");
}

/* A window asks for no frame through _MOTIF_WM_HINTS (flags bit 1, decorations 0). */
static int is_borderless(Window w)
{
    Atom type, hints = XInternAtom(dpy, "_MOTIF_WM_HINTS", False);
    int format, none = 0;
    unsigned long n, after;
    unsigned char *data = NULL;
    XWindowAttributes a;
    if (XGetWindowAttributes(dpy, w, &a) && a.override_redirect) return 1;
    if (XGetWindowProperty(dpy, w, hints, 0, 5, False, AnyPropertyType, &type, &format, &n, &after,
                           &data) == Success && data) {
        if (n >= 3 && (((long *)data)[0] & 2) && ((long *)data)[2] == 0) none = 1;
        XFree(data);
    }
    return none;
}

static char *window_name(Window w)
{
    XTextProperty prop;
    char **list = NULL, *name = NULL;
    int count = 0;
    if (XGetWMName(dpy, w, &prop) && prop.value) {
        if (Xutf8TextPropertyToTextList(dpy, &prop, &list, &count) >= Success && count > 0 && list) {
            name = strdup(list[0]);
            XFreeStringList(list);
        }
        XFree(prop.value);
    }
    return name;
}

/* UTF-8 to UTF-16, at most max units including the terminating zero; returns the units written. */
static int to_utf16(const char *s, uint16_t *out, int max)
{
    int n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n < max - 1) {
        unsigned int c = *p++;
        if (c >= 0xF0) { c = ((c & 7) << 18) | ((p[0] & 63) << 12) | ((p[1] & 63) << 6) | (p[2] & 63); p += 3; }
        else if (c >= 0xE0) { c = ((c & 15) << 12) | ((p[0] & 63) << 6) | (p[1] & 63); p += 2; }
        else if (c >= 0xC0) { c = ((c & 31) << 6) | (p[0] & 63); p += 1; }
        if (c >= 0x10000) {
            if (n + 2 > max - 1) break;
            c -= 0x10000; out[n++] = 0xD800 | (c >> 10); out[n++] = 0xDC00 | (c & 0x3FF);
        } else out[n++] = (uint16_t)c;
    }
    if (max > 0) out[n] = 0;
    return n;
}

static int utf16_length(const char *s)
{
    int n = 0;
    const unsigned char *p = (const unsigned char *)s;
    for (; *p; p++) {
        if ((*p & 0xC0) != 0x80) n++;
        if (*p >= 0xF0) n++;
    }
    return n;
}

/* Collects the children of w, and with deep their descendants too, top first as user32 does
   (XQueryTree lists them bottom first). */
static void collect(Window w, int deep, Window **list, int *count)
{
    Window r, parent, *kids = NULL;
    unsigned int n, i;
    if (!XQueryTree(dpy, w, &r, &parent, &kids, &n)) return;
    for (i = n; i-- > 0;) {
        *list = realloc(*list, sizeof(Window) * (*count + 1));
        (*list)[(*count)++] = kids[i];
        if (deep) collect(kids[i], 1, list, count);
    }
    if (kids) XFree(kids);
}

static int enumerate(Window w, int deep, enum_proc proc, intptr_t lparam)
{
    Window *list = NULL;
    int count = 0, i;
    if (!ready()) return 0;
    begin();
    collect(w, deep, &list, &count);
    end();
    for (i = 0; i < count; i++)
        if (!proc(list[i], lparam)) break;
    free(list);
    return 1;
}

uintptr_t GetDesktopWindow(void) { return ready() ? root() : 0; }

uintptr_t GetForegroundWindow(void)
{
    Window focus = 0, top;
    int revert;
    if (!ready()) return 0;
    begin();
    XGetInputFocus(dpy, &focus, &revert);
    top = (focus == None || focus == PointerRoot) ? root() : toplevel(focus);
    end();
    return top;
}

int SetForegroundWindow(uintptr_t hwnd)
{
    if (!ready()) return 0;
    begin();
    XRaiseWindow(dpy, toplevel(hwnd));
    XSetInputFocus(dpy, hwnd, RevertToParent, CurrentTime);
    return end() == 0;
}

uintptr_t FindWindowW(const uint16_t *className, const uint16_t *windowName)
{
    Window *list = NULL, found = 0;
    int count = 0, i;
    uint16_t buf[1024];
    if (!ready()) return 0;
    begin();
    collect(root(), 0, &list, &count);
    for (i = 0; i < count && !found && windowName; i++) {
        char *name = window_name(list[i]);
        int j = 0;
        if (!name) continue;
        to_utf16(name, buf, 1024);
        while (buf[j] && windowName[j] &&
               (buf[j] < 128 ? tolower(buf[j]) : buf[j]) == (windowName[j] < 128 ? tolower(windowName[j]) : windowName[j])) j++;
        if (buf[j] == 0 && windowName[j] == 0) found = list[i];
        free(name);
    }
    end();
    free(list);
    return found;
}

uintptr_t FindWindow(const uint16_t *className, const uint16_t *windowName) { return FindWindowW(className, windowName); }

int GetWindowRect(uintptr_t hwnd, RECT *rect)
{
    int ok;
    memset(rect, 0, sizeof *rect);
    if (!ready()) return 0;
    begin();
    ok = get_rect(hwnd, rect);
    return end() == 0 && ok;
}

int GetWindowInfo(uintptr_t hwnd, WINDOWINFO *info)
{
    XWindowAttributes a;
    int ok;
    memset(info, 0, sizeof *info);
    info->cbSize = sizeof *info;
    if (!ready()) return 0;
    begin();
    ok = XGetWindowAttributes(dpy, hwnd, &a) && get_rect(hwnd, &info->rcWindow);
    if (ok) {
        uint32_t border = is_borderless(hwnd) ? 0 : (a.border_width > 0 ? a.border_width : 1);
        info->rcClient = info->rcWindow;
        info->dwStyle = (a.map_state == IsViewable ? WS_VISIBLE : 0) |
                        (is_maximized(hwnd) ? WS_MAXIMIZE : 0) | (is_iconic(hwnd) ? WS_MINIMIZE : 0);
        info->cxWindowBorders = info->cyWindowBorders = border;
    }
    return end() == 0 && ok;
}

int GetWindowPlacement(uintptr_t hwnd, WINDOWPLACEMENT *place)
{
    RECT rect;
    int ok;
    memset(place, 0, sizeof *place);
    place->length = sizeof *place;
    if (!ready()) return 0;
    begin();
    ok = get_rect(hwnd, &rect);
    if (ok) {
        place->showCmd = is_iconic(hwnd) ? 2 : is_maximized(hwnd) ? 3 : 1;
        place->normal.left = rect.left; place->normal.top = rect.top;
        place->normal.right = rect.right - rect.left; place->normal.bottom = rect.bottom - rect.top;
    }
    return end() == 0 && ok;
}

/* The window's name, read under the lock; the caller frees it. */
static char *fetch_name(uintptr_t hwnd)
{
    char *name;
    if (!ready()) return NULL;
    begin();
    name = window_name(hwnd);
    end();
    return name;
}

int GetWindowTextLengthW(uintptr_t hwnd)
{
    char *name = fetch_name(hwnd);
    int n = 0;
    if (name) { n = utf16_length(name); free(name); }
    return n;
}

int GetWindowTextW(uintptr_t hwnd, uint16_t *buffer, int max)
{
    char *name;
    int n = 0;
    if (max <= 0) return 0;
    buffer[0] = 0;
    name = fetch_name(hwnd);
    if (name) { n = to_utf16(name, buffer, max); free(name); }
    return n;
}

int GetWindowTextLength(uintptr_t hwnd) { return GetWindowTextLengthW(hwnd); }
int GetWindowText(uintptr_t hwnd, uint16_t *buffer, int max) { return GetWindowTextW(hwnd, buffer, max); }

int IsWindowVisible(uintptr_t hwnd)
{
    XWindowAttributes a;
    int visible;
    if (!ready()) return 0;
    begin();
    visible = XGetWindowAttributes(dpy, hwnd, &a) && a.map_state == IsViewable;
    return end() == 0 && visible;
}

int EnumDesktopWindows(uintptr_t desktop, enum_proc proc, intptr_t lparam)
{
    return ready() && enumerate(root(), 0, proc, lparam);
}

int EnumChildWindows(uintptr_t parent, enum_proc proc, intptr_t lparam)
{
    return ready() && enumerate(parent ? parent : root(), 1, proc, lparam);
}

/* Windows virtual-key codes to X key symbols. */
static KeySym vk_to_keysym(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    if (vk >= 0x70 && vk <= 0x87) return XK_F1 + (vk - 0x70);
    switch (vk) {
    case 0x08: return XK_BackSpace;  case 0x09: return XK_Tab;     case 0x0D: return XK_Return;
    case 0x10: return XK_Shift_L;    case 0x11: return XK_Control_L; case 0x12: return XK_Alt_L;
    case 0x13: return XK_Pause;      case 0x1B: return XK_Escape;  case 0x20: return XK_space;
    case 0x21: return XK_Prior;      case 0x22: return XK_Next;    case 0x23: return XK_End;
    case 0x24: return XK_Home;       case 0x25: return XK_Left;    case 0x26: return XK_Up;
    case 0x27: return XK_Right;      case 0x28: return XK_Down;    case 0x2C: return XK_Print;
    case 0x2D: return XK_Insert;     case 0x2E: return XK_Delete;
    case 0xA0: return XK_Shift_L;    case 0xA1: return XK_Shift_R;
    case 0xA2: return XK_Control_L;  case 0xA3: return XK_Control_R;
    case 0xA4: return XK_Alt_L;      case 0xA5: return XK_Alt_R;
    }
    return NoSymbol;
}

static int key_down(const char keys[32], KeySym sym)
{
    KeyCode code = sym == NoSymbol ? 0 : XKeysymToKeycode(dpy, sym);
    return code && (keys[code / 8] & (1 << (code % 8)));
}

short GetKeyState(int vk)
{
    char keys[32];
    int down;
    if (!ready()) return 0;
    begin();
    XQueryKeymap(dpy, keys);
    end();
    switch (vk) {
    case 0x10: down = key_down(keys, XK_Shift_L) || key_down(keys, XK_Shift_R); break;
    case 0x11: down = key_down(keys, XK_Control_L) || key_down(keys, XK_Control_R); break;
    case 0x12: down = key_down(keys, XK_Alt_L) || key_down(keys, XK_Alt_R); break;
    default: down = key_down(keys, vk_to_keysym(vk));
    }
    return down ? (short)0x8000 : 0;
}

static unsigned int mods_to_mask(int mods)
{
    return ((mods & 1) ? Mod1Mask : 0) | ((mods & 2) ? ControlMask : 0) |
           ((mods & 4) ? ShiftMask : 0) | ((mods & 8) ? Mod4Mask : 0);
}

static const unsigned int lock_variants[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

int RegisterHotKey(uintptr_t hwnd, int id, int mods, int vk)
{
    KeySym sym;
    KeyCode code;
    unsigned int mask, i;
    int k, failed;
    if (!ready() || (sym = vk_to_keysym(vk)) == NoSymbol) return 0;
    begin();
    code = XKeysymToKeycode(dpy, sym);
    mask = mods_to_mask(mods);
    for (k = 0; k < hotkey_count; k++)
        if (hotkeys[k].code == code && hotkeys[k].mask == mask) x_error = BadAccess;
    if (code && !x_error) {
        for (i = 0; i < 4; i++)
            XGrabKey(dpy, code, mask | lock_variants[i], root(), False, GrabModeAsync, GrabModeAsync);
        XSync(dpy, False);
        if (x_error)
            for (i = 0; i < 4; i++) XUngrabKey(dpy, code, mask | lock_variants[i], root());
    }
    failed = !code || x_error;
    if (!failed) {
        hotkey_t hk = { hwnd, id, vk, mods, code, mask };
        hotkeys = realloc(hotkeys, sizeof(hotkey_t) * (hotkey_count + 1));
        hotkeys[hotkey_count++] = hk;
    }
    end();
    return !failed;
}

int UnregisterHotKey(uintptr_t hwnd, int id)
{
    int k, found = 0;
    unsigned int i;
    if (!ready()) return 0;
    begin();
    for (k = 0; k < hotkey_count; k++) {
        if (hotkeys[k].hwnd != hwnd || hotkeys[k].id != id) continue;
        for (i = 0; i < 4; i++) XUngrabKey(dpy, hotkeys[k].code, hotkeys[k].mask | lock_variants[i], root());
        hotkeys[k] = hotkeys[--hotkey_count];
        found = 1;
        break;
    }
    end();
    return found;
}

/* Posts WM_HOTKEY to the registering window as the ClientMessage that Mono's Windows Forms turns
 * into a posted message. */
static void post_hotkey(hotkey_t *hk)
{
    XEvent ev;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hk->hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = hk->hwnd;
    ev.xclient.data.l[1] = WM_HOTKEY;
    ev.xclient.data.l[2] = hk->id;
    ev.xclient.data.l[3] = ((long)hk->vk << 16) | hk->mods;
    XSendEvent(dpy, hk->hwnd, False, NoEventMask, &ev);
}

static void *hotkey_thread(void *arg)
{
    struct pollfd fd;
    fd.fd = ConnectionNumber(dpy);
    fd.events = POLLIN;
    while (!stopping) {
        begin();
        while (XPending(dpy)) {
            XEvent ev;
            int k;
            XNextEvent(dpy, &ev);
            if (ev.type != KeyPress) continue;
            for (k = 0; k < hotkey_count; k++) {
                unsigned int state = ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask);
                if (hotkeys[k].code == ev.xkey.keycode && hotkeys[k].mask == state) post_hotkey(&hotkeys[k]);
            }
        }
        end();
        poll(&fd, 1, 100);
    }
    return arg;
}
