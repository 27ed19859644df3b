/*
 * Stand-in for Windows' kernel32, for Mono on Linux only: the two INI functions that
 * Utils.IniReader imports with DllImport("kernel32"). The test project builds it as
 * libkernel32.so beside NeoLauncher.exe; on Windows the real kernel32 is used.
 * [Section] headers and Key=Value lines, names matched without regard to case;
 * a backslash in a path is a folder separator.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

struct found
{
	long value_start, value_end; /* the key's value, or -1 */
	long insert_at;              /* after the last line of the section, or -1 */
};

static FILE *open_ini(const char *path, const char *mode)
{
	char file[4096];
	snprintf(file, sizeof file, "%s", path);
	for (char *p = file; *p; p++)
		if (*p == '\\')
			*p = '/';
	return fopen(file, mode);
}

static char *read_ini(const char *path)
{
	FILE *in = open_ini(path, "rb");
	char *text = NULL;
	size_t length = 0;
	if (in)
	{
		char chunk[4096];
		size_t n;
		while ((n = fread(chunk, 1, sizeof chunk, in)) > 0)
		{
			text = realloc(text, length + n + 1);
			memcpy(text + length, chunk, n);
			length += n;
		}
		fclose(in);
	}
	if (!text)
		text = malloc(1);
	text[length] = 0;
	return text;
}

static const char *trim_end(const char *s, const char *e)
{
	while (e > s && isspace((unsigned char)e[-1]))
		e--;
	return e;
}

static int same(const char *s, const char *e, const char *name)
{
	while (s < e && isspace((unsigned char)*s))
		s++;
	e = trim_end(s, e);
	return (size_t)(e - s) == strlen(name) && strncasecmp(s, name, e - s) == 0;
}

static struct found find(const char *text, const char *section, const char *key)
{
	struct found f = { -1, -1, -1 };
	int inside = 0;
	const char *line = text;
	while (*line)
	{
		const char *end = strchr(line, '\n');
		const char *next = end ? end + 1 : line + strlen(line);
		const char *p = line;
		if (!end)
			end = next;
		while (p < end && isspace((unsigned char)*p))
			p++;
		if (p < end && *p == '[')
		{
			const char *close = memchr(p, ']', end - p);
			inside = close && same(p + 1, close, section);
			if (inside)
				f.insert_at = next - text;
		}
		else if (inside && p < end)
		{
			const char *eq = memchr(p, '=', end - p);
			f.insert_at = next - text;
			if (eq && f.value_start < 0 && same(p, eq, key))
			{
				const char *value = eq + 1;
				while (value < end && isspace((unsigned char)*value))
					value++;
				f.value_start = value - text;
				f.value_end = trim_end(value, end) - text;
			}
		}
		line = next;
	}
	return f;
}

static const char *newline_before(const char *text, long at)
{
	return at > 0 && text[at - 1] != '\n' ? "\n" : "";
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size, const char *filePath)
{
	char *text = read_ini(filePath);
	struct found f = find(text, section, key);
	const char *value = def ? def : "";
	long length = strlen(value);
	if (f.value_start >= 0)
	{
		value = text + f.value_start;
		length = f.value_end - f.value_start;
	}
	if (length > size - 1)
		length = size - 1;
	memcpy(retVal, value, length);
	retVal[length] = 0;
	free(text);
	return (int)length;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
	char *text = read_ini(filePath);
	struct found f = find(text, section, key);
	FILE *out = open_ini(filePath, "wb");
	if (!out)
	{
		free(text);
		return 0;
	}
	if (f.value_start >= 0)
		fprintf(out, "%.*s%s%s", (int)f.value_start, text, val, text + f.value_end);
	else if (f.insert_at >= 0)
		fprintf(out, "%.*s%s%s=%s\n%s", (int)f.insert_at, text, newline_before(text, f.insert_at), key, val, text + f.insert_at);
	else
		fprintf(out, "%s%s[%s]\n%s=%s\n", text, newline_before(text, strlen(text)), section, key, val);
	fclose(out);
	free(text);
	return 1;
}
