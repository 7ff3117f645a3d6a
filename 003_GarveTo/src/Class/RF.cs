/*
 * Reads and writes member data on contactless cards for the OcxFunction interface through three
 * native wrappers: CardMHNewClass for the password-checked GetVipInfo and SetVipInfo, and common
 * with mifareone over a USB handle for InitVipInfo(beep), SetMWVipInfo and GetMWVipInfo. Each of
 * these working methods opens the reader, runs its steps and closes it in finally, so no separate
 * open call is needed. The fields CardInit, st and sector are shared between a public method and
 * the private helpers Load_VipMark and CheckInfo, which work on the handle the caller has just
 * opened. The password path keeps company mark, member code and member password in blocks 8, 9 and
 * 10 of sector 2, while the MW path keeps the code in block 13 of sector 3. Card results are
 * "right@..." or "wrong@message@@" strings, and the remaining members return an empty string.
 */
using System;
using System.Text;
using GarveTo.InterFace;
using System.Windows.Forms;

namespace GarveTo.Class
{
    /// <summary>
    /// 通用RF类
    /// </summary>
    class RF : OcxFunction
    {
        /// <summary>
        /// Status of the latest native call; every check in this class treats 0 as success and any
        /// other value as failure.
        /// </summary>
        int st;                          //入口
        /// <summary>
        /// Handle from the last open call; a negative value means the open failed. Load_VipMark and
        /// CheckInfo use it, so they may only run after GetVipInfo or SetVipInfo has opened the
        /// reader.
        /// </summary>
        int CardInit = -1;               //卡初始化
        /// <summary>
        /// Filled by rf_card in CheckInfo. SetMWVipInfo and GetMWVipInfo declare their own UInt32
        /// snr, which hides this field inside those methods.
        /// </summary>
        byte[] snr = new byte[5];        //读取卡返回数据
        /// <summary>
        /// Only Load_VipMark assigns it, and always to 0.
        /// </summary>
        int mode = 0;                    //  0:KEY A  1:KEY B
        /// <summary>
        /// Sector used for block arithmetic. Load_VipMark leaves it at 3, then CheckInfo and
        /// SetVipInfo set it back to 2 before any block number is computed from it.
        /// </summary>
        int sector = 0;                 //扇区

        /// <summary>
        /// Holds no resources; each working method opens and closes the reader on its own.
        /// </summary>
        public RF()
        { }


        /// <summary>
        /// 初始化RF读卡器
        /// </summary>
        /// <returns></returns>
        public string InitVipInfo(int beep)
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = common.Open_USB();//初始化读写卡
            // Open_USB gives a handle of zero or more on success; otherwise nothing was opened and
            // the method returns an empty string at once.
            if (CardInit >= 0)//如果已经初始化
            {
                try
                {
                    byte[] CardID = new byte[30];
                    // Asks the reader for its status text in the 30-byte CardID buffer, and the
                    // decoded buffer becomes the method's result.
                    st = common.rf_get_status(CardInit, CardID);
                    // The beep sounds only when beep is exactly 1; 0, 2 or any other value stays
                    // silent.
                    if (beep == 1) common.rf_beep(CardInit, 25);
                    return System.Text.Encoding.Default.GetString(CardID).Trim();
                }
                catch
                {
                    // Any exception is turned into an empty result, the same value a failed open
                    // gives, so callers cannot tell the two apart.
                    common.Close_USB(CardInit);
                    return "";
                }
                finally
                {
                    // Runs on every way out of the try block, including the successful return, so
                    // the USB handle is closed after each call.
                    common.Close_USB(CardInit);
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 写可到期会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetDeKaVipInfo(string VipCode)
        {
            // Expiring cards are not handled by this reader; the empty result fills the interface
            // member without touching the device.
            return "";
        }

        /// <summary>
        /// 读可到期会员卡
        /// </summary>
        /// <returns></returns>
        public string GetKeKaVipInfo()
        {
            return "";
        }

        #region//新增

        /// <summary>
        /// 初始化会员端口波特率和蜂鸣器
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string InitVipInfo(int port, int baud, int beep)
        {
            // This port-and-baud overload does nothing here; FactoryClass.InitVipInfoRF creates an
            // RF and calls InitVipInfo(beep) instead.
            return "";

        }

        /// <summary>
        /// RF330写入视图
        /// </summary>
        /// <param name="VipCode"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        public string SetRF330VipInfo(string VipCode, int port, int baud)
        {
            // RF330 operations are not supported by this reader and give an empty string.
            return "";
        }

        /// <summary>
        /// RF330读卡
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string GetRF330VipInfo(int port, int baud, int beep)
        {
            return "";
        }
        #endregion

        /// <summary>
        /// 读RF会员卡
        /// </summary>
        /// <param name="VipCardPassWord"></param>
        /// <param name="CompanyMark"></param>
        /// <returns></returns>
        public string GetVipInfo(string VipCardPassWord, string CompanyMark)
        {

            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = CardMHNewClass.rf_init(0, 9600);//初始化读写卡
            // The reader is opened with the fixed arguments 0 and 9600, the same as in SetVipInfo;
            // a handle of zero or more counts as success.
            if (CardInit >= 0)//如果已经初始化
            {
                // Loads the card key into the reader before CheckInfo authenticates sector 2, so
                // this order must stay. A non-empty result is an error message, and Load_VipMark
                // has already called rf_exit.
                string returnStr = Load_VipMark(VipCardPassWord);
                if (returnStr != "")
                    return returnStr;
                try
                {
                    // With "Read", CheckInfo also requires block 8 to hold CompanyMark, so a card
                    // from another company is refused before any member data is read.
                    returnStr = CheckInfo(CompanyMark, "Read");
                    //错误返回
                    if (returnStr != "")
                        return returnStr;

                    //读卡
                    sector = 2;
                    //3.5寸读卡数据
                    byte[] values1 = new byte[16];
                    // Sector 2 gives block 2 * 4 + 1 = 9 for the member code and 2 * 4 + 2 = 10
                    // for the member password, the same blocks SetVipInfo writes.
                    int read1 = CardMHNewClass.rf_read(CardInit, sector * 4 + 1, values1);

                    byte[] values2 = new byte[16];
                    int read2 = CardMHNewClass.rf_read(CardInit, sector * 4 + 2, values2);

                    // The result counts as a success only when the two read statuses add up to
                    // zero, and no partial data is returned otherwise.
                    if (read1 + read2 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);//退出
                        return "wrong@读取数据失败！@@";
                    }
                    CardMHNewClass.rf_beep(CardInit, 50);
                    CardMHNewClass.rf_exit(CardInit);//退出
                    // Example: a code written as "A100" with password "123456" comes back as
                    // "right@@A100@123456", because Trim removes the space padding that GetString
                    // added on write.
                    return "right@@" + System.Text.Encoding.Default.GetString(values1).Trim() + "@" + System.Text.Encoding.Default.GetString(values2).Trim();
                }
                catch (Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    // The exception text is put into the same "wrong@...@@" shape as the other
                    // errors.
                    return "wrong@" + err.Message + "@@";
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
            }
        }

        /// <summary>
        /// 装载会员卡的密码
        /// </summary>
        /// <param name="VipCardPassWord"></param>
        /// <returns></returns>
        private string Load_VipMark(string VipCardPassWord)
        {
            byte[] mimabyte;
            // An empty or all-space password becomes six bytes of 0xff. Any other text is used as
            // its trimmed default-code-page bytes, whatever its length.
            if(VipCardPassWord.Trim()=="")
            {
                mimabyte=new byte[]{0xff,0xff,0xff,0xff,0xff,0xff} ;
            }
            else
            {
                // Example: "123456" becomes the six bytes 0x31 to 0x36 under an ASCII-compatible
                // default code page.
                mimabyte=System.Text.Encoding.Default.GetBytes(VipCardPassWord.Trim()) ;
            }
            //S50卡扇区认证模式字
            mode = 0;              //0:KEY A  1:KEY B
            sector = 2;            //建议不要操作0扇区，0扇区为卡的UID
            //3.5寸载于入密码
            st = CardMHNewClass.rf_load_key(CardInit, mode, sector, mimabyte);
            // Leaves sector at 3 after the key is loaded for sector 2; CheckInfo resets it to 2
            // before authenticating.
            sector++;
            // On failure the reader is exited here, so callers can return this message directly
            // without closing anything.
            if (st != 0)
            {
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@装载密码错误！@@";
            }
            // An empty string is the success signal that GetVipInfo and SetVipInfo test for.
            return "";
        }

        /// <summary>
        /// 检查信息是否真确
        /// </summary>
        /// <param name="CompanyMark">会员大区代码</param>
        /// <param name="ReadOrWrite"></param>
        /// <returns></returns>
        private string CheckInfo(string CompanyMark, string ReadOrWrite)
        {
            // Fixed to sector 2, the sector Load_VipMark loaded the key for.
            sector = 2;
            // Searches for a card with mode 1 and stores its serial in the snr field. If no card
            // is found the status is nonzero and the caller is asked to swipe again.
            st = CardMHNewClass.rf_card(CardInit, 1, snr);
            if (st != 0)
            {
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@寻卡错误，请重新刷卡@@";
            }
            else
            {
                    //扇区验证密码
                    st = CardMHNewClass.rf_authentication(CardInit, 0, sector);
                    // Authenticates sector 2 with key mode 0, matching what Load_VipMark loaded; a
                    // wrong card password fails here.
                    if (st != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);
                        return "wrong@密码验证失败！@@";
                    }
                    else
                    {
                        // Only "Read" checks the company mark. SetVipInfo passes "Write", so it
                        // writes block 8 whatever company mark the card held before.
                        if (ReadOrWrite == "Read")
                        {
                            //验证公司代号
                            byte[] CompanyMarkbyte = new byte[16];
                            // Block 2 * 4 = 8, the first block of sector 2, holds the company
                            // mark.
                            st = CardMHNewClass.rf_read(CardInit, sector * 4, CompanyMarkbyte);
                            if (st != 0)
                            {
                                CardMHNewClass.rf_exit(CardInit);
                                return "wrong@读取数据失败！@@";
                            }

                            // An exact, case-sensitive match of the trimmed card text against
                            // CompanyMark as passed in. Card text "GT01" padded to 16 matches
                            // "GT01" but not "GT01 " or "gt01".
                            if (CompanyMark != System.Text.Encoding.Default.GetString(CompanyMarkbyte).Trim())
                            {
                                CardMHNewClass.rf_exit(CardInit);
                                return "wrong@该会员卡不属于当前公司所有，不能进行操作！@@";
                            }
                        }
                        // An empty string means the card was found and authenticated and, for
                        // "Read", belongs to CompanyMark.
                        return "";
                    }
            }
        }

        /// <summary>
        /// 把字符补全成16位
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string GetString(string data)
        {
            // Pads on the right with spaces to 16 characters, the block size, so "A100" becomes
            // "A100" plus 12 spaces. Text of 16 characters or more is returned unchanged. Length
            // is counted in characters, so characters that take two bytes in the default code page
            // encode to more than 16 bytes.
            string s = data;
            if (s.Length < 16)
            {
                int len = 16 - s.Length;
                for (int i = 0; i < len; i++)
                {
                    s = s+" ";
                }
            }
            return s;
        }

        /// <summary>
        /// 写会员卡
        /// </summary>
        /// <param name="CompanyMark">公司代码</param>
        /// <param name="VipCode">会员代码</param>
        /// <param name="VipPassWord">会员密码</param>
        /// <returns></returns>
        public string SetVipInfo(string VipCardPassWord,string CompanyMark, string VipCode, string VipPassWord)
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = CardMHNewClass.rf_init(0, 9600);//初始化读写卡
            if (CardInit >= 0)//如果已经初始化
            {

                // The same order as in GetVipInfo: load the key first, then CheckInfo
                // authenticates.
                string returnStr = Load_VipMark(VipCardPassWord);
                if (returnStr != "")
                    return returnStr;

                try
                {
                    returnStr = CheckInfo(CompanyMark, "Write");
                    if (returnStr != "")
                        return returnStr;

                    // Sets sector back to 2 so the three blocks below are 8, 9 and 10.
                    sector = 2;
                    // Each value is trimmed, padded to 16 characters by GetString and encoded with
                    // the default code page.
                    byte[] CompanyMarkbyte = System.Text.Encoding.Default.GetBytes(GetString(CompanyMark.Trim()));
                    byte[] VipCodebyte = System.Text.Encoding.Default.GetBytes(GetString(VipCode.Trim()));
                    byte[] VipPassWordbyte = System.Text.Encoding.Default.GetBytes(GetString(VipPassWord.Trim()));

                    // Block 8 takes the company mark, 9 the member code and 10 the member
                    // password, the layout that CheckInfo and GetVipInfo read back.
                    int st111 = CardMHNewClass.rf_write(CardInit, sector * 4, CompanyMarkbyte);
                    int st222 = CardMHNewClass.rf_write(CardInit, sector * 4 + 1, VipCodebyte);
                    int st333 = CardMHNewClass.rf_write(CardInit, sector * 4 + 2, VipPassWordbyte);

                    // All three writes must report zero. A failure after an earlier write
                    // succeeded can leave the card partly rewritten.
                    if (st111 + st222 + st333 != 0)
                    {
                        CardMHNewClass.rf_exit(CardInit);//退出
                        return "wrong@写入数据失败！@@";
                    }
                    CardMHNewClass.rf_beep(CardInit, 50);
                    CardInit = CardMHNewClass.rf_exit(CardInit);//退出
                    return "right@写入成功@@";
                }
                catch (Exception err)
                {
                    CardMHNewClass.rf_exit(CardInit);
                    return "wrong@" + err.Message + "@@";
                }
                finally
                {
                    CardMHNewClass.rf_exit(CardInit);
                }
            }
            else
            {
                CardMHNewClass.rf_exit(CardInit);
                return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
            }
        }



        /// <summary>
        /// 写MW会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetMWVipInfo(string VipCode)
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = common.Open_USB();//初始化读写卡
            // Opens through common.Open_USB, unlike GetVipInfo and SetVipInfo, which open through
            // CardMHNewClass.
            if (CardInit >= 0)//如果已经初始化
            {
                try
                {
                    //3.5寸写卡
                    sector = 3;

                    //寻卡
                    ushort TagType = 0;                    //返回卡的类型
                    byte size = 0;                         //返回容量值
                    UInt32 snr = 0;                        //卡序列号

                    // Reset, request, anticollision and select must run in this order before the
                    // sector can be authenticated. A nonzero status at any step ends the method
                    // with the same message.
                    mifareone.rf_reset(CardInit, 3);                          //复位读写卡
                    st = mifareone.rf_request(CardInit, 1, out TagType); //读写卡对在工作区域内的卡请求操作
                    if (st != 0)                                            //没有检查到卡
                    {
                        return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                    }

                        // Anticollision returns the serial of one card in snr, and rf_select then
                        // uses it to pick that card.
                        st = mifareone.rf_anticoll(CardInit, 0, out snr);     //进行下一级的卡的操作
                        if (st != 0)                                        //PICC防冲突传输数据错误
                        {
                            return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                        }
                        string UID = "";
                        UID = snr.ToString("X");
                        st = mifareone.rf_select(CardInit, snr, out size);//选定卡的序列号

                        if (st != 0)                                //PICC选定传输数据错误
                        {
                            return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                        }
                        
                        //扇区验证密码

                        byte[] PasswordData = new byte[0x11];
                        // The twelve-character key text below is converted into key by a_hex
                        // before it is loaded.
                        byte[] key = new byte[0x7];
                        int i = 0;
                        string s = "ffffffffffff";
                        int len = s.Length;
                        PasswordData = System.Text.Encoding.ASCII.GetBytes(s);//把string类型转成byte[]类型
                        common.a_hex(PasswordData, key, 12); //把字符串按每字节的大小转换成十六进制的数据
                        // Loads the key for mode 0 and sector 3; rf_authentication below must use
                        // the same mode and sector.
                        st = common.rf_load_key(CardInit, 0, sector, key); //把指定密钥模式的密钥装载进读卡器
                        if (st != 0)
                        {
                            return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                        }
                        st = mifareone.rf_authentication(CardInit, 0, sector);
                        if (st != 0) return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";


                    //检查数字是否为十六进制数据===isnum
                    i = 0;
                    // Walks VipCode and stops at the first character outside 0-9, a-f and A-F, so
                    // i equals the length only when every character passed. "1A2F" passes, while
                    // "12G4" stops at i = 2 and is rejected. An empty code passes.
                    string data = VipCode;
                    for (i = 0; i < data.Length; i++)
                    {
                        if (data[i] >= '0' && data[i] <= '9')
                        {
                            continue;
                        }
                        else if (data[i] >= 'a' && data[i] <= 'f')
                        {
                            continue;
                        }
                        else if (data[i] >= 'A' && data[i] <= 'F')
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (i != data.Length)
                    {
                        return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";//初始化失败
                    }
                    byte[] databyte = System.Text.Encoding.Default.GetBytes(data.Trim());
                    byte[] Hexbyte = new byte[databyte.Length];
                    common.a_hex(databyte, Hexbyte, databyte.Length);
                    // Writes the default-code-page bytes of the trimmed code, padded with spaces to 16.
                    st = mifareone.rf_write(CardInit, sector * 4 + 1, System.Text.Encoding.Default.GetBytes(GetString(data.Trim())));
                    // Beeps with argument 10 only after a successful write. A failed write returns
                    // the same message as every other failure in this method.
                    if (st == 0) common.rf_beep(CardInit, 10);
                    else return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                    return "right@写入成功@@";
                }
                catch (Exception err)
                {
                    common.Close_USB(CardInit);
                    return "wrong@" + err.Message + "@@";
                }
                finally
                {
                    // Closes the USB handle on every way out, including the early error returns
                    // inside the try.
                    common.Close_USB(CardInit);
                }
            }
            else
            {
                common.Close_USB(CardInit);
                return "wrong@写卡设备初始化失败！(本功能只适用于读写卡)@@";
            }
        }

        /// <summary>
        /// 读MW会员卡
        /// </summary>
        /// <returns></returns>
        public string GetMWVipInfo()
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = common.Open_USB();//初始化读写卡
            if (CardInit >= 0)//如果已经初始化
            {
                try
                {
                    //3.5寸读卡
                    int sector1 = 3;

                    //寻卡
                    ushort TagType = 0;                    //返回卡的类型
                    byte size = 0;                         //返回容量值
                    UInt32 snr = 0;                        //卡序列号
                    // Same card selection and key steps as SetMWVipInfo, but with the local
                    // sector1, so the shared sector field is left untouched.
                    mifareone.rf_reset(CardInit, 3);                          //复位读写卡
                    st = mifareone.rf_request(CardInit, 1, out TagType); //读写卡对在工作区域内的卡请求操作
                    if (st != 0)                                            //没有检查到卡
                    {
                        return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                    }
                        st = mifareone.rf_anticoll(CardInit, 0, out snr);     //进行下一级的卡的操作
                        if (st != 0)                                        //PICC防冲突传输数据错误
                        {
                            return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                        }
                        string UID = "";
                        UID = snr.ToString("X");
                        st = mifareone.rf_select(CardInit, snr, out size);//选定卡的序列号
                        if (st != 0)                                //PICC选定传输数据错误
                        {
                            return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                        }
                        //扇区验证密码

                        byte[] PasswordData = new byte[0x11];
                        byte[] key = new byte[0x7];
                        int i = 0;
                        string s = "ffffffffffff";
                        int len = s.Length;
                        PasswordData = System.Text.Encoding.ASCII.GetBytes(s);//把string类型转成byte[]类型
                        common.a_hex(PasswordData, key, 12); //把字符串按每字节的大小转换成十六进制的数据
                        st = common.rf_load_key(CardInit, 0, sector1, key); //把指定密钥模式的密钥装载进读卡器
                        if (st != 0)
                        {
                            return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                        }
                        st = mifareone.rf_authentication(CardInit, 0, sector1);
                        if (st != 0) return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";

                    byte[] databyte = new byte[16];
                    byte[] Hexbyte = new byte[16];
                    // Block 3 * 4 + 1 = 13, the block SetMWVipInfo writes.
                    st = mifareone.rf_read(CardInit, sector1 * 4 + 1, databyte);
                    if (st == 0)
                    {
                        common.hex_a(databyte, Hexbyte, databyte.Length);
                        common.rf_beep(CardInit, 10);
                        // Success returns the bare trimmed code with no "right@" prefix, so
                        // callers tell success from failure by the "wrong@" prefix. A code written
                        // as "1A2F" comes back as "1A2F".
                        return System.Text.Encoding.Default.GetString(databyte).Trim();
                    }
                    else
                    {
                        return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
                    }
                }
                catch (Exception err)
                {
                    common.Close_USB(CardInit);
                    return "wrong@" + err.Message + "@@";
                }
                finally
                {
                    common.Close_USB(CardInit);
                }
            }
            else
            {
                common.Close_USB(CardInit);
                return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="VipOldCardPassWord"></param>
        /// <param name="VipNewCardPassWord"></param>
        /// <returns></returns>
        public string SetVipCardPassWord(string VipOldCardPassWord, string VipNewCardPassWord)
        {
            // Changing the card password is not done for this reader; the result is always empty.
            return "";
        }

        /// <summary>
        /// RD operations are not supported by this reader and return an empty string.
        /// </summary>
        public string SetRDVipInfo(string VipCode, int port, int buad)
        {
            return "";
        }
        public string GetRDVipInfo(int port, int buad, int beep)
        {
            return "";

        }
    }
}
