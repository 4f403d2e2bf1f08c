namespace ZenviNo
{
    partial class UI_Job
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
            this.tbc_jobs = new ZenviNo.JobTabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_runOnce = new System.Windows.Forms.Button();
            this.btn_runLoop = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbc_jobs
            // 
            this.tbc_jobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbc_jobs.Name = "tbc_jobs";
            this.tbc_jobs.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_runLoop);
            this.panel1.Controls.Add(this.btn_runOnce);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 32);
            this.panel1.TabIndex = 1;
            // 
            // btn_runOnce
            // 
            this.btn_runOnce.Location = new System.Drawing.Point(4, 4);
            this.btn_runOnce.Name = "btn_runOnce";
            this.btn_runOnce.Size = new System.Drawing.Size(80, 24);
            this.btn_runOnce.TabIndex = 0;
            this.btn_runOnce.Text = "运行一次";
            this.btn_runOnce.Click += new System.EventHandler(this.btn_runOnce_Click);
            // 
            // btn_runLoop
            // 
            this.btn_runLoop.Location = new System.Drawing.Point(90, 4);
            this.btn_runLoop.Name = "btn_runLoop";
            this.btn_runLoop.Size = new System.Drawing.Size(80, 24);
            this.btn_runLoop.TabIndex = 1;
            this.btn_runLoop.Text = "连续运行";
            this.btn_runLoop.Click += new System.EventHandler(this.btn_runLoop_Click);
            // 
            // UI_Job
            // 
            this.ClientSize = new System.Drawing.Size(264, 543);
            this.Controls.Add(this.tbc_jobs);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UI_Job";
            this.Text = "流程";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public ZenviNo.JobTabControl tbc_jobs;
        public System.Windows.Forms.Button btn_runOnce;
        public System.Windows.Forms.Button btn_runLoop;
    }
}
