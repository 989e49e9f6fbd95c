/* Stand-in for the power entry points of powrprof.dll, advapi32.dll and user32.dll: a desktop machine with S3 sleep
   and hibernation (hibernation on), one active power scheme (Balanced) whose timeouts and button actions are kept in
   memory for the life of the process. Sleep, hibernate, shut down, restart, log off and lock are recorded, not done.
   Calls are logged through stub_log (stub.h: file named by WIN32STUB_LOG). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include "stub.h"

typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

typedef struct {
	uint8_t PowerButtonPresent, SleepButtonPresent, LidPresent, SystemS1, SystemS2, SystemS3, SystemS4, SystemS5;
	uint8_t HiberFilePresent, FullWake, VideoDimPresent, ApmPresent, UpsPresent, ThermalControl, ProcessorThrottle;
	uint8_t ProcessorMinThrottle, ProcessorMaxThrottle, FastSystemS4, Hiberboot, WakeAlarmPresent, AoAc, DiskSpinDown;
	uint8_t HiberFileType, AoAcConnectivitySupported, spare3[6], SystemBatteriesPresent, BatteriesAreShortTerm;
	uint32_t BatteryScale[6];
	int32_t AcOnLineWake, SoftLidWake, RtcWake, MinDeviceWakeState, DefaultLowLatencyWake;
} SYSTEM_POWER_CAPABILITIES;

static const GUID balanced = { 0x381b4222, 0xf694, 0x41f0, { 0x96, 0x85, 0xff, 0x5b, 0xb2, 0x60, 0xdf, 0x2e } };

/* Setting GUIDs by their first part: sleep after, hibernate after, allow wake timers, power button, sleep button,
   lid close; values in seconds or action index, AC and DC. */
static struct { uint32_t id; const char *name; uint32_t ac, dc; } settings[] = {
	{ 0x29f6c1db, "sleep after", 1800, 900 },
	{ 0x9d7815a6, "hibernate after", 10800, 10800 },
	{ 0xbd3b718a, "allow wake timers", 1, 0 },
	{ 0x7648efa3, "power button action", 1, 1 },
	{ 0x96996bc0, "sleep button action", 1, 1 },
	{ 0x5ca83367, "lid close action", 1, 1 },
};

static uint8_t hibernation_on = 1;

static int find(const GUID *setting)
{
	for (int i = 0; i < (int)(sizeof settings / sizeof settings[0]); i++)
		if (settings[i].id == setting->d1)
			return i;
	return -1;
}

uint8_t GetPwrCapabilities(SYSTEM_POWER_CAPABILITIES *caps)
{
	memset(caps, 0, sizeof *caps);
	caps->PowerButtonPresent = 1;
	caps->SystemS3 = 1;
	caps->SystemS4 = 1;
	caps->SystemS5 = 1;
	caps->HiberFilePresent = hibernation_on;
	caps->FullWake = 1;
	caps->FastSystemS4 = 1;
	caps->Hiberboot = 1;
	caps->AcOnLineWake = 4;
	caps->RtcWake = 5;
	caps->MinDeviceWakeState = 4;
	caps->DefaultLowLatencyWake = 1;
	stub_log("powrprof GetPwrCapabilities -> S3 S4 S5, hibernation file %d", hibernation_on);
	return 1;
}

uint8_t IsPwrHibernateAllowed(void)
{
	stub_log("powrprof IsPwrHibernateAllowed -> %d", hibernation_on);
	return hibernation_on;
}

uint8_t SetSuspendState(uint8_t hibernate, uint8_t force, uint8_t disable_wake)
{
	stub_log("powrprof SetSuspendState %s force=%d disableWake=%d", hibernate ? "hibernate" : "sleep", force, disable_wake);
	return hibernate ? hibernation_on : 1;
}

uint32_t CallNtPowerInformation(int level, void *in, uint32_t in_length, void *out, uint32_t out_length)
{
	if (level == 10 && in && in_length >= 1) {
		hibernation_on = *(uint8_t *)in ? 1 : 0;
		stub_log("powrprof CallNtPowerInformation SystemReserveHiberFile %d", hibernation_on);
		return 0;
	}
	stub_log("powrprof CallNtPowerInformation %d (not supported)", level);
	return 0xC00000BB;
}

uint32_t PowerGetActiveScheme(void *root, GUID **scheme)
{
	*scheme = malloc(sizeof(GUID));
	**scheme = balanced;
	stub_log("powrprof PowerGetActiveScheme -> Balanced");
	return 0;
}

uint32_t PowerSetActiveScheme(void *root, const GUID *scheme)
{
	stub_log("powrprof PowerSetActiveScheme %08x", scheme->d1);
	return 0;
}

static uint32_t read_index(const char *side, const GUID *setting, uint32_t *value, int dc)
{
	int i = find(setting);
	*value = i < 0 ? 0 : dc ? settings[i].dc : settings[i].ac;
	stub_log("powrprof PowerRead%sValueIndex %s -> %u", side, i < 0 ? "?" : settings[i].name, *value);
	return 0;
}

static uint32_t write_index(const char *side, const GUID *setting, uint32_t value, int dc)
{
	int i = find(setting);
	stub_log("powrprof PowerWrite%sValueIndex %s %u", side, i < 0 ? "?" : settings[i].name, value);
	if (i < 0)
		return 2;
	if (dc)
		settings[i].dc = value;
	else
		settings[i].ac = value;
	return 0;
}

uint32_t PowerReadACValueIndex(void *root, const GUID *scheme, const GUID *subgroup, const GUID *setting, uint32_t *value)
{
	return read_index("AC", setting, value, 0);
}

uint32_t PowerReadDCValueIndex(void *root, const GUID *scheme, const GUID *subgroup, const GUID *setting, uint32_t *value)
{
	return read_index("DC", setting, value, 1);
}

uint32_t PowerWriteACValueIndex(void *root, const GUID *scheme, const GUID *subgroup, const GUID *setting, uint32_t value)
{
	return write_index("AC", setting, value, 0);
}

uint32_t PowerWriteDCValueIndex(void *root, const GUID *scheme, const GUID *subgroup, const GUID *setting, uint32_t value)
{
	return write_index("DC", setting, value, 1);
}

int ExitWindowsEx(uint32_t flags, uint32_t reason)
{
	const char *what = (flags & 0x2) ? "restart" : (flags & 0x1) ? "shut down" : "log off";
	stub_log("user32 ExitWindowsEx %s%s", what, (flags & 0x4) ? " (force)" : "");
	return 1;
}

int LockWorkStation(void)
{
	stub_log("user32 LockWorkStation");
	return 1;
}

void *RegisterPowerSettingNotification(void *window, const GUID *setting, int flags)
{
	stub_log("user32 RegisterPowerSettingNotification %08x", setting->d1);
	return (void *)(intptr_t)setting->d1;
}

void *RegisterSuspendResumeNotification(void *window, int flags)
{
	stub_log("user32 RegisterSuspendResumeNotification");
	return (void *)1;
}

int OpenProcessToken(void *process, uint32_t access, void **token)
{
	*token = (void *)1;
	return 1;
}

int LookupPrivilegeValueW(const uint16_t *system, const uint16_t *name, int64_t *luid)
{
	char text[64];
	stub_ascii(name, text, sizeof text);
	*luid = 19;
	stub_log("advapi32 LookupPrivilegeValue %s", text);
	return 1;
}

int AdjustTokenPrivileges(void *token, int disable_all, void *new_state, uint32_t length, void *previous, uint32_t *return_length)
{
	stub_log("advapi32 AdjustTokenPrivileges");
	return 1;
}
