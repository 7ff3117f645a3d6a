/* 替身：顶尖（Aclas）电子秤驱动 PS1DLL.dll 中 ElecScaleHelper 调用的函数。
   GetTotalValue 按驱动的格式回答“状态+重量+单位”，S 表示稳定，如 "S1.278kg"。 */
#include "scale.h"

void CreateComm(void) { scale_port[0] = 0; }
void destoryComm(void) { scale_port[0] = 0; }
void closeport(void) { scale_port[0] = 0; }
int openport(const char *iCom, int iBaud) { (void)iBaud; return scale_open(iCom); }

char *GetTotalValue(void)
{
    char weight[64], *value = malloc(80);
    if (scale_weight(weight, sizeof(weight))) snprintf(value, 80, "S%skg", weight);
    else value[0] = 0;
    return value;
}
