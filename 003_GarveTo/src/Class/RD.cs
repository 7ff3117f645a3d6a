/*
 * Implements OcxFunction for two card readers: RDNewClass, which opens a port by number and baud
 * and reads or writes 4442 card memory, and CardMHNewClass, which loads a sector key,
 * authenticates and reads blocks. Each working method opens the device, stores the handle in
 * CardInit, does its steps, and closes the handle in a finally block. Results are strings:
 * failures read "wrong@message@@", and successes are "right@…", raw card text, or the reader
 * version. The fields st, sector, mode and snr are shared and overwritten by every call.
 * GetVipInfo must run rf_init, then Load_VipMark, then CheckInfo, then its block reads.
 */
using System;
using System.Text;
using GarveTo.InterFace;

namespace GarveTo.Class
{
    class RD : OcxFunction
    {
        /// <summary>
        /// Status of the last device call; every check here treats 0 as success.
        /// </summary>
        int st ;
        /// <summary>
        /// Handle from the latest init call, -1 until one is made; each method replaces it.
        /// </summary>
        private int CardInit = -1;
        /// <summary>
        /// 初始化vip卡 设置com端，和波特率
        /// </summary>
        /// <returns></returns>
        public string InitVipInfo(int port,int baud, int beep)
        {
            // Port goes through Int16.Parse before the try, so a port above 32767 throws
            // OverflowException straight to the caller.
            CardInit = RDNewClass.ic_init(Int16.Parse(port.ToString()), baud);
            // Only a handle above zero counts as opened here; zero takes the empty-string branch.
            if (CardInit > 0)
            {
                try
                {
                    byte[] snr = new byte[20];
                    // Reads 18 bytes into the 20-byte buffer; the bytes are decoded with the
                    // system default encoding.
                    st = RDNewClass.srd_ver(CardInit, 18, snr);//读机器号
                    if (st == 0)
                    {
                        // Beeps only when beep is exactly 1.
                        if (beep == 1)
                            RDNewClass.dv_beep(CardInit, 30);
                        return System.Text.Encoding.Default.GetString(snr).Trim();
                    }
                    else
                    {
                        return "";
                    }
                }
                catch 
                {
                    
                    RDNewClass.ic_exit(CardInit);
                    return "";
                }
                finally 
                {
                    // Runs on every exit from the try, including the returns of the version string
                    // and of the empty string.
                    RDNewClass.ic_exit(CardInit);
                }
            }
            else
            {
                // Same empty result as a failed version read, so the caller cannot tell the two
                // apart.
                return "";
                //串口打开失败
            }
        }

        /// <summary>
        /// Returns an empty string without using the device or any field.
        /// </summary>
        public string InitVipInfo(int beep)
        {
            return "";
        }

        public string SetRF330VipInfo(string VipCode, int port, int baud)
        {
            return "";
        }

        public string GetRF330VipInfo(int port,int baud,int beep)
        {
            return "";
        }

        /// <summary>
        /// 设置开卡服务卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetDeKaVipInfo(string VipCode)
        {
            return "";
        }

        /// <summary>
        /// 获得开卡服务卡
        /// </summary>
        /// <returns></returns>
        public string GetKeKaVipInfo()
        {
            return "";
        }

        /// <summary>
        /// 获取原有的会员卡信息
        /// </summary>
        /// <param name="VipCardPassWord"></param>
        /// <param name="CompanyMark"></param>
        /// <returns></returns>
        public string GetVipInfo(string VipCardPassWord, string CompanyMark)
        {
            // Port 0 and 9600 baud are fixed; this method takes no port arguments.
            CardInit = CardMHNewClass.rf_init(0, 9600);
            if (CardInit >= 0)
            {
                // The key must be loaded before CheckInfo authenticates; on failure Load_VipMark
                // has already called rf_exit.
                string Message = Load_VipMark(VipCardPassWord);
                if (Message != "")
                {
                    return Message;
                }
                try
                {
                    string Message_Check = CheckInfo(CompanyMark,"Read");
                    if (Message_Check!="")
                    {
                        return Message_Check;
                    }
                    // Load_VipMark leaves sector at 3, so it is set back to 2: blocks 2*4+1 = 9
                    // and 2*4+2 = 10 are read, while CheckInfo checked block 8.
                    sector = 2;
                    byte[] databuff = new byte[16];
                    int st1 = CardMHNewClass.rf_read(CardInit, sector * 4 + 1, databuff);
                    byte[] databuff1 = new byte[16];
                    int st2 = CardMHNewClass.rf_read(CardInit, sector * 4 + 2, databuff1);
                    // The two statuses are summed, and any nonzero total is reported as a read
                    // failure.
                    if (st1 + st2 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);
                        return "wrong@读取数据失败！@@";
                    }
                    else
                    {
                        CardMHNewClass.rf_beep(CardInit, 50);
                        CardMHNewClass.rf_exit(CardInit);
                        // Blocks 9 and 10 holding "A" and "B" give "right@@A@B".
                        return "right@@" + System.Text.Encoding.Default.GetString(databuff).Trim() + "@" + System.Text.Encoding.Default.GetString(databuff1).Trim();
                    }
                }
                catch (Exception ex)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return "wrong@" + ex.Message + "@@";
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";//读写卡设备初始化失败！
            }
        }

        /// <summary>
        /// Loads the key for sector 2 into the reader. A blank or whitespace password uses six 0xFF
        /// bytes; otherwise the key is the trimmed password's default-encoding bytes, so its length
        /// follows the input.
        /// </summary>
        private string Load_VipMark(string VipCardPassWord)
        {
            byte[] KeyB;
            if (VipCardPassWord.Trim() == "")
            {
                KeyB = new byte[6] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };
            }
            else
            {
                KeyB = System.Text.Encoding.Default.GetBytes(VipCardPassWord.Trim());
            }
            //装入卡扇区密码
            mode = 0;				//密码验证方式 0-KeyA，1-KeyB
            sector = 2;					//验证卡密码的扇区号为	
            st = CardMHNewClass.rf_load_key(CardInit, mode, sector, KeyB);
            // Leaves sector at 3; both callers set it back to 2 before using it.
            sector = sector + 1;
            if (st != 0)
            {
                //装入卡扇区密码失败
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@装载密码错误！@@";
            }
            else
            {
                return "";
            }

        }

        int mode = 0;				//密码验证方式 0-KeyA，1-KeyB
        private int sector = 0;					//验证卡密码的扇区号
        /// <summary>
        /// Receives the card serial from rf_card in CheckInfo.
        /// </summary>
        byte[] snr = new byte[5];

        /// <summary>
        /// Finds a card, authenticates sector 2 with mode 0 against the loaded key, and for "Read"
        /// requires block 8's trimmed text to equal CompanyMark. Any other ReadOrWrite value skips
        /// that comparison. It returns "" on success; on failure it closes the device and returns
        /// an error string.
        /// </summary>
        private string CheckInfo(string CompanyMark, string ReadOrWrite)
        {
            sector = 2;
            st = CardMHNewClass.rf_card(CardInit, 1, snr);
            if (st != 0)
            {
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@寻卡错误，请重新刷卡@@";
            }
            else
            {
                st = CardMHNewClass.rf_authentication(CardInit, 0, sector);
                if (st != 0) //在操作卡中某一扇区前先认证，根据输入的密码方式进行认证(A或B密码)
                {
                    // 认证密码失败！请检查输入的密码方式和密码是否正确或该卡已不再使用
                    CardMHNewClass.rf_exit(CardInit);
                    return "wrong@密码验证失败！@@";
                }
                else
                {
                    if (ReadOrWrite == "Read")
                    {
                        byte[] disbuff = new byte[16];
                        st = CardMHNewClass.rf_read(CardInit, sector * 4, disbuff);
                        if (st != 0)
                        {
                            CardMHNewClass.rf_exit(CardInit);
                            // 读数据失败![st]
                            return "wrong@读取数据失败！@@";
                        }
                        else
                        {
                            // The comparison is exact and case-sensitive after trimming the
                            // decoded 16 bytes.
                            if (CompanyMark != System.Text.Encoding.Default.GetString(disbuff).Trim())
                            {
                                CardMHNewClass.rf_exit(CardInit);
                                return "wrong@该会员卡不属于当前公司所有，不能进行操作！@@";
                            }
                        }
                    }
                    return "";
                }
            }
        }

        /// <summary>
        /// Right-pads with spaces to 16 characters, so "123" gains 13 spaces; longer strings come
        /// back unchanged.
        /// </summary>
        private string GetString(string data)
        {
            string tData = data;

            if (tData.Length < 16)
            {
                int n = 16 - tData.Length;
                for (int i = 0; i < n; i++)
                {
                    tData += " ";
                }
            }

            return tData;

        }

        public string SetRDVipInfo(string VipCode, int port, int baud)
        {
            CardInit = RDNewClass.ic_init(Int16.Parse(port.ToString()), baud);

            if (CardInit >= 0)
            {
                try
                {
                    byte[] psc_code = new byte[4];
                    
                    string psc = "ffffff";
                    byte[] psc_temp = System.Text.Encoding.Default.GetBytes(psc);
                    // The six characters and their byte count go to asc_hex, which fills psc_code
                    // for the csc_4442 call.
                    RDNewClass.asc_hex(psc_temp, psc_code, psc_temp.Length);

                    st = RDNewClass.csc_4442(CardInit, 3, psc_code);

                    // A return here still passes through finally, so ic_exit runs.
                    if (st != 0)
                        return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";

                    // The padded code is written starting at address 32, with its byte count as
                    // the length. Characters that take more than one byte in the default encoding
                    // make this count exceed 16.
                    byte[] databuff = System.Text.Encoding.Default.GetBytes(GetString(VipCode));
                    st = RDNewClass.swr_4442(CardInit, 32, Int16.Parse(databuff.Length.ToString()), databuff);

                    if (st != 0)
                        return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";

                    RDNewClass.dv_beep(CardInit, 30);
                    return "right@写入成功@@";


                }
                catch (Exception ex)
                {
                    RDNewClass.ic_exit(CardInit);
                    return "wrong@" + ex.Message + "@@";
                }
                finally
                {
                    RDNewClass.ic_exit(CardInit);
                }
            }
            else
            {
                
                RDNewClass.ic_exit(CardInit);
                return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";//读写卡设备初始化失败！
            }
        }

        public string SetVipInfo(string VipCardPassWord, string CompanyMark, string VipCode, string VipPassWord)
        {
            return "";
        }

        public string SetMWVipInfo(string VipCode)
        {
            return "";
        }

        public string GetMWVipInfo()
        {
            return "";
        }

        public string GetRDVipInfo(int port, int baud,int beep)
        {
            // Opens the reader with auto_init, not the ic_init used by the other RD methods.
            CardInit =  RDNewClass.auto_init(Int16.Parse(port.ToString()), baud);

            if (CardInit >= 0)
            {
                try
                {
                    Int16 status = 0;
                    int ret = 0;
                    // get_status fills status by reference. A nonzero ret means the query failed,
                    // and status 0 means no card is present.
                    ret = RDNewClass.get_status(CardInit, ref status);
                    if (ret != 0)
                    {
                        return "wrong@设备当前状态错误";
                    }
                    if (status == 0)
                    {
                        return "wrong@没卡";
                    }

                    byte[] databuff = new byte[16];
                    // Reads the same 16 bytes at address 32 that SetRDVipInfo writes, padding
                    // included.
                    st = RDNewClass.srd_4442(CardInit, 32, 16, databuff);

                    if (st != 0)
                    {
                        return "wrong@读卡失败！(本功能只适用于读写卡)@@";
                    }

                    // The beep value itself is passed as the argument to dv_beep. Int16.Parse
                    // throws for values above 32767, and the catch turns that into a "wrong@"
                    // result.
                    if (beep > 0)
                        RDNewClass.dv_beep(CardInit, Int16.Parse(beep.ToString()));
                    // Returned untrimmed and without the "right@" prefix.
                    return System.Text.Encoding.Default.GetString(databuff);

                }
                catch (Exception ex)
                {
                    RDNewClass.ic_exit(CardInit);
                    return "wrong@" + ex.Message + "@@";
                }
                finally
                {
                   
                    RDNewClass.ic_exit(CardInit);
                }
            }
            else
            {
                // ic_exit is also called when init returns a negative handle.
                RDNewClass.ic_exit(CardInit);
                return "wrong@读卡失败！(本功能只适用于读写卡)@@";//读写卡设备初始化失败！
            }
        }

        /// <summary>
        /// Returns an empty string; neither password is used.
        /// </summary>
        public string SetVipCardPassWord(string VipOldCardPassWord, string VipNewCardPassWord)
        {
            return "";
        } 
    }
}
