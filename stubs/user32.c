/* Stand-in for user32.dll (the Windows desktop and its input) on X11: the functions that
 * MouseKeyTiny.Desktop and HotKey import, doing the work on the X display through Xlib and
 * XTest. Mono finds it as libuser32.so for [DllImport("user32.dll")]. A hotkey pressed on the
 * display is posted to the registered window as WM_HOTKEY through a ClientMessage of atom
 * _SWF_PostMessageAtom, which Mono's X11 driver turns into a window message. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/XKBlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

typedef int (*EnumWindowsProc)(void *hwnd, void *lparam);

typedef struct { uint16_t wVk, wScan; uint32_t dwFlags, time; void *dwExtraInfo; } KEYBDINPUT;
typedef struct { int type; KEYBDINPUT ki; long padding; } INPUT;

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static Display *display(void)
{
    if (!dpy) { XInitThreads(); dpy = XOpenDisplay(NULL); }
    return dpy;
}

static KeySym vk_to_keysym(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x87) return XK_F1 + (vk - 0x70);
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    switch (vk) {
    case 0x08: return XK_BackSpace;  case 0x09: return XK_Tab;     case 0x0D: return XK_Return;
    case 0x10: case 0xA0: return XK_Shift_L;   case 0xA1: return XK_Shift_R;
    case 0x11: case 0xA2: return XK_Control_L; case 0xA3: return XK_Control_R;
    case 0x12: case 0xA4: return XK_Alt_L;     case 0xA5: return XK_Alt_R;
    case 0x13: return XK_Pause;      case 0x14: return XK_Caps_Lock; case 0x1B: return XK_Escape;
    case 0x20: return XK_space;      case 0x21: return XK_Prior;   case 0x22: return XK_Next;
    case 0x23: return XK_End;        case 0x24: return XK_Home;    case 0x25: return XK_Left;
    case 0x26: return XK_Up;         case 0x27: return XK_Right;   case 0x28: return XK_Down;
    case 0x2C: return XK_Print;      case 0x2D: return XK_Insert;  case 0x2E: return XK_Delete;
    case 0x5B: return XK_Super_L;    case 0x5C: return XK_Super_R; case 0x5D: return XK_Menu;
    case 0x6A: return XK_KP_Multiply; case 0x6B: return XK_KP_Add; case 0x6D: return XK_KP_Subtract;
    case 0x6E: return XK_KP_Decimal; case 0x6F: return XK_KP_Divide;
    case 0xBA: return XK_semicolon;  case 0xBB: return XK_equal;   case 0xBC: return XK_comma;
    case 0xBD: return XK_minus;      case 0xBE: return XK_period;  case 0xBF: return XK_slash;
    case 0xC0: return XK_grave;      case 0xDB: return XK_bracketleft; case 0xDC: return XK_backslash;
    case 0xDD: return XK_bracketright; case 0xDE: return XK_apostrophe;
    }
    return NoSymbol;
}

int SetCursorPos(int x, int y)
{
    pthread_mutex_lock(&lock);
    XTestFakeMotionEvent(display(), -1, x, y, 0);
    XSync(dpy, False);
    pthread_mutex_unlock(&lock);
    return 1;
}

void mouse_event(int flags, int dx, int dy, int data, void *extra)
{
    static const struct { int flag, button, press; } buttons[] = {
        {0x2, 1, 1}, {0x4, 1, 0}, {0x8, 3, 1}, {0x10, 3, 0}, {0x20, 2, 1}, {0x40, 2, 0} };
    pthread_mutex_lock(&lock);
    display();
    if (flags & 0x1) XTestFakeRelativeMotionEvent(dpy, dx, dy, 0);
    for (unsigned i = 0; i < sizeof buttons / sizeof buttons[0]; i++)
        if (flags & buttons[i].flag) XTestFakeButtonEvent(dpy, buttons[i].button, buttons[i].press, 0);
    if (flags & 0x800) {
        /* One wheel notch is 120; the sign gives the direction, positive up (button 4). */
        int notches = (data < 0 ? -data : data) / 120;
        for (int i = 0; i < (notches ? notches : 1); i++) {
            XTestFakeButtonEvent(dpy, data > 0 ? 4 : 5, True, 0);
            XTestFakeButtonEvent(dpy, data > 0 ? 4 : 5, False, 0);
        }
    }
    XSync(dpy, False);
    pthread_mutex_unlock(&lock);
}

/* Presses or releases the key that carries keysym, with Shift when it sits on the shifted
 * level; a keysym that no key carries is put on a spare keycode first. */
static void fake_keysym(KeySym sym, int press)
{
    KeyCode kc = XKeysymToKeycode(dpy, sym);
    if (!kc) {
        int min, max, per;
        XDisplayKeycodes(dpy, &min, &max);
        KeySym *map = XGetKeyboardMapping(dpy, min, max - min + 1, &per);
        for (int k = max; k >= min && !kc; k--) {
            int empty = 1;
            for (int j = 0; j < per; j++) if (map[(k - min) * per + j] != NoSymbol) empty = 0;
            if (empty) kc = k;
        }
        XFree(map);
        if (!kc) return;
        XChangeKeyboardMapping(dpy, kc, 1, &sym, 1);
        XSync(dpy, False);
    }
    int shift = XkbKeycodeToKeysym(dpy, kc, 0, 0) != sym && XkbKeycodeToKeysym(dpy, kc, 0, 1) == sym;
    KeyCode shift_kc = XKeysymToKeycode(dpy, XK_Shift_L);
    if (shift && press) XTestFakeKeyEvent(dpy, shift_kc, True, 0);
    XTestFakeKeyEvent(dpy, kc, press, 0);
    if (shift && !press) XTestFakeKeyEvent(dpy, shift_kc, False, 0);
    XSync(dpy, False);
}

void keybd_event(unsigned char vk, unsigned char scan, int flags, void *extra)
{
    KeySym sym = vk_to_keysym(vk);
    if (sym == NoSymbol) return;
    pthread_mutex_lock(&lock);
    display();
    fake_keysym(sym, !(flags & 0x2));
    pthread_mutex_unlock(&lock);
}

unsigned SendInput(unsigned count, INPUT *inputs, int size)
{
    unsigned sent = 0;
    for (unsigned i = 0; i < count; i++) {
        KEYBDINPUT *ki = &inputs[i].ki;
        if (inputs[i].type != 1) continue;
        if (ki->dwFlags & 0x4) {
            int c = ki->wScan;
            KeySym sym = (c >= 0x20 && c < 0x7F) || (c >= 0xA0 && c <= 0xFF) ? (KeySym)c
                       : c == '\n' || c == '\r' ? XK_Return : c == '\t' ? XK_Tab : 0x01000000 | c;
            pthread_mutex_lock(&lock);
            display();
            fake_keysym(sym, !(ki->dwFlags & 0x2));
            pthread_mutex_unlock(&lock);
        } else {
            keybd_event((unsigned char)ki->wVk, 0, ki->dwFlags, NULL);
        }
        sent++;
    }
    return sent;
}

/* A window manager frames each top-level window and lists the clients in _NET_CLIENT_LIST on
 * the root; without one, the top-level windows are the root's children. */
int EnumWindows(EnumWindowsProc proc, void *lparam)
{
    Window root, parent, *children = NULL;
    unsigned n = 0;
    Atom type;
    int format;
    unsigned long count, after;
    pthread_mutex_lock(&lock);
    Atom clients = XInternAtom(display(), "_NET_CLIENT_LIST", False);
    if (XGetWindowProperty(dpy, DefaultRootWindow(dpy), clients, 0, 65536, False, XA_WINDOW, &type, &format,
                           &count, &after, (unsigned char **)&children) == Success && children)
        n = (unsigned)count;
    else
        XQueryTree(dpy, DefaultRootWindow(dpy), &root, &parent, &children, &n);
    pthread_mutex_unlock(&lock);
    for (unsigned i = 0; i < n; i++)
        if (!proc((void *)children[i], lparam)) break;
    if (children) XFree(children);
    return 1;
}

int GetWindowText(void *hwnd, char *text, int max)
{
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *name = NULL;
    text[0] = 0;
    pthread_mutex_lock(&lock);
    Atom net_name = XInternAtom(display(), "_NET_WM_NAME", False);
    if (XGetWindowProperty(dpy, (Window)hwnd, net_name, 0, max, False, AnyPropertyType, &type, &format,
                           &count, &after, &name) != Success || !name) {
        char *plain = NULL;
        if (XFetchName(dpy, (Window)hwnd, &plain) && plain) {
            strncat(text, plain, max - 1);
            XFree(plain);
        }
    } else {
        strncat(text, (char *)name, max - 1);
        XFree(name);
    }
    pthread_mutex_unlock(&lock);
    return (int)strlen(text);
}

static void send_client_message(Display *d, Window w, Atom type, long l0, long l1, long l2, long l3)
{
    XEvent ev;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = w;
    ev.xclient.message_type = type;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = l0; ev.xclient.data.l[1] = l1;
    ev.xclient.data.l[2] = l2; ev.xclient.data.l[3] = l3;
    XSendEvent(d, w, False, NoEventMask, &ev);
    XFlush(d);
}

/* WM_CLOSE asks the window to close the way X11 does (WM_DELETE_WINDOW); any other message
 * is posted to a Mono window. */
int PostMessage(void *hwnd, int msg, long wparam, long lparam)
{
    pthread_mutex_lock(&lock);
    display();
    if (msg == 0x10)
        send_client_message(dpy, (Window)hwnd, XInternAtom(dpy, "WM_PROTOCOLS", False),
                            XInternAtom(dpy, "WM_DELETE_WINDOW", False), CurrentTime, 0, 0);
    else
        send_client_message(dpy, (Window)hwnd, XInternAtom(dpy, "_SWF_PostMessageAtom", False),
                            (long)hwnd, msg, wparam, lparam);
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Hotkeys: a connection of their own grabs the keys on the root window and a thread posts
 * WM_HOTKEY to the registered window when one is pressed. */
#define MAX_HOTKEYS 64
static struct { Window hwnd; int id, keycode, vk, mods; unsigned mask; } hotkeys[MAX_HOTKEYS];
static int hotkey_count;
static Display *hk_dpy;
static pthread_t hk_thread;
static volatile int hk_running;
static pthread_mutex_t hk_lock = PTHREAD_MUTEX_INITIALIZER;
static const unsigned ignored_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static int ignore_error(Display *d, XErrorEvent *e) { return 0; }

static void *hotkey_loop(void *arg)
{
    Atom post = XInternAtom(hk_dpy, "_SWF_PostMessageAtom", False);
    while (hk_running) {
        pthread_mutex_lock(&hk_lock);
        while (XPending(hk_dpy)) {
            XEvent ev;
            XNextEvent(hk_dpy, &ev);
            if (ev.type != KeyPress) continue;
            unsigned state = ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask | Mod4Mask);
            for (int i = 0; i < hotkey_count; i++)
                if (hotkeys[i].keycode == (int)ev.xkey.keycode && hotkeys[i].mask == state)
                    send_client_message(hk_dpy, hotkeys[i].hwnd, post, (long)hotkeys[i].hwnd, 0x0312,
                                        hotkeys[i].id, ((long)hotkeys[i].vk << 16) | hotkeys[i].mods);
        }
        pthread_mutex_unlock(&hk_lock);
        usleep(10000);
    }
    return NULL;
}

static void grab(int index, int on)
{
    Window root = DefaultRootWindow(hk_dpy);
    XErrorHandler old = XSetErrorHandler(ignore_error);
    for (int j = 0; j < 4; j++) {
        if (on) XGrabKey(hk_dpy, hotkeys[index].keycode, hotkeys[index].mask | ignored_masks[j], root,
                         False, GrabModeAsync, GrabModeAsync);
        else XUngrabKey(hk_dpy, hotkeys[index].keycode, hotkeys[index].mask | ignored_masks[j], root);
    }
    XSync(hk_dpy, False);
    XSetErrorHandler(old);
}

int RegisterHotKey(void *hwnd, int id, unsigned mods, unsigned vk)
{
    static const struct { unsigned mod, mask; } masks[] = {
        {1, Mod1Mask}, {2, ControlMask}, {4, ShiftMask}, {8, Mod4Mask} };
    display();
    pthread_mutex_lock(&hk_lock);
    if (!hk_dpy && (hk_dpy = XOpenDisplay(NULL))) {
        hk_running = 1;
        pthread_create(&hk_thread, NULL, hotkey_loop, NULL);
    }
    int ok = hotkey_count < MAX_HOTKEYS && hk_dpy && vk_to_keysym(vk) != NoSymbol;
    if (ok) {
        int i = hotkey_count++;
        hotkeys[i].hwnd = (Window)hwnd;
        hotkeys[i].id = id;
        hotkeys[i].vk = vk;
        hotkeys[i].mods = mods;
        hotkeys[i].keycode = XKeysymToKeycode(hk_dpy, vk_to_keysym(vk));
        hotkeys[i].mask = 0;
        for (int m = 0; m < 4; m++) if (mods & masks[m].mod) hotkeys[i].mask |= masks[m].mask;
        grab(i, 1);
    }
    pthread_mutex_unlock(&hk_lock);
    return ok;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int found = 0;
    pthread_mutex_lock(&hk_lock);
    for (int i = 0; i < hotkey_count; i++) {
        if (hotkeys[i].hwnd != (Window)hwnd || hotkeys[i].id != id) continue;
        grab(i, 0);
        hotkeys[i] = hotkeys[--hotkey_count];
        found = 1;
        break;
    }
    pthread_mutex_unlock(&hk_lock);
    return found;
}

/* The hotkey thread stops before the process tears Xlib down. */
__attribute__((destructor)) static void stop_hotkeys(void)
{
    if (!hk_running) return;
    hk_running = 0;
    pthread_join(hk_thread, NULL);
}
