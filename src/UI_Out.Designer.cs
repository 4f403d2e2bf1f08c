namespace ZenviNo
{
    partial class UI_Out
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
            this.lvw_out = new System.Windows.Forms.ListView();
            this.col_time = new System.Windows.Forms.ColumnHeader();
            this.col_msg = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvw_out
            // 
            this.lvw_out.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_time,
            this.col_msg});
            this.lvw_out.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvw_out.FullRowSelect = true;
            this.lvw_out.Name = "lvw_out";
            this.lvw_out.TabIndex = 0;
            this.lvw_out.View = System.Windows.Forms.View.Details;
            // 
            // col_time
            // 
            this.col_time.Text = "时间";
            this.col_time.Width = 100;
            // 
            // col_msg
            // 
            this.col_msg.Text = "信息";
            this.col_msg.Width = 600;
            // 
            // UI_Out
            // 
            this.ClientSize = new System.Drawing.Size(700, 160);
            this.Controls.Add(this.lvw_out);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UI_Out";
            this.Text = "输出";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListView lvw_out;
        private System.Windows.Forms.ColumnHeader col_time;
        private System.Windows.Forms.ColumnHeader col_msg;
    }
}
