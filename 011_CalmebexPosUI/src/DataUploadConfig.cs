/*
 * Settings page for how POS data is uploaded, hosted inside a SystemConfigForm. The constructor
 * shows the current PosConfigInfo.PassType as two disabled radio buttons and shows the manual
 * upload button only in immediate mode. On load the page reads the binary config file and then
 * clears the parent's modified flag. SavePageData writes a new model derived from PassType back to
 * that same file. The manual upload button runs CommonUtils.PosDogValidate and, if it passes,
 * restarts the tray uploader process.
 */
using System;
using System.Windows.Forms;

using Calmebex.PosModel;
using Calmebex.PosBLL;
using Calmebex.PosUI.UIHelper;
using Calmebex.MessageBoxForm;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosUI
{
    public partial class DataUploadConfig : Form
    {
        private SystemConfigForm parentForm;
        public DataUploadConfig()
        {
            InitializeComponent();            
            // Both radio buttons are disabled in the designer, so they only display the mode; a
            // PassType matching neither enum value leaves both unchecked.
            this.rbPos1.Checked = PosConfigInfo.PassType == (int)PassType.PosTime;
            this.rbPos2.Checked = PosConfigInfo.PassType == (int)PassType.PosImmediately;
            this.btnUpload.Visible = PosConfigInfo.PassType == (int)PassType.PosImmediately;
        }

        private void InitData()
        {
            //读取数据上传配置文件
            DataUpLoadConfigModel dataCheckConfig;
            // A missing file falls back to a default model instead of failing.
            if (!System.IO.File.Exists("data/DataUpLoadConfig"))
                dataCheckConfig = new DataUpLoadConfigModel();
            else
            {
                using (System.IO.FileStream stream = new System.IO.FileStream("data/DataUpLoadConfig", System.IO.FileMode.Open))
                {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder limits which types the formatter may create; see
                    // ConfigModelBinder.
                    formatter.Binder = new ConfigModelBinder();
                    dataCheckConfig = (DataUpLoadConfigModel)formatter.Deserialize(stream);
                }
            }
        }

        /// <summary>
        /// 只允许反序列化配置模型所在程序集中的类型
        /// </summary>
        private sealed class ConfigModelBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The assembly name from the stream is ignored; the type name is looked up only in
                // the assembly that defines DataUpLoadConfigModel, and a name not found there
                // stops deserialization with SerializationException.
                Type type = typeof(DataUpLoadConfigModel).Assembly.GetType(typeName);
                if (type == null)
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// 保存页面数据
        /// </summary>
        internal bool SavePageData()
        {
            try
            {
                // Convert.ToBoolean maps any non-zero PassType to true and zero to false, so
                // AutoUpdate records only whether PassType is non-zero.
                var updataConfigmodel = new DataUpLoadConfigModel { AutoUpdate = Convert.ToBoolean(PosConfigInfo.PassType) };
                byte[] saveTylers = DataToFile.FileDataToByte<DataUpLoadConfigModel>(updataConfigmodel);
                using (System.IO.FileStream stream = new System.IO.FileStream("data/DataUpLoadConfig", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
                {
                    stream.Write(saveTylers, 0, saveTylers.Length);
                }

                return true;
            }
            catch
            {
                // Any I/O or serialization error is reported as false instead of reaching the
                // caller.
                return false;
            }
        }
        void DataUploadConfig_Load(object sender, EventArgs e)
        {
            // The cast requires this page to be hosted in a SystemConfigForm.
            parentForm = (SystemConfigForm)this.ParentForm;
            InitData();
            // Cleared after InitData so that loading the page does not count as an unsaved change.
            parentForm._modified = false;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // When this check fails, no process is killed or started.
            if (!CommonUtils.PosDogValidate())
            {
                ExtMessageBox.Show("因贵公司零售终端站点与购买的站点信息不一致导致无法上传数据，请联系贵公司相关人员购买Pos站点数！"
                                    , "系统提示!"
                                    , MessageBoxButtons.OK
                                     );
                return;
            }
            ExtMessageBox.Show("数据上传工具正在后台运行，请不要关闭该工具。");

            KillUpDataProcess();
        }
        /// <summary>
        /// 结束有碍主进程运行的托盘程序
        /// </summary>
        private void KillUpDataProcess()
        {
            // Only the first process found with the tray name is handled.
            System.Diagnostics.Process[] myproc = System.Diagnostics.Process.GetProcessesByName(Settings.TrayName);
            System.Diagnostics.Process newProcess = new System.Diagnostics.Process();
            if (myproc.Length > 0)
            {
                newProcess = myproc[0];
                newProcess.Kill();
                // Waits up to 60000 ms (one minute); if the process is still running after that,
                // no new instance is started.
                newProcess.WaitForExit(60000);
                if (newProcess.HasExited)
                {
                    StartUpdatadDataProc();
                }
            }
            else
            {
                StartUpdatadDataProc();
            }
            newProcess.Close();
            newProcess.Dispose();
        }
        private void StartUpdatadDataProc()
        {
            System.Diagnostics.ProcessStartInfo newStartInfo;
            newStartInfo = new System.Diagnostics.ProcessStartInfo();
            // For example, a TrayName of "Up" gives "<base directory>Up.exe"; no separator is
            // inserted, so the path relies on BaseDirectory ending with one.
            newStartInfo.FileName = String.Format("{0}{1}.exe",AppDomain.CurrentDomain.BaseDirectory, Settings.TrayName);
            System.Diagnostics.Process newProcess = new System.Diagnostics.Process();
            newProcess.StartInfo = newStartInfo;
            newProcess.Start();

        }
    }
}
