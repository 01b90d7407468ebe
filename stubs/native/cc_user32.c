/* Stand-in for the user32.dll functions that ControlCenter.exe imports (GetAsyncKeyState,
 * SetForegroundWindow, FindWindow, PostMessage), which exist on Windows only. Mapped to
 * libuser32.so by a dllmap in ControlCenter.exe.config (and found
 * by Mono's default probing under that name too).
 *
 * The keyboard is a table of 256 virtual keys. keybd_event, the user32 call that synthesises a
 * keystroke, is the way a key reaches it (a side button, a test); GetAsyncKeyState reads it back
 * with the Windows bits: 0x8000 while the key is down, 0x0001 if it was pressed since the last call.
 * No Windows window class exists here, so FindWindow finds none and PostMessage has no window to
 * post to. SetForegroundWindow keeps the window it was given as the foreground window. */
#include <stdint.h>

static volatile unsigned short key_state[256];
static void *volatile foreground_window;

#define KEYEVENTF_KEYUP 0x0002

short GetAsyncKeyState(int vk)
{
    unsigned short state;
    if (vk < 0 || vk > 255)
        return 0;
    state = key_state[vk];
    key_state[vk] = state & 0x8000;
    return (short)state;
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, uintptr_t extra_info)
{
    if (flags & KEYEVENTF_KEYUP)
        key_state[vk] &= 0x0001;
    else
        key_state[vk] = 0x8001;
}

int SetForegroundWindow(void *hwnd)
{
    if (hwnd == 0)
        return 0;
    foreground_window = hwnd;
    return 1;
}

void *FindWindow(const char *class_name, const char *window_name)
{
    return 0;
}

int PostMessage(int hwnd, unsigned int msg, int wparam, int lparam)
{
    return 0;
}
