/*
 * Main window that embeds the singleton forms UI_Tool, UI_EnginManager, UI_Job, UI_Out and
 * UI_ImageWin as child panes of its docked panels and passes project and job menu commands to
 * Project and Cthread.
 */
using System;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 主窗体：工具箱、方案、流程、图像和输出窗格
    /// </summary>
    public partial class UI_Main : Form
    {
        public UI_Main()
        {
            InitializeComponent();
            Text = Project.Instance.configuration.ProgramTitle;
            AddPane(UI_Tool.M_instance, pnl_left);
            AddPane(UI_EnginManager.Instance, pnl_left);
            AddPane(UI_Job.M_instance, pnl_job);
            AddPane(UI_Out.M_instance, pnl_out);
            AddPane(UI_ImageWin.M_instance, pnl_image);
            // Both left panes are added with Fill; because this one was added last it docks first,
            // so switching it to Top gives it the top strip and leaves the rest to the tool pane.
            UI_EnginManager.Instance.Dock = DockStyle.Top;
        }

        private static void AddPane(Form pane, Control host)
        {
            // A form must stop being top-level before it can go into another control's Controls,
            // or Add throws.
            pane.TopLevel = false;
            pane.FormBorderStyle = FormBorderStyle.None;
            pane.Dock = DockStyle.Fill;
            host.Controls.Add(pane);
            // An added child form stays hidden until it is shown.
            pane.Show();
        }

        private void 导出项目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Project.ExportProject();
        }

        private void 导入项目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Project.InportProject();
        }

        private void 克隆流程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cthread.CloneJob();
        }

        private void 导出流程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cthread.ExportJob();
        }

        private void 导入流程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "请指定流程文件";
                ofd.Filter = "流程文件(*.job)|*.job";
                // A job is loaded only when the dialog returns OK; errors from the dialog or the
                // load are logged, not rethrown.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Cthread.LoadJob(ofd.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
    }
}
