/*
 * Stand-in for the Windows entries (user32.dll, kernel32.dll) that SecureLockdown calls, so the
 * program runs under Mono. Built as libuser32.so and libkernel32.so. Windows itself is the host:
 * nothing here hooks keys, hides windows or logs off; each call answers as a quiet success.
 */
#include <stdint.h>

typedef intptr_t HANDLE;

/* kernel32 */
HANDLE GetModuleHandle(HANDLE name) { return 1; }

/* user32: keyboard hook */
HANDLE SetWindowsHookExA(int idHook, void *proc, HANDLE module, int threadId) { return 1; }
int CallNextHookEx(int hook, int code, HANDLE wParam, void *lParam) { return 0; }

/* user32: hot key */
int RegisterHotKey(HANDLE window, int id, unsigned int modifiers, unsigned int key) { return 1; }
int UnregisterHotKey(HANDLE window, int id) { return 1; }

/* user32: windows; no taskbar or desktop window exists here */
HANDLE FindWindowA(const char *className, const char *windowName) { return 0; }
int ShowWindow(HANDLE window, int command) { return 0; }
int SetForegroundWindow(HANDLE window) { return 0; }

/* user32: session */
int ExitWindowsEx(unsigned int flags, unsigned int reason) { return 1; }
