/* Stand-in for Win32 DLLs (user32, ...) under Mono: every *.c in this folder goes into one libwin32stub.so,
   which a program's <exe>.config reaches through <dllmap dll="i:user32.dll" target="libwin32stub.so"/>.
   Each entry point calls stub_log: one line per call, appended to the file named by WIN32STUB_LOG
   (unset: not recorded; WIN32STUB_LOG=/dev/stderr shows them). */
#include <stdint.h>
void stub_log(const char *fmt, ...);
void stub_ascii(const uint16_t *text, char *out, int size);
