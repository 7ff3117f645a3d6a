/*
 * Constructor half of the touch-screen edit bar. After the designer builds the children, it gives
 * the card-code box and keyboard picture rounded ends and forwards child events to the bar's own
 * events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneVio.Controls.TouchScreenControl
{
    public partial class EditControlBar : UserControl
    {
        public EditControlBar()
        {
            InitializeComponent();

            // 控件圆弧
            txbVipCardCode.AutoSize = false;
            // The size must be set before building the Region, because the path comes from
            // ClientRectangle; with AutoSize off, the box keeps 40 px height.
            txbVipCardCode.Size = new Size(250, 40);
            // Radius 7 without correction: the text box gets a rounded left end and the keyboard
            // picture a rounded right end.
            txbVipCardCode.Region = new Region(GraphicsPathHelper.CreatePath(this.txbVipCardCode.ClientRectangle, 7, PosSkin.RoundStyle.Left, false));
            pictureBoxPos2.Region = new Region(GraphicsPathHelper.CreatePath(this.pictureBoxPos2.ClientRectangle, 7, PosSkin.RoundStyle.Right, false));


            // These handlers are added after the designer's labelPosN_Click handlers, so the
            // highlight changes before subscribers of ButtonEditClick and the others run.
            this.labelPos1.Click += new EventHandler(OnButtonEditClick);
            this.labelPos2.Click += new EventHandler(OnButtonAddClick);
            this.labelPos3.Click += new EventHandler(OnButtonChargeClick);
            this.labelPos4.Click += new EventHandler(OnButtonChangePwdClick);
            this.txbVipCardCode.TextChanged += new EventHandler(OnTextBoxTextChanged);
            this.txbVipCardCode.KeyDown += new KeyEventHandler(OnTextKeyDown);
            this.txbVipCardCode.Enter += new EventHandler(OnTextBoxEnter);
            this.txbVipCardCode.Leave += new EventHandler(OnTextBoxLeave);
            this.pictureBoxPos1.Click += new EventHandler(OnButtonReadCardClick);
            this.pictureBoxPos2.Click += new EventHandler(OnButtonVirtualKeyboardClick);
            // Resets all four labels to white, clearing the highlight the designer gives
            // labelPos3.
            this.InitialButtonList();
        }
    }
}
