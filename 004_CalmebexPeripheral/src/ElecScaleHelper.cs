/*
 * Reads a weight from one of several kinds of serial-port electronic scale, choosing the route
 * from config.ElecScaleType in GetWeight. Aclas goes through the PS1DLL native functions and PBX
 * through SensorDll. DIBAL, DF and TCS15 use a SerialPort: a DataReceived handler parses the frame
 * into the shared commData field and sets isReadComplete, while the calling method polls for about
 * one second. commData doubles as a cache, because GetWeight returns it unchanged once it is
 * non-empty. isInitSucc, exposed as IsInitSuc, is finally decided by whether commData looks like a
 * plain decimal number.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Threading;
using Calmebex.AppUtils.Logging;
using Calmebex.PosModel;
using System.Text.RegularExpressions;

namespace Calmebex.Peripheral
{
    /// <summary>
    /// GetWeight compares these members as ints against config.ElecScaleType (None=0, Aclas=1,
    /// DIBAL=2, DF=3, PBX=4, TCS15=5), so reordering them changes which branch a stored setting
    /// selects.
    /// </summary>
    public enum ElecScaleType { None, Aclas, DIBAL, DF,PBX,TCS15 }

    /// <summary>
    /// Callback shape passed to IniOnShowWeight.
    /// </summary>
    public delegate void TOnShowWeight(int stable, int keyvalue, double weight, string sunit, string sflag);
    /// <summary>
    /// Callback shape passed to the native log function.
    /// </summary>
    public delegate void Tlog(string value);

    /// <summary>
    /// 电子秤操作类
    /// </summary>
    public class ElecScaleHelper
    {
        /// <summary>
        /// Overwritten in GetWeight with a "COM{n}" name built from the configured port index.
        /// </summary>
        private string elecScaleCom;
        private int elecScaleBaud;
        /// <summary>
        /// The DIBAL, DF and TCS15 branches of GetWeight replace this with a new port built from
        /// the config, so the parity, stop bit and handshake settings made in the constructor do
        /// not carry over to it.
        /// </summary>
        private SerialPort serialPort;
        private ElecScaleType elecScaleType = ElecScaleType.None;
        /// <summary>
        /// Set only by the constructor, and only for Aclas, DF and DIBAL; other types leave it
        /// empty.
        /// </summary>
        private string elecScaleTypeName = string.Empty;

        #region 爱速平电子秤DLL函数声明
        /// <summary>
        /// 初始化全局变量
        /// </summary>
        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();

        /// <summary>
        /// 销毁全局变量
        /// </summary>
        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();

        /// <summary>
        /// 关闭端口
        /// </summary>
        [DllImport("PS1DLL.dll")]
        public static extern void closeport();

        /// <summary>
        /// 打开指定端口
        /// </summary>
        /// <param name="iCom">串口号</param>
        /// <param name="iBaud">波特率</param>
        /// <returns></returns>
        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom,int iBaud);

        /// <summary>
        /// 得到当前磅上的所有数据(包括稳定标志;重量;是按键还是放货物引起的)
        /// </summary>
        /// <returns></returns>
        [DllImport("PS1DLL.dll")]
        public static extern string GetAllValue();

        /// <summary>
        /// 当秤上有货物时按下该按钮,使秤去皮
        /// </summary>
        [DllImport("PS1DLL.dll")]
        public static extern bool Peelskin();

        /// <summary>
        /// 清除零位置
        /// </summary>
        [DllImport("PS1DLL.dll")]
        public static extern bool ClearZero();

        /// <summary>
        /// 发送单价给电子秤
        /// </summary>
        /// <param name="price">单价</param>
        [DllImport("PS1DLL.dll")]
        public static extern bool SendPrice(double price);

        /// <summary>
        /// 得到按键值和重量
        /// </summary>
        /// <returns>按键值+重量</returns>
        [DllImport("PS1DLL.dll")]
        public static extern string GetKeyAndWeight();

        /// <summary>
        /// 得到的重量,会清除掉原来的重量记录
        /// </summary>
        /// <returns></returns>
        [DllImport("PS1DLL.dll")]
        public static extern string GetTotalValue();

        /// <summary>
        /// 设置日志回调
        /// </summary>
        /// <param name="value">日志回调函数</param>
        [DllImport("PS1DLL.dll")]
        public static extern void log(Tlog value);

        /// <summary>
        /// 把plu下载到电子秤中
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        [DllImport("PS1DLL.dll")]
        public static extern bool DownLoadPlu(string fileName);

        /// <summary>
        /// 把电子秤中的plu上传到电脑
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        [DllImport("PS1DLL.dll")]
        public static extern bool UpLoadPlu(string fileName);

        /// <summary>
        /// 可以初始化称显示重量委托回调函数
        /// </summary>
        /// <param name="value"></param>
        [DllImport("PS1DLL.dll")]
        public static extern void IniOnShowWeight(TOnShowWeight value);
        #endregion

        #region 标签小秤DLL声明
        /// <summary>
        /// SensorDll entry points; the PBX path of GetWeight uses __Open, __GetWeight and __Close.
        /// </summary>
        [DllImport("SensorDll.dll")]
        public static extern bool __Open(string commName, int iBaud);

        [DllImport("SensorDll.dll")]
        public static extern bool __Close();

        [DllImport("SensorDll.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern string __GetWeight();

        [DllImport("SensorDll.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern bool __SetUnitValue(int type, string id);
        
        [DllImport("SensorDll.dll")]
        public static extern bool __Zero(string Id);

        [DllImport("SensorDll.dll")]
        public static extern bool __Tare(string Id);

        /// <summary>
        /// Callback shape accepted by __SetCallBackFunc.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag);

        [DllImport("SensorDll.dll")]
        public static extern void __SetCallBackFunc(string funcId, SensorInfo funcInfo);
        #endregion

        /// <summary>
        /// Result buffer written by the DataReceived handlers on the port's event thread and read
        /// by the polling loops. GetWeight also treats it as a cache and skips the scale while it
        /// is non-empty.
        /// </summary>
        private string commData;
        /// <summary>
        /// Result of __Open in the PBX branch.
        /// </summary>
        bool isOpenSucc = false;
        /// <summary>
        /// Besides reporting success, it gates GetAclasPBXData, which queries the scale only while
        /// this is false.
        /// </summary>
        bool isInitSucc = false;
        /// <summary>
        /// Cleared by each *_GetWeight method before waiting and set by the matching handler once
        /// it has parsed a frame.
        /// </summary>
        bool isReadComplete = false;
        bool test;

        /// <summary>
        /// Only configures the port and does not open it; GetWeight reads its settings from the
        /// config passed to it rather than from these arguments.
        /// </summary>
        public ElecScaleHelper(ElecScaleType _elecScaleType, string _elecScaleCom, int _elecScaleBaud)
        {
            serialPort = new SerialPort();
            serialPort.BaudRate = _elecScaleBaud;
            serialPort.PortName = _elecScaleCom;
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;

            elecScaleType = _elecScaleType;
            elecScaleCom = _elecScaleCom;
            elecScaleBaud = _elecScaleBaud;
            switch (elecScaleType)
            {
                case ElecScaleType.Aclas:
                    elecScaleTypeName = "Aclas";
                    break;
                case ElecScaleType.DF:
                    elecScaleTypeName = "DF";
                    break;
                case ElecScaleType.DIBAL:
                    elecScaleTypeName = "DIBAL";
                    break;
            }
        }

        /// <summary>
        /// Leaves serialPort null. GetWeight's Aclas and PBX branches check for null, and the other
        /// serial branches create a port.
        /// </summary>
        public ElecScaleHelper()
        { }

        /// <summary>
        /// Stores the parsed Aclas reading in commData as well as returning it.
        /// </summary>
        public string Aclas_GetWeight()
        {
            commData = GetAclasData();
            return commData;
        }

        /// <summary>
        /// Recursion depth counter for GetAclasData; it starts at 1 and is put back to 1 when a
        /// result is returned.
        /// </summary>
        int readTime = 1;
        /// <summary>
        /// Reads the Aclas total through GetTotalValue and retries by recursion while the status is
        /// not "S". Each call increments readTime first, so the fifth nested call (readTime 6)
        /// returns empty, which gives four frames a chance to be stable.
        /// </summary>
        private string GetAclasData()
        {
            readTime++;
            string comm = string.Empty;
            comm = GetTotalValue();

            // This return happens before readTime is reset, so an empty reply leaves the count
            // raised for the next call.
            if (string.IsNullOrEmpty(comm))
                return string.Empty;
            string totalValue = comm.Trim();
            totalValue = totalValue.Replace(" ", "");
            // A reply made only of spaces becomes empty here, and Substring then throws;
            // GetWeight's catch turns that into an empty reading.
            string totalStatus = totalValue.Substring(0, 1);
            if (readTime > 5)
                return string.Empty;
            if (!totalStatus.Equals("S"))
            {
                string a = GetAclasData();
                readTime = 1;
                return a;
            }
            // Drops the status character and the last two characters. For a reply "S1.278kg"
            // (length 8), Substring(1, 5) gives "1.278".
            string totaWeight = totalValue.Substring(1, totalValue.Length - 3);
            readTime = 1;
            return totaWeight;
        }

        /// <summary>
        /// Closes and disposes the port only if it is open, and logs any exception instead of
        /// rethrowing. Each handler calls this after one frame, so every reading needs a freshly
        /// opened port.
        /// </summary>
        public void DestroyComm()
        {
            try
            {

                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        
        /// <summary>
        /// Returns false only when Open completes without leaving the port open. An exception from
        /// Open is logged and the method still returns true, so callers cannot rely on this result
        /// alone.
        /// </summary>
        public bool OpenPort()
        {
            try
            {

                if (!serialPort.IsOpen)
                {

                    serialPort.Open();
                    if (!serialPort.IsOpen)
                        return false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return true;
        }
        
        public string DF_GetWeight()
        {
            // Each call attaches one more handler to the port, and isReadComplete is cleared first
            // so that the loop below waits for a new reading.
            isReadComplete = false;
            serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
            // Polls every 50 ms. After more than one second it closes the port and returns
            // commData as it stands, which is empty or null when reached from GetWeight, since
            // that method reads the scale only while commData is empty.
            DateTime dtBefor = DateTime.Now;
            while (!isReadComplete)
            {
                Thread.Sleep(50);
                if ((DateTime.Now - dtBefor).TotalSeconds > 1)
                {
                    DestroyComm();
                    return commData;
                }
            }
            return commData;
        }
        
        /// <summary>
        /// Requests a reading by writing a single "$". The handler is attached before the write so
        /// that the reply cannot arrive unobserved. If the port is closed, nothing is sent and the
        /// loop simply times out.
        /// </summary>
        public string DiBal_GetWeight()
        {
            isReadComplete = false;
            serialPort.DataReceived += new SerialDataReceivedEventHandler(ComReceiveDataEvent);
            byte[] vdata = System.Text.Encoding.Default.GetBytes("$");
            if (serialPort.IsOpen)
            {
                serialPort.Write(vdata, 0, vdata.Length);
            }
            DateTime dtBefor = DateTime.Now;

            while (!isReadComplete)
            {
                Thread.Sleep(50);
                if ((DateTime.Now - dtBefor).TotalSeconds > 1)
                {
                    DestroyComm();
                    return commData;
                }
            }
            return commData;
        }

        /// <summary>
        /// The TCS15 path of GetWeight. It follows the same wait-with-timeout pattern as
        /// DF_GetWeight, polling every 60 ms.
        /// </summary>
        public string JianYu_GetWeight()
        {
            isReadComplete = false;
            serialPort.DataReceived += new SerialDataReceivedEventHandler(JYserialPort_DataReceived);
            DateTime dtBefor = DateTime.Now;
            while (!isReadComplete)
            {
                Thread.Sleep(60);
                if ((DateTime.Now - dtBefor).TotalSeconds > 1)
                {
                    DestroyComm();
                    return commData;
                }
            }
            return commData;
        }
        /// <summary>
        /// Takes the text between the first and second '=' and reverses it before matching. For
        /// example, "=872.10" reverses to "01.278", which Convert.ToDecimal turns into "1.278". A
        /// chunk with no '=' returns without setting isReadComplete, so the wait goes on for the
        /// next chunk or the timeout.
        /// </summary>
        private void JYserialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (!serialPort.IsOpen)
                return;
            int count = serialPort.BytesToRead;
            byte[] readBuffer = new byte[count];
            serialPort.Read(readBuffer, 0, count);
            String str = System.Text.Encoding.Default.GetString(readBuffer, 0, count);
            string[] splitStr = str.Split('=');
            if (splitStr.Length > 1)
            {
                string lastStr = StringReverse(splitStr[1]);
                //正则匹配数字
                bool isInteger = Validation(lastStr, @"^[0-9]+\.[0-9]*$");
                // Despite its name, the flag requires a dot, so a bare "12" is rejected and yields
                // an empty reading.
                if (isInteger)
                {
                    commData = Convert.ToDecimal(lastStr).ToString();
                }
                else
                {
                    commData = string.Empty;
                }
                // The port is closed once a '=' frame has been seen, whether or not its value
                // parsed.
                DestroyComm();
                isReadComplete = true;
            }
        }
        /// <summary>   
        /// 字符串反转   
        /// </summary>   
        /// <param name="str"></param>   
        /// <returns></returns>   
        private string StringReverse(string str)
        {
            // Builds the result by prepending each character, so "abc" becomes "cba"; null or
            // empty input gives "".
            string reverseStr = "";
            if (string.IsNullOrEmpty(str))
                return reverseStr;
            foreach (char achar in str)
            {
                reverseStr = achar + reverseStr;
            }
            return reverseStr;
        }
        /// <summary>
        /// The DF handler. It takes whatever bytes are buffered, keeps only the first
        /// "\n\r"-separated piece, and accepts it only if it is all digits.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (!serialPort.IsOpen)
                return;
            int count = serialPort.BytesToRead;
            byte[] readBuffer = new byte[count];
            serialPort.Read(readBuffer, 0, count);
            String str = System.Text.Encoding.Default.GetString(readBuffer,0,count);
            // The frame is split on "\n\r" in that order; a buffer holding only separators is
            // ignored.
            string[] splitStr = str.Split(new string[] { "\n\r" }, StringSplitOptions.RemoveEmptyEntries);
            if (splitStr.Length == 0)
                return;
            // Only spaces are trimmed, so a tab or other leading whitespace makes the digit check
            // fail and yields an empty reading.
            splitStr[0] = splitStr[0].Trim(new char[]{' '});

            //正则匹配数字
            bool isInteger = Validation(splitStr[0], @"^\d+$");
            if (isInteger)
            {
                // The scale sends an integer with three implied decimals, so "1278" becomes
                // "1.278". A reading shorter than four digits is padded with leading zeros, so
                // "0" becomes "0.000".
                string digits = splitStr[0].PadLeft(4, '0');
                commData = digits.Insert(digits.Length - 3, ".");
            }
            else
            {
                commData = string.Empty;
            }
            // The port is closed after the first non-empty piece, whether it was valid or not.
            DestroyComm();
            isReadComplete = true;
        }
        /// <summary>
        /// The DIBAL handler. It keeps whatever bytes are buffered, minus trailing whitespace,
        /// without validating them, so a partial frame still ends the read. GetWeight's final
        /// pattern check then decides success.
        /// </summary>
        private void ComReceiveDataEvent(object sender, SerialDataReceivedEventArgs e)
        {
            int count = serialPort.BytesToRead;
            byte[] readBuffer = new byte[count];
            serialPort.Read(readBuffer, 0, count);
            string str = System.Text.Encoding.Default.GetString(readBuffer, 0, count);
            commData = str.TrimEnd();
            DestroyComm();
            isReadComplete = true;
        }

        /// <summary>
        /// Pbx433电子秤输出格式
        /// 状态1,序列号2,重量3
        /// S,0113,1.278,kg,  NS=不稳定
        /// 标志4,数量5,静止=SINC
        /// </summary>
        private string GetAclasPBXData()
        {
            // When isInitSucc is already true, the scale is not queried and commData is returned
            // as it is. Otherwise the reply is split on commas, and a stable "S" reply yields
            // field three, e.g. "S,0113,1.278,kg," gives "1.278".
            if (!isInitSucc)
            {
                string pbx433Value = __GetWeight();
                string[] splitStr = pbx433Value.Split(',');
                if (splitStr[0] == "S")
                {
                    // A stable reply with fewer than three fields, or a weight that does not
                    // parse, throws here and ends in GetWeight's catch.
                    decimal weightDec = Convert.ToDecimal(splitStr[2]);

                    commData = weightDec.ToString();
                    return commData;
                }
                return string.Empty;
            }
            return commData;
        }

        /// <summary>
        /// 获取电子秤重量
        /// </summary>
        /// <returns></returns>
        public string GetWeight(ElecScaleConfigModel config)
        {
            // Returns the cached commData without touching the scale whenever it is non-empty.
            try
            {
                if (!string.IsNullOrEmpty(commData))
                    return commData;

                switch (config.ElecScaleType)
                {
                    case (int)ElecScaleType.None:
                        commData = string.Empty;
                        break;
                    case (int)ElecScaleType.Aclas:
                        // Releases any managed port before the native library opens its own.
                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                        }
                        CreateComm();//初始化全局变量
                        // The configured port index is zero-based: 0 becomes "COM1".
                        elecScaleCom = string.Format("COM{0}", config.ElecScalePort + 1);
                        isInitSucc = openport(elecScaleCom, config.ElecScaleBet);//打开指定端口
                        if (!isInitSucc || string.IsNullOrEmpty(Aclas_GetWeight()))//获取数据
                        {
                            isInitSucc = false;
                        }
                        closeport();//关闭端口
                        destoryComm();//销毁全局变量
                        break;
                    case (int)ElecScaleType.DIBAL:
                        elecScaleCom = string.Format("COM{0}", config.ElecScalePort + 1);
                        // Creates the port with the configured baud rate and the SerialPort
                        // defaults for every other setting.
                        serialPort = new SerialPort(elecScaleCom, config.ElecScaleBet);
                        isInitSucc = OpenPort();
                        if (string.IsNullOrEmpty(DiBal_GetWeight()))
                        {
                            isInitSucc = false;
                        }
                        break;
                    case (int)ElecScaleType.DF:
                        elecScaleCom = string.Format("COM{0}", config.ElecScalePort + 1);
                        serialPort = new SerialPort(elecScaleCom, config.ElecScaleBet);
                        isInitSucc = OpenPort();
                        if (string.IsNullOrEmpty(DF_GetWeight()))
                        {
                            isInitSucc = false;
                        }
                        break;
                    case (int)ElecScaleType.PBX:
                        if (serialPort != null)
                        {
                            serialPort.Close();
                            serialPort.Dispose();
                        }
                        elecScaleCom = string.Format("COM{0}", config.ElecScalePort + 1);
                        // While isInitSucc is still true from an earlier call, GetAclasPBXData
                        // returns the empty commData instead of reading, which marks this attempt
                        // as failed.
                        isOpenSucc = __Open(elecScaleCom, config.ElecScaleBet); //打开指定端口
                        if (!isOpenSucc || string.IsNullOrEmpty(GetAclasPBXData()))//获取数据
                        {
                            isInitSucc = false;
                        }
                        // Called even when __Open failed; the result is not used.
                        bool ss = __Close();//关闭端口
                        break;
                    case (int)ElecScaleType.TCS15:
                        elecScaleCom = string.Format("COM{0}", config.ElecScalePort + 1);
                        serialPort = new SerialPort(elecScaleCom, config.ElecScaleBet);
                        isInitSucc = OpenPort();
                        if (string.IsNullOrEmpty(JianYu_GetWeight())) 
                        {
                            isInitSucc = false;
                        }
                        break;
                }
                // This overrides whatever the branches set: "1.278" and "12" pass, while "" or
                // "1.2kg" fail. If commData is still null (nothing was ever read), IsMatch throws,
                // and the catch returns "" and leaves isInitSucc as the branch set it.
                isInitSucc = Validation(commData, @"^\d+(\.\d+)?$");
                return commData;
            }
            catch
            {
                // Any failure in the native calls, port access or parsing ends here. The port is
                // not closed on this path.
                commData = string.Empty;
                return commData;
            }

        }
        /// <summary>
        /// 电子秤初始化
        /// 电子秤是否可用
        /// 1)ISinitSucc 说明电子秤可用
        /// </summary>
        public void ElecScaleInit(ElecScaleConfigModel config)
        {
            // Because of the cache in GetWeight, calling this again after a successful reading
            // does not contact the scale.
            GetWeight(config);
        }

        //检查电子秤初始化是否成功
        public bool IsInitSuc
        {
            // Callers may also set it directly, and that also changes whether GetAclasPBXData
            // queries the scale.
            get { return isInitSucc; }
            set { isInitSucc = value; }
        }

        /// <summary>
        /// 根据正则表达式验证值
        /// </summary>
        /// <param name="validValue">值</param>
        /// <param name="regularExpression">正则表达式</param>
        /// <returns></returns>
        private bool Validation(string validValue, string regularExpression)
        {
            // Compiles the pattern on every call and returns false for an invalid pattern. A null
            // value is not caught here and makes IsMatch throw.
            Regex regex;
            try
            {
                regex = new Regex(regularExpression);
            }
            catch
            {
                return false;
            }

            if (regex.IsMatch(validValue))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
