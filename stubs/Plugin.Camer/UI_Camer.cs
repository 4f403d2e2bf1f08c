// Settings form of the 采集图像 plug-in stand-in: the image source (file or folder) and its path.
using System;
using System.Windows.Forms;
using ZenviNo;

namespace Plugin.Camer
{
    public partial class UI_Camer : UI_Base
    {
        public UI_Camer()
        {
            InitializeComponent();
        }

        private CamerTool Tool
        {
            get { return (CamerTool)ModuleObjBase; }
        }

        private void UI_Camer_Load(object sender, EventArgs e)
        {
            Text = Tool.ModuleParam.ModuleName;
            rbt_directory.Checked = Tool.imageSourceMode == ImageSourceMode.FromDirectory;
            rbt_file.Checked = !rbt_directory.Checked;
            txt_path.Text = Tool.ImagePath;
        }

        private void btn_browse_Click(object sender, EventArgs e)
        {
            if (rbt_directory.Checked)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK) txt_path.Text = fbd.SelectedPath;
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "图像文件|*.bmp;*.png;*.jpg;*.jpeg;*.tif;*.tiff";
                if (ofd.ShowDialog() == DialogResult.OK) txt_path.Text = ofd.FileName;
            }
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            Tool.imageSourceMode = rbt_directory.Checked ? ImageSourceMode.FromDirectory : ImageSourceMode.FromFile;
            Tool.ImagePath = txt_path.Text;
            Close();
        }
    }
}
