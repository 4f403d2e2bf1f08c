/*
 * Exercises tools inside a job: editing through the tree's right-click menu, drag and drop and
 * label editing, running once, in a loop and with a fail job, and the output lookups of Cthread,
 * KtVision and OutputVarclass. Most tests start from ThreeTools, three 采集图像 tools of which only
 * the first has a path, so a run fails until the other two are disabled. Order checks the tree
 * against L_toolList after each edit. Menu, RightClick and InsertMenu drive the shared
 * Cthread.rightClickMenu, whose 插入工具 entry is filled on another thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviNo;

namespace VisionCore.Tests
{
    /// <summary> Tool editing in a job tree, running, and the output lookups. </summary>
    public class ToolTests
    {
        /// <summary> A fresh job of three 采集图像 tools; the first reads an image. </summary>
        private static string ThreeTools(string job)
        {
            Ui.Fresh();
            Ui.NewJob(job);
            CamerPluginTests.SetSource(job, "rbt_file", Ui.Image("t.png", 16, 8));
            // Each drop point is 5 px below the last node's bottom, so the tool is appended and
            // named with the next suffix, _1 then _2.
            for (int i = 0; i < 2; i++)
                Ui.Run(() => Ui.DropCamer(job, tree => new Point(5, tree.Nodes[tree.Nodes.Count - 1].Bounds.Bottom + 5)));
            Assert.Equal(new[] { "采集图像", "采集图像_1", "采集图像_2" }, Order(job));
            return job;
        }

        /// <summary> The tree's order, checked against the job's tool list. </summary>
        private static string[] Order(string job)
        {
            string[] names = CamerPluginTests.Names(job);
            Assert.Equal(names, CamerPluginTests.ToolNames(job));
            return names;
        }

        /// <summary> Right-clicks the node and clicks the menu item with this text. </summary>
        private static void Menu(string job, int node, string item)
        {
            // The right-click comes first so the shared menu acts on this node; 插入工具 is then
            // awaited so its filling thread does not change the menu during the click.
            Ui.Run(() => RightClick(job, node), false);
            InsertMenu();
            // First throws if no item has this text.
            Ui.Run(() => Cthread.rightClickMenu.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick());
        }

        private static void RightClick(string job, int node)
        {
            TreeView tree = Cthread.GetJobTree(job);
            // The node is selected and the click lands 5 px inside its top-left corner.
            tree.SelectedNode = tree.Nodes[node];
            Rectangle b = tree.Nodes[node].Bounds;
            Ui.Raise(tree, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, b.X + 5, b.Y + 5, 0));
        }

        /// <summary> 插入工具's groups are added by a thread of their own: wait for it before the menu changes again. </summary>
        private static ToolStripMenuItem InsertMenu()
        {
            // Items[1] is taken as 插入工具; it is ready once its 9 groups are in.
            ToolStripMenuItem insert = (ToolStripMenuItem)Ui.Get(() => Cthread.rightClickMenu.Items[1]);
            Ui.WaitFor(() => insert.DropDownItems.Count == 9);
            return insert;
        }

        private static ToolBase Tool(string job, int index)
        {
            return Ui.Get(() => Cthread.FindJobByName(job).L_toolList[index]);
        }

        [Fact]
        public void DisableAndEnableGreyTheNodeAndAllApplyToEveryTool()
        {
            ThreeTools("禁用流程");
            // Disabling node 1 clears IsUse and greys its text DarkGray; enabling sets both back,
            // the text to black. 禁用全部 and 启用全部 change all three tools though only node 0 was
            // clicked.
            Menu("禁用流程", 1, "禁用");
            Assert.False(Tool("禁用流程", 1).ModuleParam.IsUse);
            Assert.Equal(Color.DarkGray, Ui.Get(() => Cthread.GetJobTree("禁用流程").Nodes[1].ForeColor));
            Menu("禁用流程", 1, "启用");
            Assert.True(Tool("禁用流程", 1).ModuleParam.IsUse);
            Assert.Equal(Color.Black, Ui.Get(() => Cthread.GetJobTree("禁用流程").Nodes[1].ForeColor));
            Menu("禁用流程", 0, "禁用全部");
            Assert.All(Ui.Get(() => Cthread.FindJobByName("禁用流程").L_toolList), t => Assert.False(t.ModuleParam.IsUse));
            Menu("禁用流程", 0, "启用全部");
            Assert.All(Ui.Get(() => Cthread.FindJobByName("禁用流程").L_toolList), t => Assert.True(t.ModuleParam.IsUse));
        }

        [Fact]
        public void InsertToolPutsTheChosenToolBeforeTheSelectedOne()
        {
            ThreeTools("插入流程");
            Ui.Run(() => RightClick("插入流程", 1));
            ToolStripMenuItem insert = InsertMenu();
            // With node 1 selected, 采集图像 from group 0 goes in before it; the names up to _2 are
            // taken, so it is 采集图像_3 at index 1.
            Ui.Run(() => ((ToolStripMenuItem)insert.DropDownItems[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "采集图像").PerformClick());
            Assert.Equal(new[] { "采集图像", "采集图像_3", "采集图像_1", "采集图像_2" }, Order("插入流程"));
            // 图像脚本 from the same group adds no tool: the count stays 4.
            Ui.Run(() => ((ToolStripMenuItem)insert.DropDownItems[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "图像脚本").PerformClick());
            Assert.Equal(4, Order("插入流程").Length);
        }

        [Fact]
        public void CopyPasteDeleteAndMoveKeepTreeAndToolsInOrder()
        {
            ThreeTools("编辑流程");
            Menu("编辑流程", 0, "复制");
            // The copy of node 0 is pasted before node 2 under the next free name, 采集图像_3.
            Menu("编辑流程", 2, "粘贴");
            Assert.Equal(new[] { "采集图像", "采集图像_1", "采集图像_3", "采集图像_2" }, Order("编辑流程"));
            // Deleting asks first: 否 keeps four tools, 是 removes node 2, the pasted copy.
            Ui.Answer<UI_ConfirmBox>(f => f.btn_no.PerformClick());
            Menu("编辑流程", 2, "删除");
            Assert.Equal(4, Order("编辑流程").Length);
            Ui.Answer<UI_ConfirmBox>(f => f.btn_yes.PerformClick());
            Menu("编辑流程", 2, "删除");
            Assert.Equal(new[] { "采集图像", "采集图像_1", "采集图像_2" }, Order("编辑流程"));
            // 上移 on node 1 swaps it with node 0; 下移 on node 1, now 采集图像, moves it past 采集图像_2 to
            // the end.
            Menu("编辑流程", 1, "上移");
            Assert.Equal(new[] { "采集图像_1", "采集图像", "采集图像_2" }, Order("编辑流程"));
            Menu("编辑流程", 1, "下移");
            Assert.Equal(new[] { "采集图像_1", "采集图像_2", "采集图像" }, Order("编辑流程"));
        }

        [Fact]
        public void DraggingAToolWithinTheTreeMovesIt()
        {
            ThreeTools("移动流程");
            Ui.Run(() =>
            {
                // m_DragNode is static, so whatever an earlier drag left there is cleared before
                // this drop of a tree node.
                UI_Tool.m_DragNode = null;
                // Node 2 dropped on node 0's top goes first: _2, 采集图像, _1; then that node, dropped
                // 20 px below the last node, returns to the end.
                Ui.Drop("移动流程", Cthread.GetJobTree("移动流程").Nodes[2], tree => new Point(tree.Nodes[0].Bounds.X + 5, tree.Nodes[0].Bounds.Y + 5));
            });
            Assert.Equal(new[] { "采集图像_2", "采集图像", "采集图像_1" }, Order("移动流程"));
            Ui.Run(() => Ui.Drop("移动流程", Cthread.GetJobTree("移动流程").Nodes[0], tree => new Point(5, tree.Nodes[2].Bounds.Bottom + 20)));
            Assert.Equal(new[] { "采集图像", "采集图像_1", "采集图像_2" }, Order("移动流程"));
        }

        [Fact]
        public void RenameRefusesANameInUseAndEditRemarksKeepsTheText()
        {
            ThreeTools("改名流程");
            // Sets the text of the tree's single label editor, which 重命名 opens, and ends the edit
            // with cancel false so the label is committed and checked.
            Func<string, Action> rename = label => () =>
            {
                TreeView tree = Cthread.GetJobTree("改名流程");
                TextBox editor = tree.Controls.OfType<TextBox>().Single();
                editor.Text = label;
                tree.SelectedNode.EndEdit(false);
            };
            Menu("改名流程", 1, "重命名");
            Ui.Dismiss();
            Ui.Run(rename("采集图像_2"));
            // 采集图像_2 is in use, so the rename is refused with 已存在此名称的工具 and the order is
            // unchanged; 相机 is then taken by both tree and tool.
            Assert.Contains("已存在此名称的工具", Ui.Messages.Last());
            Assert.Equal(new[] { "采集图像", "采集图像_1", "采集图像_2" }, Order("改名流程"));
            Ui.Run(rename("相机"));
            Assert.Equal(new[] { "采集图像", "相机", "采集图像_2" }, Order("改名流程"));
            Ui.Input("第一张图");
            Menu("改名流程", 1, "编辑说明");
            // 编辑说明 stores its answer in ModuleRemarks.
            Assert.Equal("第一张图", Tool("改名流程", 1).ModuleParam.ModuleRemarks);
        }

        [Fact]
        public void DisabledToolIsSkippedWhenTheJobRuns()
        {
            ThreeTools("跳过流程");
            // Tools 1 and 2 have no path, so the run fails; once both are disabled it succeeds and
            // only 采集图像 has outputs in m_OutPutMap, after RunOnce and after Run alike.
            Assert.Contains("运行失败", Ui.RunOnce("跳过流程").SubItems[1].Text);
            Menu("跳过流程", 1, "禁用");
            Menu("跳过流程", 2, "禁用");
            Assert.Contains("运行成功", Ui.RunOnce("跳过流程").SubItems[1].Text);
            Cthread job = Ui.Get(() => Cthread.FindJobByName("跳过流程"));
            Assert.Equal(new[] { "采集图像" }, job.m_OutPutMap.Keys.ToArray());
            job.Run(0, ImageSourceMode.FromFile);
            Assert.Equal(new[] { "采集图像" }, job.m_OutPutMap.Keys.ToArray());
        }

        [Fact]
        public void LoopRunsUntilStoppedAndRefusesNewTools()
        {
            ThreeTools("循环流程");
            Menu("循环流程", 1, "禁用");
            Menu("循环流程", 2, "禁用");
            int before = Ui.Output().Count;
            Ui.Run(() => UI_Job.M_instance.btn_runLoop.PerformClick());
            // The loop button reads 停止运行 while running; three or more new success lines show the
            // job repeats.
            Assert.Equal("停止运行", Ui.Get(() => UI_Job.M_instance.btn_runLoop.Text));
            Ui.WaitFor(() => UI_Out.M_instance.lvw_out.Items.Cast<ListViewItem>().Skip(before).Count(i => i.SubItems[1].Text.Contains("运行成功")) >= 3);
            // Adding a tool while the job runs is refused with its message and the count stays 3;
            // stopping restores 连续运行.
            Ui.Run(() => UI_Tool.M_instance.AddTool("采集图像", null, 0));
            Assert.Contains(Ui.Output(), i => i.SubItems[1].Text == "当前流程正在运行，不可添加工具");
            Assert.Equal(3, Order("循环流程").Length);
            Ui.StopLoop();
            Assert.Equal("连续运行", Ui.Get(() => UI_Job.M_instance.btn_runLoop.Text));
        }

        [Fact]
        public void FailedJobStartsItsFailJob()
        {
            Ui.Fresh();
            Ui.NewJob("备用流程");
            CamerPluginTests.SetSource("备用流程", "rbt_file", Ui.Image("t.png", 16, 8));
            Ui.NewJob("出错流程");
            // jobFailGo names the job started when this one fails; 出错流程's tool has no path, so it
            // fails and 备用流程 runs and succeeds.
            Ui.Run(() => Cthread.FindJobByName("出错流程").jobFailGo = "备用流程");
            int before = Ui.Output().Count;
            Assert.Contains("运行失败", Ui.RunOnce("出错流程").SubItems[1].Text);
            Ui.WaitFor(() => UI_Out.M_instance.lvw_out.Items.Cast<ListViewItem>().Skip(before).Any(i => i.SubItems[1].Text.StartsWith("流程 [备用流程] 运行成功")));
            // A failed tool before a good last one still fails the job, in both run paths.
            CamerPluginTests.SetSource("出错流程", "rbt_file", Ui.Image("t.png", 16, 8));
            // A tool without a path is dropped before the working one; the job must still fail
            // through RunOnce and through Run, though its last tool succeeds.
            Ui.Run(() => Ui.DropCamer("出错流程", tree => new Point(tree.Nodes[0].Bounds.X + 5, tree.Nodes[0].Bounds.Y)));
            Assert.Equal(new[] { "采集图像_1", "采集图像" }, Order("出错流程"));
            before = Ui.Output().Count;
            Assert.Contains("运行失败", Ui.RunOnce("出错流程").SubItems[1].Text);
            Ui.WaitFor(() => UI_Out.M_instance.lvw_out.Items.Cast<ListViewItem>().Skip(before).Any(i => i.SubItems[1].Text.StartsWith("流程 [备用流程] 运行成功")));
            Ui.Get(() => Cthread.FindJobByName("出错流程")).Run(0, ImageSourceMode.FromFile);
            Assert.Contains("运行失败", Ui.Output().Last(i => i.SubItems[1].Text.StartsWith("流程 [出错流程] 运行")).SubItems[1].Text);
            // A tool that throws fails the run, and the job still runs the next time.
            Ui.Run(() => Cthread.FindJobByName("出错流程").L_toolList.Insert(0, new ThrowingTool()));
            Assert.Contains("运行失败", Ui.RunOnce("出错流程").SubItems[1].Text);
            Assert.Contains("运行失败", Ui.RunOnce("出错流程").SubItems[1].Text);
        }

        /// <summary>
        /// A tool whose ExeModule throws InvalidOperationException on every call.
        /// </summary>
        [Serializable]
        private class ThrowingTool : ToolBase
        {
            public override bool ExeModule()
            {
                throw new InvalidOperationException("工具出错");
            }
        }

        [Fact]
        public void RunWithSourceShowsImageAndOkOrNg()
        {
            Ui.Fresh();
            Ui.NewJob("外部流程");
            // The tool is set to folder mode with a file's path; Run with FromFile switches the
            // tool to file mode, as asserted, so the file is read and the result shows OK in green
            // with a 21-pixel-wide image.
            CamerPluginTests.SetSource("外部流程", "rbt_directory", Ui.Image("ext.png", 21, 7));
            Cthread job = Ui.Get(() => Cthread.FindJobByName("外部流程"));
            job.Run(0, ImageSourceMode.FromFile);
            Assert.Equal(ImageSourceMode.FromFile, job.L_toolList[0].imageSourceMode);
            Ui.WaitFor(() => UI_ImageWin.M_instance.lbl_result.Text == "OK" && UI_ImageWin.M_instance.hWindowControl1.Image.Width == 21);
            Assert.Equal(Color.Green, Ui.Get(() => UI_ImageWin.M_instance.lbl_result.ForeColor));
            // With FromDevice the stub's ExeModule has no camera case and returns false, so the
            // result turns NG in red.
            job.Run(0, ImageSourceMode.FromDevice);
            Ui.WaitFor(() => UI_ImageWin.M_instance.lbl_result.Text == "NG");
            Assert.Equal(Color.Red, Ui.Get(() => UI_ImageWin.M_instance.lbl_result.ForeColor));
        }

        [Fact]
        public void OutputLookupsFindTheValuesOfARunJob()
        {
            Ui.Fresh();
            Ui.NewJob("查询流程");
            CamerPluginTests.SetSource("查询流程", "rbt_file", Ui.Image("q.png", 33, 17));
            Ui.RunOnce("查询流程");
            Cthread job = Ui.Get(() => Cthread.FindJobByName("查询流程"));
            // KtVision takes job, tool and the name as written here, and finds the width 33.
            Assert.Equal(33, Ui.Get(() => new KtVision("查询流程", "采集图像", "采集图像a图像宽度").KtResule()));
            // Names and types come in the order ExeModule added them; GetOutDataName gives the
            // same list as the types.
            job.GetOutDataType("采集图像", out var types, out var names);
            Assert.Equal(new[] { "图像", "图像宽度", "图像高度" }, names);
            Assert.Equal(new[] { "Image", "Int", "Int" }, types);
            Assert.Equal(types, job.GetOutDataName("采集图像"));
            // A tool.output name reaches a value; a bracketed index picks an element of an array
            // output, so X数组[1] of { 1.5, 2.5 } is 2.5 in both lookups.
            Assert.Equal(17, job.GeOutPutParamByName("采集图像.图像高度", DataType.Int));
            Assert.Equal(33, Ui.Get(() => job.GeOutPutParamByNamestring("采集图像.图像宽度", "Int")));
            job.AddOutPutParam("数组工具", "X数组", "Double数组", new[] { 1.5, 2.5 });
            Assert.Equal(2.5, Ui.Get(() => job.GeOutPutParamByNamestring("数组工具.X数组[1]", "Double数组")));
            Assert.Equal(2.5, job.GeOutPutParamByName("数组工具.X数组[1]", DataType.Double));
            Assert.Equal(33, job.GeOutPutdataByName("采集图像", "Int", "图像宽度"));
            Assert.Equal(new[] { 1.5, 2.5 }, job.GeOutPutlistdataByName("数组工具", "Double数组", "X数组"));
            Assert.IsType<HalconDotNet.HImage>(job.GeOutPutdataByName("采集图像", "Image", "图像"));
            // GetoneImage gives the tool.output name of the image output, not the image itself.
            Assert.Equal("采集图像.图像", job.GetoneImage());
            // A communication item naming this job and 采集图像.图像宽度 as Int makes controlio return
            // that one value, 33.
            Ui.Run(() => Project.Instance.configuration.L_communicationItemList.Add(new CommConfigItem { JobName = "查询流程", OutputItem = "采集图像.图像宽度", Outputtype = "Int" }));
            Assert.Equal(new object[] { 33 }, Ui.Get(() => new OutputVarclass().controlio()));
        }

        [Fact]
        public void LookupsOfUnknownNamesGiveNull()
        {
            Ui.Fresh();
            Ui.NewJob("空查询");
            Cthread job = Ui.Get(() => Cthread.FindJobByName("空查询"));
            // An unknown tool, an empty tool name or an unknown job gives null.
            Assert.Null(Ui.Get(() => new KtVision("空查询", "没有工具", "采集图像a图像宽度").KtResule()));
            Assert.Null(Ui.Get(() => new KtVision("空查询", "", "采集图像a图像宽度").KtResule()));
            Assert.Null(Ui.Get(() => new KtVision("没有流程", "采集图像", "采集图像a图像宽度").KtResule()));
            Assert.Null(job.GeOutPutParamByName("采集图像.图像宽度", DataType.Int));
            Assert.Null(job.GeOutPutdataByName("采集图像", "Int", "图像宽度"));
            Assert.Null(job.GeOutPutlistdataByName("", "Int", "图像宽度"));
            // Before any run the job has no outputs, so these lookups give null; the string lookup
            // also writes 未能找到该输出 to the output list.
            Assert.Null(Ui.Get(() => job.GeOutPutParamByNamestring("没有.输出", "Int")));
            Assert.Equal("未能找到该输出", Ui.Output().Last().SubItems[1].Text);
            Assert.Null(job.GetoneImage());
            // An unknown tool gives an empty list, not null.
            Assert.Empty(job.GetOutDataName("没有工具"));
            // A communication item naming a missing job makes controlio give null.
            Ui.Run(() => Project.Instance.configuration.L_communicationItemList.Add(new CommConfigItem { JobName = "没有流程", OutputItem = "a.b", Outputtype = "Int" }));
            Ui.Dismiss();
            Ui.Dismiss();
            Assert.Null(Ui.Get(() => new OutputVarclass().controlio()));
        }

        [Fact]
        public void SelectToolListsTheToolsBeforeTheSelectedOne()
        {
            ThreeTools("链接流程");
            Ui.Run(() =>
            {
                // With node 2 selected, SelectTool fills UI_Link's table with job and tool of each
                // tool before it; the selected one and any after it are left out.
                Cthread.GetJobTree("链接流程").SelectedNode = Cthread.GetJobTree("链接流程").Nodes[2];
                Cthread.FindJobByName("链接流程").SelectTool();
            });
            Assert.Equal(new[] { "链接流程/采集图像", "链接流程/采集图像_1" },
                UI_Link.Instance.table.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "/" + r[1]).ToArray());
        }

        [Fact]
        public void SaveErrorWritesTheExceptionToTheLog()
        {
            // The log file under KinTai/Vision/Log below Ui.Root must hold the exception's type
            // and message as Exception.ToString writes them.
            Ui.Run(() => Log.SaveError(new InvalidOperationException("日志测试")));
            string dir = Path.Combine(Ui.Root, "KinTai", "Vision", "Log");
            Assert.Contains(Directory.GetFiles(dir), f => File.ReadAllText(f).Contains("System.InvalidOperationException: 日志测试"));
        }

        [Fact]
        public void ChangeRunAddsACopyAndAddModuleObjNumbersTools()
        {
            Ui.Fresh();
            Cthread job = Ui.NewJob("切换流程");
            // ChangeRun adds to the current scheme a copy of the job under the new name, with ID 0
            // and its tools' jobName set to that name.
            Ui.Run(() => job.ChangeRun(0, "切换副本"));
            Cthread copy = Ui.Get(() => Project.Instance.curEngine.FindJobByName("切换副本"));
            Assert.Equal(0, copy.ProjectInfo.ProjectID);
            Assert.Equal("切换副本", copy.L_toolList[0].jobName);
            // Tools built from the plug-in's registered type and added by AddModuleObj are
            // numbered without the underscore of tree drops: 采集图像1, 采集图像2.
            Type camer = PluginSerice.s_PluginDic["采集图像"].ModuleObjType;
            for (int i = 0; i < 2; i++)
            {
                ToolBase tool = (ToolBase)Activator.CreateInstance(camer);
                tool.ModuleParam.PluginName = "采集图像";
                job.AddModuleObj(tool);
            }
            Assert.Equal(new[] { "采集图像", "采集图像1", "采集图像2" }, job.L_toolList.Select(t => t.ModuleParam.ModuleName));
        }
    }
}
