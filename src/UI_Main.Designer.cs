namespace ZenviNo
{
    partial class UI_Main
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.项目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出项目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导入项目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.流程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.克隆流程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出流程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导入流程ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_left = new System.Windows.Forms.Panel();
            this.pnl_job = new System.Windows.Forms.Panel();
            this.pnl_out = new System.Windows.Forms.Panel();
            this.pnl_image = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.项目ToolStripMenuItem,
            this.流程ToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // 项目ToolStripMenuItem
            // 
            this.项目ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出项目ToolStripMenuItem,
            this.导入项目ToolStripMenuItem});
            this.项目ToolStripMenuItem.Name = "项目ToolStripMenuItem";
            this.项目ToolStripMenuItem.Text = "项目";
            // 
            // 导出项目ToolStripMenuItem
            // 
            this.导出项目ToolStripMenuItem.Name = "导出项目ToolStripMenuItem";
            this.导出项目ToolStripMenuItem.Text = "导出项目";
            this.导出项目ToolStripMenuItem.Click += new System.EventHandler(this.导出项目ToolStripMenuItem_Click);
            // 
            // 导入项目ToolStripMenuItem
            // 
            this.导入项目ToolStripMenuItem.Name = "导入项目ToolStripMenuItem";
            this.导入项目ToolStripMenuItem.Text = "导入项目";
            this.导入项目ToolStripMenuItem.Click += new System.EventHandler(this.导入项目ToolStripMenuItem_Click);
            // 
            // 流程ToolStripMenuItem
            // 
            this.流程ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.克隆流程ToolStripMenuItem,
            this.导出流程ToolStripMenuItem,
            this.导入流程ToolStripMenuItem});
            this.流程ToolStripMenuItem.Name = "流程ToolStripMenuItem";
            this.流程ToolStripMenuItem.Text = "流程";
            // 
            // 克隆流程ToolStripMenuItem
            // 
            this.克隆流程ToolStripMenuItem.Name = "克隆流程ToolStripMenuItem";
            this.克隆流程ToolStripMenuItem.Text = "克隆流程";
            this.克隆流程ToolStripMenuItem.Click += new System.EventHandler(this.克隆流程ToolStripMenuItem_Click);
            // 
            // 导出流程ToolStripMenuItem
            // 
            this.导出流程ToolStripMenuItem.Name = "导出流程ToolStripMenuItem";
            this.导出流程ToolStripMenuItem.Text = "导出流程";
            this.导出流程ToolStripMenuItem.Click += new System.EventHandler(this.导出流程ToolStripMenuItem_Click);
            // 
            // 导入流程ToolStripMenuItem
            // 
            this.导入流程ToolStripMenuItem.Name = "导入流程ToolStripMenuItem";
            this.导入流程ToolStripMenuItem.Text = "导入流程";
            this.导入流程ToolStripMenuItem.Click += new System.EventHandler(this.导入流程ToolStripMenuItem_Click);
            // 
            // pnl_left
            // 
            this.pnl_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_left.Name = "pnl_left";
            this.pnl_left.Size = new System.Drawing.Size(264, 600);
            // 
            // pnl_job
            // 
            this.pnl_job.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnl_job.Name = "pnl_job";
            this.pnl_job.Size = new System.Drawing.Size(264, 600);
            // 
            // pnl_out
            // 
            this.pnl_out.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_out.Name = "pnl_out";
            this.pnl_out.Size = new System.Drawing.Size(500, 160);
            // 
            // pnl_image
            // 
            this.pnl_image.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_image.Name = "pnl_image";
            // 
            // UI_Main
            // 
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.pnl_image);
            this.Controls.Add(this.pnl_out);
            this.Controls.Add(this.pnl_job);
            this.Controls.Add(this.pnl_left);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "UI_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 项目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出项目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导入项目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 流程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 克隆流程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出流程ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导入流程ToolStripMenuItem;
        private System.Windows.Forms.Panel pnl_left;
        private System.Windows.Forms.Panel pnl_job;
        private System.Windows.Forms.Panel pnl_out;
        private System.Windows.Forms.Panel pnl_image;
    }
}
