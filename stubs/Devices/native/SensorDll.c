/* 替身：顶尖 PBX433 标签小秤驱动 SensorDll.dll 中 ElecScaleHelper 调用的函数。
   __GetWeight 按驱动的格式回答“状态,序列号,重量,单位”，如 "S,0001,1.278,kg"。 */
#include "scale.h"

int __Open(const char *commName, int iBaud) { (void)iBaud; return scale_open(commName); }
int __Close(void) { int open = scale_port[0] != 0; scale_port[0] = 0; return open; }

char *__GetWeight(void)
{
    char weight[64], *value = malloc(96);
    if (scale_weight(weight, sizeof(weight))) snprintf(value, 96, "S,0001,%s,kg", weight);
    else strcpy(value, "NS,0001,0,kg");
    return value;
}
