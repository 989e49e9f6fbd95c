/* Stand-in for the kernel32.dll entry points the main program calls: named waitable timers that would wake the
   machine (armed and cancelled, recorded, never fired), the thread execution state, LocalFree, CloseHandle and ending
   the own process. Calls are logged through stub_log (stub.h: file named by WIN32STUB_LOG). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "stub.h"

#define TIMERS 64

static char timer_names[TIMERS][64];
static uint32_t execution_state = 0x80000000;

static const char *timer_name(void *timer)
{
	intptr_t i = (intptr_t)timer - 0x100;
	return i >= 0 && i < TIMERS ? timer_names[i] : "?";
}

void *CreateWaitableTimerW(void *attributes, int manual_reset, const uint16_t *name)
{
	char text[64];
	int i;
	stub_ascii(name, text, sizeof text);
	for (i = 0; i < TIMERS && timer_names[i][0] && strcmp(timer_names[i], text); i++)
		;
	if (i == TIMERS)
		return NULL;
	strcpy(timer_names[i], text);
	stub_log("kernel32 CreateWaitableTimer %s", text);
	return (void *)(intptr_t)(0x100 + i);
}

int SetWaitableTimer(void *timer, const int64_t *due_time, int period, void *routine, void *argument, int resume)
{
	stub_log("kernel32 SetWaitableTimer %s in %lld s resume=%d", timer_name(timer), (long long)(-*due_time / 10000000), resume);
	return 1;
}

int CancelWaitableTimer(void *timer)
{
	stub_log("kernel32 CancelWaitableTimer %s", timer_name(timer));
	return 1;
}

uint32_t SetThreadExecutionState(uint32_t flags)
{
	uint32_t previous = execution_state;
	if (flags & 0x80000000)
		execution_state = flags;
	stub_log("kernel32 SetThreadExecutionState %#x", flags);
	return previous;
}

void *LocalFree(void *memory)
{
	free(memory);
	return NULL;
}

int CloseHandle(void *handle)
{
	return 1;
}

void *GetCurrentProcess(void)
{
	return (void *)(intptr_t)-1;
}

int TerminateProcess(void *process, uint32_t exit_code)
{
	stub_log("kernel32 TerminateProcess %u", exit_code);
	if (process == (void *)(intptr_t)-1)
		_exit((int)exit_code);
	return 0;
}
