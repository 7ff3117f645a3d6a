namespace GarveTo.InterFace
{
    /// <summary>
    /// This is the contract the card component exposes to its host. Each implementation chooses
    /// which methods do real work and which return an empty string. Results use "@"-separated
    /// fields, with "wrong@..." for failures and "right@..." for successful writes and secured
    /// reads. The port-taking overloads open and close the serial device within a single call, so
    /// no session lasts across calls. GetVipInfo expects the sector key text, or an empty string to
    /// use the factory default key, plus the merchant mark that must match the card. SetRDVipInfo
    /// writes a member code to a contact card, and GetRDVipInfo reads 16 bytes back from that same
    /// offset.
    /// </summary>
    interface OcxFunction
    {
        /// <summary>
        /// 初始化Vip信息，不带端口
        /// </summary>
        /// <returns></returns>
        string InitVipInfo(int beep);

        /// <summary>
        /// 初始化vip信息，带端口
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        string InitVipInfo(int port, int baud, int beep);

        /// <summary>
        /// 设置开卡服务卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        string SetDeKaVipInfo(string VipCode);


        /// <summary>
        /// 设置Vip卡
        /// </summary>
        /// <param name="VipCode">Vip卡号</param>
        /// <param name="VipPassWord">Vip卡密码</param>
        /// <returns></returns>
        string SetVipInfo(string VipCardPassWord,string CompanyMark, string VipCode, string VipPassWord);

        /// <summary>
        /// 设置美望卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        string SetMWVipInfo(string VipCode);



        /// <summary>
        /// 设置读写卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        string SetRDVipInfo(string VipCode,int port ,int baud);

        /// <summary>
        /// 写入rf330卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
         string SetRF330VipInfo(string VipCode, int port, int baud);



        /// <summary>
        /// 获得开卡服务卡
        /// </summary>
        /// <returns></returns>
        string GetKeKaVipInfo();

        /// <summary>
        /// 获取Vip卡
        /// </summary>
        /// <param name="VipCardPassWord">初始化密码</param>
        /// <param name="CompanyMark">商户标识</param>
        /// <returns></returns>
         string GetVipInfo(string VipCardPassWord, string CompanyMark);


        /// <summary>
        /// 获得美望卡
        /// </summary>
        /// <returns></returns>
         string GetMWVipInfo();

        /// <summary>
         /// 获得读写卡
        /// </summary>
        /// <returns></returns>
         string GetRDVipInfo(int port, int baud, int beep);

         /// <summary>
         /// 读取rf330卡
         /// </summary>
         /// <param name="port"></param>
         /// <param name="baud"></param>
         /// <returns></returns>
         string GetRF330VipInfo(int port, int baud,int beep);


         /// <summary>
         /// 写入Vip会员密码
         /// </summary>
         /// <param name="VipOldCardPassWord">老密码</param>
         /// <param name="VipNewCardPassWord">新密码</param>
         /// <returns></returns>
         string SetVipCardPassWord(string VipOldCardPassWord,string VipNewCardPassWord);
        





    }
}
