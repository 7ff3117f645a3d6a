/*
 * A dialog for picking up goods that were deposited against one POS sale bill. The constructor
 * receives that bill's DepositBillIndex, loads its sale lines into DetailGrid, and keeps only the
 * lines that have a deposit record, showing deposited, already picked-up and remaining quantities.
 * The user ticks rows and types this pickup's quantity. Enter or the OK button runs checkBill,
 * builds one DepositBillDetail per grid row into pickUpBill, saves it through
 * DepositBillManager.SaveBill, queues an upload and closes with DialogResult.OK. The query button
 * rebuilds the grid from a goods search over the same bill, and Esc or Cancel closes without
 * saving.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Calmebex.PosBLL;
using System.Data;
using Calmebex.PosModel;
using Calmebex.MessageBoxForm;
using ZalneVio.Controls;
using Calmebex.AppUtils;
using Calmebex.PosSkin;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 商品取货
    /// </summary>
    public class PickUpGoods : SkinForm
    {
        private PanelPos panelPos1;
        private LabelPos lblTitle;
        private PanelPos panelPos3;
        private TextBoxPos txtGoods;
        private LabelPos labelPos2;
        private ButtonPos BtnQuery;
        private TextBoxPos txtPickUpPerson;
        private LabelPos lblpickup;
        private PanelPos panelPos6;
        private ButtonPos BtnOk;
        private ButtonPos BtnBackBill;
        private ButtonPos btnCancel;
        private DataGridViewPos DetailGrid;
        private PanelPos panelPos2;
        private DataGridViewCheckBoxColumn ckAll;
        private DataGridViewTextBoxColumn UnitRate;
        private DataGridViewTextBoxColumn BaseUnitId;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn UnitID;
        private DataGridViewTextBoxColumn BillCode;
        private DataGridViewTextBoxColumn PID;
        private DataGridViewTextBoxColumn UserCode;
        private DataGridViewTextBoxColumn FullName;
        private DataGridViewTextBoxColumn BarCode;
        private DataGridViewTextBoxColumn Standard;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn UnitsName;
        private DataGridViewTextBoxColumn Price;
        private DataGridViewTextBoxColumn Total;
        private DataGridViewTextBoxColumn DepositBillTime;
        private DataGridViewTextBoxColumn depositedqty;
        private DataGridViewTextBoxColumn saleqty;
        private DataGridViewTextBoxColumn pickedupqty;
        private DataGridViewTextBoxColumn pickupqty;
        private DataGridViewTextBoxColumn remainqty;
        private DataGridViewTextBoxColumn remainmoney;
        private DataGridViewTextBoxColumn DepositPerson;
        /// <summary>
        /// The bill passed to the constructor; BindGrid and BtnQuery_Click read its
        /// PosBillNumberID, BillCode and deposit fields for every row.
        /// </summary>
        private DepositBillIndex currentBill = null;
        /// <summary>
        /// Gets its header fields copied from currentBill at the end of BindGrid, then its details
        /// list is rebuilt on each save attempt in HotKeyEnter.
        /// </summary>
        private DepositBillIndex pickUpBill = null;//存放取货保存的数据
        private static MethodInvoker tx;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets each column's Name, and every cell lookup in the form goes by
        /// those names, such as "ckAll", "pickupqty" and "remainqty". Lookups written as "total",
        /// "price" and "Type" resolve because the column-name indexer ignores case.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickUpGoods));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelPos1 = new ZalneVio.Controls.PanelPos();
            this.lblTitle = new ZalneVio.Controls.LabelPos();
            this.panelPos3 = new ZalneVio.Controls.PanelPos();
            this.txtGoods = new ZalneVio.Controls.TextBoxPos();
            this.labelPos2 = new ZalneVio.Controls.LabelPos();
            this.BtnQuery = new ZalneVio.Controls.ButtonPos();
            this.txtPickUpPerson = new ZalneVio.Controls.TextBoxPos();
            this.lblpickup = new ZalneVio.Controls.LabelPos();
            this.panelPos6 = new ZalneVio.Controls.PanelPos();
            this.BtnOk = new ZalneVio.Controls.ButtonPos();
            this.BtnBackBill = new ZalneVio.Controls.ButtonPos();
            this.btnCancel = new ZalneVio.Controls.ButtonPos();
            this.DetailGrid = new ZalneVio.Controls.DataGridViewPos();
            this.panelPos2 = new ZalneVio.Controls.PanelPos();
            this.ckAll = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.UnitRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BaseUnitId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BarCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Standard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UnitsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepositBillTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.depositedqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pickedupqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pickupqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remainqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remainmoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DepositPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelPos1.SuspendLayout();
            this.panelPos3.SuspendLayout();
            this.panelPos6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).BeginInit();
            this.panelPos2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPos1
            // 
            this.panelPos1.Controls.Add(this.lblTitle);
            this.panelPos1.Location = new System.Drawing.Point(3, 3);
            this.panelPos1.Name = "panelPos1";
            this.panelPos1.Size = new System.Drawing.Size(792, 36);
            this.panelPos1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15F);
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(325, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(169, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "商品寄存取货选择";
            // 
            // panelPos3
            // 
            this.panelPos3.Controls.Add(this.txtGoods);
            this.panelPos3.Controls.Add(this.labelPos2);
            this.panelPos3.Controls.Add(this.BtnQuery);
            this.panelPos3.Location = new System.Drawing.Point(3, 8);
            this.panelPos3.Name = "panelPos3";
            this.panelPos3.Size = new System.Drawing.Size(786, 33);
            this.panelPos3.TabIndex = 0;
            // 
            // txtGoods
            // 
            this.txtGoods.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGoods.Font = new System.Drawing.Font("宋体", 10F);
            this.txtGoods.Location = new System.Drawing.Point(129, 5);
            this.txtGoods.Name = "txtGoods";
            this.txtGoods.Size = new System.Drawing.Size(455, 23);
            this.txtGoods.TabIndex = 6;
            this.txtGoods.WaterMarkText = null;
            this.txtGoods.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // labelPos2
            // 
            this.labelPos2.Font = new System.Drawing.Font("宋体", 10F);
            this.labelPos2.Location = new System.Drawing.Point(39, 9);
            this.labelPos2.Name = "labelPos2";
            this.labelPos2.Size = new System.Drawing.Size(84, 14);
            this.labelPos2.TabIndex = 5;
            this.labelPos2.Text = "商品查询：";
            // 
            // BtnQuery
            // 
            this.BtnQuery.AutoBackGroungIamge = true;
            this.BtnQuery.BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.BtnQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnQuery.BackgroundImage")));
            this.BtnQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnQuery.FlatAppearance.BorderSize = 0;
            this.BtnQuery.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.BtnQuery.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.BtnQuery.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.BtnQuery.FlatStyle = FlatStyle.Flat;
            this.BtnQuery.ForeColor = Color.FromArgb(75, 75, 75);
            this.BtnQuery.Location = new System.Drawing.Point(604, 5);
            this.BtnQuery.Name = "BtnQuery";
            this.BtnQuery.Size = new System.Drawing.Size(75, 23);
            this.BtnQuery.TabIndex = 4;
            this.BtnQuery.Text = "查询";
            this.BtnQuery.UseVisualStyleBackColor = false;
            this.BtnQuery.Click += new System.EventHandler(this.BtnQuery_Click);
            // 
            // txtPickUpPerson
            // 
            this.txtPickUpPerson.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPickUpPerson.Font = new System.Drawing.Font("宋体", 10F);
            this.txtPickUpPerson.Location = new System.Drawing.Point(333, 8);
            this.txtPickUpPerson.MaxLength = 200;
            this.txtPickUpPerson.Name = "txtPickUpPerson";
            this.txtPickUpPerson.Size = new System.Drawing.Size(136, 23);
            this.txtPickUpPerson.TabIndex = 1;
            this.txtPickUpPerson.WaterMarkText = null;
            this.txtPickUpPerson.WaterMarkTextColor = System.Drawing.Color.DarkGray;
            // 
            // lblpickup
            // 
            this.lblpickup.Font = new System.Drawing.Font("宋体", 10F);
            this.lblpickup.Location = new System.Drawing.Point(245, 13);
            this.lblpickup.Name = "lblpickup";
            this.lblpickup.Size = new System.Drawing.Size(88, 14);
            this.lblpickup.TabIndex = 0;
            this.lblpickup.Text = "取货人员：";
            // 
            // panelPos6
            // 
            this.panelPos6.Controls.Add(this.BtnOk);
            this.panelPos6.Controls.Add(this.BtnBackBill);
            this.panelPos6.Controls.Add(this.btnCancel);
            this.panelPos6.Controls.Add(this.lblpickup);
            this.panelPos6.Controls.Add(this.txtPickUpPerson);
            this.panelPos6.Location = new System.Drawing.Point(9, 405);
            this.panelPos6.Name = "panelPos6";
            this.panelPos6.Size = new System.Drawing.Size(773, 41);
            this.panelPos6.TabIndex = 3;
            // 
            // BtnOk
            // 
            this.BtnOk.AutoBackGroungIamge = true;
            this.BtnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnOk.BackgroundImage")));
            this.BtnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnOk.FlatAppearance.BorderSize = 0;
            this.BtnOk.FlatStyle = FlatStyle.Flat;
            this.BtnOk.ForeColor = Color.FromArgb(75, 75, 75);
            this.BtnOk.Location = new System.Drawing.Point(580, 8);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(80, 25);
            this.BtnOk.TabIndex = 6;
            this.BtnOk.Text = "确定<Enter>";
            this.BtnOk.UseVisualStyleBackColor = true;
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnBackBill
            // 
            this.BtnBackBill.AutoBackGroungIamge = true;
            this.BtnBackBill.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnBackBill.BackgroundImage")));
            this.BtnBackBill.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BtnBackBill.FlatAppearance.BorderSize = 0;
            this.BtnBackBill.FlatStyle = FlatStyle.Flat;
            this.BtnBackBill.ForeColor = Color.FromArgb(75, 75, 75);
            this.BtnBackBill.Location = new System.Drawing.Point(482, 8);
            this.BtnBackBill.Name = "BtnBackBill";
            this.BtnBackBill.Size = new System.Drawing.Size(85, 25);
            this.BtnBackBill.TabIndex = 5;
            this.BtnBackBill.Text = "全选";
            this.BtnBackBill.UseVisualStyleBackColor = true;
            this.BtnBackBill.Click += new System.EventHandler(this.BtnBackBill_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoBackGroungIamge = true;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.FromArgb(75, 75, 75);
            this.btnCancel.Location = new System.Drawing.Point(678, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消<Esc>";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DetailGrid
            // 
            this.DetailGrid.AllowUserToAddRows = false;
            this.DetailGrid.AllowUserToDeleteRows = false;
            this.DetailGrid.BackgroundColor = System.Drawing.Color.LightGray;
            this.DetailGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DetailGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ckAll,
            this.UnitRate,
            this.BaseUnitId,
            this.ID,
            this.UnitID,
            this.BillCode,
            this.PID,
            this.UserCode,
            this.FullName,
            this.BarCode,
            this.Standard,
            this.type,
            this.UnitsName,
            this.Price,
            this.Total,
            this.DepositBillTime,
            this.depositedqty,
            this.saleqty,
            this.pickedupqty,
            this.pickupqty,
            this.remainqty,
            this.remainmoney,
            this.DepositPerson});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(220)))), ((int)(((byte)(225)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DetailGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.DetailGrid.IsSumColumns = false;
            this.DetailGrid.Location = new System.Drawing.Point(-3, 55);
            this.DetailGrid.MouseOverHighColor = System.Drawing.Color.LightSkyBlue;
            this.DetailGrid.Name = "DetailGrid";
            this.DetailGrid.RowTemplate.Height = 23;
            this.DetailGrid.Size = new System.Drawing.Size(785, 342);
            this.DetailGrid.SumColumnName = null;
            this.DetailGrid.SumControlName = null;
            this.DetailGrid.SummaryColumnsList = ((System.Collections.Generic.List<string>)(resources.GetObject("DetailGrid.SummaryColumnsList")));
            this.DetailGrid.TabIndex = 2;
            this.DetailGrid.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailGrid_CellLeave);
            this.DetailGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DetailGrid_EditingControlShowing);
            // 
            // panelPos2
            // 
            this.panelPos2.Controls.Add(this.DetailGrid);
            this.panelPos2.Controls.Add(this.panelPos6);
            this.panelPos2.Controls.Add(this.panelPos3);
            this.panelPos2.Location = new System.Drawing.Point(3, 42);
            this.panelPos2.Name = "panelPos2";
            this.panelPos2.Size = new System.Drawing.Size(792, 463);
            this.panelPos2.TabIndex = 1;
            // 
            // ckAll
            // 
            this.ckAll.HeaderText = "选择";
            this.ckAll.Name = "ckAll";
            this.ckAll.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ckAll.Width = 40;
            // 
            // UnitRate
            // 
            this.UnitRate.HeaderText = "单位换算率";
            this.UnitRate.Name = "UnitRate";
            this.UnitRate.Visible = false;
            // 
            // BaseUnitId
            // 
            this.BaseUnitId.HeaderText = "基本单位id";
            this.BaseUnitId.Name = "BaseUnitId";
            this.BaseUnitId.Visible = false;
            // 
            // ID
            // 
            this.ID.HeaderText = "明细行ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            // 
            // UnitID
            // 
            this.UnitID.HeaderText = "商品单位ID";
            this.UnitID.Name = "UnitID";
            this.UnitID.Visible = false;
            // 
            // BillCode
            // 
            this.BillCode.HeaderText = "Pos小票号";
            this.BillCode.Name = "BillCode";
            this.BillCode.ReadOnly = true;
            // 
            // PID
            // 
            this.PID.DataPropertyName = "PID";
            this.PID.HeaderText = "PID";
            this.PID.Name = "PID";
            this.PID.Visible = false;
            // 
            // UserCode
            // 
            this.UserCode.DataPropertyName = "UserCode";
            this.UserCode.HeaderText = "商品编号";
            this.UserCode.Name = "UserCode";
            this.UserCode.ReadOnly = true;
            this.UserCode.Width = 80;
            // 
            // FullName
            // 
            this.FullName.DataPropertyName = "FullName";
            this.FullName.HeaderText = "商品名称";
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Width = 80;
            // 
            // BarCode
            // 
            this.BarCode.DataPropertyName = "BarCode";
            this.BarCode.HeaderText = "商品条码";
            this.BarCode.Name = "BarCode";
            this.BarCode.ReadOnly = true;
            // 
            // Standard
            // 
            this.Standard.DataPropertyName = "Standard";
            this.Standard.HeaderText = "规格";
            this.Standard.Name = "Standard";
            this.Standard.ReadOnly = true;
            this.Standard.Width = 60;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "型号";
            this.type.Name = "type";
            this.type.Width = 60;
            // 
            // UnitsName
            // 
            this.UnitsName.HeaderText = "计量单位";
            this.UnitsName.Name = "UnitsName";
            this.UnitsName.ReadOnly = true;
            // 
            // Price
            // 
            this.Price.DataPropertyName = "Price";
            this.Price.HeaderText = "售价";
            this.Price.Name = "Price";
            this.Price.ReadOnly = true;
            this.Price.Visible = false;
            this.Price.Width = 80;
            // 
            // Total
            // 
            this.Total.DataPropertyName = "Total";
            this.Total.HeaderText = "销售金额";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Total.Width = 80;
            // 
            // DepositBillTime
            // 
            this.DepositBillTime.DataPropertyName = "DepositBillTime";
            this.DepositBillTime.HeaderText = "寄存时间";
            this.DepositBillTime.Name = "DepositBillTime";
            this.DepositBillTime.ReadOnly = true;
            // 
            // depositedqty
            // 
            this.depositedqty.HeaderText = "总寄存数量";
            this.depositedqty.Name = "depositedqty";
            this.depositedqty.ReadOnly = true;
            // 
            // saleqty
            // 
            this.saleqty.DataPropertyName = "saleqty";
            this.saleqty.HeaderText = "销售数量";
            this.saleqty.Name = "saleqty";
            this.saleqty.Visible = false;
            // 
            // pickedupqty
            // 
            this.pickedupqty.DataPropertyName = "pickedupqty";
            this.pickedupqty.HeaderText = "已取货数量";
            this.pickedupqty.Name = "pickedupqty";
            this.pickedupqty.ReadOnly = true;
            // 
            // pickupqty
            // 
            this.pickupqty.DataPropertyName = "pickupqty";
            this.pickupqty.HeaderText = "本次取货数量";
            this.pickupqty.Name = "pickupqty";
            this.pickupqty.Width = 120;
            // 
            // remainqty
            // 
            this.remainqty.DataPropertyName = "remainqty";
            this.remainqty.HeaderText = "剩余寄存数量";
            this.remainqty.Name = "remainqty";
            this.remainqty.ReadOnly = true;
            this.remainqty.Width = 120;
            // 
            // remainmoney
            // 
            this.remainmoney.HeaderText = "剩余寄存金额";
            this.remainmoney.Name = "remainmoney";
            this.remainmoney.ReadOnly = true;
            this.remainmoney.Visible = false;
            this.remainmoney.Width = 120;
            // 
            // DepositPerson
            // 
            this.DepositPerson.DataPropertyName = "DepositPerson";
            this.DepositPerson.HeaderText = "寄存人员";
            this.DepositPerson.Name = "DepositPerson";
            this.DepositPerson.ReadOnly = true;
            this.DepositPerson.Width = 80;
            // 
            // PickUpGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 521);
            this.ControlBox = false;
            this.Controls.Add(this.panelPos2);
            this.Controls.Add(this.panelPos1);
            this.KeyPreview = true;
            this.Name = "PickUpGoods";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Load += new System.EventHandler(this.PickUpGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PickUpGoods_KeyDown);
            this.panelPos1.ResumeLayout(false);
            this.panelPos1.PerformLayout();
            this.panelPos3.ResumeLayout(false);
            this.panelPos3.PerformLayout();
            this.panelPos6.ResumeLayout(false);
            this.panelPos6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).EndInit();
            this.panelPos2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region IComponent 成员

        /// <summary>
        /// Stays null unless something adds to it, so Dispose only passes through to the base
        /// class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #endregion

        #region 定义变量



        /// <summary>
        /// Select-all toggle state: false means the next toggle ticks every row, true means it
        /// clears them.
        /// </summary>
        private bool isAll = false;
        #endregion


        #region 初始化数据
        /// <summary>
        /// 快捷键
        /// </summary>
        HotKey hotkey = new HotKey();

        /// <summary>
        /// 构造函数
        /// </summary>
        public PickUpGoods()

        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="index">实例</param>
        public PickUpGoods(DepositBillIndex index)
        {
            // Must run before BindGrid, which fills DetailGrid's rows and columns.
            InitializeComponent();
            currentBill = new DepositBillIndex();
            // pickUpBill has to exist before BindGrid copies the bill header into it.
            pickUpBill = new DepositBillIndex();

            this.KeyPreview = true;
            hotkey.FormObj = this;
            // Escape closes the form and Enter runs the same save path as the OK button.
            hotkey.RegisterHotKey(Keys.Escape, new HotKeyMethod(this.HotKeyEsc));
            hotkey.RegisterHotKey(Keys.Enter, new HotKeyMethod(this.HotKeyEnter));
            // Replaces the empty instance created above, so every later read sees the caller's
            // bill.
            currentBill = index;
            BindGrid();
        }

        /// <summary>
        /// Esc快捷键事件
        /// </summary>
        private void HotKeyEsc()
        {
            this.Close();
        }

        /// <summary>
        /// Ticks every row when isAll is false and clears every row when it is true, then flips
        /// isAll, so repeated clicks alternate.
        /// </summary>
        private void selectAll()
        {
            // Focus goes to the grid first so the EndEdit below commits the checkbox values just
            // written rather than leaving an open edit.
            DetailGrid.Focus();
            foreach (DataGridViewRow dr in DetailGrid.Rows)
            {
                for (int i = 0; i < dr.Cells.Count; i++)
                {
                    // Only the ckAll column holds checkbox cells, so this assigns each row's
                    // checkbox once.
                    if (dr.Cells[i] is DataGridViewCheckBoxCell)
                        dr.Cells["ckAll"].Value = !isAll;
                }
            }
            DetailGrid.EndEdit();
            if (isAll)
                isAll = false;
            else
                isAll = true;
        }

        /// <summary>
        /// 绑定GRID数据
        /// </summary>
        private void BindGrid()
        {
            // Fills the grid in two passes. First it adds one row per sale line with all quantity
            // columns set to 0. Then it asks for each row's deposit record and drops the rows that
            // have none.
            DetailGrid.Rows.Clear();
            BillIndex index = new BillIndex();
            // Loads the sale lines for this bill's PosBillNumberID into the empty BillIndex.
            index = DepositBillManager.LoadSaleBillDetail(currentBill.PosBillNumberID.ToString(), index);
            foreach (BillDetail detail in index.details)
            {
                int rowIndex = DetailGrid.Rows.Add();
                DataGridViewRow dr = DetailGrid.Rows[rowIndex];
                dr.Cells["ID"].Value = detail.ID;
                dr.Cells["PID"].Value = detail.PID;
                dr.Cells["UnitID"].Value = detail.UnitID;
                dr.Cells["BillCode"].Value = currentBill.BillCode;
                dr.Cells["UserCode"].Value = detail.UserCode;
                dr.Cells["FullName"].Value = detail.FullName;
                dr.Cells["BarCode"].Value = detail.BarCode;
                dr.Cells["Standard"].Value = detail.Standard;
                dr.Cells["Type"].Value = detail.Type;
                dr.Cells["UnitsName"].Value = detail.UnitName;
                dr.Cells["BaseUnitId"].Value = detail.BaseUnitId;
                dr.Cells["UnitRate"].Value = detail.UnitRate;
                dr.Cells["Price"].Value = detail.Price;
                dr.Cells["total"].Value = detail.Total;
                dr.Cells["saleqty"].Value = detail.Qty;
                dr.Cells["remainqty"].Value = 0;
                dr.Cells["depositedqty"].Value = 0;
                dr.Cells["pickedupqty"].Value = 0;
                dr.Cells["pickupqty"].Value = 0;
            }
            // When a row is removed, i is stepped back so that the row which shifted into slot i
            // is not skipped. With rows A, B, C and only B undeposited, B is removed at i=1, i
            // becomes 0 and then 1 again, so C is checked next.
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow dr = DetailGrid.Rows[i];
                int posBillNumberid = currentBill.PosBillNumberID;
                int id = int.Parse(dr.Cells["ID"].Value.ToString());
                int pid = int.Parse(dr.Cells["PID"].Value.ToString());
                int unitid = int.Parse(dr.Cells["UnitID"].Value.ToString());
                DataRow detailRow = DepositBillManager.LoadPickUpBillDetail(posBillNumberid, id, pid, unitid);
                if (detailRow != null)//如果此商品已经被寄存过了
                {
                    // Remaining quantity is deposited minus already picked up, for example 10 - 3
                    // = 7; checkBill caps this pickup's quantity at it.
                    dr.Cells["remainqty"].Value = Convert.ToDecimal(detailRow["depositedqty"]) - Convert.ToDecimal(detailRow["pickedupqty"]);
                    dr.Cells["depositedqty"].Value = detailRow["depositedqty"];
                    dr.Cells["pickedupqty"].Value = detailRow["pickedupqty"];
                    dr.Cells["DepositBillTime"].Value = currentBill.DepositBillTime;
                    dr.Cells["DepositPerson"].Value = currentBill.DepositPerson;
                }
                else//明细行没有被寄存过
                {
                    DetailGrid.Rows.RemoveAt(i);
                    i--;
                }
            }
            // The pickup bill reuses the sale bill's identifiers and deposit info; only pickup
            // person, time and details are added when saving.
            pickUpBill.BID = currentBill.BID;
            pickUpBill.BillCode = currentBill.BillCode;
            pickUpBill.EID = currentBill.EID;
            pickUpBill.KID = currentBill.KID;
            pickUpBill.PosBillNumberID = currentBill.PosBillNumberID;
            pickUpBill.POSID = currentBill.POSID;
            pickUpBill.SID = currentBill.SID;
            pickUpBill.DepositBillTime = currentBill.DepositBillTime;
            pickUpBill.DepositPerson = currentBill.DepositPerson;
            pickUpBill.SaleTime = currentBill.SaleTime;

        }


        #endregion



        #region 快捷键事件


        /// <summary>
        /// Enter保存
        /// </summary>
        private void HotKeyEnter()
        {
            // Saves the pickup. No work happens unless checkBill passes, and the form only closes
            // after SaveBill reports success.
            if (!checkBill())
                return;
            // Cleared because a failed attempt may already have filled details; without it a
            // second Enter would save duplicate lines.
            pickUpBill.details.Clear();
            int pickCount = 0;//取货数量
            pickUpBill.PickUpPerson = txtPickUpPerson.Text;
            pickUpBill.PickUpBillTime = DateTime.Now;
            pickUpBill.SaleTime = currentBill.SaleTime;
            // Every grid row becomes a detail, ticked or not. An unticked row carries pickupqty 0
            // and its unchanged pickedupqty.
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow dr = DetailGrid.Rows[i];
                DepositBillDetail detail = new DepositBillDetail();
                detail.pickupqty = 0;
                detail.pickedupqty = Convert.ToDecimal(dr.Cells["pickedupqty"].Value);
                detail.pickupprice = 0;
                if (Convert.ToBoolean(dr.Cells["ckAll"].EditedFormattedValue))
                {
                    detail.pickupqty = Convert.ToDecimal(dr.Cells["pickupqty"].Value);
                    detail.pickedupqty = Convert.ToDecimal(dr.Cells["pickupqty"].Value) + Convert.ToDecimal(dr.Cells["pickedupqty"].Value);
                    detail.pickupprice = Convert.ToDecimal(dr.Cells["pickupqty"].Value) * Convert.ToDecimal(dr.Cells["price"].Value);
                    pickCount++;
                }
                detail.BarCode = dr.Cells["BarCode"].Value.ToString();
                detail.depositedqty = Convert.ToDecimal(dr.Cells["depositedqty"].Value);
                detail.UserCode = dr.Cells["UserCode"].Value.ToString();
                detail.FullName = dr.Cells["FullName"].Value.ToString();
                detail.PID = int.Parse(dr.Cells["PID"].Value.ToString());
                detail.PosBillDetailID = int.Parse(dr.Cells["ID"].Value.ToString());
                detail.UnitID = int.Parse(dr.Cells["UnitID"].Value.ToString());
                detail.price = Convert.ToDecimal(dr.Cells["price"].Value);
                detail.remainqty = Convert.ToDecimal(dr.Cells["depositedqty"].Value) - detail.pickedupqty;
                detail.saleqty = Convert.ToDecimal(dr.Cells["saleqty"].Value);
                detail.Standard = dr.Cells["Standard"].Value.ToString();
                detail.total = Convert.ToDecimal(dr.Cells["total"].Value);
                detail.BaseUnitId = int.Parse(dr.Cells["BaseUnitId"].Value.ToString());
                detail.UnitRate = Convert.ToDecimal(dr.Cells["UnitRate"].Value.ToString());
                pickUpBill.details.Add(detail);
            }
            // pickCount counts only ticked rows, so a grid of unticked rows is refused here even
            // though details is not empty.
            if (pickUpBill.details.Count == 0 || pickCount <= 0)
            {
                ExtMessageBox.Show("没有选择明细行！");
                return;
            }
            bool b = DepositBillManager.SaveBill(pickUpBill);//保存数据
            if (b)
            {
                ExtMessageBox.Show("寄存取货保存成功！");
                //上传取货单
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    string message;
                    PosSaleBillManager.UpLoadDepositBill(out message);
                }));
            }
            else
            {
                ExtMessageBox.Show("寄存取货保存失败！");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion



        #region 弹出键盘输入事件

        private void BtnOk_Click(object sender, EventArgs e)
        {
            HotKeyEnter();
        }

        #endregion

        /// <summary>
        /// Checks every ticked row and returns false after showing the first problem. Any exception
        /// thrown in the loop, whether from AppUtil.CheckError or from Convert.ToDecimal on
        /// unparsable text, lands in the catch, which shows its message.
        /// </summary>
        private bool checkBill()
        {
            try
            {
                int temp = 1;
                foreach (DataGridViewRow dr in DetailGrid.Rows)
                {
                    if (Convert.ToBoolean(dr.Cells["ckAll"].EditedFormattedValue))
                    {
                        string s = Convert.ToString(dr.Cells["pickupqty"].Value);
                        string _isSerial = "0";
                        // RowIndex is zero-based, so the row number shown to the user is one
                        // higher.
                        temp = dr.Cells["ckAll"].RowIndex + 1;
                        if (s == "") AppUtil.CheckError(true, string.Format("第{0}行商品本次取货数量没有录入数量！", temp));
                        // Only values containing a dot get the format check, which requires at
                        // least one digit after the dot and at most DigitUtils.QtyDigit. Whole
                        // numbers go straight to Convert.ToDecimal.
                        if (s.Contains(".") && !IsQtyNumeric("1", _isSerial, s, 20))
                            AppUtil.CheckError(true, string.Format("第{0}行商品本次取货数量格式不正确！", temp));
                        decimal d = Convert.ToDecimal(dr.Cells["pickupqty"].Value);
                        if (d <= 0)
                            AppUtil.CheckError(true, string.Format("第{0}行商品本次取货数量小于等于0！", temp));
                        // This pickup's quantity may equal but not exceed the remaining deposited
                        // quantity computed in BindGrid or BtnQuery_Click.
                        if (d > Convert.ToDecimal(dr.Cells["remainqty"].Value))
                            AppUtil.CheckError(true, string.Format("第{0}行商品本次取货数量大于剩余寄存数量！", temp));
                    }
                }
            }
            catch (Exception ex)
            {
                ExtMessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 验证数量是否合法
        /// </summary>
        /// <returns></returns>
        public bool IsQtyNumeric(string isdigit, string ifserial, string value, int lenght = 20)
        {
            // Builds an anchored pattern: up to lenght integer digits, then an optional dot with
            // isdigit to QtyDigit fraction digits. Any ifserial other than "0" allows integers
            // only. With lenght 20, QtyDigit 2 and isdigit "0", "5." and "5.1" match but "5.123"
            // does not; isdigit "1" rejects "5.".
            string a = string.Empty;
            if (ifserial == "0")
            {
                int digit = DigitUtils.QtyDigit;
                a = "^\\d{1," + lenght.ToString() + "}(\\.\\d{" + isdigit + "," + digit.ToString() + "})?$";
            }
            else
            {
                a = "^\\d{1," + lenght.ToString() + "}$";
            }
            Regex r = new Regex(a);
            // Both the pattern and the half-width check must pass.
            return (r.IsMatch(value) && IsHalf(value));
        }

        //是否半角 
        public static bool IsHalf(String value)
        {
            // A full-width character takes more than one byte under a multi-byte default encoding,
            // so the byte count then exceeds the character count and the value is rejected.
            if (value.Length == System.Text.Encoding.Default.GetByteCount(value))
                return true;
            else
                return false;
        }




        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each time a cell is left, this recomputes the hidden remainmoney column for every row
        /// whose pickupqty text is a valid quantity. The result is price × (deposited − this
        /// pickup), so 12.5 × (10 − 2) = 100.
        /// </summary>
        private void DetailGrid_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow dr = DetailGrid.Rows[i];
                if (null == dr.Cells["pickupqty"].Value)
                {
                }
                else
                {
                    if (IsQtyNumeric("1", "0", dr.Cells["pickupqty"].Value.ToString(), 20))
                        dr.Cells["remainmoney"].Value = Convert.ToDecimal(dr.Cells["price"].Value) *
                            (Convert.ToDecimal(dr.Cells["depositedqty"].Value) - Convert.ToDecimal(dr.Cells["pickupqty"].Value));
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from a goods search within the current bill, using the text in
        /// txtGoods. The two passes mirror BindGrid, but values are formatted through DigitUtils
        /// and deposit records are looked up by line id, product and unit only.
        /// </summary>
        private void BtnQuery_Click(object sender, EventArgs e)
        {
            DetailGrid.Rows.Clear();
            DataTable dt = DepositBillManager.GetSaleGoodsDetail(currentBill.PosBillNumberID.ToString(),
                txtGoods.Text);
            // The grid was already cleared, so an empty or null result leaves it empty.
            if (dt == null || dt.Rows.Count < 1)
                return;
            foreach (DataRow detail in dt.Rows)
            {
                int rowIndex = DetailGrid.Rows.Add();
                DataGridViewRow dr = DetailGrid.Rows[rowIndex];
                dr.Cells["BillCode"].Value = currentBill.BillCode;
                dr.Cells["ID"].Value = detail["id"];
                dr.Cells["PID"].Value = detail["pid"];
                dr.Cells["UnitID"].Value = detail["unitid"];
                dr.Cells["UserCode"].Value = detail["UserCode"];
                dr.Cells["FullName"].Value = detail["FullName"];
                dr.Cells["BarCode"].Value = detail["barcode"];
                dr.Cells["Standard"].Value = detail["Standard"];
                dr.Cells["UnitsName"].Value = detail["unitsname"];
                dr.Cells["BaseUnitId"].Value = detail["BaseUnitId"];
                dr.Cells["UnitRate"].Value = detail["UnitRate"];
                dr.Cells["Price"].Value = DigitUtils.ToPrice(detail["Price"]);
                dr.Cells["total"].Value = DigitUtils.ToTotal(detail["Total"]);
                dr.Cells["saleqty"].Value = DigitUtils.ToQty(detail["Qty"]);
                dr.Cells["remainqty"].Value = 0;
                dr.Cells["depositedqty"].Value = 0;
                dr.Cells["pickedupqty"].Value = 0;
                dr.Cells["pickupqty"].Value = 0;
            }
            for (int i = 0; i < DetailGrid.RowCount; i++)
            {
                DataGridViewRow dr = DetailGrid.Rows[i];
                int id = int.Parse(dr.Cells["ID"].Value.ToString());
                int pid = int.Parse(dr.Cells["PID"].Value.ToString());
                int unitid = int.Parse(dr.Cells["UnitID"].Value.ToString());
                DataRow detailRow = DepositBillManager.LoadDepositBillDetail(id, pid, unitid);
                if (detailRow != null)//如果此商品已经被寄存过了
                {
                    dr.Cells["remainqty"].Value = DigitUtils.ToQty(Convert.ToDecimal(detailRow["depositedqty"]) - Convert.ToDecimal(detailRow["pickedupqty"]));
                    dr.Cells["depositedqty"].Value = DigitUtils.ToQty(detailRow["depositedqty"]);
                    dr.Cells["pickedupqty"].Value = DigitUtils.ToQty(detailRow["pickedupqty"]);
                    dr.Cells["DepositBillTime"].Value = currentBill.DepositBillTime;
                    dr.Cells["DepositPerson"].Value = currentBill.DepositPerson;
                }
                else//明细行没有被寄存过
                {
                    // Same step-back as in BindGrid, so the row shifted into index i is still
                    // checked.
                    DetailGrid.Rows.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// This button is labelled as select-all; each click toggles between ticking and clearing
        /// every row.
        /// </summary>
        private void BtnBackBill_Click(object sender, EventArgs e)
        {
            selectAll();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control does.
        /// </summary>
        private void PickUpGoods_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                HotKeyEsc();
            if (e.KeyCode == Keys.Enter)
                HotKeyEnter();
        }

        /// <summary>
        /// The grid reuses one editing control across cells, so the key filter is always detached
        /// first and reattached only when editing pickupqty. This keeps the handler from stacking
        /// up and leaves other columns unfiltered.
        /// </summary>
        private void DetailGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewCell cell = this.DetailGrid.CurrentCell;
            if (cell != null)
            {
                DataGridViewTextBoxEditingControl editControl = (DataGridViewTextBoxEditingControl)e.Control;
                editControl.KeyPress -= new KeyPressEventHandler(Cells_KeyPress);
                if (cell.OwningColumn.Name == "pickupqty")//本次取货数量
                {
                    editControl.KeyPress += new KeyPressEventHandler(Cells_KeyPress);
                }

            }
        }

        /// <summary>
        /// Backspace is always let through, and only digits and '.' are accepted. A digit or dot is
        /// added to the end of the current text and the result is checked as a partial quantity
        /// (isdigit "0", so a trailing dot is allowed). With QtyDigit 2, typing '5' after "12.34"
        /// is refused.
        /// </summary>
        private void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 8)
                e.Handled = false;
            else if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != '.')
                e.Handled = true;//只允许输入数字和小数点
            else
            {
                DataGridViewTextBoxEditingControl txt = (DataGridViewTextBoxEditingControl)sender;
                string value = txt.Text + e.KeyChar;
                DataGridViewCell cell = this.DetailGrid.CurrentCell;
                string _isSerial = "0";
                if (!IsQtyNumeric("0", _isSerial, value, 20))
                {
                    e.Handled = true;
                }
            }
        }

        private void PickUpGoods_Load(object sender, EventArgs e)
        {
            //放在Load里调用,因为只有窗体完成初始化之后才知道子控件处于什么位置(哪个控件的下面)
            this.ActiveControl = txtGoods;
            // Both the active control and the input focus go to the goods search box, so typing
            // starts a query right away.
            txtGoods.Focus();
        }
    }
}
