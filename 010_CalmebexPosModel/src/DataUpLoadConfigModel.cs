/*
 * Serializable upload settings: automatic upload is on by default, with zero wait minutes and the
 * prompt off.
 */
using System;

namespace Calmebex.PosModel
{
    [Serializable]
    public class DataUpLoadConfigModel
    {
        #region 数据上传相关
        public bool AutoUpdate = true;//时点自动上传
        public int WaitMinutes = 0;//自动等待分钟数

        public bool prompt = false;// 提示设置
        #endregion
    }
}
