/* 替身：Windows kernel32 的配置文件函数 GetPrivateProfileString / WritePrivateProfileString（时间同步的
   SynSystemTime.ini 用），按 Windows 的 ini 格式读写文件：[节] 下一行一个 键=值。Pos.exe.config 在非
   Windows 上把 kernel32.dll 映射到本库；设置系统时钟的 SetLocalTime 是 Windows 调用，本库不提供。 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* 路径中的反斜杠换成斜杠 */
static void unix_path(const char *file, char *path, size_t size)
{
    size_t i;
    snprintf(path, size, "%s", file);
    for (i = 0; path[i]; i++) if (path[i] == '\\') path[i] = '/';
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = 0;
    return s;
}

/* 是否节头 [section]（不分大小写） */
static int is_section(char *line, const char *section)
{
    char *s = trim(line), *close;
    if (*s != '[' || (close = strchr(s, ']')) == NULL) return 0;
    *close = 0;
    return section != NULL && strcasecmp(trim(s + 1), section) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defVal, char *retVal, int size, const char *filePath)
{
    char path[1024], line[1024], copy[1024], *eq;
    int in = 0;
    FILE *f;
    const char *value = defVal ? defVal : "";
    unix_path(filePath, path, sizeof(path));
    if ((f = fopen(path, "r")) != NULL)
    {
        while (fgets(line, sizeof(line), f))
        {
            strcpy(copy, line);
            if (strchr(trim(copy), '[') == trim(copy)) { in = is_section(line, section); continue; }
            if (in && (eq = strchr(line, '=')) != NULL)
            {
                *eq = 0;
                if (strcasecmp(trim(line), key) == 0) { value = trim(eq + 1); break; }
            }
        }
    }
    if (size > 0)
    {
        snprintf(retVal, (size_t)size, "%s", value);
    }
    if (f) fclose(f);
    return size > 0 ? (int)strlen(retVal) : 0;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    char path[1024], line[1024], copy[1024], *eq, *out = NULL;
    size_t len = 0, cap = 0;
    int in = 0, done = 0;
    FILE *f;
#define APPEND(text) do { size_t n_ = strlen(text); if (len + n_ + 1 > cap) { cap = (len + n_ + 1) * 2; out = realloc(out, cap); } memcpy(out + len, text, n_ + 1); len += n_; } while (0)
    unix_path(filePath, path, sizeof(path));
    APPEND("");
    if ((f = fopen(path, "r")) != NULL)
    {
        while (fgets(line, sizeof(line), f))
        {
            strcpy(copy, line);
            if (*trim(copy) == '[')
            {
                if (in && !done) { APPEND(key); APPEND("="); APPEND(val); APPEND("\n"); done = 1; }
                strcpy(copy, line);
                in = is_section(copy, section);
                APPEND(line);
                continue;
            }
            strcpy(copy, line);
            if (in && (eq = strchr(copy, '=')) != NULL)
            {
                *eq = 0;
                if (strcasecmp(trim(copy), key) == 0)
                {
                    if (!done) { APPEND(key); APPEND("="); APPEND(val); APPEND("\n"); done = 1; }
                    continue;
                }
            }
            APPEND(line);
        }
        fclose(f);
    }
    if (!done)
    {
        if (!in) { if (len > 0 && out[len - 1] != '\n') APPEND("\n"); APPEND("["); APPEND(section); APPEND("]\n"); }
        APPEND(key); APPEND("="); APPEND(val); APPEND("\n");
    }
    if ((f = fopen(path, "w")) == NULL) { free(out); return 0; }
    fputs(out, f);
    fclose(f);
    free(out);
    return 1;
}
