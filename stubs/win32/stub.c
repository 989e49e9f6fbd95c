/* Call log shared by the Win32 stand-in entry points (see stub.h). */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include "stub.h"

void stub_log(const char *fmt, ...)
{
	const char *path = getenv("WIN32STUB_LOG");
	FILE *f;
	va_list ap;
	if (!path || !(f = fopen(path, "a")))
		return;
	va_start(ap, fmt);
	vfprintf(f, fmt, ap);
	va_end(ap);
	fputc('\n', f);
	fclose(f);
}
