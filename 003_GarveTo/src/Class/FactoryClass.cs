using GarveTo.InterFace;
using System.Windows.Forms;

namespace GarveTo.Class
{
    /// <summary>
    /// 会员卡工厂
    /// </summary>
    class FactoryClass
    {

        /// <summary>
        /// Null when the constructor's type string matches none of the four cases. Every method
        /// below that forwards to it then throws NullReferenceException. The InitVipInfo methods
        /// still work because each builds its own reader object.
        /// </summary>
        OcxFunction CardClass;   //会员卡类

        /// <summary>
        /// 创建会员卡类
        /// </summary>
        /// <param name="ReadCardType">卡类型</param>
        public FactoryClass(string ReadCardType)
        {
            CardClass = GetCardClass(ReadCardType);
        }

        /// <summary>
        /// 创建类型
        /// </summary>
        /// <param name="readcardtype">创建类型</param>
        /// <returns></returns>
        OcxFunction GetCardClass(string readcardtype)
        {
            // Exact, case-sensitive match, so "rf330" or " RF" falls through to the null default.
            switch (readcardtype)
            {
                case "MWURF35":  //MW 3.5寸单片机读卡器
                    return (OcxFunction)new MWURF35();
                case "RD":       //MF1
                    return (OcxFunction)new RD();
                case "RF":       //RF
                    return (OcxFunction)new RF();
                case "RF330":    //RF330
                    return (OcxFunction)new RF330();
                default:     //默认常规主板
                    return null;
            }
        }

        /// <summary>
        /// 初始化有效期可到期
        /// </summary>
        /// <returns></returns>
        public string InitVipInfoByDeKe(int beep)
        {
            // Always returns an empty string and ignores beep.
            return "";
        }

        /// <summary>
        /// 初始化 3.5寸MW读卡器
        /// </summary>
        /// <returns></returns>
        public string InitVipInfoMw(int beep)
        {
            // A fresh reader object for each call, independent of CardClass, so initialising never
            // depends on the type chosen in the constructor.
            MWURF35 classcard = new MWURF35();
            return classcard.InitVipInfo(beep);
        }
        /// <summary>
        /// 初始化MF1的读卡器
        /// </summary>
        /// <returns></returns>
        public string InitVipInfoRD(int port, int baud,int beep)
        {
            RD classcard = new RD();
            return classcard.InitVipInfo(port, baud, beep);
        }

        /// <summary>
        /// 初始化RF读卡器
        /// </summary>
        /// <returns></returns>
        public string InitVipInfoRF(int beep)
        {
            RF classcard = new RF();
            return classcard.InitVipInfo(beep);
        }

        /// <summary>
        /// 初始化RF330读卡器
        /// </summary>
        /// <returns></returns>
        public string InitVipInfoRF330(int port, int baud, int beep)
        {
            RF330 classcard = new RF330();
            return classcard.InitVipInfo(port, baud, beep);
        }


        /// <summary>
        /// 读取会员卡主板
        /// </summary>
        /// <param name="password">会员卡卡密码</param>
        /// <param name="companymark">公司代码</param>
        /// <returns></returns>
        public string GetVipInfo(string password, string companymark)
        {
            // Only RF implements this read; RF330 returns an empty string.
            return CardClass.GetVipInfo(password, companymark);
        }

        /// <summary>
        /// 写入会员卡
        /// </summary>
        /// <param name="VipCardPassWord"></param>
        /// <param name="CompanyMark"></param>
        /// <param name="VipCode"></param>
        /// <param name="VipPassWord"></param>
        /// <returns></returns>
        public string SetVipInfo(string VipCardPassWord, string CompanyMark, string VipCode, string VipPassWord)
        {
             return CardClass.SetVipInfo(VipCardPassWord, CompanyMark, VipCode, VipPassWord);
        }

        /// <summary>
        /// MW写会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetMWVipInfo(string VipCode)
        {
            return CardClass.SetMWVipInfo(VipCode);
        }


        /// <summary>
        /// 写可到期会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetDeKaVipInfo(string VipCode)
        {
            return CardClass.SetDeKaVipInfo(VipCode);
        }

        /// <summary>
        /// 写RF会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetRFVipInfo(string VipCode)
        {
            // Forwards to SetMWVipInfo. With an RF reader this takes the USB path on sector 3, not
            // the sector 2 layout used by SetVipInfo.
            return CardClass.SetMWVipInfo(VipCode);
        }


        /// <summary>
        /// 写MF1读卡器
        /// </summary>
        /// <param name="VipCode"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        public string SetRDVipInfo(string VipCode, int port, int baud)
        {
            // RF and RF330 both return an empty string here.
            return CardClass.SetRDVipInfo(VipCode, port, baud);
        }

        /// <summary>
        /// 写RF330会员信息
        /// </summary>
        /// <param name="VipCode"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        public string SetRF330VipInfo(string VipCode, int port, int baud)
        {
            // Only RF330 writes here; RF returns an empty string.
            return CardClass.SetRF330VipInfo(VipCode, port, baud);
        }


        /// <summary>
        /// 读MW卡
        /// </summary>
        /// <returns></returns>
        public string GetMWVipInfo()
        {
            return CardClass.GetMWVipInfo();
        }


        /// <summary>
        /// 读可到期会员卡
        /// </summary>
        /// <returns></returns>
        public string GetKeKaVipInfo()
        {
            return CardClass.GetKeKaVipInfo();
        }


        /// <summary>
        /// 读RF
        /// </summary>
        /// <returns></returns>
        public string GetRFVipInfo()
        {
            // Forwards to GetMWVipInfo, so it reads the block that SetRFVipInfo writes.
            return CardClass.GetMWVipInfo();
        }

        /// <summary>
        /// 读MF1读卡器
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string GetRDVipInfo(int port, int baud, int beep)
        {
            return CardClass.GetRDVipInfo(port, baud, beep);
        }

        /// <summary>
        /// 读RF330会员信息
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string GetRF330VipInfo(int port, int baud, int beep)
        {
            return CardClass.GetRF330VipInfo(port, baud, beep);
        }
    }
}
