namespace ZenviNo
{
    partial class UI_ConfirmBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lbl_info = new System.Windows.Forms.Label();
            this.btn_yes = new System.Windows.Forms.Button();
            this.btn_no = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_info
            // 
            this.lbl_info.Location = new System.Drawing.Point(12, 12);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new System.Drawing.Size(336, 60);
            this.lbl_info.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_yes
            // 
            this.btn_yes.Location = new System.Drawing.Point(92, 84);
            this.btn_yes.Name = "btn_yes";
            this.btn_yes.Size = new System.Drawing.Size(80, 26);
            this.btn_yes.TabIndex = 0;
            this.btn_yes.Text = "是";
            this.btn_yes.Click += new System.EventHandler(this.btn_yes_Click);
            // 
            // btn_no
            // 
            this.btn_no.Location = new System.Drawing.Point(188, 84);
            this.btn_no.Name = "btn_no";
            this.btn_no.Size = new System.Drawing.Size(80, 26);
            this.btn_no.TabIndex = 1;
            this.btn_no.Text = "否";
            this.btn_no.Click += new System.EventHandler(this.btn_no_Click);
            // 
            // UI_ConfirmBox
            // 
            this.ClientSize = new System.Drawing.Size(360, 122);
            this.Controls.Add(this.btn_no);
            this.Controls.Add(this.btn_yes);
            this.Controls.Add(this.lbl_info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_ConfirmBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "确认";
            this.VisibleChanged += new System.EventHandler(this.UI_ConfirmBox_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label lbl_info;
        public System.Windows.Forms.Button btn_yes;
        public System.Windows.Forms.Button btn_no;
    }
}
