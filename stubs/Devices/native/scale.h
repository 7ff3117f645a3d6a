/* 电子秤驱动替身共用：驱动“打开”的串口就是当前目录下以串口名命名的文件（如 COM1，Linux 上 Mono 的
   SerialPort 也把串口名当作路径打开），文件第一行是秤上显示的重量（kg，如 1.278）。 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char scale_port[256];

/* 记下串口名（反斜杠换成斜杠）；文件不存在时和串口打不开一样返回 0 */
static int scale_open(const char *com)
{
    size_t i;
    FILE *f;
    if (com == NULL || strlen(com) >= sizeof(scale_port)) return 0;
    strcpy(scale_port, com);
    for (i = 0; scale_port[i]; i++) if (scale_port[i] == '\\') scale_port[i] = '/';
    f = fopen(scale_port, "r");
    if (f == NULL) { scale_port[0] = 0; return 0; }
    fclose(f);
    return 1;
}

/* 读秤上的重量；串口没打开或读不到时返回 0。返回的字符串由 Mono 的封送用 free 释放，所以用 malloc 分配 */
static int scale_weight(char *weight, size_t size)
{
    FILE *f;
    size_t n;
    if (!scale_port[0] || (f = fopen(scale_port, "r")) == NULL) return 0;
    if (fgets(weight, (int)size, f) == NULL) weight[0] = 0;
    fclose(f);
    n = strcspn(weight, "\r\n");
    weight[n] = 0;
    return n > 0;
}
