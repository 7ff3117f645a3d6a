/*
 * Reads and writes member data on a contactless card through static CardMHNewClass calls. Each
 * public operation opens the reader on port 0 at 9600 baud and calls rf_exit before it returns.
 * GetVipInfo and SetVipInfo run a fixed sequence: open the reader, load the key with Load_VipMark,
 * then find and authenticate the card with CheckInfo. After that they read or write blocks 8 to 10
 * of sector 2. GetMWVipInfo and SetMWVipInfo use block 13 of sector 3 and skip the key-loading and
 * company-mark steps. Results come back as @-separated strings starting with right or wrong, and
 * the handle, sector and status sit in fields shared by all methods, so one instance should not
 * run two operations at once.
 */
using System;
using System.Text;
using GarveTo.InterFace;

namespace GarveTo.Class
{
    class MWURF35 : OcxFunction
    {
        /// <summary>
        /// Handle returned by rf_init; a negative value means the reader did not open, and -1 is
        /// the value before any call.
        /// </summary>
        int CardInit = -1;
        int st;
        /// <summary>
        /// Five-byte buffer passed to rf_card on every card search and overwritten by each one.
        /// </summary>
        byte[] snr = new byte[5];
        /// <summary>
        /// Key mode passed to rf_load_key; CheckInfo, SetMWVipInfo and GetMWVipInfo pass a literal
        /// 0 to rf_authentication rather than reading this field.
        /// </summary>
        int mode = 0;
        /// <summary>
        /// Sector shared across methods; block numbers are derived as sector*4 plus an offset, and
        /// every public card operation sets it again before computing blocks.
        /// </summary>
        int sector = 0;
        public MWURF35()
        {
            
        }
 
        /// <summary>
        /// Opens the reader, fills a 30-byte buffer from rf_get_status and returns it decoded with
        /// the system default encoding and trimmed; beep equal to 1 adds a beep of 25. Returns an
        /// empty string if the reader does not open or a call throws.
        /// </summary>
        public string InitVipInfo(int beep)
        {
            CardInit = CardMHNewClass.rf_init(0, 9600);
            if (CardInit >= 0)
            {
                try
                {
                    byte[] nbuffer = new byte[30];
                    st = CardMHNewClass.rf_get_status(CardInit, nbuffer);
                    if (beep == 1)
                        CardMHNewClass.rf_beep(CardInit, 25);
                    // The finally block still runs after this return, so rf_exit closes the reader
                    // on the success path too.
                    return Encoding.Default.GetString(nbuffer).Trim();
                }
                catch (System.Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return "";
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else return "";
            
        }

        public string InitVipInfo(int port, int baud,int beep)
        {
            return "";
        }

        public string SetRF330VipInfo(string VipCode, int port, int baud)
        {
            return "";
        }

        public string GetRF330VipInfo(int port, int baud, int beep)
        {
            return "";
        }

        public string SetDeKaVipInfo(string VipCode)
        {
            return "";
        }

        public string GetKeKaVipInfo()
        {
            return "";
        }


        /******************************读取会员卡扇区数据********************************/
        /// <summary>
        /// 读取会员卡信息
        /// </summary>
        public string GetVipInfo(string VipCardPassWord, string CompanyMark)
        {
            // Same fixed port and baud as every other operation here; the handle is kept in
            // CardInit for the helper methods to use.
            CardInit = CardMHNewClass.rf_init(0, 9600);
            if (CardInit >= 0)
            {
                // A non-empty result is the error string from Load_VipMark, which has already
                // called rf_exit, and it is passed straight back to the caller.
                string loadPassWord = Load_VipMark(VipCardPassWord);//装载密码
                if (loadPassWord != "")
                {
                    return loadPassWord;
                }
                try
                {
                    //验证
                    string checkInfo = CheckInfo(CompanyMark, "Read");
                    if (checkInfo != "")
                    {
                        return checkInfo;
                    }
                    //读数据
                    sector = 2;
                    //读会员编号数据
                    byte[] VipCodeContent = new byte[16];
                    //rf_read需要的信息：CardInit:端口，(sector*4)+1:块号，VipCodeContent:读到会员卡的内容存着变量中。
                    int st1 = CardMHNewClass.rf_read(CardInit, (sector * 4) + 1, VipCodeContent);
                    //读会员密码数据
                    byte[] VipPasswordContent = new byte[16];
                    int st2 = CardMHNewClass.rf_read(CardInit, (sector * 4) + 2, VipPasswordContent);     
                    // Both statuses must be zero; any nonzero sum is reported as a read failure.
                    if (st1 + st2 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);
                        return ("wrong@读取数据失败！@@");
                    }
                    CardMHNewClass.rf_beep(CardInit, 50);
                    CardMHNewClass.rf_exit(CardInit);
                    // Success format is right, an empty message, the trimmed member code and the
                    // trimmed password, e.g. code "A12" and password "9999" give right@@A12@9999.
                    return ("right@@" + Encoding.Default.GetString(VipCodeContent).Trim() + "@" + Encoding.Default.GetString(VipPasswordContent).Trim());
                }
                catch (System.Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    // Exception text becomes the message field, keeping the same shape as the
                    // other wrong@ results.
                    return ("wrong@" + err.Message + "@@");
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@");
            }
        }
        /// <summary>
        /// Chooses the key bytes and loads them for sector 2 in mode 0. A blank or whitespace-only
        /// password selects six bytes of 255; otherwise the trimmed text is encoded with the system
        /// default encoding, so the key length follows the text. Returns an empty string on
        /// success, or a wrong@ message after calling rf_exit.
        /// </summary>
        private string Load_VipMark(string VipCardPassWord)
        {
            byte[] cbPwd;
            if (VipCardPassWord.Trim() == "")
            {
                cbPwd = new byte[] { 255, 255, 255, 255, 255, 255 };
            }
            else
            {
                cbPwd = Encoding.Default.GetBytes(VipCardPassWord.Trim());   //加载会员卡初始密码变量 
            }
            mode = 0;
            sector = 2;
            st = CardMHNewClass.rf_load_key(CardInit, mode, sector, cbPwd);
            // Leaves sector at 3 after the load; callers that use sector 2 set it back before
            // computing block numbers.
            sector = sector + 1;
            if (st != 0)
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@装载密码错误！@@");
            }
            return "";
        }
        //验证
        private string CheckInfo(string CompanyMark, string ReadOrWrite)
        {
            // Every failing step calls rf_exit and returns its wrong@ message; an empty return
            // means the card was found, sector 2 authenticated and, for "Read", the company mark
            // matched.
            sector = 2;
            st = CardMHNewClass.rf_card(CardInit, 1, snr);  //寻卡
            if (st != 0)
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@寻卡错误，请重新刷卡@@");
            }
            st = CardMHNewClass.rf_authentication(CardInit, 0, sector);
            if (st != 0)
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@密码验证失败！@@");
            }
            // Only the exact string "Read" triggers the company check; SetVipInfo passes "Write",
            // so it skips the check and then overwrites block 8 with the new mark.
            if (ReadOrWrite == "Read")
            {
                byte[] CheckCode = new byte[16];
                st = CardMHNewClass.rf_read(CardInit, sector * 4, CheckCode);
                if (st != 0)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return ("wrong@读取数据失败！@@");
                }
                // Block 8 is decoded and trimmed, so the padding spaces that SetVipInfo writes
                // through GetString do not affect the comparison.
                if (CompanyMark != Encoding.Default.GetString(CheckCode).Trim())
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return ("wrong@该会员卡不属于当前公司所有，不能进行操作！@@");
                }
            }
            return "";
        }

        /******************************写入会员卡扇区数据********************************/
        private string GetString(string data)
        {
            // Pads text on the right with spaces up to 16 characters, one block; "A12" becomes
            // "A12" plus 13 spaces, while text of 16 or more characters comes back unchanged.
            string newdata = data;
            if (newdata.Length < 16)
            {
                int nums = 16 - newdata.Length;
                for (int j = 0; j < nums; j++)
                {
                    newdata = newdata + " ";
                }
            }
            return newdata;
        }
        /// <summary>
        /// 写入会员卡信息
        /// </summary>
        /// <param name="VipCode">会员编号</param>
        /// <param name="VipPassWord">会员密码</param>
        public string SetVipInfo(string VipCardPassWord, string CompanyMark, string VipCode, string VipPassWord)
        {
            // Follows the same open, load-key and check sequence as GetVipInfo before writing.
            CardInit = CardMHNewClass.rf_init(0, 9600);
            if (CardInit >= 0)
            {
                string loadPassWord = Load_VipMark(VipCardPassWord);  //装载密码
                if (loadPassWord != "")
                {
                    return loadPassWord;
                }
                
                try
                {
                    //验证
                    string checkInfo = CheckInfo(CompanyMark, "Write");
                    if (checkInfo != "")
                    {
                        return checkInfo;
                    }
                    //写入数据
                    sector = 2;
                    // Company mark, member code and member password go to blocks 8, 9 and 10 of
                    // sector 2, each padded to 16 characters first.
                    byte[] CompanyMarkBase = Encoding.Default.GetBytes(GetString(CompanyMark.Trim()));  //初始化公司代码基数并把输入的公司代码存入此变量中
                    byte[] VipCodeBase = Encoding.Default.GetBytes(GetString(VipCode.Trim()));          //初始化会员编号基数并把输入的会员编号存入此变量中
                    byte[] VipPasswordBase = Encoding.Default.GetBytes(GetString(VipPassWord.Trim()));  //初始化会员密码基数并把输入的会员密码存入此变量中
                    //rf_write需要信息：CardInit：端口，sector * 4为块号，arraybase 为待写入内容
                    int st1 = CardMHNewClass.rf_write(CardInit, sector * 4, CompanyMarkBase);
                    int st2 = CardMHNewClass.rf_write(CardInit, (sector * 4) + 1, VipCodeBase);
                    int st3 = CardMHNewClass.rf_write(CardInit, (sector * 4) + 2, VipPasswordBase);
                    // All three writes are attempted before the statuses are summed, so a nonzero
                    // sum reports failure even when some of the blocks were written.
                    if (st2 + st3 + st1 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);
                        return ("wrong@写入数据失败！@@");
                    }
                    CardMHNewClass.rf_beep(CardInit, 50);
                    CardInit = CardMHNewClass.rf_exit(CardInit);
                    // Success returns right with a message and two empty trailing fields.
                    return ("right@写入成功@@");
                }
                catch (System.Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return ("wrong@" + err.Message + "@@");
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@");
            }
        }

        #region 会员卡公司标识
        public string SetMWVipInfo(string VipCode)
        {
            CardInit = CardMHNewClass.rf_init(0, 9600);
            if (CardInit >= 0)
            {
                try
                {
                    // Works on sector 3 and writes only block 13; this method loads no key and
                    // checks no company mark.
                    sector = 3;
                    st = CardMHNewClass.rf_card(CardInit, 0, snr);
                    if (st != 0)
                    {
                        // This return sits inside try, so the finally block still calls rf_exit.
                        return ("wrong@写入数据失败！@@");
                    }
                    byte[] cardsnr = new byte[8];
                    CardMHNewClass.hex_a(snr, cardsnr, 4);
                    st = CardMHNewClass.rf_authentication(CardInit, 0, sector);
                    if (st != 0)
                    {
                        return ("wrong@写入数据失败！@@");
                    }                    
                    // The code is padded to 16 characters, so a shorter code is stored with
                    // trailing spaces that GetMWVipInfo trims off.
                    byte[] VipCodeBase = Encoding.Default.GetBytes(GetString(VipCode.Trim()));
                    int st1 = CardMHNewClass.rf_write(CardInit, (sector * 4) + 1, VipCodeBase);
                    if (st1 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);
                        return ("wrong@写入数据失败！@@");
                    }
                    CardMHNewClass.rf_beep(CardInit, 50);
                    CardInit = CardMHNewClass.rf_exit(CardInit);
                    return ("right@写入成功@@");
                }
                catch (System.Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return ("wrong@" + err.Message + "@@");
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@");
            }
        }

        public string GetMWVipInfo()
        {
            CardInit = CardMHNewClass.rf_init(0, 9600);
            if (CardInit >= 0)
            {
                try
                {
                    // Mirrors SetMWVipInfo: searches with mode 0, authenticates sector 3 and reads
                    // block 13.
                    sector = 3;
                    st = CardMHNewClass.rf_card(CardInit, 0, snr);
                    if (st != 0)
                    {
                        return ("wrong@读取数据失败！@@");
                    }

                    byte[] cardsnr = new byte[8];
                    CardMHNewClass.hex_a(snr, cardsnr, 4);
                    st = CardMHNewClass.rf_authentication(CardInit, 0, sector);
                    if (st != 0)
                    {
                        return ("wrong@读取数据失败！@@");
                    }
                    byte[] VipCodeContent = new byte[16];
                    int st1 = CardMHNewClass.rf_read(CardInit, (sector * 4) + 1, VipCodeContent);
                    if (st1 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);
                        return ("wrong@读取数据失败！@@");
                    }
                    CardMHNewClass.rf_beep(CardInit, 50);
                    CardMHNewClass.rf_exit(CardInit);
                    // Success returns right, an empty message and the trimmed code, e.g.
                    // right@@A12, with no fourth field.
                    return ("right@@" + Encoding.Default.GetString(VipCodeContent).Trim());
                }
                catch (System.Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return ("wrong@" + err.Message + "@@");
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return ("wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@");
            }
        }
        #endregion

        public string SetRDVipInfo(string VipCode, int port, int buad)
        {
            return "";
        }

        public string GetRDVipInfo(int port, int buad, int beep)
        {
            return "";
        }

        public string SetVipCardPassWord(string VipOldCardPassWord, string VipNewCardPassWord)
        {
            return "";
        }
    }
}
