namespace ZenviNo
{
    partial class UI_Link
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
            this.dgv_link = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_link)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_link
            // 
            this.dgv_link.AllowUserToAddRows = false;
            this.dgv_link.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_link.Name = "dgv_link";
            this.dgv_link.ReadOnly = true;
            this.dgv_link.TabIndex = 0;
            // 
            // UI_Link
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.dgv_link);
            this.Name = "UI_Link";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "链接";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_link)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView dgv_link;
    }
}
