/*
 * A form lists cash in/out detail rows fetched from PosCashDetailManager.GetCashDetail, and they
 * can be reloaded through an InOutMoneyInput query dialog. The user ticks rows in the unbound
 * Select column, and Print sends each ticked row to PrintBill as a numbered InOutMoneyEntity. A
 * limit of 120 ticked rows is checked in CellValueChanged. That check depends on
 * CurrentCellDirtyStateChanged committing each checkbox click at once, because otherwise the value
 * would not change until the cell lost focus.
 */
namespace Calmebex.PosUI
{
    using Calmebex.MessageBoxForm;
    using ZalneVio.Controls;
    using Calmebex.PosBLL;
    using Calmebex.PosSkin;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class InOutMoneyReport : SkinForm
    {
        private IContainer components = null;
        private DataGridViewPos dataGridViewPos1;
        private DataGridViewCheckBoxColumn Select;
        private DataGridViewTextBoxColumn EUserCode;
        private DataGridViewTextBoxColumn EFullName;
        private DataGridViewTextBoxColumn State;
        private DataGridViewTextBoxColumn DateTime;
        private DataGridViewTextBoxColumn PUserCode;
        private DataGridViewTextBoxColumn PFullName;
        private DataGridViewTextBoxColumn Total;
        private ButtonPos btnPrint;
        private ButtonPos btnClose;
        private ButtonPos btninput;

        public InOutMoneyReport(Dictionary<string, string> param)
        {
            this.InitializeComponent();
            // The first load uses the caller's parameters, and the two grid handlers are attached
            // only after this binding.
            this.dataGridViewPos1.DataSource = PosCashDetailManager.GetCashDetail(param);
            this.dataGridViewPos1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridViewPos1_CellValueChanged);
            this.dataGridViewPos1.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridViewPos1_CurrentCellDirtyStateChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(InOutMoneyReport));
            this.dataGridViewPos1 = new DataGridViewPos();
            this.Select = new DataGridViewCheckBoxColumn();
            this.EUserCode = new DataGridViewTextBoxColumn();
            this.EFullName = new DataGridViewTextBoxColumn();
            this.State = new DataGridViewTextBoxColumn();
            this.DateTime = new DataGridViewTextBoxColumn();
            this.PUserCode = new DataGridViewTextBoxColumn();
            this.PFullName = new DataGridViewTextBoxColumn();
            this.Total = new DataGridViewTextBoxColumn();
            this.btnPrint = new ButtonPos();
            this.btnClose = new ButtonPos();
            this.btninput = new ButtonPos();
            this.dataGridViewPos1.BeginInit();
            base.SuspendLayout();
            this.dataGridViewPos1.AllowUserToAddRows = false;
            this.dataGridViewPos1.AllowUserToDeleteRows = false;
            this.dataGridViewPos1.AllowUserToResizeRows = false;
            this.dataGridViewPos1.BackgroundColor = SystemColors.Control;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.Control;
            style.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridViewPos1.ColumnHeadersDefaultCellStyle = style;
            this.dataGridViewPos1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPos1.Columns.AddRange(new DataGridViewColumn[] { this.Select, this.EUserCode, this.EFullName, this.State, this.DateTime, this.PUserCode, this.PFullName, this.Total });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewPos1.DefaultCellStyle = style2;
            this.dataGridViewPos1.IsSumColumns = false;
            this.dataGridViewPos1.Location = new Point(6, 0x21);
            this.dataGridViewPos1.MouseOverHighColor = Color.LightSkyBlue;
            this.dataGridViewPos1.MultiSelect = false;
            this.dataGridViewPos1.Name = "dataGridViewPos1";
            this.dataGridViewPos1.RowHeadersVisible = false;
            style3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewPos1.RowsDefaultCellStyle = style3;
            this.dataGridViewPos1.RowTemplate.Height = 0x17;
            this.dataGridViewPos1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPos1.Size = new Size(0x290, 0xf1);
            this.dataGridViewPos1.SumColumnName = null;
            this.dataGridViewPos1.SumControlName = null;
            this.dataGridViewPos1.SummaryColumnsList = (List<string>) manager.GetObject("dataGridViewPos1.SummaryColumnsList");
            this.dataGridViewPos1.TabIndex = 0;
            this.Select.FalseValue = "0";
            this.Select.HeaderText = "选择";
            this.Select.Name = "Select";
            this.Select.TrueValue = "1";
            this.Select.Width = 50;
            this.EUserCode.DataPropertyName = "EUserCode";
            this.EUserCode.HeaderText = "职员编号";
            this.EUserCode.Name = "EUserCode";
            this.EUserCode.ReadOnly = true;
            this.EUserCode.Resizable = DataGridViewTriState.True;
            this.EUserCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.EFullName.DataPropertyName = "EFullName";
            this.EFullName.HeaderText = "职员名称";
            this.EFullName.Name = "EFullName";
            this.EFullName.ReadOnly = true;
            this.EFullName.Resizable = DataGridViewTriState.True;
            this.EFullName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.State.DataPropertyName = "State";
            this.State.HeaderText = "状态";
            this.State.Name = "State";
            this.State.ReadOnly = true;
            this.State.Width = 60;
            this.DateTime.DataPropertyName = "DateTime";
            this.DateTime.HeaderText = "时间";
            this.DateTime.Name = "DateTime";
            this.DateTime.ReadOnly = true;
            this.PUserCode.DataPropertyName = "PUserCode";
            this.PUserCode.HeaderText = "Pos编号";
            this.PUserCode.Name = "PUserCode";
            this.PUserCode.ReadOnly = true;
            this.PFullName.DataPropertyName = "PFullName";
            this.PFullName.HeaderText = "Pos名称";
            this.PFullName.Name = "PFullName";
            this.PFullName.ReadOnly = true;
            this.Total.DataPropertyName = "Total";
            this.Total.HeaderText = "金额";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.btnPrint.AutoBackGroungIamge = true;
            this.btnPrint.BackgroundImage = (Image) manager.GetObject("btnPrint.BackgroundImage");
            this.btnPrint.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnPrint.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnPrint.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.ForeColor = Color.FromArgb(0x19, 0x66, 0x7d);
            this.btnPrint.Location = new Point(0x21b, 0x11b);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(0x34, 0x17);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "打 印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.buttonPos1_Click);
            this.btnClose.AutoBackGroungIamge = true;
            this.btnClose.BackgroundImage = (Image) manager.GetObject("btnClose.BackgroundImage");
            this.btnClose.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.FromArgb(0x19, 0x66, 0x7d);
            this.btnClose.Location = new Point(0x261, 0x11b);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x34, 0x17);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关 闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btninput.AutoBackGroungIamge = true;
            this.btninput.BackgroundImage = (Image) manager.GetObject("btninput.BackgroundImage");
            this.btninput.BackgroundImageLayout = ImageLayout.Stretch;
            this.btninput.FlatAppearance.BorderSize = 0;
            this.btninput.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btninput.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btninput.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btninput.FlatStyle = FlatStyle.Flat;
            this.btninput.ForeColor = Color.FromArgb(0x19, 0x66, 0x7d);
            this.btninput.Location = new Point(0x1cd, 0x11b);
            this.btninput.Name = "btninput";
            this.btninput.Size = new Size(60, 0x17);
            this.btninput.TabIndex = 3;
            this.btninput.Text = "查询条件";
            this.btninput.UseVisualStyleBackColor = true;
            this.btninput.Click += new EventHandler(this.btninput_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x29c, 0x13c);
            base.ControlBox = false;
            base.Controls.Add(this.btninput);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnPrint);
            base.Controls.Add(this.dataGridViewPos1);
            base.KeyPreview = true;
            base.Name = "InOutMoneyReport";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.ShowTitle = true;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "出入款统计";
            base.KeyDown += new KeyEventHandler(this.InOutMoneyReport_KeyDown);
            this.dataGridViewPos1.EndInit();
            base.ResumeLayout(false);
        }

        private void InOutMoneyReport_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape closes the form even while the grid has focus; other
            // keys are ignored.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    base.Close();
                    break;

            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btninput_Click(object sender, EventArgs e)
        {
            InOutMoneyInput input = new InOutMoneyInput();
            // Cancelling the dialog keeps the current rows; OK replaces the data source, which
            // rebuilds the rows, so the unbound Select ticks start empty again.
            if (input.ShowDialog() == DialogResult.OK)
            {
                this.dataGridViewPos1.DataSource = PosCashDetailManager.GetCashDetail(input.queryParameter);
            }
            // The dialog is disposed only after queryParameter has been read from it.
            input.Dispose();
        }

        private void buttonPos1_Click(object sender, EventArgs e)
        {
            // num is both the serial number of the next bill and the count of printed rows plus
            // one, so three ticked rows print serials 1, 2 and 3 and leave num at 4.
            int num = 1;
            foreach (DataGridViewRow row in this.dataGridViewPos1.Rows)
            {
                // EditedFormattedValue also sees a checkbox edit that has not yet been committed.
                if (Convert.ToBoolean(row.Cells[0].EditedFormattedValue))
                {
                    PrintBill.PrintInOutMoneyBill(new InOutMoneyEntity { SerialNo = num, Time = row.Cells["DateTime"].Value.ToString(), UserCode = row.Cells["EUserCode"].Value.ToString(), Employee = row.Cells["EFullName"].Value.ToString(), PosFullName = row.Cells["PFullName"].Value.ToString(), PosNumber = row.Cells["PUserCode"].Value.ToString(), State = row.Cells["State"].Value.ToString(), Total = Convert.ToDecimal(row.Cells["Total"].Value) }, false);
                    num++;
                }
            }
            if (num == 1)
            {
                ExtMessageBox.Show("请选择要打印的明细列！");
            }
        }

        private void dataGridViewPos1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only a tick to the TrueValue "1" is counted, so unticking never triggers the limit
            // check.
            if ((this.dataGridViewPos1.Rows[e.RowIndex].Cells[0].Value != null) && (this.dataGridViewPos1.Rows[e.RowIndex].Cells[0].Value.ToString() == "1"))
            {
                int num = 0;
                foreach (DataGridViewRow row in this.dataGridViewPos1.Rows)
                {
                    if (((row.Cells[0].Value != null) && (row.Cells[0].Value != null)) && (row.Cells[0].Value.ToString() == "1"))
                    {
                        num++;
                    }
                }
                // For example, ticking a 121st row makes num 121, and that same row is set back to
                // unticked.
                if (num > 120)
                {
                    ExtMessageBox.Show("选择打印的行数不能超过120行！");
                    // Setting the value raises CellValueChanged again, but the value is now 0, so
                    // the first test stops any recursion.
                    this.dataGridViewPos1.Rows[e.RowIndex].Cells[0].Value = 0;
                    this.dataGridViewPos1.RefreshEdit();
                }
            }
        }

        private void dataGridViewPos1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewPos1.IsCurrentCellDirty)
            {
                // Committing here makes a checkbox click raise CellValueChanged immediately, which
                // the 120-row limit depends on.
                this.dataGridViewPos1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
