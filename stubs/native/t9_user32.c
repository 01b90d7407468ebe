/*
 * Stand-in for the user32.dll / kernel32.dll hook functions T9_ControlCenter imports (SetWindowsHookEx,
 * UnhookWindowsHookEx, CallNextHookEx, GetModuleHandle), which are not there off Windows. It keeps the
 * installed hooks in a chain per hook type, newest first, as the system does: CallNextHookEx calls the
 * next older hook of the same type, or returns 0 at the end of the chain. There is no system input here
 * that would call the hooks; t9_DispatchHook delivers one event to a chain the way the system would
 * (tests use it to press keys).
 */
#include <dlfcn.h>
#include <string.h>
#include <unistd.h>

typedef int (*HOOKPROC)(int nCode, int wParam, void *lParam);

#define MAX_HOOKS 32
static struct { int id; HOOKPROC fn; } hooks[MAX_HOOKS + 1]; /* slot n is handle n; slot 0 unused */
static int order[MAX_HOOKS + 1], serial;                     /* install order, for newest-first */

int SetWindowsHookEx(int idHook, HOOKPROC lpfn, void *hInstance, int threadId)
{
    for (int h = 1; h <= MAX_HOOKS; h++)
        if (!hooks[h].fn) {
            hooks[h].id = idHook; hooks[h].fn = lpfn; order[h] = ++serial;
            return h;
        }
    return 0;
}

int UnhookWindowsHookEx(int hhk)
{
    if (hhk < 1 || hhk > MAX_HOOKS || !hooks[hhk].fn)
        return 0;
    hooks[hhk].fn = 0;
    return 1;
}

/* The newest hook of the type installed before "below" (0: the newest of all). */
static int next_hook(int idHook, int below)
{
    int best = 0;
    for (int h = 1; h <= MAX_HOOKS; h++)
        if (hooks[h].fn && hooks[h].id == idHook && (!below || order[h] < below) && (!best || order[h] > order[best]))
            best = h;
    return best;
}

int CallNextHookEx(int hhk, int nCode, int wParam, void *lParam)
{
    int h = (hhk >= 1 && hhk <= MAX_HOOKS && hooks[hhk].fn) ? next_hook(hooks[hhk].id, order[hhk]) : 0;
    return h ? hooks[h].fn(nCode, wParam, lParam) : 0;
}

void *GetModuleHandle(const char *name)
{
    char exe[4096];
    ssize_t n = readlink("/proc/self/exe", exe, sizeof exe - 1);
    const char *base;
    if (n > 0) exe[n] = 0; else exe[0] = 0;
    base = strrchr(exe, '/') ? strrchr(exe, '/') + 1 : exe;
    if (!name || !strcmp(name, base))
        return dlopen(0, RTLD_LAZY);
    return dlopen(name, RTLD_LAZY | RTLD_NOLOAD);
}

int t9_DispatchHook(int idHook, int nCode, int wParam, void *lParam)
{
    int h = next_hook(idHook, 0);
    return h ? hooks[h].fn(nCode, wParam, lParam) : 0;
}
