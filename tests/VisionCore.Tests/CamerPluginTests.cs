/*
 * Drives the 采集图像 plug-in through the main window: its tool-box entry, adding it to a job by a new
 * job or a drop, setting its source through its settings form, and running it. Names and ToolNames
 * read the same job twice, as tree node texts and as module names of L_toolList, so tests can
 * check that the two agree; these and SetSource are also used by ProjectTests and ToolTests.
 * Results are read from the run's output-list line and from the job's m_OutPutMap, keyed by module
 * name, output name and type.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviNo;

namespace VisionCore.Tests
{
    /// <summary> The 采集图像 plug-in: listed in the tool box, added to jobs, set and run. </summary>
    public class CamerPluginTests
    {
        /// <summary>
        /// Texts of the job tree's top-level nodes, top to bottom.
        /// </summary>
        internal static string[] Names(string job)
        {
            return Ui.Get(() => Cthread.GetJobTree(job).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }

        internal static string[] ToolNames(string job)
        {
            // Module names of the job's tools in list order; after any tree edit this should match
            // Names.
            return Ui.Get(() => Cthread.FindJobByName(job).L_toolList.Select(t => t.ModuleParam.ModuleName).ToArray());
        }

        /// <summary> Sets the first tool's source and path through its settings form, opened by a double-click. </summary>
        internal static void SetSource(string job, string mode, string path)
        {
            // mode is the name of one of the settings form's radio buttons, rbt_file or
            // rbt_directory; with it checked and the path typed, clicking 确定 runs
            // btn_confirm_Click, which stores the mode and path on the tool and closes the form.
            Ui.Answer<UI_Base>(f =>
            {
                ((RadioButton)f.Controls[mode]).Checked = true;
                f.Controls["txt_path"].Text = path;
                ((Button)f.Controls["btn_confirm"]).PerformClick();
            });
            // The form is opened by double-clicking the job's first node, so only that tool is
            // set.
            DoubleClickFirstTool(job);
        }

        private static void DoubleClickFirstTool(string job)
        {
            Ui.Run(() =>
            {
                // Node 0 is selected, and the double-click point lies inside its bounds, 5 px from
                // its left edge at half its height: a node at X 19, Y 0 with height 16 gives (24,
                // 8).
                TreeNode node = Cthread.GetJobTree(job).Nodes[0];
                Cthread.GetJobTree(job).SelectedNode = node;
                Point p = new Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2);
                Ui.Raise(Cthread.GetJobTree(job), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0));
            });
        }

        private static object Output(string job, string name)
        {
            // Only Int outputs of the module named 采集图像, the tool a new job starts with, are read
            // here.
            return Ui.Get(() => Cthread.FindJobByName(job).m_OutPutMap["采集图像"][name]["Int"]);
        }

        [Fact]
        public void ToolBoxListsCamerUnderImageGroupAndFoldsAndExpands()
        {
            // Tool-box node 0 is the group holding 采集图像; context-menu item 0 folds it, item 1
            // expands it again, and the plug-in node is then the selected one.
            Ui.Run(() =>
            {
                TreeView tools = UI_Tool.M_instance.tvw_tools;
                Assert.Equal("采集图像", tools.Nodes[0].Nodes[0].Text);
                tools.ContextMenuStrip.Items[0].PerformClick();
                Assert.False(tools.Nodes[0].IsExpanded);
                tools.ContextMenuStrip.Items[1].PerformClick();
                Assert.True(tools.Nodes[0].IsExpanded);
                Assert.Same(tools.Nodes[0].Nodes[0], tools.SelectedNode);
            });
        }

        [Fact]
        public void NewJobOpensItsTabWithCamerTool()
        {
            // A new job becomes the selected tab and starts with a single 采集图像 tool.
            Ui.NewJob("新建流程测试");
            Assert.Equal("新建流程测试", Ui.Get(() => UI_Job.M_instance.tbc_jobs.SelectedTab.Text));
            Assert.Equal(new[] { "采集图像" }, Names("新建流程测试"));
            Assert.Equal(new[] { "采集图像" }, ToolNames("新建流程测试"));
        }

        [Fact]
        public void DraggingCamerOntoJobInsertsItWhereDropped()
        {
            Ui.NewJob("拖放流程");
            // The drop point is on node 0's top edge, so the new tool goes in before it; 采集图像 is
            // taken, so it is named 采集图像_1.
            Ui.Run(() => Ui.DropCamer("拖放流程", tree => new Point(tree.Nodes[0].Bounds.X + 5, tree.Nodes[0].Bounds.Y)));
            Assert.Equal(new[] { "采集图像_1", "采集图像" }, Names("拖放流程"));
            Assert.Equal(new[] { "采集图像_1", "采集图像" }, ToolNames("拖放流程"));
        }

        [Fact]
        public void SettingsFormSetsAndKeepsSourceAndPath()
        {
            string dir = System.IO.Path.GetDirectoryName(Ui.Image(System.IO.Path.Combine("set", "a.png"), 8, 6));
            Ui.NewJob("设置流程");
            SetSource("设置流程", "rbt_directory", dir);
            ToolBase tool = Ui.Get(() => Cthread.FindJobByName("设置流程").L_toolList[0]);
            Assert.Equal(ImageSourceMode.FromDirectory, tool.imageSourceMode);
            string shown = null;
            // Reopening the form reads back the path, which UI_Camer_Load fills from ImagePath,
            // then closes without 确定.
            Ui.Answer<UI_Base>(f => { shown = f.Controls["txt_path"].Text; f.Close(); });
            DoubleClickFirstTool("设置流程");
            Assert.Equal(dir, shown);
        }

        [Fact]
        public void RunOnceWithFileShowsImageAndPublishesItsSize()
        {
            // After the run, the width and height that ExeModule publishes must be 40 and 30, and
            // the image window must show a 40-pixel-wide image.
            string file = Ui.Image("run.png", 40, 30);
            Ui.NewJob("运行流程");
            SetSource("运行流程", "rbt_file", file);
            ListViewItem result = Ui.RunOnce("运行流程");
            Assert.Contains("运行成功，耗时：", result.SubItems[1].Text);
            Assert.Equal(Color.Black, result.ForeColor);
            Assert.Equal(40, Output("运行流程", "图像宽度"));
            Assert.Equal(30, Output("运行流程", "图像高度"));
            Ui.WaitFor(() => UI_ImageWin.M_instance.hWindowControl1.Image != null && UI_ImageWin.M_instance.hWindowControl1.Image.Width == 40);
        }

        [Fact]
        public void RunWithFolderTakesTheNextImageEachTime()
        {
            // ExeModule sorts the folder's image files by ordinal name and advances imageIndex by
            // one per run, modulo the count, so three runs read 1.png, 2.png and then 1.png again:
            // widths 11, 22, 11.
            string dir = System.IO.Path.GetDirectoryName(Ui.Image(System.IO.Path.Combine("folder", "1.png"), 11, 5));
            Ui.Image(System.IO.Path.Combine("folder", "2.png"), 22, 5);
            Ui.NewJob("文件夹流程");
            SetSource("文件夹流程", "rbt_directory", dir);
            Ui.RunOnce("文件夹流程");
            Assert.Equal(11, Output("文件夹流程", "图像宽度"));
            Ui.RunOnce("文件夹流程");
            Assert.Equal(22, Output("文件夹流程", "图像宽度"));
            Ui.RunOnce("文件夹流程");
            Assert.Equal(11, Output("文件夹流程", "图像宽度"));
        }

        [Fact]
        public void RunWithNoPathOrMissingFileFailsInRed()
        {
            Ui.NewJob("失败流程");
            // An empty path fails File.Exists, so ExeModule returns false and the line says 运行失败
            // in red; a missing file fails the same way.
            SetSource("失败流程", "rbt_file", "");
            ListViewItem result = Ui.RunOnce("失败流程");
            Assert.Contains("运行失败", result.SubItems[1].Text);
            Assert.Equal(Color.Red, result.ForeColor);
            SetSource("失败流程", "rbt_file", System.IO.Path.Combine(Ui.Root, "none.png"));
            Assert.Contains("运行失败", Ui.RunOnce("失败流程").SubItems[1].Text);
        }
    }
}
