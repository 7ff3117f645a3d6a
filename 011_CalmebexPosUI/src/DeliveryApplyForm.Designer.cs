namespace Calmebex.PosUI
{
    partial class DeliveryApplyForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLoad = new ZalneVio.Controls.ButtonPos();
            this.SuspendLayout();
            // 
            // btnLoad
            // 
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Location = new System.Drawing.Point(228, 452);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(110, 28);
            this.btnLoad.TabIndex = 20;
            this.btnLoad.Text = "调入申请单<F3>";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // DeliveryApplyForm
            // 
            this.Controls.Add(this.btnLoad);
            this.Name = "DeliveryApplyForm";
            this.Text = "要货申请单";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZalneVio.Controls.ButtonPos btnLoad;
    }
}
