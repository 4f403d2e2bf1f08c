using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenviNo;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VisionCore.Tests
{
    /// <summary>
    /// Starts the program once, as Program.Main does, on its own UI thread, runs test steps there,
    /// and answers the modal dialogs that a step opens. A dialog that no test asked for is closed
    /// and fails the step.
    /// </summary>
    internal static class Ui
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "VisionCoreTests" + Guid.NewGuid().ToString("N"));
        public static UI_Main Main;
        private static readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private static readonly List<string> unexpected = new List<string>();

        private static void Start()
        {
            if (Main != null) return;
            Directory.CreateDirectory(Root);
            Configuration.Systempath = Root;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) => { lock (unexpected) unexpected.Add(e.Exception.ToString()); };
                UI_Main main = Program.Start();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                main.Shown += (s, e) => { Main = main; ready.Set(); };
                Application.Run(main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne(60000);
        }

        /// <summary> Queues the answer for the next visible dialog of type T. </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            lock (answers) answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
        }

        public static void Input(string text)
        {
            Answer<UI_IntputMessage>(f => { f.txt_input.TextStr = text; f.btn_confirm.PerformClick(); });
        }

        /// <summary> Creates a job through 新建流程, first making a scheme when there is none. </summary>
        public static Cthread NewJob(string name)
        {
            if (Get(() => Project.Instance.L_engineList.Count == 0))
            {
                Answer<UI_MessageBox>(f => f.Close());
                Input("方案1");
                Run(() => ClickTool("新建流程"));
            }
            Input(name);
            Run(() => ClickTool("新建流程"));
            return Get(() => Cthread.FindJobByName(name));
        }

        /// <summary> Empties the project and its panes, as a start with no project file leaves them. </summary>
        public static void Fresh()
        {
            Run(() =>
            {
                Project.Instance = new Project();
                UI_EnginManager.Instance.cbx_engineList.Items.Clear();
                UI_Job.M_instance.tbc_jobs.TabPages.Clear();
            });
        }

        /// <summary> Closes the next message box and keeps its text in Messages. </summary>
        public static void Dismiss()
        {
            Answer<UI_MessageBox>(f => { Messages.Add(f.lbl_msg.Text); f.Close(); });
        }

        public static readonly List<string> Messages = new List<string>();

        /// <summary> Answers the next open or save file dialog with this path. </summary>
        public static void FileDialog(string path)
        {
            Answer<Form>(f =>
            {
                f.Controls.OfType<ComboBox>().ElementAt(1).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        /// <summary> Clicks the main window's menu item with this text. </summary>
        public static void Menu(string text)
        {
            Main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == text).PerformClick();
        }

        /// <summary> Runs the selected job once and returns the output line that tells its result. </summary>
        public static ListViewItem RunOnce(string job)
        {
            int before = Output().Count;
            Run(() => UI_Job.M_instance.btn_runOnce.PerformClick());
            Func<ListViewItem, bool> result = i => i.SubItems[1].Text.StartsWith("流程 [" + job + "] 运行");
            WaitFor(() => UI_Out.M_instance.lvw_out.Items.Cast<ListViewItem>().Skip(before).Any(result));
            return Output().Skip(before).Last(result);
        }

        /// <summary> Clicks 停止运行 and waits until the job's last run has ended (no more output). </summary>
        public static void StopLoop()
        {
            Run(() => UI_Job.M_instance.btn_runLoop.PerformClick());
            int count;
            do
            {
                count = Output().Count;
                Thread.Sleep(500);
            }
            while (Output().Count != count);
        }

        /// <summary> Clicks the tool box's tool strip button with this text. </summary>
        public static void ClickTool(string text)
        {
            UI_Tool.M_instance.Controls.Find("toolStrip1", true).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        /// <summary> Raises a protected event method (OnDragDrop, OnMouseDoubleClick ...) as the control would. </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary> Drops this node on the job tree at a point of the tree, as a drag would end. </summary>
        public static void Drop(string job, TreeNode node, Func<TreeView, Point> at)
        {
            TreeView tree = Cthread.GetJobTree(job);
            Point screen = tree.PointToScreen(at(tree));
            Raise(tree, "OnDragDrop", new DragEventArgs(new DataObject(node), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        /// <summary> Drags 采集图像 from the tool box onto the job tree. </summary>
        public static void DropCamer(string job, Func<TreeView, Point> at)
        {
            UI_Tool.m_DragNode = UI_Tool.M_instance.tvw_tools.Nodes[0].Nodes[0];
            UI_Tool.m_MoveTo = (MoveTreeView)100;
            Drop(job, UI_Tool.m_DragNode, at);
        }

        /// <summary> Writes a blank image of this size. </summary>
        public static string Image(string name, int width, int height)
        {
            string path = Path.Combine(Root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height)) bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        /// <summary> The messages in UI_Out, newest last. </summary>
        public static List<ListViewItem> Output()
        {
            return Get(() => UI_Out.M_instance.lvw_out.Items.Cast<ListViewItem>().ToList());
        }

        private static void AnswerDialogs()
        {
            Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (open == null) return;
            Action<Form> answer = null;
            lock (answers)
            {
                if (answers.Count > 0 && answers.Peek().Key.IsInstanceOfType(open)) answer = answers.Dequeue().Value;
            }
            if (answer != null) answer(open);
            else
            {
                lock (unexpected) unexpected.Add(open.GetType().Name + ": " + open.Controls.OfType<Label>().Select(l => l.Text).FirstOrDefault());
                open.Close();
            }
        }

        /// <summary> Runs a step on the UI thread; fails when a queued dialog did not open or another did. </summary>
        public static void Run(Action step, bool checkDialogs = true)
        {
            Start();
            Exception error = null;
            Main.Invoke(new Action(() =>
            {
                try { step(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            if (!checkDialogs) return;
            string left;
            lock (answers) { left = string.Join(", ", answers.Select(a => a.Key.Name)); answers.Clear(); }
            string extra;
            lock (unexpected) { extra = string.Join(", ", unexpected); unexpected.Clear(); }
            Assert.True(left.Length == 0, "dialogs not shown: " + left);
            Assert.True(extra.Length == 0, "unexpected dialogs: " + extra);
        }

        public static T Get<T>(Func<T> read)
        {
            T value = default(T);
            Run(() => value = read(), false);
            return value;
        }

        /// <summary> Waits, off the UI thread, until the condition read on the UI thread holds. </summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Get(condition))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }
    }
}
