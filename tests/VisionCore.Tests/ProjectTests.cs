/*
 * Covers schemes, jobs and project files through the main window's tool buttons and menus,
 * checking Project.Instance, UI_EnginManager's scheme combo box and UI_Job's tabs. JobWithImage
 * builds a one-job project whose 采集图像 tool reads a 12 by 9 image, so its runs succeed and its
 * settings can be checked after export, import, save and load. Import tests also export a job or
 * project holding a Foreign value and check through Foreign.Made that reading it back builds no
 * Foreign and adds nothing. The last test starts the program itself from a copied folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviNo;

namespace VisionCore.Tests
{
    /// <summary> Schemes, jobs and the project file. </summary>
    public class ProjectTests
    {
        /// <summary>
        /// Texts of the job tabs in tab order.
        /// </summary>
        private static string[] Tabs()
        {
            return Ui.Get(() => UI_Job.M_instance.tbc_jobs.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
        }

        private static void SelectTab(string job)
        {
            // Single throws when no tab, or more than one, has this text.
            Ui.Run(() => UI_Job.M_instance.tbc_jobs.SelectedTab = UI_Job.M_instance.tbc_jobs.TabPages.Cast<TabPage>().Single(t => t.Text == job));
        }

        /// <summary> A fresh project with one scheme and one job that reads this image. </summary>
        private static string JobWithImage(string job)
        {
            Ui.Fresh();
            Ui.NewJob(job);
            // Only the first tool, the one a new job starts with, gets the image.
            CamerPluginTests.SetSource(job, "rbt_file", Ui.Image("p.png", 12, 9));
            return job;
        }

        private static string ImagePath(string job)
        {
            // Read by reflection because L_toolList holds ToolBase, while ImagePath is a public
            // field of the plug-in's own tool type.
            return Ui.Get(() => { ToolBase tool = Cthread.FindJobByName(job).L_toolList[0]; return (string)tool.GetType().GetField("ImagePath").GetValue(tool); });
        }

        [Fact]
        public void NewSchemeIsAskedRefusesDuplicateAndBecomesCurrent()
        {
            Ui.Fresh();
            Ui.Dismiss();
            Ui.Input("方案A");
            Ui.Run(() => Ui.ClickTool("新建流程"));
            Ui.Input("");
            Ui.Run(() => Ui.ClickTool("新建方案"));
            // After 新建流程 in an empty project and 新建方案 with an empty name, only one scheme exists:
            // the empty name added none.
            Assert.Equal(1, Ui.Get(() => Project.Instance.L_engineList.Count));
            Ui.Input("方案A");
            Ui.Dismiss();
            Ui.Input("方案B");
            Ui.Run(() => Ui.ClickTool("新建方案"));
            // A second 方案A is refused with 已存在此名称的方案; 方案B is listed after it and becomes current
            // in both the combo box and Project.Instance.curEngine.
            Assert.Contains("已存在此名称的方案", Ui.Messages.Last());
            Assert.Equal(new[] { "方案A", "方案B" }, Ui.Get(() => UI_EnginManager.Instance.cbx_engineList.Items.Cast<string>().ToArray()));
            Assert.Equal("方案B", Ui.Get(() => UI_EnginManager.Instance.cbx_engineList.SelectedItem));
            Assert.Equal("方案B", Ui.Get(() => Project.Instance.curEngine.schemeName));
        }

        [Fact]
        public void ChoosingAnotherSchemeMakesItCurrentAndShowsItsJobs()
        {
            Ui.Fresh();
            Ui.NewJob("甲流程");
            Ui.Input("方案2");
            Ui.Run(() => Ui.ClickTool("新建方案"));
            // A new scheme becomes current with no jobs, so no tabs are shown.
            Assert.Empty(Tabs());
            Ui.NewJob("乙流程");
            // Choosing 方案1 makes it current and shows only its job; choosing 方案2 shows only 乙流程,
            // so each scheme keeps its own jobs.
            Ui.Run(() => UI_EnginManager.Instance.cbx_engineList.SelectedItem = "方案1");
            Assert.Equal("方案1", Ui.Get(() => Project.Instance.curEngine.schemeName));
            Assert.Equal(new[] { "甲流程" }, Tabs());
            Assert.Equal(new[] { "采集图像" }, CamerPluginTests.Names("甲流程"));
            Ui.Run(() => UI_EnginManager.Instance.cbx_engineList.SelectedItem = "方案2");
            Assert.Equal(new[] { "乙流程" }, Tabs());
        }

        [Fact]
        public void NewJobRefusesEmptyDuplicateAndBackslashAndTakesLowestFreeId()
        {
            Ui.Fresh();
            Ui.NewJob("流程0");
            Ui.NewJob("流程1");
            Ui.Input("");
            Ui.Run(() => Ui.ClickTool("新建流程"));
            Ui.Input("流程1");
            Ui.Dismiss();
            Ui.Input(@"流程\2");
            Ui.Dismiss();
            Ui.Input("");
            Ui.Run(() => Ui.ClickTool("新建流程"));
            // Messages are checked from the end: the duplicate 流程1 gives 已存在此名称的流程, 流程\2 gives
            // 不能含有; neither of these nor the empty names adds a tab.
            Assert.Contains("已存在此名称的流程", Ui.Messages[Ui.Messages.Count - 2]);
            Assert.Contains("不能含有", Ui.Messages.Last());
            Assert.Equal(new[] { "流程0", "流程1" }, Tabs());
            SelectTab("流程0");
            Ui.Answer<UI_ConfirmBox>(f => f.btn_yes.PerformClick());
            Ui.Run(() => Ui.ClickTool("删除流程"));
            // With 流程0 deleted, ID 0 is free again: 流程2 takes 0 rather than 2, and 流程1 keeps 1.
            Assert.Equal(0, Ui.NewJob("流程2").ProjectInfo.ProjectID);
            Assert.Equal(1, Ui.Get(() => Cthread.FindJobByName("流程1").ProjectInfo.ProjectID));
        }

        [Fact]
        public void DeleteJobAsksFirstAndIsRefusedWhileRunningContinuously()
        {
            JobWithImage("删除流程");
            // Answering 否 to the confirmation keeps the job.
            Ui.Answer<UI_ConfirmBox>(f => f.btn_no.PerformClick());
            Ui.Run(() => Ui.ClickTool("删除流程"));
            Assert.Equal(new[] { "删除流程" }, Tabs());
            Ui.Run(() => UI_Job.M_instance.btn_runLoop.PerformClick());
            Ui.Dismiss();
            Ui.Run(() => Ui.ClickTool("删除流程"));
            // While 连续运行 runs, deletion is refused with 正在运行; after stopping and answering 是, the
            // tab and the scheme's L_jobList are both empty.
            Assert.Contains("正在运行", Ui.Messages.Last());
            Ui.StopLoop();
            Ui.Answer<UI_ConfirmBox>(f => f.btn_yes.PerformClick());
            Ui.Run(() => Ui.ClickTool("删除流程"));
            Assert.Empty(Tabs());
            Assert.Empty(Ui.Get(() => Project.Instance.curEngine.L_jobList));
        }

        [Fact]
        public void JobPropertiesShowIdAndName()
        {
            Ui.Fresh();
            Ui.NewJob("属性0");
            Ui.NewJob("属性1");
            string shown = null;
            Ui.Answer<UI_JobInfo>(f => { shown = f.tbx_jobID.TextStr + "/" + f.tbx_jobName.TextStr; f.Close(); });
            Ui.Run(() => Ui.ClickTool("流程属性"));
            // 流程属性 shows the selected job, the last one created: ID 1, name 属性1.
            Assert.Equal("1/属性1", shown);
        }

        [Fact]
        public void CloneJobTakesNewIdAndItsToolsTheNewName()
        {
            JobWithImage("原流程");
            Ui.Input("克隆流程");
            Ui.Run(() => Ui.Menu("克隆流程"));
            Cthread clone = Ui.Get(() => Cthread.FindJobByName("克隆流程"));
            // The clone takes the next free ID, 1, every tool's jobName becomes the clone's name,
            // its tab follows the original's, and it runs.
            Assert.Equal(1, clone.ProjectInfo.ProjectID);
            Assert.All(clone.L_toolList, t => Assert.Equal("克隆流程", t.jobName));
            Assert.Equal(new[] { "原流程", "克隆流程" }, Tabs());
            SelectTab("克隆流程");
            Assert.Contains("运行成功", Ui.RunOnce("克隆流程").SubItems[1].Text);
        }

        [Fact]
        public void ExportedJobImportsAsTabThatRunsAndOnlyOnce()
        {
            JobWithImage("导出流程");
            string file = Path.Combine(Ui.Root, "导出.job");
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导出流程"));
            // The job is deleted after export so the import has no name clash.
            Assert.True(File.Exists(file));
            Ui.Answer<UI_ConfirmBox>(f => f.btn_yes.PerformClick());
            Ui.Run(() => Ui.ClickTool("删除流程"));
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导入流程"));
            Assert.Equal(new[] { "导出流程" }, Tabs());
            Assert.Equal(new[] { "采集图像" }, CamerPluginTests.Names("导出流程"));
            // The imported job comes back as one tab with its tool and runs, so the image path
            // survived the file.
            Assert.Contains("运行成功", Ui.RunOnce("导出流程").SubItems[1].Text);
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导入流程"));
            // Importing the same file while the job exists is refused in the last output line, and
            // the scheme still holds one job.
            Assert.Contains("已经存在与此流程名相同的流程", Ui.Output().Last().SubItems[1].Text);
            Assert.Single(Ui.Get(() => Project.Instance.curEngine.L_jobList));
            // A job file holding a type from outside the program and its plug-ins is refused.
            Ui.Run(() => Cthread.FindJobByName("导出流程").AddOutPutParam("采集图像", "外来", "Foreign", new Foreign()));
            file = Path.Combine(Ui.Root, "外来.job");
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导出流程"));
            Ui.Answer<UI_ConfirmBox>(f => f.btn_yes.PerformClick());
            Ui.Run(() => Ui.ClickTool("删除流程"));
            // A Foreign value was stored as an output before this export; Made is static, so it is
            // zeroed right before the import, where building a Foreign from the file would raise
            // it, and no tab may appear.
            Foreign.Made = 0;
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导入流程"));
            Assert.Equal(0, Foreign.Made);
            Assert.Empty(Tabs());
        }

        [Fact]
        public void SavedProjectLoadsAtTheNextStart()
        {
            JobWithImage("保存流程");
            // Same name and size as in JobWithImage, so the loaded ImagePath is expected to equal
            // this path.
            string path = Ui.Image("p.png", 12, 9);
            Ui.Run(() => Ui.ClickTool("保存"));
            // Saving writes Configuration.cfg under KinTai/Vision/Config below Ui.Root.
            Assert.True(File.Exists(Path.Combine(Ui.Root, "KinTai", "Vision", "Config", "Configuration.cfg")));
            Ui.Fresh();
            Ui.Run(() =>
            {
                // Configuration.Load and Program.OpenProject rebuild the project from what was
                // saved: 方案1 current, the job's tab, its tool's ImagePath, and a successful run.
                Project.Instance.configuration = Configuration.Load();
                Program.OpenProject();
            });
            Assert.Equal("方案1", Ui.Get(() => UI_EnginManager.Instance.cbx_engineList.SelectedItem));
            Assert.Equal(new[] { "保存流程" }, Tabs());
            Assert.Equal(path, ImagePath("保存流程"));
            Assert.Contains("运行成功", Ui.RunOnce("保存流程").SubItems[1].Text);
        }

        [Fact]
        public void ImportedProjectMakesItsFirstSchemeCurrentAndItsJobsRun()
        {
            JobWithImage("项目流程");
            Ui.Input("第二方案");
            Ui.Run(() => Ui.ClickTool("新建方案"));
            // At export 第二方案 is current, since a new scheme becomes current; the import making 方案1
            // current shows it takes the first scheme, not the one current at export.
            string file = Path.Combine(Ui.Root, "导出.pjt");
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导出项目"));
            Ui.Fresh();
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导入项目"));
            Assert.Equal("方案1", Ui.Get(() => Project.Instance.curEngine.schemeName));
            Assert.Equal(new[] { "方案1", "第二方案" }, Ui.Get(() => UI_EnginManager.Instance.cbx_engineList.Items.Cast<string>().ToArray()));
            Assert.Equal(new[] { "项目流程" }, Tabs());
            Assert.Contains("运行成功", Ui.RunOnce("项目流程").SubItems[1].Text);
            // A project file holding a type from outside the program and its plug-ins is refused.
            Ui.Run(() => Cthread.FindJobByName("项目流程").AddOutPutParam("采集图像", "外来", "Foreign", new Foreign()));
            file = Path.Combine(Ui.Root, "外来.pjt");
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导出项目"));
            Ui.Fresh();
            Foreign.Made = 0;
            Ui.FileDialog(file);
            Ui.Run(() => Ui.Menu("导入项目"));
            Assert.Equal(0, Foreign.Made);
            // The project holding a Foreign is refused: no Foreign is built and L_engineList stays
            // empty.
            Assert.Empty(Ui.Get(() => Project.Instance.L_engineList));
        }

        /// <summary> A type from outside the program and its plug-ins; counts how often a file makes one. </summary>
        [Serializable]
        public class Foreign
        {
            /// <summary>
            /// Raised once per Foreign built by deserialization; it is shared by all tests, so each
            /// check zeroes it first.
            /// </summary>
            public static int Made;

            /// <summary>
            /// Serializers that honour OnDeserialized call this after filling in an instance;
            /// nothing else raises Made.
            /// </summary>
            [System.Runtime.Serialization.OnDeserialized]
            private void Done(System.Runtime.Serialization.StreamingContext context)
            {
                Made++;
            }
        }

        [Fact]
        public void StartCopiesUsedPluginsAndRemovesUnusedOnes()
        {
            // The program itself, started from a copy of its folder whose configuration names 采集图像.
            string program = Path.Combine(Ui.Root, "program");
            // Trimming the '/' keeps the separator in the Replace below: with built /b and program
            // /r/program, /b/x.dll becomes /r/program/x.dll, where /b/ would have given
            // /r/programx.dll.
            string built = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            Directory.CreateDirectory(Path.Combine(program, "Plugins"));
            // Top-level files and those of Plugins are copied to the same places under program.
            foreach (string file in Directory.GetFiles(built).Concat(Directory.GetFiles(Path.Combine(built, "Plugins"))))
                File.Copy(file, file.Replace(built, program));
            // An empty file named like a plug-in the configuration does not list; only its removal
            // is checked.
            File.WriteAllText(Path.Combine(program, "Plugin.Unused.dll"), "");
            Configuration configuration = new Configuration();
            configuration.toolname.Add("采集图像");
            string systempath = Configuration.Systempath;
            // Systempath is switched so Save writes into the copy, then restored for later tests.
            Configuration.Systempath = program;
            configuration.Save();
            Configuration.Systempath = systempath;
            // Runs the copy's VisionCore.exe under mono with the copy as working directory.
            var start = new System.Diagnostics.ProcessStartInfo("mono", "VisionCore.exe") { WorkingDirectory = program, UseShellExecute = false };
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
            {
                // Polls every 100 ms for up to 60 s until Plugin.Unused.dll is gone, then kills
                // the process either way; the asserts decide: Plugin.Camer.dll, named in the
                // configuration, must be in the program folder and the unused file removed.
                DateTime end = DateTime.Now.AddSeconds(60);
                while (File.Exists(Path.Combine(program, "Plugin.Unused.dll")) && DateTime.Now < end) System.Threading.Thread.Sleep(100);
                process.Kill();
            }
            Assert.True(File.Exists(Path.Combine(program, "Plugin.Camer.dll")));
            Assert.False(File.Exists(Path.Combine(program, "Plugin.Unused.dll")));
        }
    }
}
