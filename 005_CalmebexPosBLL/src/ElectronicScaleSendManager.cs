/*
 * Prepares data for network scales: it reads product and interface settings through the scale
 * service, saves scale records and writes the plain-text files that the scale loader reads from
 * the application folder. InitScaleConfigFile writes the IP list, the PLU path file and the PLU
 * version file; the path file points at DHScale\MyPlu.txt, which CreatePluSouceFile produces from
 * grid rows in a fixed-width record format. Rows that break a field rule are left out of the file
 * and reported in ErrorMessage, keyed by product full name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Calmebex.PosModel;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace Calmebex.PosBLL
{
    public class ElectronicScaleSendManager
    {
        //plu field length
        private const int PLU_SERIAL_LEN = 4;
        private const int PLU_PRICE_LEN = 6;
        /// <summary>
        /// Width of the product code field; it also equals the length of the record prefix ("1P",
        /// four-digit serial, "A"), which is why this constant is removed when a code is rejected.
        /// </summary>
        private const int P_CODE = 7;

        private static IElectronicScaleSendService Service = AbstractDALFactory<IElectronicScaleSendService>.ChooseFactory();

        /// <summary>
        /// Set to a new dictionary by each CreatePluSouceFile call that passes the argument checks;
        /// stays null until then.
        /// </summary>
        public Dictionary<string, string> ErrorMessage;
        public DataTable GetPtypeInfo(string filterStr)
        {
            return Service.GetPtypeInfo(filterStr);
        }

        #region 导出类型
        public DataTable GetInterfaceType()
        {
            return Service.GetInterfaceType();
        }

        public ElectronicScaleInterfaceConfigModel GetInterfaceConfigRowData(int id)
        {
            // The service row is copied onto a fresh model through ConvertProperties.
            ElectronicScaleInterfaceConfigModel model = new ElectronicScaleInterfaceConfigModel();
            DataRow row = Service.GetInterfaceConfigRowData(id);
            Calmebex.AppUtils.StringHelper.ConvertProperties(row, model);
            return model;
        }
        #endregion

        #region 存储电子秤资料
        public bool SaveElectronicScaleInfo(ElectronicScaleIndexModel model)
        {
            if (model == null)
                return false;

            // Any non-negative service result counts as success.
            return Service.SaveElectronicScaleInfo(model) >= 0;
        }
        #endregion

        #region 生产秤需要的文件
        public int InitScaleConfigFile(DataGridViewRowCollection rows)
        {
            // All three files go to the startup folder and are overwritten on each call.
            string fileName = Application.StartupPath + "\\dhip.ini";
            if (rows == null || rows.Count <= 0)
                return -1;

            //IP文件
            StringBuilder strBuild = new StringBuilder();
            for (int i = 0; i < rows.Count; i++)
            {
                // Rows without an IP address are skipped; each kept address becomes one line
                // holding the address, a tab and the fixed value 3.
                if (string.IsNullOrEmpty((rows[i].Cells["IpAddress"].Value ?? string.Empty).ToString()))
                    continue;
                strBuild.Append((rows[i].Cells["IpAddress"].Value ?? string.Empty).ToString());
                strBuild.Append("\t");
                strBuild.Append(3);
                strBuild.Append("\r\n");
            }
            Write(fileName, strBuild.ToString());

            //plu路径
            fileName = Application.StartupPath + "\\dhplupathname.ini";
            // This path must match where CreatePluSouceFile writes the PLU file.
            Write(fileName, "_PLU_PATH_\t" + Application.StartupPath + "\\DHScale\\MyPlu.txt");

            //PLU版本文件
            fileName = Application.StartupPath + "\\dhpluversion.ini";
            Write(fileName, "PLU_VERSION\t3");

            // Returns -1 when there are no rows and 0 otherwise.
            return 0;
        }

        /// <summary>
        /// 生成PLU资料源文件
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int CreatePluSouceFile(DataGridViewRowCollection rows, int id)
        {
            // Return codes: -1 no rows, -2 more than 4000 rows, -3 no interface chosen, 0 once the
            // file is written, even when some rows were rejected.
            if (rows == null || rows.Count <= 0)
                return -1;
            if (rows.Count > 4000)
                return -2;
            if (id == -1)
                return -3;

            ElectronicScaleInterfaceConfigModel model = GetInterfaceConfigRowData(id);

            ErrorMessage = new Dictionary<string, string>();
            StringBuilder strBuild = new StringBuilder();
            // realLen advances on every loop pass, so rows with an empty pid still use up a serial
            // number, while rejected rows decrement it first and hand their number to the next
            // row.
            int realLen = 0;//序列号
            for (int icount = 0; icount < rows.Count; icount++, realLen++)
            {
                if (string.IsNullOrEmpty((rows[icount].Cells["pid"].Value ?? "").ToString()))
                    continue;

                //固定的第一列
                strBuild.Append("1P");
                //序列号
                strBuild.Append((realLen + 1).ToString().PadLeft(PLU_SERIAL_LEN, '0'));
                //功能码
                strBuild.Append("A");
                //判断条码是否合法包括 0-9之间的正整数
                string entryCode = string.Format("{0}{1}", "0", (rows[icount].Cells["usercode"].Value ?? "").ToString());
                if (model.SendCode == 0)
                {
                    // SendCode 0 sends the entry code instead of the user code.
                    entryCode = string.Format("{0}{1}", "0", (rows[icount].Cells["entrycode"].Value ?? "").ToString());
                }
                // The leading "0" plus the length check let only six-digit codes through, because
                // a sign can no longer stand first: "123456" becomes "0123456", while "000000" is
                // refused.
                if (IsInt(entryCode) && entryCode != "0000000" && entryCode.Length == P_CODE)
                    strBuild.Append(entryCode);
                else
                {
                    //保存错误信息
                    ErrorMessage.Add(rows[icount].Cells["FullName"].Value.ToString(), "商品编码/条码不符合规则！");
                    // Removes the 7 characters of prefix, serial and "A" already written for this
                    // row. A second rejected row with the same full name makes ErrorMessage.Add
                    // throw.
                    strBuild.Remove(strBuild.Length - P_CODE, P_CODE);
                    realLen--;
                    continue;
                }
                //判断价格是否合法
                decimal price = new decimal(0);
                // A missing or unparsable price leaves 0.
                decimal.TryParse((rows[icount].Cells["price"].Value ?? (object)0).ToString(), out price);
                //保留2位小数
                price = Math.Round(price, 2);
                // A price parsed from "12" has no point and takes this branch; one parsed from
                // "12.00" keeps its scale and takes the other branch, and both give "001200".
                if (price.ToString().IndexOf('.') == -1)//是整数
                {
                    StringBuilder strInt = new StringBuilder();
                    strInt.Append(price.ToString());
                    strInt.Append("00");
                    string priceStr = strInt.ToString();
                    //价格不能大于6位
                    if (priceStr.Length <= PLU_PRICE_LEN)
                    {
                        // For example, 25 becomes "2500" and then "002500"; 9999 is the largest
                        // whole price that fits.
                        priceStr = priceStr.PadLeft(PLU_PRICE_LEN, '0');
                        strBuild.Append(priceStr);
                    }
                    else
                    {
                        //保存错误信息
                        ErrorMessage.Add(rows[icount].Cells["FullName"].Value.ToString(), "商品价格不符合规则！");
                        // 14 characters are the prefix and the code already written for this row.
                        strBuild.Remove(strBuild.Length - 14, 14);
                        realLen--;
                        continue;
                    }

                }
                else//是浮点型
                {
                    // For example, 12.5 becomes "12" + "50" = "1250" and then "001250". The length
                    // must not exceed 6, so the largest price is 9999.99.
                    string priceStr = price.ToString().Substring(0, price.ToString().IndexOf('.'));//取整数部分
                    priceStr += price.ToString().Substring(price.ToString().IndexOf('.') + 1).PadRight(2, '0');//再填这取小数点的后2位
                    //价格不能大于6位
                    if (priceStr.Length <= PLU_PRICE_LEN)
                    {
                        strBuild.Append(priceStr.PadLeft(PLU_PRICE_LEN, '0'));
                    }
                    else
                    {
                        //保存错误信息
                        ErrorMessage.Add(rows[icount].Cells["FullName"].Value.ToString(), "商品价格不符合规则！");
                        strBuild.Remove(strBuild.Length - 14, 14);
                        realLen--;
                        continue;
                    }
                }
                /*强行转换多前面部分，附加部分通过拆分,先报讯前面的最小的位数的格式*/
                //计重方式
                strBuild.Append((rows[icount].Cells["scaleweighttype"].Value ?? "0").ToString());
                //单价方式
                strBuild.Append("00");
                //去皮方式
                strBuild.Append("00");
                //物品分类
                strBuild.Append("00");
                //保质期 3 bytes    
                strBuild.Append("000");
                //保质警示80%
                strBuild.Append("01");
                //保质期单位
                strBuild.Append("00");
                //条码后价格 |净重_单价_总价|13 bytes 
                strBuild.Append("0000000000000");
                //包装重量/皮重
                strBuild.Append("00000");
                //打印类型 10 个
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");
                //特征码,参加后面定义   22类商品代码，从00-99
                strBuild.Append("00");
                //菜单价格模式
                strBuild.Append("00");
                strBuild.Append("00");
                strBuild.Append("00");

                //分隔符
                strBuild.Append("##");
                string fullName = (rows[icount].Cells["fullname"].Value ?? string.Empty).ToString();
                // SendName 1 sends the short name column instead of the full name.
                if (model.SendName == 1)
                {
                    fullName = (rows[icount].Cells["name"].Value ?? string.Empty).ToString();
                }
                if (string.IsNullOrEmpty(fullName))
                {
                    //保存错误信息
                    ErrorMessage.Add(rows[icount].Cells["FullName"].Value.ToString(), "商品简名为空！");
                    // 82 covers everything written so far for this row: 20 for prefix, code and
                    // price, 1 for the weigh type, 59 fixed filler characters and the first "##".
                    strBuild.Remove(strBuild.Length - 82, 82);
                    realLen--;
                    continue;
                }
                //Plu名称
                strBuild.Append(fullName);
                strBuild.Append("##");
                //制造商
                strBuild.Append("");
                // Maker and origin are sent empty, but each keeps its "##" separator.
                strBuild.Append("##");
                //商品原产地
                strBuild.Append("");

                //换行
                strBuild.Append("\r\n");
            }

            //Plu文件
            Write(Application.StartupPath + "\\DHScale\\MyPlu.txt", strBuild.ToString());
            return 0;
        }

        public Dictionary<string, DataTable> LoadScaleInterfaceData(int interfaceTypeId)
        {
            Dictionary<string, DataTable> dic = new Dictionary<string, DataTable>();
            // Null service results are replaced with empty tables, so neither entry is ever null.
            dic["ip"] = Service.GetElectronicScaleIpAddressInfo(interfaceTypeId) ?? new DataTable();
            dic["ptype"] = Service.GetElectronicScalePtypeInfo(interfaceTypeId) ?? new DataTable();
            return dic;
        }

        //写txt
        private void Write(string fileName, String inputText)
        {
            // FileMode.Create replaces an existing file, and the folder must already exist; the
            // text is encoded with Encoding.Default.
            FileStream fs = new FileStream(fileName, FileMode.Create);
            byte[] buffer = System.Text.Encoding.Default.GetBytes(inputText);
            fs.Write(buffer, 0, buffer.Length);
            fs.Flush();
            fs.Close();
        }

        //读取txt
        private void Read(string path)
        {
            // Read the file and display it line by line.
            StreamReader file = new StreamReader(path, System.Text.Encoding.Default);
            string line;
            // Prints each line of the file to the console.
            while ((line = file.ReadLine()) != null)
            {
                System.Console.WriteLine(line.ToString());
            }
        }

        //验证是否正整数
        public static bool IsInt(string value)
        {
            // Matches an optional sign followed by zero or more digits, so "", "+" and "-" also
            // pass; callers check the length themselves.
            return Regex.IsMatch(value, @"^[+-]?\d*$");
        }
        #endregion

    }
}
