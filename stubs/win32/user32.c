/* Stand-in for user32.dll: the input hooks and idle time of a machine where nobody touched the keyboard or mouse
   since this library was loaded. Calls are logged through stub_log (stub.h: file named by WIN32STUB_LOG). */
#include <stdint.h>
#include <time.h>
#include "stub.h"

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;

static uint32_t last_input;

static uint32_t tick_ms(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return (uint32_t)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000);
}

__attribute__((constructor)) static void loaded(void)
{
	last_input = tick_ms();
}

int GetLastInputInfo(LASTINPUTINFO *plii)
{
	plii->dwTime = last_input;
	stub_log("user32 GetLastInputInfo -> %u (now %u)", last_input, tick_ms());
	return 1;
}

void *SetWindowsHookEx(int idHook, void *lpfn, void *hmod, uint32_t dwThreadId)
{
	stub_log("user32 SetWindowsHookEx %d", idHook);
	return (void *)(intptr_t)idHook;
}

intptr_t CallNextHookEx(void *hhk, int nCode, intptr_t wParam, intptr_t lParam)
{
	stub_log("user32 CallNextHookEx %p %d", hhk, nCode);
	return 0;
}

intptr_t UnhookWindowsHookEx(void *hhk)
{
	stub_log("user32 UnhookWindowsHookEx %p", hhk);
	return 1;
}
