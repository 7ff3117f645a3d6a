/*
 * Drives the customer-facing second screen on a 5-second timer: RefreshShow reads the retail
 * form's current grid row and shows that item's picture if its file exists. Otherwise it advances
 * to the next advertisement, and it puts the amount due, or a welcome text when there is no row,
 * in the bottom label. ShowImage keeps the displayed path in shownFile so an unchanged picture is
 * not reloaded, and it disposes the image it replaces. Closing stops the timer and releases the
 * last image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Calmebex.PosBLL;

namespace Calmebex.PosUI.PicManager
{
    /// <summary>
    /// 顾客显示屏（第二屏）：显示当前商品的图片和应收金额，空闲时轮播广告图片。
    /// 商品图片在程序目录的 PtypePic 下，广告图片在 AdvPic 下（文件名取自本地库）
    /// </summary>
    public partial class ShowPicInfo : Form
    {
        private readonly RetailForm retail;
        private List<string> advFiles = new List<string>();
        private int advIndex = 0;
        private string shownFile = null;

        public ShowPicInfo(RetailForm retail)
        {
            InitializeComponent();
            this.retail = retail;
        }

        private static string PicFolder(string folder)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
        }

        private void ShowPicInfo_Load(object sender, EventArgs e)
        {
            if (PosConfigInfo.displayadvpic)
            {
                // The ad list is read once per load; when ads are disabled it stays empty and
                // RefreshShow never rotates.
                advFiles = PtypeManager.GetPosAdvertismentFilename() ?? new List<string>();
            }
            timerPic.Start();
            RefreshShow();
        }

        private void timerPic_Tick(object sender, EventArgs e)
        {
            RefreshShow();
        }

        /// <summary>
        /// 有当前商品时显示商品图片，否则轮播下一张广告图片；底部显示应收金额
        /// </summary>
        private void RefreshShow()
        {
            // The retail form can be closed before this screen, and its grid must not be read once
            // it is disposed.
            if (retail == null || retail.IsDisposed) return;
            string file = null;
            DataGridViewRow row = retail.dgvMain.CurrentRow;
            if (PosConfigInfo.displayptypepic && row != null && row.Cells["pid"].Value != null)
            {
                string name = PtypeManager.GetPtypePicFilename(row.Cells["pid"].Value.ToString());
                if (name != "") file = Path.Combine(PicFolder("PtypePic"), name);
            }
            if ((file == null || !File.Exists(file)) && advFiles.Count > 0)
            {
                // With three ad files and advIndex starting at 0, successive fallbacks show index
                // 1, 2, 0, 1, so the first ad shown is index 1.
                advIndex = (advIndex + 1) % advFiles.Count;
                file = Path.Combine(PicFolder("AdvPic"), advFiles[advIndex]);
            }
            ShowImage(file);
            lblInfo.Text = row == null ? "欢迎光临" : "应收：" + retail.TotalInMoney.Text;
        }

        private void ShowImage(string file)
        {
            if (file == shownFile) return;
            Image old = picShow.Image;
            // The bytes are read up front, so the file is not kept open while the image is
            // displayed; a missing file or a null path clears the picture.
            picShow.Image = file != null && File.Exists(file) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(file))) : null;
            shownFile = file;
            // The old image is disposed only after the PictureBox has been given the new one, so
            // it never paints a disposed image.
            if (old != null) old.Dispose();
        }

        private void ShowPicInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerPic.Stop();
            ShowImage(null);
        }
    }
}
