/*
 * Settings for the member-card reader, one row of table VipCardConfig, with no behaviour beyond
 * constructor defaults.
 */
namespace Calmebex.PosModel
{
    /// <summary>
    /// 会员卡读卡器配置（表 VipCardConfig 的唯一一行）
    /// </summary>
    public class VipCardConfigModel
    {
        /// <summary>
        /// A new object starts at 9600 baud with Beep set to 1; Port stays 0 and the strings stay
        /// null until set.
        /// </summary>
        public VipCardConfigModel()
        {
            Baud = 9600;
            Beep = 1;
        }

        /// <summary>读卡器类型 MWURF35/RD/RF/RF330</summary>
        public string ReadCardType { get; set; }
        /// <summary>串口</summary>
        public int Port { get; set; }
        /// <summary>波特率</summary>
        public int Baud { get; set; }
        /// <summary>1=蜂鸣</summary>
        public int Beep { get; set; }
        /// <summary>扇区密码</summary>
        public string CardPassWord { get; set; }
        /// <summary>公司标识</summary>
        public string CompanyMark { get; set; }
    }
}
