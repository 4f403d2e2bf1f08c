namespace ZenviNo
{
    partial class UI_Tool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("图像处理", 0, 0);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("检测识别", 6, 6);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("坐标转换", 13, 13);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("定位引导", 18, 18);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("几何测量", 19, 19);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("变量工具", 20, 20);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("几何关系", 21, 21);
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("逻辑工具", 25, 25);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("通讯文件", 28, 28);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("系统工具", 29, 29);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("3D  检测", 34, 34);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_Tool));
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.tvw_tools = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.折叠所有ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.展开所有工具ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 26);
            this.panel1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(264, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::VisionCore.Properties.Resources.新建方案;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "新建方案";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::VisionCore.Properties.Resources.新建方案2;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "新建流程";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::VisionCore.Properties.Resources.删除方案1;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "删除流程";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::VisionCore.Properties.Resources.属性2;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton4.Text = "流程属性";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = global::VisionCore.Properties.Resources.保存;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "保存";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // tvw_tools
            // 
            this.tvw_tools.AllowDrop = true;
            this.tvw_tools.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.tvw_tools.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvw_tools.ContextMenuStrip = this.contextMenuStrip1;
            this.tvw_tools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvw_tools.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvw_tools.ForeColor = System.Drawing.Color.Black;
            this.tvw_tools.FullRowSelect = true;
            this.tvw_tools.ImageIndex = 0;
            this.tvw_tools.ImageList = this.imageList1;
            this.tvw_tools.Location = new System.Drawing.Point(0, 26);
            this.tvw_tools.Name = "tvw_tools";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "ImageNode";
            treeNode1.SelectedImageIndex = 0;
            treeNode1.Text = "图像处理";
            treeNode2.ImageIndex = 6;
            treeNode2.Name = "DetectNode";
            treeNode2.SelectedImageIndex = 6;
            treeNode2.Text = "检测识别";
            treeNode3.ImageIndex = 13;
            treeNode3.Name = "CalibNode";
            treeNode3.SelectedImageIndex = 13;
            treeNode3.Text = "坐标转换";
            treeNode4.ImageIndex = 18;
            treeNode4.Name = "AlignNode";
            treeNode4.SelectedImageIndex = 18;
            treeNode4.Text = "定位引导";
            treeNode5.ImageIndex = 19;
            treeNode5.Name = "FindAndFitNode";
            treeNode5.SelectedImageIndex = 19;
            treeNode5.Text = "几何测量";
            treeNode6.ImageIndex = 20;
            treeNode6.Name = "CreateNode";
            treeNode6.SelectedImageIndex = 20;
            treeNode6.Text = "变量工具";
            treeNode7.ImageIndex = 21;
            treeNode7.Name = "GeometryNode";
            treeNode7.SelectedImageIndex = 21;
            treeNode7.Text = "几何关系";
            treeNode8.ImageIndex = 25;
            treeNode8.Name = "CalculateNode";
            treeNode8.SelectedImageIndex = 25;
            treeNode8.Text = "逻辑工具";
            treeNode9.ImageIndex = 28;
            treeNode9.Name = "CommNode";
            treeNode9.SelectedImageIndex = 28;
            treeNode9.Text = "通讯文件";
            treeNode10.ImageIndex = 29;
            treeNode10.Name = "系统工具";
            treeNode10.SelectedImageIndex = 29;
            treeNode10.Text = "系统工具";
            treeNode11.ImageIndex = 34;
            treeNode11.Name = "D3Node";
            treeNode11.SelectedImageIndex = 34;
            treeNode11.Text = "3D  检测";
            this.tvw_tools.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            this.tvw_tools.SelectedImageIndex = 0;
            this.tvw_tools.ShowLines = false;
            this.tvw_tools.ShowRootLines = false;
            this.tvw_tools.Size = new System.Drawing.Size(264, 517);
            this.tvw_tools.TabIndex = 1;
            this.tvw_tools.Tag = "100";
            this.tvw_tools.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvw_tools_ItemDrag);
            this.tvw_tools.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvw_tools_DragDrop);
            this.tvw_tools.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvw_tools_DragEnter);
            this.tvw_tools.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvw_tools_MouseDoubleClick);
            this.tvw_tools.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvw_tools_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.折叠所有ToolStripMenuItem,
            this.展开所有工具ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(100, 48);
            // 
            // 折叠所有ToolStripMenuItem
            // 
            this.折叠所有ToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.折叠所有ToolStripMenuItem.Name = "折叠所有ToolStripMenuItem";
            this.折叠所有ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.折叠所有ToolStripMenuItem.Text = "折叠";
            this.折叠所有ToolStripMenuItem.Click += new System.EventHandler(this.折叠所有ToolStripMenuItem_Click);
            // 
            // 展开所有工具ToolStripMenuItem
            // 
            this.展开所有工具ToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.展开所有工具ToolStripMenuItem.Name = "展开所有工具ToolStripMenuItem";
            this.展开所有工具ToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.展开所有工具ToolStripMenuItem.Text = "展开";
            this.展开所有工具ToolStripMenuItem.Click += new System.EventHandler(this.展开所有工具ToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "01图像处理.png");
            this.imageList1.Images.SetKeyName(1, "02采集图像.png");
            this.imageList1.Images.SetKeyName(2, "03图像脚本.png");
            this.imageList1.Images.SetKeyName(3, "04预先处理.png");
            this.imageList1.Images.SetKeyName(4, "05存储图像.png");
            this.imageList1.Images.SetKeyName(5, "06显示图像.png");
            this.imageList1.Images.SetKeyName(6, "07检测识别.png");
            this.imageList1.Images.SetKeyName(7, "08创建ROI.png");
            this.imageList1.Images.SetKeyName(8, "09查找二维码.png");
            this.imageList1.Images.SetKeyName(9, "10圆形测量.png");
            this.imageList1.Images.SetKeyName(10, "11直线工具.png");
            this.imageList1.Images.SetKeyName(11, "12直线拟合.png");
            this.imageList1.Images.SetKeyName(12, "13模板匹配.png");
            this.imageList1.Images.SetKeyName(13, "14坐标变换.png");
            this.imageList1.Images.SetKeyName(14, "15标定板标定.png");
            this.imageList1.Images.SetKeyName(15, "16测量标定.png");
            this.imageList1.Images.SetKeyName(16, "17比例标定.png");
            this.imageList1.Images.SetKeyName(17, "18畸变标定.png");
            this.imageList1.Images.SetKeyName(18, "19定位引导.png");
            this.imageList1.Images.SetKeyName(19, "20几何测量.png");
            this.imageList1.Images.SetKeyName(20, "21变量工具.png");
            this.imageList1.Images.SetKeyName(21, "22几何关系.png");
            this.imageList1.Images.SetKeyName(22, "23点构造.png");
            this.imageList1.Images.SetKeyName(23, "24点点构建.png");
            this.imageList1.Images.SetKeyName(24, "25线线构建.png");
            this.imageList1.Images.SetKeyName(25, "26逻辑工具.png");
            this.imageList1.Images.SetKeyName(26, "27 C#脚本.png");
            this.imageList1.Images.SetKeyName(27, "28 VB脚本.png");
            this.imageList1.Images.SetKeyName(28, "29通讯文件.png");
            this.imageList1.Images.SetKeyName(29, "30系统工具.png");
            this.imageList1.Images.SetKeyName(30, "31输出集合.png");
            this.imageList1.Images.SetKeyName(31, "32保存数据.png");
            this.imageList1.Images.SetKeyName(32, "33数据显示.png");
            this.imageList1.Images.SetKeyName(33, "34延时工具.png");
            this.imageList1.Images.SetKeyName(34, "35 三维检测.png");
            this.imageList1.Images.SetKeyName(35, "下拉图标.png");
            // 
            // UI_Tool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(264, 543);
            this.Controls.Add(this.tvw_tools);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UI_Tool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工具箱";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UI_Tool_FormClosed);
            this.Load += new System.EventHandler(this.UI_Tool_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        public System.Windows.Forms.TreeView tvw_tools;
        public System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 折叠所有ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 展开所有工具ToolStripMenuItem;
    }
}
