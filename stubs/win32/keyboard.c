/* Stand-in for user32.dll's keybd_event: the main program sends a key press after the machine resumed, so that the
   display comes back on. Here there is no keyboard queue; the call is only logged through stub_log (stub.h). */
#include <stdint.h>
#include "stub.h"

void keybd_event(uint8_t bVk, uint8_t bScan, uint32_t dwFlags, uintptr_t dwExtraInfo)
{
	stub_log("user32 keybd_event %u %u", bVk, dwFlags);
}
