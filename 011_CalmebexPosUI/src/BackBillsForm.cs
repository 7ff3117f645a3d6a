/*
 * A return-selection dialog lists the detail lines of a sales bill and lets the cashier tick the
 * lines to return. The constructor fills the grid from the supplied list. KeyPreview routes keys
 * to BackBillsForm_KeyDown: F4 toggles every tick box, and Escape closes the form with billDetail
 * still null. Enter collects the ticked rows into billDetail and closes the form. It does this by
 * matching each ticked row back to the source list on ID plus billnumberid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmebex.PosSkin;
using Calmebex.PosModel;
using ZalneVio.Controls;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 按单退货，选择退货明细
    /// </summary>
    public class BackBillsForm : SkinForm
    {
        #region 窗体设计

        private System.ComponentModel.IContainer components = null;

        private Label label2;
        private Label label1;
        internal DataGridViewPos dgvMain;
        private DataGridViewTextBoxColumn PID;
        private DataGridViewTextBoxColumn Tax;
        private DataGridViewCheckBoxColumn ckAll;
        private DataGridViewTextBoxColumn FullName;
        private DataGridViewTextBoxColumn Standard;
        private DataGridViewTextBoxColumn UnitsName;
        private DataGridViewTextBoxColumn RetailPrice;
        private DataGridViewTextBoxColumn Discount;
        private DataGridViewTextBoxColumn Price;
        private DataGridViewTextBoxColumn Qty;
        private DataGridViewTextBoxColumn retailtotal;
        private DataGridViewTextBoxColumn total;
        private DataGridViewTextBoxColumn UnitID;
        private DataGridViewTextBoxColumn UnitRate;
        private DataGridViewTextBoxColumn state;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn billnumberid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hidden columns carry the data the grid does not show; ID and billnumberid are the key
        /// Selects uses to find a ticked row's original BillDetail.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackBillsForm));
            this.label2 = new Label();
            this.label1 = new Label();
            this.dgvMain = new DataGridViewPos();
            this.PID = new DataGridViewTextBoxColumn();
            this.Tax = new DataGridViewTextBoxColumn();
            this.ckAll = new DataGridViewCheckBoxColumn();
            this.FullName = new DataGridViewTextBoxColumn();
            this.Standard = new DataGridViewTextBoxColumn();
            this.UnitsName = new DataGridViewTextBoxColumn();
            this.RetailPrice = new DataGridViewTextBoxColumn();
            this.Discount = new DataGridViewTextBoxColumn();
            this.Price = new DataGridViewTextBoxColumn();
            this.Qty = new DataGridViewTextBoxColumn();
            this.retailtotal = new DataGridViewTextBoxColumn();
            this.total = new DataGridViewTextBoxColumn();
            this.UnitID = new DataGridViewTextBoxColumn();
            this.UnitRate = new DataGridViewTextBoxColumn();
            this.state = new DataGridViewTextBoxColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.billnumberid = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("宋体", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new Point(29, 353);
            this.label2.Name = "label2";
            this.label2.Size = new Size(490, 19);
            this.label2.TabIndex = 5;
            this.label2.Text = "Enter选择选中行商品返回，F4全选/反选，ESC键退出";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(196, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(161, 19);
            this.label1.TabIndex = 4;
            this.label1.Text = "退货商品选择列表";
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeRows = false;
            this.dgvMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMain.BackgroundColor = SystemColors.Control;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvMain.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Columns.AddRange(new DataGridViewColumn[] {
            this.PID,
            this.Tax,
            this.ckAll,
            this.FullName,
            this.Standard,
            this.UnitsName,
            this.RetailPrice,
            this.Discount,
            this.Price,
            this.Qty,
            this.retailtotal,
            this.total,
            this.UnitID,
            this.UnitRate,
            this.state,
            this.ID,
            this.billnumberid});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = Color.WhiteSmoke;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = Color.FromArgb(1, 1, 1);
            cellStyle.SelectionBackColor = Color.FromArgb(230, 230, 230);
            cellStyle.SelectionForeColor = Color.FromArgb(1, 1, 1);
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvMain.DefaultCellStyle = cellStyle;
            this.dgvMain.IsSumColumns = true;
            this.dgvMain.Location = new Point(5, 56);
            this.dgvMain.MouseOverHighColor = Color.LightSkyBlue;
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.ScrollBars = ScrollBars.Horizontal;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new Size(543, 294);
            this.dgvMain.SumColumnName = "total";
            this.dgvMain.SumControlName = null;
            this.dgvMain.SummaryColumnsList = ((List<string>)(resources.GetObject("dgvMain.SummaryColumnsList")));
            this.dgvMain.TabIndex = 29;
            this.dgvMain.UseMouseOverStyle = true;
            // 
            // PID
            // 
            this.PID.DataPropertyName = "PID";
            this.PID.HeaderText = "PID";
            this.PID.Name = "PID";
            this.PID.Visible = false;
            // 
            // Tax
            // 
            this.Tax.DataPropertyName = "Tax";
            this.Tax.HeaderText = "Tax";
            this.Tax.Name = "Tax";
            this.Tax.Visible = false;
            // 
            // ckAll
            // 
            this.ckAll.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ckAll.HeaderText = "选择";
            this.ckAll.Name = "ckAll";
            this.ckAll.Width = 40;
            // 
            // FullName
            // 
            this.FullName.DataPropertyName = "FullName";
            this.FullName.FillWeight = 119.975F;
            this.FullName.HeaderText = "商品名称";
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            // 
            // Standard
            // 
            this.Standard.FillWeight = 102.2796F;
            this.Standard.HeaderText = "规格";
            this.Standard.Name = "Standard";
            this.Standard.ReadOnly = true;
            this.Standard.Visible = false;
            // 
            // UnitsName
            // 
            this.UnitsName.DataPropertyName = "UnitsName";
            this.UnitsName.FillWeight = 83.06966F;
            this.UnitsName.HeaderText = "单位";
            this.UnitsName.Name = "UnitsName";
            this.UnitsName.ReadOnly = true;
            // 
            // RetailPrice
            // 
            this.RetailPrice.DataPropertyName = "RetailPrice";
            this.RetailPrice.FillWeight = 74.96155F;
            this.RetailPrice.HeaderText = "原价";
            this.RetailPrice.Name = "RetailPrice";
            this.RetailPrice.ReadOnly = true;
            // 
            // Discount
            // 
            this.Discount.DataPropertyName = "Discount";
            this.Discount.FillWeight = 68.93942F;
            this.Discount.HeaderText = "折扣";
            this.Discount.Name = "Discount";
            this.Discount.ReadOnly = true;
            // 
            // Price
            // 
            this.Price.DataPropertyName = "Price";
            this.Price.FillWeight = 60.46333F;
            this.Price.HeaderText = "售价";
            this.Price.Name = "Price";
            this.Price.ReadOnly = true;
            // 
            // Qty
            // 
            this.Qty.DataPropertyName = "qty";
            this.Qty.FillWeight = 56.90221F;
            this.Qty.HeaderText = "数量";
            this.Qty.Name = "Qty";
            this.Qty.ReadOnly = true;
            // 
            // retailtotal
            // 
            this.retailtotal.HeaderText = "retailtotal";
            this.retailtotal.Name = "retailtotal";
            this.retailtotal.Visible = false;
            // 
            // total
            // 
            this.total.DataPropertyName = "total";
            this.total.FillWeight = 83.40919F;
            this.total.HeaderText = "金额";
            this.total.Name = "total";
            this.total.ReadOnly = true;
            // 
            // UnitID
            // 
            this.UnitID.HeaderText = "UnitID";
            this.UnitID.Name = "UnitID";
            this.UnitID.Visible = false;
            // 
            // UnitRate
            // 
            this.UnitRate.HeaderText = "UnitRate";
            this.UnitRate.Name = "UnitRate";
            this.UnitRate.Visible = false;
            // 
            // state
            // 
            this.state.HeaderText = "状态";
            this.state.Name = "state";
            this.state.ReadOnly = true;
            this.state.Visible = false;
            // 
            // ID
            // 
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // billnumberid
            // 
            this.billnumberid.HeaderText = "billnumberid";
            this.billnumberid.Name = "billnumberid";
            this.billnumberid.Visible = false;
            // 
            // BackBillsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(552, 383);
            this.ControlBox = false;
            this.Controls.Add(this.dgvMain);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.KeyPreview = true;
            this.Name = "BackBillsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowTitle = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "退货商品";
            this.KeyDown += new KeyEventHandler(this.BackBillsForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region 初始化

        /// <summary>
        /// Kept so Selects can return the original BillDetail objects rather than rebuilding them
        /// from cell values.
        /// </summary>
        public List<BillDetail> _billDetailList;

        public BackBillsForm(List<BillDetail> billDetailList)
        {
            InitializeComponent();
            _billDetailList = billDetailList;
            BindGrid(billDetailList);
        }

        /// <summary>
        /// AllowUserToAddRows is false, so the row Rows.Add() just appended is at index j. Each
        /// tick box starts unchecked.
        /// </summary>
        private void BindGrid(List<BillDetail> billDetailList)
        {
            int j = 0;
            foreach (var item in billDetailList)
            {
                dgvMain.Rows.Add();
                DataGridViewRow dr = dgvMain.Rows[j];

                dr.Cells["PID"].Value = item.PID;
                dr.Cells["FullName"].Value = item.FullName;
                dr.Cells["ckAll"].Value = false;
                dr.Cells["Qty"].Value = item.Qty;
                dr.Cells["RetailPrice"].Value = item.RetailPrice;
                dr.Cells["Tax"].Value = item.Tax;
                dr.Cells["Discount"].Value = item.Discount;
                dr.Cells["Price"].Value = item.Price;
                dr.Cells["retailtotal"].Value = item.RetailTotal;
                dr.Cells["Total"].Value = item.Total;
                dr.Cells["UnitID"].Value = item.UnitID;
                dr.Cells["UnitsName"].Value = item.UnitName;
                dr.Cells["UnitRate"].Value = item.UnitRate;
                dr.Cells["ID"].Value = item.ID;
                dr.Cells["billnumberid"].Value = item.BillNumberId;
                j++;
            }
        }

        #endregion

        #region 键盘操作

        private void BackBillsForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter with an empty grid does nothing and leaves the form open.
                case Keys.Enter: Selects(); break;
                case Keys.Escape: this.Close(); break;
                case Keys.F4: selectAll(); break;
            }
        }
        /// <summary>
        /// Records whether the last F4 checked or cleared the boxes, so presses alternate: the
        /// first checks all, the second clears all. Manual ticks do not update it.
        /// </summary>
        private bool isAll = false;
        private void selectAll()
        {
            dgvMain.Focus();
            // Commits any pending checkbox edit first, so the edited value does not overwrite the
            // new values that Selects reads.
            dgvMain.EndEdit();
            foreach (DataGridViewRow dr in dgvMain.Rows)
            {
                for (int j = 0; j < dr.Cells.Count; j++)
                {
                    // ckAll is the only checkbox column, so each row's tick box is set once.
                    if (dr.Cells[j] is DataGridViewCheckBoxCell)
                        dr.Cells["ckAll"].Value = !isAll;
                }
            }
            if (isAll) isAll = false;
            else isAll = true;

        }
        #endregion

        #region 退货明细

        /// <summary>
        /// Result of the dialog: null if closed by Escape, and an empty list if Enter was pressed
        /// with nothing ticked.
        /// </summary>
        public List<BillDetail> billDetail = null;

        /// <summary>
        /// 单据详情
        /// </summary>
        private void Selects()
        {
            if (dgvMain.RowCount > 0)
            {
                billDetail = new List<BillDetail>();
                BillDetail retBillDetail;
                foreach (DataGridViewRow dr in dgvMain.Rows)
                {
                    // EditedFormattedValue is read so that a box whose edit is not yet committed
                    // still counts.
                    if (Convert.ToBoolean(dr.Cells["ckAll"].EditedFormattedValue))
                    {
                        //退货商品明细
                         retBillDetail = new BillDetail();
                        // When no source item matches both keys, the blank BillDetail created
                        // above is added instead.
                        foreach (var item in _billDetailList)
                           
                        {
                            //账单详细ID+账单号确定
                            if (Convert.ToInt32( dr.Cells["ID"].Value) == item.ID
                                && Convert.ToInt32(dr.Cells["billnumberid"].Value)==item.BillNumberId)
                            {
                                retBillDetail = item;
                                break;
                            }
                        }
                        billDetail.Add(retBillDetail);
                    }
                }
                this.Close();
            }
        }

        #endregion
    }
}
