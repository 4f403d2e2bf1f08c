namespace ZenviNo
{
    partial class UI_IntputMessage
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
            this.lbl_title = new System.Windows.Forms.Label();
            this.txt_input = new Controls.TextBoxEx();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_title
            // 
            this.lbl_title.Location = new System.Drawing.Point(12, 12);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(316, 20);
            this.lbl_title.Text = "请输入";
            // 
            // txt_input
            // 
            this.txt_input.Location = new System.Drawing.Point(12, 40);
            this.txt_input.Name = "txt_input";
            this.txt_input.Size = new System.Drawing.Size(316, 21);
            this.txt_input.TabIndex = 0;
            // 
            // btn_confirm
            // 
            this.btn_confirm.Location = new System.Drawing.Point(156, 76);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(80, 26);
            this.btn_confirm.TabIndex = 1;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(248, 76);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(80, 26);
            this.btn_cancel.TabIndex = 2;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // UI_IntputMessage
            // 
            this.AcceptButton = this.btn_confirm;
            this.CancelButton = this.btn_cancel;
            this.ClientSize = new System.Drawing.Size(340, 114);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.txt_input);
            this.Controls.Add(this.lbl_title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_IntputMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入";
            this.VisibleChanged += new System.EventHandler(this.UI_IntputMessage_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UI_IntputMessage_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label lbl_title;
        public Controls.TextBoxEx txt_input;
        public System.Windows.Forms.Button btn_confirm;
        private System.Windows.Forms.Button btn_cancel;
    }
}
