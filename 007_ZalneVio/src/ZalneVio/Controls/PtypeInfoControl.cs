/*
 * A touch-screen product picker. It has a header row of category buttons built from
 * PtypeCategorySource, a body grid of product tiles filtered from PtypeSource, and a vertical
 * track with up/down buttons and a draggable thumb for paging. Clicking a category filters
 * PtypeSource by parentfullname into CategorySource, and later paging reuses those rows until
 * another category is clicked. The SizeChanged handler sets the grid shape (RowCount,
 * ControlLeftOffset, _growth), and most page draws then move _start just past the rows drawn.
 * Callers must set PtypeCategorySource and PtypeSource and then call Init, because the
 * constructor's own Init call finds no categories.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalneVio.Controls.TouchScreenControl;

namespace ZalneVio.Controls
{
    public class PtypeInfoControl : UserControl
    {
        public delegate void PTypeClickHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised through ptype_Click with the clicked tile, or whatever its PTypeControlClick
        /// passes, as sender; each tile carries its product's pid in Tag.
        /// </summary>
        public event PTypeClickHandler PtypeClick;

        /// <summary>
        /// 产品数据
        /// </summary>
        DataTable ptypeSource = new DataTable();
        /// <summary>
        /// 产品类型数据
        /// </summary>
        public DataTable PtypeCategorySource { get; set; }
        /// <summary>
        /// 获取产品图片事件
        /// </summary>
        public event GetPTypeImage GetPTypeCtrlBackgroundImage;
        /// <summary>
        /// 标题栏高度
        /// </summary>
        int _parentHeight = 46;
        /// <summary>
        /// 标题栏宽度
        /// </summary>
        int _parentWidth = 88;
        /// <summary>
        /// 内容宽度
        /// </summary>
        int _childWidth = 181;
        /// <summary>
        /// 内容高度
        /// </summary>
        int _childHeight = 136;
        /// <summary>
        /// 行数
        /// </summary>
        public int RowCount { get; private set; }
        /// <summary>
        /// 产品分类数据
        /// </summary>
        protected DataTable CategorySource { get; set; }
        /// <summary>
        /// 产品类型滚动速度
        /// </summary>
        int _categoryMoveSpeed = 30;
        /// <summary>
        /// 获取或设置产品类型滚动速度
        /// </summary>
        public int CategoryMoveSpeed { get { return _categoryMoveSpeed; } set { _categoryMoveSpeed = value; } }
        /// <summary>
        /// 产品选项卡显示的要源
        /// </summary>
        public DataTable PtypeSource { get { return ptypeSource; } set { ptypeSource = value; } }

        /// <summary>
        /// 当前显示的起始索引
        /// </summary>
        int _start = 0;
        /// <summary>
        /// 每页显示的数量
        /// </summary>
        int _growth = 9;
        /// <summary>
        /// 控件水平间距
        /// </summary>
        int ControlLeftOffset = 5;
        /// <summary>
        /// 控件垂直间距
        /// </summary>
        int ControlDownOffset = 5;

        /// <summary>
        /// 初始化产品信息面板
        /// </summary>
        public PtypeInfoControl()
        {
            InitializeComponent();
            // InitializeComponent assigned Images.enter to this button, and this line replaces it
            // with Images.down, so it must stay after that call.
            MoveButtom.Image = Images.down;
            // Raises the scroll buttons, the track and the thumb to the top of the z-order so they
            // draw above any overlapping siblings.
            MoveButtom.BringToFront();
            Progress.BringToFront();
            ProgressBar.BringToFront();
            MoveTop.BringToFront();

            // Press feedback: the border disappears while a button is held and returns on release,
            // and the same pattern repeats for the other three scroll buttons.
            MoveButtom.MouseDown += (sender, e) => { MoveButtom.BorderStyle = BorderStyle.None; };
            MoveButtom.MouseUp+= (sender, e) => { MoveButtom.BorderStyle = BorderStyle.FixedSingle; };

            MoveTop.MouseDown+= (sender, e) => { MoveTop.BorderStyle = BorderStyle.None; };
            MoveTop.MouseUp+= (sender, e) => { MoveTop.BorderStyle = BorderStyle.FixedSingle; };

            MoveLeft.MouseDown+= (sender, e) => { MoveLeft.BorderStyle = BorderStyle.None; };
            MoveLeft.MouseUp+= (sender, e) => { MoveLeft.BorderStyle = BorderStyle.FixedSingle; };

            MoveRight.MouseDown+= (sender, e) => { MoveRight.BorderStyle = BorderStyle.None; };
            MoveRight.MouseUp+= (sender, e) => { MoveRight.BorderStyle = BorderStyle.FixedSingle; };

            // PtypeCategorySource is not set yet at this point, so this call only clears Header;
            // Init has to be called again once the data is assigned.
            this.Init();

            this.AllowDrop = true;
            int comn = (int)Math.Round(Body.Width * 1.0 / _childHeight);
            // RowCount is still 0 here, so _growth stays 0 until the SizeChanged handler below
            // works out the page size; it is run once at the end of the constructor.
            _growth = RowCount * comn;

            this.SizeChanged += delegate
            {//列宽调整
                // With the designer Body width of 514, 514/181 rounds to 3 columns and the gap is
                // (514-543)/4 = -7, which is under 5, so it drops to 2 columns with a gap of
                // (514-362)/3 = 50.
                RowCount = (int)Math.Round(Body.Width * 1.0 / _childWidth);
                ControlLeftOffset = (Body.Width - RowCount * _childWidth) / (RowCount + 1);
                if (ControlLeftOffset < 5)
                {
                    RowCount--;
                    ControlLeftOffset = (Body.Width - RowCount * _childWidth) / (RowCount + 1);
                }

                //行高调整
                comn = (int)Math.Round(Body.Height * 1.0 / _childHeight);
                // Rows follow the same rule: with Body 249 high, 249/136 rounds to 2 rows and the
                // gap is (249-272)/3 = -7, so below it drops to 1 row with a gap of (249-136)/2 =
                // 56, giving _growth = 2 × 1 = 2 tiles per page.
                ControlDownOffset = (Body.Height - comn * _childHeight) / (comn + 1);
                // A zero height returns before _growth is touched, so the previous page size stays
                // in effect.
                if (comn < 0||Body.Height==0)
                {
                    return;
                }

                if (ControlDownOffset< 5)
                {
                    comn--;

                    ControlDownOffset = (Body.Height - comn * _childHeight) / (comn + 1);
                }
       
                _growth = RowCount * comn;
            };
            this.OnSizeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 初始化面板
        /// </summary>
        public void Init()
        {
            // Clearing first lets Init run repeatedly without stacking duplicate category buttons.
            this.Header.Controls.Clear();
            this.CreateCategoryControls();
        }

        /// <summary>
        /// 内容项按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ptype_Click(object sender, EventArgs e)
        {
            PtypeClick(sender, e);
        }

        /// <summary>
        /// 产品类型按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Category_Clicked(object sender, EventArgs e)
        {
            this._start = 0;

            // Nulling the cache forces CreateChildrenPType to filter PtypeSource again by this
            // button's text instead of reusing the previous category's rows.
            this.CategorySource = null;
            this.CreateChildrenPType((sender as Button).Text, this._start, this._growth);

            // Called while _start is still 0, so the thumb goes back to the top of the track.
            SetProgressBarLocation();

            // Points _start at the next page for MoveButtom_Click; past the end it is pulled back
            // to the last full page, floored at 0. For example, 5 rows with 9 per page gives 9,
            // then 5 - 9 = -4, then 0.
            _start += _growth;
            if (_start >= CategorySource.Rows.Count)
                _start = CategorySource.Rows.Count - _growth;
            if (_start < 0) _start = 0;
        }

        /// <summary>
        /// 创建产品类型按钮
        /// </summary>
        private void CreateCategoryControls()
        {
            int i = 0;
            // With no categories nothing is built and the body is left as it is.
            if (this.PtypeCategorySource == null || PtypeCategorySource.Rows.Count <= 0)
            {
                return;
            }
            foreach (DataRow dr in PtypeCategorySource.Rows)
            {
                Button _categoryContorl = this.InitCategoryControls();
                _categoryContorl.Name = "p" + i;
                _categoryContorl.Text = dr["fullname"].ToString();

                // The first category's products are drawn right away, so the body is filled
                // without a click; that button still shows the normal background, since the
                // pressed image only comes from MouseDown.
                if (i == 0)
                {
                    // Buttons are centred vertically and start 6 px from the left; later ones step
                    // by width + 6 - 1, so with width 88 the i-th lands at 6 + 93·i, e.g. 99 for
                    // the second.
                    _categoryContorl.Location = new Point(
                6,
                (Header.Height - _categoryContorl.Height) / 2);

                    this.CreateChildrenPType(_categoryContorl.Text, this._start, this._growth);

                    _start += _growth;
                    if (_start >= CategorySource.Rows.Count)
                        _start = CategorySource.Rows.Count - _growth;
                    if (_start < 0) _start = 0;
                }
                else
                    _categoryContorl.Location = new Point(
                    6 + (_categoryContorl.Width + 6) * i - i,
                    (Header.Height - _categoryContorl.Height) / 2);

                // Clearing before Category_Clicked disposes the old tiles, so the new category's
                // page starts in an empty body.
                _categoryContorl.Click += (sender, e) =>
                {//item的点击事件
                    this.ClearBody();
                    this.Category_Clicked(sender, e);
                };

                Header.Controls.Add(_categoryContorl);

                i++;
            }
        }

        /// <summary>
        /// 生成产品
        /// </summary>
        /// <param name="category"></param>
        private void CreateChildrenPType(string category, int start, int count)
        {
            // The category name is used only when nothing is cached; paging calls pass
            // string.Empty and rely on the cached rows.
            if (CategorySource == null) CategorySource = GetChildPType(category);
            if (CategorySource == null || CategorySource.Rows.Count == 0) return;
            //控件索引
            int index = 0;
            //当前第几行
            int currentRow = 1;

            // Draws rows start through start + count - 1 and stops at the end of the table, so the
            // last page can be short.
            for (int i = start; i < start + count; i++)
            {
                if (i >= CategorySource.Rows.Count) return;

                DataRow dr = CategorySource.Rows[i];

                ZalneVio.Controls.TouchScreenControl.PTypeControl _ptypeControl
                    = this.InitChildControls();
                _ptypeControl.Name = "p" + index;
                // The pid is stored on the tile and on its three labels so that a click on any
                // part can be traced back to the product.
                _ptypeControl.Tag = dr["pid"];
                _ptypeControl.labelTag1 = dr["pid"];
                _ptypeControl.labelTag2 = dr["pid"];
                _ptypeControl.labelTag3 = dr["pid"];

                _ptypeControl.lable1Text = dr["usercode"].ToString();
                _ptypeControl.lable2Text = dr["fullname"].ToString();
                // Price is shown as its raw string after the ￥ sign, with no number formatting.
                _ptypeControl.lable3Text = "￥" + dr["Price"].ToString();

                // Centres the second label inside the tile.
                _ptypeControl.label2Location = new Point()
                {
                    X = (_ptypeControl.Size.Width - _ptypeControl.label2Size.Width) / 2,
                    Y = (_ptypeControl.Size.Height - _ptypeControl.label2Size.Height) / 2
                };

                // Both the tile's own Click and its PTypeControlClick lead to ptype_Click, so
                // PtypeClick can fire from either.
                _ptypeControl.Click += ptype_Click;
                _ptypeControl.PTypeControlClick += ptype_Click;

                //确定当前控件是第几行的
                if (index > 0 && index % RowCount == 0)
                {
                    // Every RowCount tiles starts a new row; with 2 columns, indexes 2 and 4 begin
                    // rows 2 and 3.
                    currentRow++;
                }

                //确定当前控件的位置
                if (currentRow == 1)
                {
                    // The first row sits 5 px down; x uses the same column formula as the branch
                    // below.
                    _ptypeControl.Location = new Point(
                        ControlLeftOffset + (_ptypeControl.Width + ControlLeftOffset) * (index % RowCount)-index % RowCount,
                        5 * currentRow);
                }
                else
                {
                    // The column is index % RowCount, each column steps by width + gap and
                    // overlaps the previous one by 1 px, and rows use a fixed 5 px gap rather than
                    // ControlDownOffset. For example, with RowCount 2, gap 50 and index 3: x = 50
                    // + 231 - 1 = 280 and y = 10 + 136 = 146.
                    _ptypeControl.Location = new Point(
                        ControlLeftOffset + (_ptypeControl.Width + ControlLeftOffset) * (index % RowCount)- index % RowCount,
                        5 * currentRow + _ptypeControl.Height * (currentRow - 1));
                }

                Body.Controls.Add(_ptypeControl);

                index++;
            }
        }

        /// <summary>
        /// 初始化产品类型控件
        /// </summary>
        /// <returns></returns>
        private Button InitCategoryControls()
        {
            Button _categoryContorl = new Button();
            _categoryContorl.FlatStyle = FlatStyle.Flat;
            _categoryContorl.Width = _parentWidth;
            _categoryContorl.Height = _parentHeight;
            _categoryContorl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            _categoryContorl.BackgroundImageLayout = ImageLayout.Stretch;
            // Pressing a category gives it the pressed background and resets every other Button in
            // Header, so the pressed image keeps marking the selected category after release.
            _categoryContorl.MouseDown += (sender, e) =>
            {
                _categoryContorl.BackgroundImage = Images.button_ptype_press;
                foreach (var item in Header.Controls)
                {
                    Button btn = item as Button;
                    if (btn == null || btn == _categoryContorl) continue;
                    btn.BackgroundImage = Images.button_ptype;
                }
            };
            _categoryContorl.BackgroundImage = Images.button_ptype;
            // The flat button has no border and transparent hover and press colours, so only the
            // background images show its state.
            _categoryContorl.FlatAppearance.BorderSize = 0;
            _categoryContorl.FlatAppearance.MouseDownBackColor = Color.Transparent;
            _categoryContorl.FlatAppearance.MouseOverBackColor = Color.Transparent;
            _categoryContorl.BackColor = Color.Transparent;
            _categoryContorl.ForeColor = Color.White;
            return _categoryContorl;
        }

        /// <summary>
        /// 初始化商品控件
        /// </summary>
        /// <returns></returns>
        private PTypeControl InitChildControls()
        {
            PTypeControl _ptypeControl = new PTypeControl();
            _ptypeControl.Width = _childWidth;
            _ptypeControl.Height = _childHeight;
            _ptypeControl.BackgroundImage = Images.button_ptype;
            _ptypeControl.BackColor = Color.Transparent;
            _ptypeControl.BackgroundImageLayout = ImageLayout.Stretch;

            // Unlike category buttons, tiles return to the normal image on release.
            _ptypeControl.MouseDown += (sender, e) =>
            {
                _ptypeControl.BackgroundImage = Images.button_ptype_press;
            };
            _ptypeControl.MouseUp += (sender, e) =>
            {
                _ptypeControl.BackgroundImage = Images.button_ptype;
            };
            _ptypeControl.ForeColor = Color.White;
            return _ptypeControl;
        }

        /// <summary>
        /// 子分类数据
        /// </summary>
        /// <param name="pfullname">父级固实产品类型名称</param>
        /// <returns></returns>
        private DataTable GetChildPType(string pfullname)
        {
            // This local table shadows the field, and columns are re-added by name only, which
            // makes them string-typed, so pid and Price come back as strings.
            DataTable ptypeSource = new DataTable();

            foreach (DataColumn dc in this.ptypeSource.Columns)
            {
                ptypeSource.Columns.Add(dc.ColumnName);
            }

            for (int i = 0; i < this.ptypeSource.Rows.Count; i++)
            {
                DataRow dr = this.ptypeSource.Rows[i];
                // Rows whose deleted column reads "1" are skipped, and matching on parentfullname
                // is exact and case-sensitive.
                if (dr["deleted"].ToString() == "1") continue;

                if (dr["parentfullname"].ToString() == pfullname)
                {
                    DataRow newRow = ptypeSource.NewRow();
                    foreach (DataColumn dc in this.ptypeSource.Columns)
                    {
                        newRow[dc.ColumnName] = dr[dc.ColumnName];
                    }

                    ptypeSource.Rows.Add(newRow);
                }
            }

            return ptypeSource;
        }

        /// <summary>
        /// 产品类型选项栏绘制，产生边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHeaderPaint(object sender, PaintEventArgs e)
        {
            // Only the bottom edge is drawn, as a 1 px solid light grey line; the other three
            // edges have width 0. Because it uses the clip rectangle, the line falls at the bottom
            // of whatever area is being repainted.
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle,
                Color.FromArgb(204, 204, 204), 0, ButtonBorderStyle.None,
                Color.FromArgb(204, 204, 204), 0, ButtonBorderStyle.None,
                Color.FromArgb(204, 204, 204), 0, ButtonBorderStyle.None,
                Color.FromArgb(204, 204, 204), 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// 上移按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveTop_Click(object sender, EventArgs e)
        {
            // _start points just past the page on screen, so subtracting one page size and the
            // number of tiles shown steps back one page; with 9 per page and rows 9–17 shown,
            // _start 18 becomes 18 - 9 - 9 = 0.
            this._start = _start - _growth - Body.Controls.Count;
            if (_start < 0)
            {
                _start = 0;
            }

            this.ClearBody();
            // string.Empty works here because CategorySource is already cached from the selected
            // category.
            this.CreateChildrenPType(string.Empty, _start, this._growth);

            SetProgressBarLocation();

            _start += _growth;
        }

        /// <summary>
        /// 下移按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveButtom_Click(object sender, EventArgs e)
        {
            // Returns when no category is loaded or when _start already equals the row count,
            // meaning the last page is on screen.
            if (CategorySource == null || _start >= CategorySource.Rows.Count) return;//当前已到最后一条
            this.ClearBody();
            this.CreateChildrenPType(string.Empty, _start, this._growth);

            _start += _growth;
            // Clamping to the row count, rather than to the last page, is what makes the next
            // click return early.
            if (_start >= CategorySource.Rows.Count) _start = CategorySource.Rows.Count;
            if (_start < 0) _start = 0;

            // Runs after _start has advanced, so the thumb shows the end of the page just drawn.
            SetProgressBarLocation();
        }

        /// <summary>
        /// 向左滚动按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveLeft_Click(object sender, EventArgs e)
        {
            var _ctrCollection = Header.Controls;
            if (_ctrCollection == null || _ctrCollection.Count == 0) return;
            var firstControl = _ctrCollection[0];
            int moveDis = Header.Width;
            // A first button at a positive X means the strip is already at its left end.
            if (firstControl.Location.X > 0) return;
            int offsetDistance = 0;
            // Every button moves right by one Header width. Any button left straddling the left
            // edge (X below ControlLeftOffset, right edge past 0) sets the snap distance, and the
            // last such button in collection order wins.
            foreach (Control item in _ctrCollection)
            {
                item.Location = new Point(item.Location.X + moveDis, item.Location.Y);
                if (item.Location.X < this.ControlLeftOffset && item.Location.X + item.Width > 0)
                {
                    offsetDistance = this.ControlLeftOffset - item.Location.X;
                }
            }
            // Stops overshoot: if snapping would leave the first button right of
            // ControlLeftOffset, the shift is changed to place it exactly there. For example, a
            // first button at -200 moves to 312, and with a gap of 50 the shift becomes -262,
            // landing it at 50.
            if (offsetDistance + firstControl.Location.X > this.ControlLeftOffset)
            {
                offsetDistance = this.ControlLeftOffset - firstControl.Location.X;
            }

            foreach (Control item in _ctrCollection)
            {
                item.Location = new Point(item.Location.X + offsetDistance, item.Location.Y);
            }
        }

        /// <summary>
        /// 向右滚动按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveRight_Click(object sender, EventArgs e)
        {
            var _ctrCollection = Header.Controls;
            if (_ctrCollection == null || _ctrCollection.Count <= 0) return;
            Control lastControl = Header.Controls[_ctrCollection.Count - 1];

            // Returns when the last button's right edge already fits inside Header.
            if (lastControl.Location.X + lastControl.Width <= Header.Width) return;

            int moveDis = Header.Width;
            int offsetDistance = 0;
            foreach (Control item in _ctrCollection)
            {
                // Moves the strip left by one Header width and then snaps a button straddling the
                // left edge to ControlLeftOffset; this is the body's column gap, reused here as
                // the header margin.
                item.Location = new Point(item.Location.X - moveDis, item.Location.Y);
                if (item.Location.X < this.ControlLeftOffset && item.Location.X + item.Width > 0)
                {
                    offsetDistance = this.ControlLeftOffset - item.Location.X;
                }
            }

            foreach (Control item in _ctrCollection)
            {
                item.Location = new Point(item.Location.X + offsetDistance, item.Location.Y);
            }
        }

        /// <summary>
        /// 设置进度条位置
        /// </summary>
        private void SetProgressBarLocation()
        {
            // With no tiles the thumb goes to the top.
            if (Body.Controls.Count == 0)
            {
                ProgressBar.Location = new Point(0, 0);
            }
            else
            {
                float percent = 0.0f;
                if (CategorySource == null || CategorySource.Rows.Count == 0 || _start == 0) percent = 0.0f;
                else
                {
                    // The thumb offset is the share of rows before _start times the free track
                    // height; with the designer sizes, 157 - 46 = 111, and _start 9 of 27 rows
                    // gives 111 × 0.333 = 37 px.
                    percent = _start * 1f / CategorySource.Rows.Count;
                }
                ProgressBar.Location = new Point(0, (int)((Progress.Height - ProgressBar.Height) * percent));
            }
        }

        /// <summary>
        /// 滚动条鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgressBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Starts a drag with the thumb as data; Progress accepts drops and its DragEnter sets
            // Move, so releasing over the track runs Progress_DragDrop.
            ProgressBar.DoDragDrop(ProgressBar, DragDropEffects.Move);
        }

        /// <summary>
        /// 进度条拖动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Progress_DragDrop(object sender, DragEventArgs e)
        {
            Point screenPoint = Progress.PointToScreen(new Point(0, 0));
            // DragEventArgs.Y is in screen coordinates, so the track's screen origin is subtracted
            // to get the drop offset, which is then clamped to the free track height.
            int offsetY = e.Y - screenPoint.Y;

            if (offsetY > Progress.Height - ProgressBar.Height)
                offsetY = Progress.Height - ProgressBar.Height;
            if (offsetY < 0) offsetY = 0;

            if (CategorySource == null || CategorySource.Rows == null || CategorySource.Rows.Count == 0)
            {
                _start = 0;
                SetProgressBarLocation();
                return;
            }

            // Maps the offset to a row and steps back one: with a track of 111, a drop at 55 and
            // 27 rows, 55/111 × 27 = 13.4, truncated to 13, minus 1 gives 12.
            _start = (int)((offsetY * 1.0f) / (Progress.Height - ProgressBar.Height) * (CategorySource.Rows.Count)) - 1;
            if (_start < 0) _start = 0;

            SetProgressBarLocation();

            this.ClearBody();
            this.CreateChildrenPType(string.Empty, _start, this._growth);

            _start += _growth;
            // Uses the same end clamp as MoveButtom_Click, so a down click after a drop onto the
            // last page returns early.
            if (_start >= CategorySource.Rows.Count) _start = CategorySource.Rows.Count;
            if (_start < 0) _start = 0;
        }


        private void Progress_DragEnter(object sender, DragEventArgs e)
        {
            // Without an effect set here the track would refuse the drop and DragDrop would never
            // fire.
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Removes the product tiles from Body and disposes them.
        /// </summary>
        private void ClearBody()
        {
            // The controls are copied out first because Clear empties the collection and does not
            // dispose what it removes; disposing them afterwards frees each tile's handle.
            Control[] old = new Control[Body.Controls.Count];
            Body.Controls.CopyTo(old, 0);
            Body.Controls.Clear();
            foreach (Control c in old) c.Dispose();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Body = new PanelPos();
            this.LeftPanel = new PanelPos();
            this.RightPanel = new PanelPos();
            this.MoveButtom = new PictureBoxPos();
            this.MoveTop = new PictureBoxPos();
            this.Progress = new PanelPos();
            this.ProgressBar = new PictureBoxPos();
            this.panelCategroyList = new PanelPos();
            this.Header = new PanelPos();
            this.MoveLeft = new PanelPos();
            this.MoveRight = new PanelPos();
            this.RightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MoveButtom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoveTop)).BeginInit();
            this.Progress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).BeginInit();
            this.panelCategroyList.SuspendLayout();
            this.SuspendLayout();
            // 
            // Body
            // 
            this.Body.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.Body.BackColor = Color.White;
            this.Body.BorderColor = Color.Transparent;
            this.Body.BorderVisible = false;
            this.Body.Location = new Point(58, 58);
            this.Body.Name = "Body";
            this.Body.Size = new Size(514, 249);
            this.Body.TabIndex = 1;
            this.Body.BackColor = Color.White;
            // 
            // LeftPanel
            // 
            this.LeftPanel.BorderColor = Color.Empty;
            this.LeftPanel.BorderVisible = true;
            this.LeftPanel.Dock = DockStyle.Left;
            this.LeftPanel.Location = new Point(0, 58);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new Size(50, 249);
            this.LeftPanel.TabIndex = 4;
            // 
            // RightPanel
            // 
            this.RightPanel.BorderColor = Color.Empty;
            this.RightPanel.BorderVisible = true;
            this.RightPanel.Controls.Add(this.MoveButtom);
            this.RightPanel.Controls.Add(this.MoveTop);
            this.RightPanel.Controls.Add(this.Progress);
            this.RightPanel.Dock = DockStyle.Right;
            this.RightPanel.Location = new Point(585, 58);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new Size(45, 249);
            this.RightPanel.TabIndex = 3;
            // 
            // MoveButtom
            // 
            this.MoveButtom.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.MoveButtom.BorderStyle = BorderStyle.FixedSingle;
            this.MoveButtom.Image = Images.enter;
            this.MoveButtom.Location = new Point(0, 209);
            this.MoveButtom.Name = "MoveButtom";
            this.MoveButtom.Size = new Size(40, 40);
            this.MoveButtom.SizeMode = PictureBoxSizeMode.CenterImage;
            this.MoveButtom.TabIndex = 5;
            this.MoveButtom.TabStop = false;
            this.MoveButtom.Click += new EventHandler(this.MoveButtom_Click);
            // 
            // MoveTop
            // 
            this.MoveTop.BorderStyle = BorderStyle.FixedSingle;
            this.MoveTop.Image = Images.up;
            this.MoveTop.Location = new Point(0, 0);
            this.MoveTop.Name = "MoveTop";
            this.MoveTop.Size = new Size(40, 40);
            this.MoveTop.SizeMode = PictureBoxSizeMode.CenterImage;
            this.MoveTop.TabIndex = 4;
            this.MoveTop.TabStop = false;
            this.MoveTop.Click += new EventHandler(this.MoveTop_Click);
            // 
            // Progress
            // 
            this.Progress.AllowDrop = true;
            this.Progress.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.Progress.BorderColor = Color.Empty;
            this.Progress.BorderStyle = BorderStyle.FixedSingle;
            this.Progress.BorderVisible = true;
            this.Progress.Controls.Add(this.ProgressBar);
            this.Progress.Location = new Point(0, 46);
            this.Progress.Name = "Progress";
            this.Progress.Size = new Size(40, 157);
            this.Progress.TabIndex = 6;
            this.Progress.DragDrop += new DragEventHandler(this.Progress_DragDrop);
            this.Progress.DragEnter += new DragEventHandler(this.Progress_DragEnter);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Cursor = Cursors.IBeam;
            this.ProgressBar.Image = Images.pregress;
            this.ProgressBar.Location = new Point(-1, -1);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new Size(40, 46);
            this.ProgressBar.TabIndex = 4;
            this.ProgressBar.TabStop = false;
            this.ProgressBar.MouseDown += new MouseEventHandler(this.ProgressBar_MouseDown);
            // 
            // panelCategroyList
            // 
            this.panelCategroyList.BackColor = Color.FromArgb(245, 252, 255);
            this.panelCategroyList.BorderColor = Color.Gainsboro;
            this.panelCategroyList.BorderVisible = false;
            this.panelCategroyList.Controls.Add(this.Header);
            this.panelCategroyList.Controls.Add(this.MoveLeft);
            this.panelCategroyList.Controls.Add(this.MoveRight);
            this.panelCategroyList.Dock = DockStyle.Top;
            this.panelCategroyList.Location = new Point(0, 0);
            this.panelCategroyList.Name = "panelCategroyList";
            this.panelCategroyList.Size = new Size(630, 58);
            this.panelCategroyList.TabIndex = 0;
            this.panelCategroyList.Paint += new PaintEventHandler(this.OnHeaderPaint);
            // 
            // Header
            // 
            this.Header.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.Header.BorderColor = Color.Empty;
            this.Header.BorderVisible = false;
            this.Header.Location = new Point(60, 0);
            this.Header.Margin = new Padding(10, 3, 10, 3);
            this.Header.Name = "Header";
            this.Header.Size = new Size(512, 58);
            this.Header.TabIndex = 6;
            // 
            // MoveLeft
            // 
            this.MoveLeft.BackgroundImage = Images.ic_chevron_left;
            this.MoveLeft.BackgroundImageLayout = ImageLayout.Stretch;
            this.MoveLeft.BorderColor = Color.Empty;
            this.MoveLeft.BorderStyle = BorderStyle.FixedSingle;
            this.MoveLeft.BorderVisible = true;
            this.MoveLeft.Location = new Point(5, 6);
            this.MoveLeft.Name = "MoveLeft";
            this.MoveLeft.Size = new Size(40, 46);
            this.MoveLeft.TabIndex = 5;
            this.MoveLeft.Click += new EventHandler(this.MoveLeft_Click);
            // 
            // MoveRight
            // 
            this.MoveRight.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Right)));
            this.MoveRight.BackgroundImage = Images.ic_chevron_right;
            this.MoveRight.BackgroundImageLayout = ImageLayout.Stretch;
            this.MoveRight.BorderColor = Color.Empty;
            this.MoveRight.BorderStyle = BorderStyle.FixedSingle;
            this.MoveRight.BorderVisible = true;
            this.MoveRight.Location = new Point(585, 6);
            this.MoveRight.Name = "MoveRight";
            this.MoveRight.Size = new Size(40, 44);
            this.MoveRight.TabIndex = 4;
            this.MoveRight.Click += new EventHandler(this.MoveRight_Click);
            // 
            // PtypeInfoControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.Body);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.panelCategroyList);
            this.Name = "PtypeInfoControl";
            this.Size = new Size(630, 307);
            this.RightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MoveButtom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoveTop)).EndInit();
            this.Progress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).EndInit();
            this.panelCategroyList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Designer-created children: Header inside panelCategroyList holds the category buttons,
        /// Body holds the product tiles, and Progress is the track with ProgressBar as its
        /// draggable thumb; MoveTop and MoveButtom page the body, while MoveLeft and MoveRight
        /// scroll the header.
        /// </summary>
        private PanelPos panelCategroyList;
        private PanelPos MoveLeft;
        private PanelPos MoveRight;
        private PanelPos Header;
        private PanelPos Body;
        private PanelPos RightPanel;
        private PanelPos LeftPanel;
        private PictureBoxPos MoveTop;
        private PictureBoxPos MoveButtom;
        private PanelPos Progress;
        private PictureBoxPos ProgressBar;
    }
}
