/* Call log shared by the Win32 stand-in entry points (see stub.h). */
#include <stdarg.h>
#include <stdint.h>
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

/* A UTF-16 Windows string as ASCII, for the log. */
void stub_ascii(const uint16_t *text, char *out, int size)
{
	int i = 0;
	while (text && text[i] && i < size - 1) {
		out[i] = (char)text[i];
		i++;
	}
	out[i] = 0;
}
