/*
 * Drives a card reader through the RF330Class wrapper for the OcxFunction interface, opened on a
 * port and baud the caller passes. Only InitVipInfo(port, baud, beep), SetRF330VipInfo and
 * GetRF330VipInfo talk to the device, and every other member returns an empty string. Writing and
 * reading follow the same order: rf_init, SeekCard to reset the reader and select one card, Auth
 * to load the key and authenticate sector sec, then one 16-byte transfer to block sec * 4 + 1,
 * with rf_exit in finally. The public field sec sets both the authenticated sector and the block
 * number, so a write and a later read meet only if sec is the same for both. Card errors come back
 * as "wrong@message@@".
 */
using System;
using System.Text;
using GarveTo.InterFace;
using System.Windows.Forms;

namespace GarveTo.Class
{
    class RF330:OcxFunction
    {
        /// <summary>
        /// Status of the latest RF330Class call, set by the public methods and by SeekCard and
        /// Auth; zero is success.
        /// </summary>
        int st;                          //入口
        /// <summary>
        /// Handle from rf_init, passed to SeekCard and Auth as icdev.
        /// </summary>
        int CardInit = -1;               //卡初始化
        byte[] snr = new byte[5];        //读取卡返回数据
        int mode = 0;                    //  0:KEY A  1:KEY B
        int sector = 0;                 //扇区
        /// <summary>
        /// Sector used by Auth and by the read and write block. With the default 1 the data block
        /// is 1 * 4 + 1 = 5, and because the field is public a caller can change it before a call.
        /// </summary>
        public int sec = 1;                  //读写扇区号

        /// <summary>
        /// No device is opened here; each working method opens and exits the reader itself.
        /// </summary>
        public RF330()
        { }

        /// <summary>
        /// 写可到期会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetDeKaVipInfo(string VipCode)
        {
            // Expiring cards are not supported by this reader; the empty string is returned
            // without touching the device.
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

        #region//接口类2013年8月22日
        /// <summary>
        /// 初始化会员端口波特率和蜂鸣器
        /// </summary>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string InitVipInfo(int beep)
        {
            // The beep-only overload does nothing. Initialisation for this reader needs a port and
            // baud, which FactoryClass.InitVipInfoRF330 passes.
            return "";
        }

        /// <summary>
        /// 读取会员端口波特率蜂鸣器 
        /// </summary>
        /// <param name="VipCardPassWord"></param>
        /// <param name="CompanyMark"></param>
        /// <returns></returns>
        public string GetVipInfo(string VipCardPassWord, string CompanyMark)
        {
            // The password-and-company read is not handled here; GetRF330VipInfo is the working
            // read.
            return "";
        }

        /// <summary>
        /// 写会员端口波特率蜂鸣器
        /// </summary>
        /// <param name="VipCode"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        public string SetRDVipInfo(string VipCode, int port, int baud)
        {
            return "";
        }

        /// <summary>
        /// 读会员卡不包含金额信心 
        /// </summary>
        /// <param name="VipCardPassWord"></param>
        /// <param name="CompanyMark"></param>
        /// <param name="VipCode"></param>
        /// <param name="VipPassWord"></param>
        /// <returns></returns>
        public string SetVipInfo(string VipCardPassWord, string CompanyMark, string VipCode, string VipPassWord)
        {
            // The full member write is not handled here; SetRF330VipInfo is the working write.
            return "";
        }

        /// <summary>
        /// MW写会员卡
        /// </summary>
        /// <param name="VipCode"></param>
        /// <returns></returns>
        public string SetMWVipInfo(string VipCode)
        {
            return "";
        }

        /// <summary>
        /// 读MW会员卡不包含金额信息
        /// </summary>
        /// <returns></returns>
        public string GetMWVipInfo()
        {
            return "";
        }

        /// <summary>
        /// 读可到期会员卡
        /// </summary>
        /// <returns></returns>  
        public string GetRDVipInfo(int port, int baud, int beep)
        {
            return "";
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="VipOldCardPassWord"></param>
        /// <param name="VipNewCardPassWord"></param>
        /// <returns></returns> 
        public string SetVipCardPassWord(string VipOldCardPassWord, string VipNewCardPassWord)
        {
            return "";
        }

        #endregion


        #region//新增 2013年8月22日

        /// <summary>
        /// 初始化会员端口波特率和蜂鸣器
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string InitVipInfo(int port, int baud, int beep)
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = RF330Class.rf_init((Int16)port, baud);//初始化读写卡
            // Only a positive handle counts as open here, while the read and write methods also
            // accept zero.
            if (CardInit > 0)//如果已经初始化
            {
                try
                {
                    byte[] CardID = new byte[30];
                    // Reads the reader's status text into the 30-byte CardID buffer. A nonzero
                    // status returns an empty string instead.
                    st = RF330Class.rf_get_status(CardInit, CardID);
                    if (st == 0)
                    {
                        // Beeps with argument 5 only when beep is exactly 1.
                        if (beep == 1) RF330Class.rf_beep(CardInit, 5);
                        return System.Text.Encoding.Default.GetString(CardID).Trim();
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                    RF330Class.rf_exit(CardInit);
                    return "";
                }
                finally
                {
                    // The reader is exited on every way out of the try, including the successful
                    // return.
                    RF330Class.rf_exit(CardInit);
                }
            }
            else
            {
                // A failed open gives the same empty string as a failed status call, so callers
                // cannot tell them apart.
                return "";
            }
        }

        /// <summary>
        /// MF1写入视图，2013年8月28日新增端口
        /// </summary>
        /// <param name="VipCode"></param>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <returns></returns>
        public string SetRF330VipInfo(string VipCode, int port, int baud)
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = RF330Class.rf_init((Int16)port, baud);//初始化读写卡
            // The port is cast to Int16 before rf_init, and a handle of zero or more is treated as
            // open.
            if (CardInit >= 0)//如果已经初始化
            {
                try
                {
                    //写IC卡
                    if (SeekCard(CardInit))          //寻卡  
                    {


                        // Auth runs only after SeekCard has succeeded, since authentication works
                        // on the card SeekCard selected.
                        if (Auth(CardInit))          //认证  
                        {
                            //检查数字是否为十六进制数据===isnum
                            int i = 0;
                            // Rejects VipCode unless every character is 0-9, a-f or A-F. The loop
                            // breaks at the first other character, so i reaches the length only
                            // when all pass: "00FF" passes, while "12G4" stops at i = 2. An empty
                            // code passes.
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
                                RF330Class.rf_exit(CardInit);//退出
                                return "wrong@读写卡设备写入失败数据必须为十六进制数！(本功能只适用于读写卡)@@";//初始化失败
                            }
                            byte[] srcbyte = System.Text.Encoding.Default.GetBytes(data);
                            byte[] databyte = new byte[16];
                            // Copies at most 16 bytes into a zeroed 16-byte block. "1A2B" gives
                            // four bytes followed by twelve zero bytes, and a 20-character code
                            // keeps only its first 16.
                            Array.Copy(srcbyte, databyte, Math.Min(srcbyte.Length, 16));
                            byte[] Hexbyte = new byte[srcbyte.Length];
                            RF330Class.a_hex(srcbyte, Hexbyte, srcbyte.Length);

                            // Writes the default-code-page bytes of VipCode, zero-padded or cut to 16, into block
                            // sec * 4 + 1, the block GetRF330VipInfo reads.
                            st = RF330Class.rf_write(CardInit, sec * 4 + 1, databyte);
                            if (st == 0)
                            {
                                // On success the reader beeps with argument 5, and finally still
                                // exits the reader.
                                RF330Class.rf_beep(CardInit, 5);
                                return "right@写入成功@@";
                            }
                            else
                            {
                                // Write, authentication and card-search failures each return their
                                // own message, so the caller can see which step failed.
                                RF330Class.rf_exit(CardInit);
                                return "wrong@读写卡设备写入失败！(本功能只适用于读写卡)@@";
                            }

                        }
                        else
                        {
                            RF330Class.rf_exit(CardInit);
                            return "wrong@读写卡设备认证失败！(本功能只适用于读写卡)@@";
                        }
                    }
                    else
                    {
                        RF330Class.rf_exit(CardInit);
                        return "wrong@读写卡设备寻卡失败！(本功能只适用于读写卡)@@";
                    }
                }
                catch (Exception err)
                {
                    // Exceptions are turned into "wrong@" followed by the exception text.
                    RF330Class.rf_exit(CardInit);
                    return "wrong@" + err.Message + "@@";
                }
                finally
                {
                    RF330Class.rf_exit(CardInit);
                }
            }
            else
            {
                RF330Class.rf_exit(CardInit);
                return "wrong@读写卡设备初始化失败！(本功能只适用于读写卡)@@";
            }
        }

        /// <summary>
        /// RF330读卡，2013年8月28日新增
        /// </summary>
        /// <param name="port"></param>
        /// <param name="baud"></param>
        /// <param name="beep"></param>
        /// <returns></returns>
        public string GetRF330VipInfo(int port, int baud, int beep)
        {
            //打开读卡器（连接EPSON打印机改用此语句进行初始化）
            CardInit = RF330Class.rf_init((Int16)port, baud);//初始化读写卡
            if (CardInit >= 0)//如果已经初始化
            {
                try
                {
                    if (SeekCard(CardInit))          //寻卡  
                    {
                        if (Auth(CardInit))          //认证  
                        {
                            int i = 0;
                            byte[] databyte = new byte[16];
                            byte[] Hexbyte = new byte[16];

                            for (i = 0; i < 16; i++) databyte[i] = 0x00;
                            for (i = 0; i < 16; i++) Hexbyte[i] = 0x00;
                            // Reads block sec * 4 + 1, the block SetRF330VipInfo writes, which is
                            // block 5 with the default sec of 1.
                            st = RF330Class.rf_read(CardInit, sec * 4 + 1, databyte);
                            if (st == 0)
                            {
                                RF330Class.hex_a(databyte, Hexbyte, databyte.Length);
                                // Any positive beep value is passed straight to rf_beep as its
                                // argument, and 0 or less stays silent. InitVipInfo, by contrast,
                                // beeps only for 1.
                                if (beep > 0)  RF330Class.rf_beep(CardInit, beep);
                                // The 16 bytes are returned untrimmed and without a "right@"
                                // prefix. A written "1A2B" comes back as "1A2B" followed by twelve
                                // '\0' characters.
                                return System.Text.Encoding.Default.GetString(databyte);
                            }
                            else
                            {
                                // Read, authentication and card-search failures each have their
                                // own message.
                                RF330Class.rf_exit(CardInit);
                                return "wrong@读写卡设备读取数据失败！(本功能只适用于读写卡)@@";
                            }
                        }
                        else
                        {
                            RF330Class.rf_exit(CardInit);
                            return "wrong@读写卡设备认证失败！(本功能只适用于读写卡)@@";
                        }
                    }
                    else
                    {
                        RF330Class.rf_exit(CardInit);
                        return "wrong@读写卡设备寻卡失败！(本功能只适用于读写卡)@@";
                    }
                }
                catch (Exception err)
                {
                    RF330Class.rf_exit(CardInit);
                    return "wrong@" + err.Message + "@@";
                }
                finally
                {
                    RF330Class.rf_exit(CardInit);
                }
            }
            else
            {
                RF330Class.rf_exit(CardInit);
                return "wrong@读卡失败！(本功能只适用于读写卡)@@";
            }
        }

        /// <summary>
        /// Selects one card in the field by reset, request, anticollision, then selecting the
        /// serial that anticollision returned. The first nonzero status returns false and st keeps
        /// that status; true means a card is ready for Auth.
        /// </summary>
        private bool SeekCard(int icdev)                            //寻卡
        {
            ushort TagType = 0;                    //返回卡的类型
            byte size = 0;                         //返回容量值
            UInt32 snr = 0;                        //卡序列号
            // Resets with argument 3 before requesting a card, the same as the MW methods in RF.
            RF330Class.rf_reset(icdev, 3);                          //复位读写卡
            st = RF330Class.rf_request(icdev, 1, out TagType); //读写卡对在工作区域内的卡请求操作
            if (st != 0)                                            //没有检查到卡
            {
                return false;
            }
            else
            {
                {
                    // Anticollision yields the serial of one card in snr, a local that hides the
                    // byte[] field of the same name.
                    st = RF330Class.rf_anticoll(icdev, 0, out snr);     //进行下一级的卡的操作
                    if (st != 0)                                        //PICC防冲突传输数据错误
                    {
                        return false;
                    }
                    else
                    {
                        string UID = "";
                        UID = snr.ToString("X");
                        // Selects the card whose serial anticollision returned; size receives the
                        // capacity value but is not used afterwards.
                        st = RF330Class.rf_select(icdev, snr, out size);//选定卡的序列号
                        if (st != 0)                                //PICC选定传输数据错误
                        {
                            return false;
                        }
                        else
                            return true;//操作成功
                    }
                }
            }
        }
        
        /// <summary>
        /// 取得扇区的验证密码
        /// </summary>
        /// <param name="icdev"></param>
        /// <returns></returns>
        private bool Auth(int icdev)
        {
            // Converts the fixed key text with a_hex, loads it for key mode 0 and sector sec, then
            // authenticates that same mode and sector. Returns true only when both device calls
            // return zero.
            byte[] PasswordData = new byte[0x11];
            byte[] key = new byte[0x7];
            int i = 0;
            string s = "ffffffffffff";
            int len = s.Length;
            if (len != 12)
            {
                return false;
            }
            else
            {
                PasswordData = System.Text.Encoding.ASCII.GetBytes(s);//把string类型转成byte[]类型
                RF330Class.a_hex(PasswordData, key, 12); //把字符串按每字节的大小转换成十六进制的数据 rfs50
                // rf_load_key must come before rf_authentication, and both use sec, so changing
                // sec moves the authenticated sector together with the data block.
                st = RF330Class.rf_load_key(icdev, 0, sec, key); //把指定密钥模式的密钥装载进读卡器
                if (st != 0)
                    return false;
                else
                {
                    st = RF330Class.rf_authentication(icdev, 0, sec);//验证当前IC卡的密码在读写器中是否存在，并且密码是否已经验证过了
                    if (st != 0) return false; else return true;//操作成功
                }
            }
        }
          #endregion

    }
}
