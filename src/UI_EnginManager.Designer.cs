namespace ZenviNo
{
    partial class UI_EnginManager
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
            this.lbl_engine = new System.Windows.Forms.Label();
            this.cbx_engineList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbl_engine
            // 
            this.lbl_engine.Location = new System.Drawing.Point(4, 8);
            this.lbl_engine.Name = "lbl_engine";
            this.lbl_engine.Size = new System.Drawing.Size(40, 20);
            this.lbl_engine.Text = "方案";
            // 
            // cbx_engineList
            // 
            this.cbx_engineList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_engineList.Location = new System.Drawing.Point(48, 5);
            this.cbx_engineList.Name = "cbx_engineList";
            this.cbx_engineList.Size = new System.Drawing.Size(200, 20);
            this.cbx_engineList.TabIndex = 0;
            this.cbx_engineList.SelectedIndexChanged += new System.EventHandler(this.cbx_engineList_SelectedIndexChanged);
            // 
            // UI_EnginManager
            // 
            this.ClientSize = new System.Drawing.Size(264, 34);
            this.Controls.Add(this.cbx_engineList);
            this.Controls.Add(this.lbl_engine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UI_EnginManager";
            this.Text = "方案管理";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_engine;
        public System.Windows.Forms.ComboBox cbx_engineList;
    }
}
