/*
 * Stand-in for user32.dll, for the one function of it that the Device Manager itself imports:
 * LockWindowUpdate ([DllImport("User32.dll")] in BELNEZO/src/Forms/Pads/NativeMethods.cs),
 * which FormUpdateLocker calls around every screen capture and zoom of the Virtual Screen.
 *
 * Under Mono that import otherwise resolves to libMonoSupportW, which has no such function: the
 * call throws EntryPointNotFoundException, and so does FormUpdateLocker's finalizer, which ends
 * the process. Mono's X11 WinForms has no window-update lock to take, so this answers as
 * LockWindowUpdate does when it changes nothing on the screen: it keeps Windows' rule that one
 * window at a time holds the lock (locking another window fails while one is locked, NULL
 * releases it) and suspends no drawing.
 *
 * Built with make as libuser32-standin.so, a name that no "user32" import probes for, so only
 * the <dllmap dll="User32.dll"> in BELNEZO/app.config (DeviceManager.exe's own imports)
 * reaches it; Mono's own WinForms and System.Drawing, and System's "user32.dll" imports, are left
 * as they are.
 */
#include <pthread.h>

static pthread_mutex_t guard = PTHREAD_MUTEX_INITIALIZER;
static void *locked;            /* the window that holds the lock, or NULL */

/* BOOL LockWindowUpdate(HWND hWndLock) */
__attribute__((visibility("default"))) int LockWindowUpdate(void *window)
{
    int ok = 1;
    pthread_mutex_lock(&guard);
    if (!window)
        locked = 0;
    else if (locked && locked != window)
        ok = 0;
    else
        locked = window;
    pthread_mutex_unlock(&guard);
    return ok;
}
