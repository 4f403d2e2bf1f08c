namespace Plugin.Camer
{
    partial class UI_Camer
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
            this.rbt_file = new System.Windows.Forms.RadioButton();
            this.rbt_directory = new System.Windows.Forms.RadioButton();
            this.txt_path = new System.Windows.Forms.TextBox();
            this.btn_browse = new System.Windows.Forms.Button();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbt_file
            // 
            this.rbt_file.Location = new System.Drawing.Point(12, 12);
            this.rbt_file.Name = "rbt_file";
            this.rbt_file.Size = new System.Drawing.Size(100, 20);
            this.rbt_file.Text = "图像文件";
            // 
            // rbt_directory
            // 
            this.rbt_directory.Location = new System.Drawing.Point(120, 12);
            this.rbt_directory.Name = "rbt_directory";
            this.rbt_directory.Size = new System.Drawing.Size(100, 20);
            this.rbt_directory.Text = "图像文件夹";
            // 
            // txt_path
            // 
            this.txt_path.Location = new System.Drawing.Point(12, 42);
            this.txt_path.Name = "txt_path";
            this.txt_path.Size = new System.Drawing.Size(300, 21);
            // 
            // btn_browse
            // 
            this.btn_browse.Location = new System.Drawing.Point(318, 40);
            this.btn_browse.Name = "btn_browse";
            this.btn_browse.Size = new System.Drawing.Size(60, 24);
            this.btn_browse.Text = "浏览";
            this.btn_browse.Click += new System.EventHandler(this.btn_browse_Click);
            // 
            // btn_confirm
            // 
            this.btn_confirm.Location = new System.Drawing.Point(298, 76);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(80, 26);
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // UI_Camer
            // 
            this.ClientSize = new System.Drawing.Size(390, 114);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.btn_browse);
            this.Controls.Add(this.txt_path);
            this.Controls.Add(this.rbt_directory);
            this.Controls.Add(this.rbt_file);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UI_Camer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采集图像";
            this.Load += new System.EventHandler(this.UI_Camer_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.RadioButton rbt_file;
        public System.Windows.Forms.RadioButton rbt_directory;
        public System.Windows.Forms.TextBox txt_path;
        private System.Windows.Forms.Button btn_browse;
        public System.Windows.Forms.Button btn_confirm;
    }
}
