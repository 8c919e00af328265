/*
 * Stand-in for the one user32.dll function the Device Manager calls through its own P/Invoke
 * (001_BELNEZO/src/Forms/Pads/NativeMethods.cs): LockWindowUpdate. Mono has no such entry, so the
 * call threw, and the throw from FormUpdateLocker's finalizer ended the process.
 *
 * LockWindowUpdate only holds back a window's drawing while it is rearranged. Drawing under Mono
 * goes through X11, where nothing is held back, so this answers as the call does when it
 * succeeds: nonzero, with nothing changed.
 */
#define EXPORT __attribute__((visibility("default")))

EXPORT int LockWindowUpdate(void *hWndLock)
{
    (void)hWndLock;
    return 1;
}
