/* Stand-in for the two profile (INI file) functions of the Windows kernel that A_Varias imports
   from "kernel32"; Programs.exe.config maps that name to this library. Win32 behaviour: section
   and key names are matched without regard to case, a missing key gives the default, writing
   creates the file, the section and the key as needed; backslashes in the path are read as '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *path_of(const char *f) {
	char *p = strdup(f);
	for (char *c = p; *c; c++) if (*c == '\\') *c = '/';
	return p;
}

static char *slurp(const char *file) {
	FILE *f = fopen(file, "rb");
	if (!f) return NULL;
	fseek(f, 0, SEEK_END); long n = ftell(f); fseek(f, 0, SEEK_SET);
	char *b = malloc(n + 1);
	n = (long)fread(b, 1, n, f); b[n] = 0; fclose(f);
	return b;
}

/* Trims blanks (and a line's \r) at both ends in place; returns the start. */
static char *trim(char *s, char *e) {
	while (s < e && isspace((unsigned char)*s)) s++;
	while (e > s && isspace((unsigned char)e[-1])) e--;
	*e = 0;
	return s;
}

/* Finds the section and the key. Sets *sec_end to where the section's last non-blank line ends
   (or NULL if there is no such section) and *line/*line_end to the key's line (or NULL). */
static void locate(char *buf, const char *section, const char *key, char **sec_end, char **line, char **line_end) {
	int in = 0;
	*sec_end = *line = *line_end = NULL;
	for (char *l = buf; *l; ) {
		char *nl = strchr(l, '\n'), *e = nl ? nl : l + strlen(l);
		char *s = l; while (s < e && isspace((unsigned char)*s)) s++;
		if (*s == '[') {
			char *r = memchr(s, ']', e - s);
			if (in) return;
			if (r && (size_t)(r - s - 1) == strlen(section) && !strncasecmp(s + 1, section, r - s - 1)) { in = 1; *sec_end = e; }
		} else if (in && s < e) {
			*sec_end = e;
			char *eq = memchr(s, '=', e - s);
			if (eq && *s != ';') {
				char *k = eq; while (k > s && isspace((unsigned char)k[-1])) k--;
				if ((size_t)(k - s) == strlen(key) && !strncasecmp(s, key, k - s)) { *line = l; *line_end = e; }
			}
		}
		l = nl ? nl + 1 : e;
	}
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *file) {
	char *p = path_of(file), *buf = slurp(p), *v = NULL, *sec_end, *line, *line_end;
	free(p);
	if (buf && section && key) {
		locate(buf, section, key, &sec_end, &line, &line_end);
		if (line) {
			v = trim(memchr(line, '=', line_end - line) + 1, line_end);
			size_t n = strlen(v);
			if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) { v[n - 1] = 0; v++; }
		}
	}
	if (!v) v = (char *)(def ? def : "");
	int n = 0;
	if (size > 0) {
		n = (int)strlen(v);
		if (n > size - 1) n = size - 1;
		memcpy(ret, v, n); ret[n] = 0;
	}
	free(buf);
	return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file) {
	if (!section || !key) return 0;
	char *p = path_of(file), *buf = slurp(p), *sec_end, *line, *line_end;
	if (!buf) buf = strdup("");
	const char *eol = strstr(buf, "\r\n") || !strchr(buf, '\n') ? "\r\n" : "\n";
	locate(buf, section, key, &sec_end, &line, &line_end);
	FILE *f = fopen(p, "wb");
	free(p);
	if (!f) { free(buf); return 0; }
	if (line) {                              /* the key's line is rewritten, or dropped when val is NULL */
		fwrite(buf, 1, line - buf, f);
		char *rest = line_end;
		if (val) { fprintf(f, "%s=%s", key, val); if (rest > line && rest[-1] == '\r') rest--; }
		else if (*rest == '\n') rest++;
		fputs(rest, f);
	} else if (!val) {
		fputs(buf, f);
	} else if (sec_end) {                    /* a new key goes after the section's last line */
		char *pos = *sec_end == '\n' ? sec_end + 1 : sec_end;
		fwrite(buf, 1, pos - buf, f);
		if (pos == sec_end) fputs(eol, f);
		fprintf(f, "%s=%s%s", key, val, eol);
		fputs(pos, f);
	} else {                                 /* a new section goes at the end of the file */
		size_t n = strlen(buf);
		fputs(buf, f);
		if (n && buf[n - 1] != '\n') fputs(eol, f);
		fprintf(f, "[%s]%s%s=%s%s", section, eol, key, val, eol);
	}
	fclose(f);
	free(buf);
	return 1;
}
