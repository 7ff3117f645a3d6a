using Calmebex;
using Calmebex.Enums;
using System.Windows.Forms;
namespace Calmebex.PosModel
{
    /// <summary>
    /// 电子秤串口配置
    /// </summary>
    public class ElecScaleConfigModel
    {
        /// <summary>
        /// 电子秤类型
        /// </summary>
        public int ElecScaleType { get; set; }
        /// <summary>
        /// 电子秤端口
        /// </summary>
        public int ElecScalePort { get; set; }
        /// <summary>
        /// 电子秤波特率
        /// </summary>
        public int ElecScaleBet { get; set; }
    }
}
