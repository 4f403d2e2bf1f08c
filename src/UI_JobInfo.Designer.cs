namespace ZenviNo
{
    partial class UI_JobInfo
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
            this.lbl_jobID = new System.Windows.Forms.Label();
            this.lbl_jobName = new System.Windows.Forms.Label();
            this.tbx_jobID = new Controls.TextBoxEx();
            this.tbx_jobName = new Controls.TextBoxEx();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_jobID
            // 
            this.lbl_jobID.Location = new System.Drawing.Point(12, 15);
            this.lbl_jobID.Name = "lbl_jobID";
            this.lbl_jobID.Size = new System.Drawing.Size(60, 20);
            this.lbl_jobID.Text = "流程ID";
            // 
            // lbl_jobName
            // 
            this.lbl_jobName.Location = new System.Drawing.Point(12, 45);
            this.lbl_jobName.Name = "lbl_jobName";
            this.lbl_jobName.Size = new System.Drawing.Size(60, 20);
            this.lbl_jobName.Text = "流程名";
            // 
            // tbx_jobID
            // 
            this.tbx_jobID.Location = new System.Drawing.Point(80, 12);
            this.tbx_jobID.Name = "tbx_jobID";
            this.tbx_jobID.ReadOnly = true;
            this.tbx_jobID.Size = new System.Drawing.Size(200, 21);
            // 
            // tbx_jobName
            // 
            this.tbx_jobName.Location = new System.Drawing.Point(80, 42);
            this.tbx_jobName.Name = "tbx_jobName";
            this.tbx_jobName.ReadOnly = true;
            this.tbx_jobName.Size = new System.Drawing.Size(200, 21);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Location = new System.Drawing.Point(200, 76);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(80, 26);
            this.btn_confirm.TabIndex = 0;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // UI_JobInfo
            // 
            this.AcceptButton = this.btn_confirm;
            this.ClientSize = new System.Drawing.Size(296, 114);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.tbx_jobName);
            this.Controls.Add(this.tbx_jobID);
            this.Controls.Add(this.lbl_jobName);
            this.Controls.Add(this.lbl_jobID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_JobInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "流程属性";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_jobID;
        private System.Windows.Forms.Label lbl_jobName;
        public Controls.TextBoxEx tbx_jobID;
        public Controls.TextBoxEx tbx_jobName;
        public System.Windows.Forms.Button btn_confirm;
    }
}
