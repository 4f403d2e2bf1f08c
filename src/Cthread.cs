/*
 * Holds one job: an ordered list of tool objects, the tab and tree view in UI_Job that show them,
 * and a background thread that runs the list when asked. L_toolList sets the order in which tools
 * execute. The drag-drop, move, insert, delete and rename handlers edit it together with the root
 * nodes of the job's tree so the two stay in the same order. Tools record results in m_OutPutMap
 * (tool → variable → type → value), and the lookup methods read them back by "tool.variable" link
 * names. Static methods create, clone, delete, import, export and find jobs in
 * Project.Instance.curEngine.L_jobList. Start and Stop flip m_ThreadStatus and signal the event
 * RunCthead waits on, while Convert2ModuleNameTreeNode and LogicMethod turn the flat module-name
 * list into a nesting tree for routing branches and loops.
 */
namespace ZenviNo
{
    using Controls;
    using HalconDotNet;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Text.RegularExpressions;
    using System.Threading;

    /// <summary>
    /// Marked serializable so a whole job, with its tools and recorded outputs, can be deep-copied
    /// by ObjectCopier and written to .job files by ExportJob. BinaryFormatter does not run
    /// constructors or field initializers when it rebuilds an object, and fields marked
    /// NonSerialized come back as defaults. A deserialized job therefore has no worker thread until
    /// CreateThread is called on it.
    /// </summary>
    [Serializable]
    public class Cthread
    {
        /// <summary>
        /// Optional sink that receives every run-status message with its colour, in addition to
        /// UI_Out; every call site uses ?.Invoke, so leaving it unset is allowed.
        /// </summary>
        public static Action<string, Color> outmes;

        /// <summary>
        /// Invoked after CreateJob adds a job and after DeleteJob removes one, so any view holding
        /// a job list can refresh; null is allowed.
        /// </summary>
        public static Action Mainshow;

        public HTuple www;

        /// <summary>
        /// ProjectInfo.ProjectID is the job's numeric key, matched by FindJobByID and
        /// RemoveJobByID. CreateJob and CloneJob give each new job the smallest ID not already used
        /// in the current engine.
        /// </summary>
        public ProjectInfo ProjectInfo { get; set; } = new ProjectInfo();

        /// <summary> 流程运行线程 </summary>
        [NonSerialized]
        private Thread m_Thread;

        /// <summary>
        /// Per-job clipboard filled by CopyTool with a serialized deep copy, so later edits to the
        /// original tool do not reach it; PasteTool and PasteToolAtLast read it, and it stays null
        /// until something is copied.
        /// </summary>
        private ToolBase toolInfoCopied;

        /// <summary> 当前执行的模块名 </summary>
        public string m_ExeModuleName;

        /// <summary> 当前运行模式 </summary>
        public RunMode RunMode { get; set; } = RunMode.None;

        /// <summary> 流程运行结果 </summary>
        internal bool jobRunStatu = false;

        /// <summary>
        /// Wakes RunCthead out of WaitOne when Start is called. Because it is NonSerialized it is
        /// null on a deserialized job, which is why both Start and RunCthead create it lazily
        /// before use.
        /// </summary>
        [NonSerialized]
        private AutoResetEvent m_AutoResetEvent = new AutoResetEvent(false);

        /// <summary> 记录已经运行过的时间 </summary>
        private double recordElapseTime = 0;


        /// <summary> 流程名称 </summary>
        public string jobName = string.Empty;

        /// <summary> 本次输出结果集 </summary>
        public Dictionary<string, List<CommonResult>> ResultsDic = new Dictionary<string, List<CommonResult>>();

        /// <summary> 流程运行状态 </summary>
        public JobRunStates jobRunStates = JobRunStates.RanToCompletion;

        /// <summary> 主流程工具包（包括分支等逻辑工具，及子流程工具包） </summary>
        public List<ToolBase> L_toolList = new List<ToolBase>();

        /// <summary> 是否显示 </summary>
        public bool ShowNode = true;

        /// <summary> 双击打开时，修改前的名称备份 </summary>
        public string nodeTextBeforeEdit = string.Empty;

        /// <summary> 当前选择的节点类型 </summary>
        public ToolType Nodetype = ToolType.None;

        /// <summary>
        /// 所有工具的输出
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> s_OutPutMap =
            new Dictionary<string, Dictionary<string, object>>();

        public string imageWindowName = string.Empty;

        /// <summary> 选择的输出窗口名 </summary>
        public string debugImageWindow = "图像";


        /// <summary> 异常时跳转流程 </summary>
        internal string jobFailGo = string.Empty;

        /// <summary> 运行模式，按顺序运行，根据序号运行 </summary>
        internal JobRunMode jobRunMode = JobRunMode.RunAfterCall;

        /// <summary> 当前线程执行状态 </summary>
        [NonSerialized]
        public bool m_ThreadStatus = false;

        public static bool ToolRun = false;

        /// <summary>
        /// 工具输出（工具名、变量名、类型）
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, object>>> m_OutPutMap =
            new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();

        /// <summary>
        /// One static menu shared by the trees of all jobs. TVW_MouseClick clears and rebuilds its
        /// items on every right click, binding the handlers to the clicked job, so the item
        /// positions used there are fixed indexes that the handler wiring depends on.
        /// </summary>
        internal static ContextMenuStrip rightClickMenu = new ContextMenuStrip();

        /// <summary>
        /// Set by tvw_job_AfterSelect to the output map of the selected tool. When the selected
        /// tool has no recorded outputs it keeps the previous tool's map.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> OutPutMa = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>
        /// Receives the ProjectID stored in the opened tool's ModuleParam just before
        /// TVW_DoubleClick shows that tool's form.
        /// </summary>
        public int Moudelid = 0;

        private bool Runing = false;

        /// <summary>
        /// Click count of the last mouse-down on the tree, stored by tvw_job_MouseDown. The
        /// BeforeExpand and BeforeCollapse handlers cancel when it is above 1, so a double-click
        /// that opens a tool does not also fold or unfold the node.
        /// </summary>
        public int m_MouseClicks = 0;

        /// <summary>
        /// Root of the logical nesting tree built by Convert2ModuleNameTreeNode; modules that are
        /// not inside any block are listed in its ChildList. NonSerialized, so it is not written
        /// with the job.
        /// </summary>
        [NonSerialized]
        private ModuleNameTreeNode m_BaseTreeNode = new ModuleNameTreeNode("");

        /// <summary>
        /// Maps each module name to its node in that nesting tree; LogicMethod uses it to reach a
        /// module's parent and sibling names. Names must be unique, because Add throws on a
        /// duplicate key.
        /// </summary>
        [NonSerialized]
        internal Dictionary<string, ModuleNameTreeNode> m_ModuleTreeNodeMap = new Dictionary<string, ModuleNameTreeNode>();

        /// <summary>
        /// Flat list of module names in execution order. It is the input Convert2ModuleNameTreeNode
        /// nests, and the sequence LogicMethod indexes into when it looks for the next module or a
        /// matching end marker.
        /// </summary>
        public List<string> m_ModulenameList = new List<string>();

        /// <summary>
        /// Name → parameters for every name in m_ModulenameList; Convert2ModuleNameTreeNode reads
        /// each entry and rewrites its pIndex, and a name missing here makes that method throw.
        /// </summary>
        public Dictionary<string, ModuleParam> m_ModuleMap = new Dictionary<string, ModuleParam>();

        /// <summary>
        /// Set to true by TVW_DoubleClick before a tool form is opened and back to false after the
        /// dialog closes.
        /// </summary>
        public static bool loadForm = true;

        /// <summary>
        /// When true, RunCurJob and RunJob run the job named by curEngine.Selectjobname instead of
        /// the job in the selected tab.
        /// </summary>
        public static bool h_kvisionrun = false;
        /// <summary>
        /// Toggle used by RunJob in that mode. Starting from false, the first call stops the job
        /// and sets it to true, the second starts a cycle and sets it back to false, and so on.
        /// </summary>
        public static bool h_krun = false;

        /// <summary>
        /// Every new instance starts its worker at once. m_ThreadStatus is still false, so
        /// RunCthead blocks on the event straight away and does no work until Start is called.
        /// Deserialized copies skip this constructor and need CreateThread called explicitly.
        /// </summary>
        public Cthread()
        {
            CreateThread();
        }

        /// <summary>
        /// Deep copy through an in-memory BinaryFormatter round trip. Every object reachable from
        /// the source must be serializable or Serialize throws. In the copy, NonSerialized fields
        /// hold defaults and no constructor has run, so the copy gets no worker thread.
        /// </summary>
        public static class ObjectCopier
        {
            /// <summary>
            /// Perform a deep Copy of the object.
            /// </summary>
            /// <typeparam name="Cthread">The type of object being copied.</typeparam>
            /// <param name="source">The object instance to copy.</param>
            /// <returns>The copied object.</returns>
            public static Cthread Clone<Cthread>(Cthread source)
            {
                // The method's type parameter is itself named Cthread, so inside the method
                // typeof(Cthread) means the type argument, not the enclosing class. A
                // non-serializable argument type is rejected before any work.
                if (!typeof(Cthread).IsSerializable)
                {
                    throw new ArgumentException("The type must be serializable.", "source");
                }
                // Don't serialize a null object, simply return the default for that object
                if ((object)source == null)
                {
                    // A null source gives default(T), which is null for the reference types passed
                    // here, instead of serializing nothing.
                    return default(Cthread);
                }
                IFormatter formatter = new BinaryFormatter();
               
                using (Stream stream = new MemoryStream())
                {
                    formatter.Serialize(stream, source);
                    // The stream position is at the end after writing; rewinding makes Deserialize
                    // read from the first byte.
                    stream.Seek(0, SeekOrigin.Begin);
                    return (Cthread)formatter.Deserialize(stream);
                }
            }
        }

        /// <summary>
        /// Same round-trip copy for a single tool. The type parameter named ToolBase shadows the
        /// class of that name inside the method. CopyTool uses it so the clipboard copy is
        /// independent of the tool still in the list.
        /// </summary>
        public static class ObjectCopierToolInfo
        {
            /// <summary>
            /// Perform a deep Copy of the object.
            /// </summary>
            /// <typeparam name="ToolBase">The type of object being copied.</typeparam>
            /// <param name="source">The object instance to copy.</param>
            /// <returns>The copied object.</returns>
            public static ToolBase Clone<ToolBase>(ToolBase source)
            {
                if (!typeof(ToolBase).IsSerializable)
                {
                    throw new ArgumentException("The type must be serializable.", "source");
                }
                // Don't serialize a null object, simply return the default for that object
                if ((object)source == null)
                {
                    return default(ToolBase);
                }
                IFormatter formatter = new BinaryFormatter();

                using (Stream stream = new MemoryStream())
                {
                    formatter.Serialize(stream, source);
                    stream.Seek(0, SeekOrigin.Begin);
                    return (ToolBase)formatter.Deserialize(stream);
                }
            }
        }

        /// <summary>
        /// 启用当前流程中的全部工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripItem_启用全部_Click(object sender, EventArgs e)
        {
            // Works on the job shown in the selected tab, not necessarily this instance. It sets
            // IsUse on every tool and paints every root node black, the colour
            // EnableOrDisenableTool gives enabled tools, so tree colour keeps matching IsUse.
            try
            {
                List<ToolBase> toolList = FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).L_toolList;
                for (int i = 0; i < toolList.Count; i++)
                {
                    toolList[i].ModuleParam.IsUse = true;
                }
                foreach (TreeNode node in GetJobTree(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).Nodes)
                {
                    node.ForeColor = Color.Black;
                }
                UI_Out.M_instance.OutputMsg("已启用当前流程中的所有工具", Color.Black);
                // Clearing the selection after the menu action keeps the node from ending up in
                // label-edit mode.
                this.GetJobTree().SelectedNode = null;
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 禁用当前流程中的全部工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripItem_忽略全部_Click(object sender, EventArgs e)
        {
            // Counterpart of the enable-all handler: clears IsUse on every tool of the selected
            // tab's job and paints all root nodes DarkGray, the colour used for disabled tools.
            try
            {
                List<ToolBase> toolList = FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).L_toolList;
                for (int i = 0; i < toolList.Count; i++)
                {
                    toolList[i].ModuleParam.IsUse = false;
                }
                foreach (TreeNode node in GetJobTree(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).Nodes)
                {
                    node.ForeColor = Color.DarkGray;
                }
                this.GetJobTree().SelectedNode = null;
                UI_Out.M_instance.OutputMsg("已禁用当前流程中的所有工具", Color.Black);
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// Acts on the job in the selected tab through DeleteJob, which asks for confirmation
        /// first.
        /// </summary>
        private void toolStripItem_删除流程_Click(object sender, EventArgs e)
        {
            DeleteJob();
        }

        private void toolStripItem_流程属性_Click(object sender, EventArgs e)
        {
            UI_Tool.M_instance.toolStripButton4_Click(null, null);
        }

        /// <summary>
        /// 粘贴工具到流程末尾
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasteToolAtLast(object sender, EventArgs e)
        {
            try
            {
                // Adds a tool whose name is taken from the copied tool's ModuleName, at index
                // Nodes.Count - 1 of this job's tree. With an empty clipboard toolInfoCopied is
                // null, and the resulting exception is only logged.
                UI_Tool.M_instance.AddTool(toolInfoCopied.ModuleParam.ModuleName.ToString(), null, GetJobTree(jobName).Nodes.Count - 1);
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 添加工具输出
        /// </summary>
        public void AddOutPutParam(string moduleName, string varName, string vartype, object obj)
        {
            // The per-tool map is created on the first output a tool reports.
            if (!m_OutPutMap.ContainsKey(moduleName))
            {
                m_OutPutMap[moduleName] = new Dictionary<string, Dictionary<string, object>>();
            }
            // Each call replaces the variable's whole type map, so a variable keeps only its
            // latest type. For example, ("T","x","Int",5) followed by ("T","x","Double",2.0)
            // leaves x → {Double: 2.0}. The readers below rely on this when they take the first
            // type key as the variable's type.
            m_OutPutMap[moduleName][varName] = new Dictionary<string, object>();
            Dictionary<string, object> typeMap = m_OutPutMap[moduleName][varName];
            typeMap[vartype] = obj;
        }

        /// <summary>
        /// 获取工具输出的类型及名称
        /// </summary>
        public void GetOutDataType(string linkTool, out List<string> sdatatype, out List<string> dataname)
        {
            // Output order is (types, names), matched by position. A null or empty tool name sets
            // both outputs to null, and a tool with no recorded outputs yields two empty lists.
            List<List<string>> typeLists = new List<List<string>>();
            List<string> typeList = new List<string>();
            List<string> nameList = new List<string>();
            if (string.IsNullOrEmpty(linkTool))
            {
                sdatatype = null;
                dataname = null;
            }
            else
            {
                string toolName = linkTool;
                if (m_OutPutMap.ContainsKey(toolName))
                {
                    nameList = m_OutPutMap[toolName].Keys.ToList();
                    for (int i = 0; i < nameList.Count; i++)
                    {
                        List<string> types = m_OutPutMap[toolName][nameList[i]].Keys.ToList();
                        typeLists.Add(types);
                    }
                    for (int i = 0; i < typeLists.Count; i++)
                    {
                        // Only the first type key of each variable is reported; a map created by
                        // AddOutPutParam always holds exactly one key, so index 0 exists.
                        string type = typeLists[i][0];
                        typeList.Add(type);
                    }
                }
                dataname = nameList;
                sdatatype = typeList;
            }
        }

        /// <summary>
        /// 获取工具输出的类型
        /// </summary>
        public List<string> GetOutDataName(string linkTool)
        {
            // Builds the list the same way as GetOutDataType but returns only the type list.
            // Returns null for a null or empty name and an empty list for an unknown tool.
            List<List<string>> typeLists = new List<List<string>>();
            List<string> typeList = new List<string>();
            List<string> nameList = new List<string>();
            if (string.IsNullOrEmpty(linkTool))
            {
                return null;
            }
            string toolName = linkTool;
            if (m_OutPutMap.ContainsKey(toolName))
            {
                nameList = m_OutPutMap[toolName].Keys.ToList();
                for (int i = 0; i < nameList.Count; i++)
                {
                    List<string> types = m_OutPutMap[toolName][nameList[i]].Keys.ToList();
                    typeLists.Add(types);
                }
                for (int i = 0; i < typeLists.Count; i++)
                {
                    string type = typeLists[i][0];
                    typeList.Add(type);
                }
            }
            return typeList;
        }

        /// <summary>
        /// 根据链接名获取输出值
        /// </summary>
        public object GeOutPutParamByName(string linkName, DataType datatype)
        {
            // A null or empty link name gives null without any lookup.
            if (string.IsNullOrEmpty(linkName))
            {
                return null;
            }
            // Link names have the form "tool.variable". Any other number of dots, including none
            // or a variable name that itself contains a dot, yields null.
            string[] parts = linkName.Split('.');
            if (parts.Length == 2)
            {
                string toolName = parts[0];
                string varName = parts[1];
                // A link under "全局变量" returns the variable text itself, not a stored value.
                if (toolName == "全局变量") return varName;
                if (m_OutPutMap.ContainsKey(toolName))
                {
                    Dictionary<string, Dictionary<string, object>> varMap = m_OutPutMap[toolName];
                    // Array elements use the form name[index] in a variable name containing "数组".
                    // For example, "值数组[2]" gives arrayName "值数组" and indexText "2". Without both
                    // brackets IndexOf returns -1 and Substring throws
                    // ArgumentOutOfRangeException, which is not caught here.
                    if (varName.Contains("数组"))
                    {
                        int start = varName.IndexOf("[");
                        int end = varName.IndexOf("]");
                        string indexText = varName.Substring(start + 1, end - start - 1);
                        string arrayName = varName.Substring(0, start);
                        if (varMap.ContainsKey(arrayName))
                        {
                            // Whole arrays are stored under the type key plus "数组", for example
                            // "Int数组" for DataType.Int. A missing key throws KeyNotFoundException,
                            // and an index beyond the array throws IndexOutOfRangeException.
                            object array = varMap[arrayName][datatype.ToString() + "数组"];
                            // Types other than the four listed fall out of the switch into the
                            // plain lookup below, using the full name with its brackets.
                            switch (datatype)
                            {
                                case DataType.Int:
                                    return ((int[])array)[Convert.ToInt32(indexText)];
                                case DataType.Double:
                                    return ((double[])array)[Convert.ToInt32(indexText)];
                                case DataType.String:
                                    return ((string[])array)[Convert.ToInt32(indexText)];
                                case DataType.Bool:
                                    return ((bool[])array)[Convert.ToInt32(indexText)];
                            }
                        }
                    }
                    if (varMap.ContainsKey(varName))
                    {
                        // Plain values are stored under datatype.ToString(); if the variable
                        // exists but not under that type the indexer throws.
                        return varMap[varName][datatype.ToString()];
                    }
                }
            }
            // An unknown tool, a variable not in the map or a malformed link all return null
            // without a message.
            return null;
        }

        /// <summary>
        /// 根据链接名及类型名获取输出值
        /// </summary>
        public object GeOutPutParamByNamestring(string linkName, string datatype)
        {
            // String-typed variant: datatype is used verbatim as the inner key, so an element is
            // only indexed when the type is passed as "Int数组", "Double数组", "String数组" or "Bool数组".
            if (string.IsNullOrEmpty(linkName))
            {
                return null;
            }
            string[] parts = linkName.Split('.');
            if (parts.Length == 2)
            {
                string toolName = parts[0];
                string varName = parts[1];
                if (toolName == "全局变量") return varName;
                if (m_OutPutMap.ContainsKey(toolName))
                {
                    Dictionary<string, Dictionary<string, object>> varMap = m_OutPutMap[toolName];
                    if (varName.Contains("数组"))
                    {
                        int start = varName.IndexOf("[");
                        int end = varName.IndexOf("]");
                        string indexText = varName.Substring(start + 1, end - start - 1);
                        string arrayName = varName.Substring(0, start);
                        if (varMap.ContainsKey(arrayName))
                        {
                            object array = varMap[arrayName][datatype];
                            switch (datatype)
                            {
                                case "Int数组":
                                    return ((int[])array)[Convert.ToInt32(indexText)];
                                case "Double数组":
                                    return ((double[])array)[Convert.ToInt32(indexText)];
                                case "String数组":
                                    return ((string[])array)[Convert.ToInt32(indexText)];
                                case "Bool数组":
                                    return ((bool[])array)[Convert.ToInt32(indexText)];
                            }
                        }
                    }
                    if (varMap.ContainsKey(varName))
                    {
                        return varMap[varName][datatype];
                    }
                }
            }
            // Only not-found paths reach this message. An empty link returns earlier without one,
            // and so do the "全局变量" case and every successful hit.
            UI_Out.M_instance.OutputMsg("未能找到该输出", Color.Red);
            return null;
        }

        /// <summary>
        /// 根据工具名、类型、变量名获取输出值
        /// </summary>
        public object GeOutPutdataByName(string toolname, string tooltype, string varName)
        {
            // Direct three-key lookup with no link parsing. A missing tool or variable returns
            // null through the ContainsKey checks, and a missing type returns null through the
            // caught exception.
            if (string.IsNullOrEmpty(toolname))
            {
                return null;
            }
            if (m_OutPutMap.ContainsKey(toolname))
            {
                Dictionary<string, Dictionary<string, object>> varMap = m_OutPutMap[toolname];
                if (varMap.ContainsKey(varName))
                {
                    try
                    {
                        return varMap[varName][tooltype];
                    }
                    catch
                    {
                        return null;
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 根据工具名、类型、变量名获取列表输出值
        /// </summary>
        public object GeOutPutlistdataByName(string toolname, string tooltype, string varName)
        {
            // Same three-key lookup as GeOutPutdataByName; whatever object is stored under the
            // type key is returned as is.
            if (string.IsNullOrEmpty(toolname))
            {
                return null;
            }
            if (m_OutPutMap.ContainsKey(toolname))
            {
                Dictionary<string, Dictionary<string, object>> varMap = m_OutPutMap[toolname];
                if (varMap.ContainsKey(varName))
                {
                    try
                    {
                        return varMap[varName][tooltype];
                    }
                    catch
                    {
                        return null;
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// 复制流程
        /// </summary>
        public static void CloneJob()
        {
            // Keeps prompting until the name is usable. Blank input ends without cloning, and a
            // name already used by a job in the current engine asks again. Unlike CreateJob, a
            // backslash in the name is not rejected here.
            try
            {
                string jobName;
                while (true)
                {
                    UI_IntputMessage.Instance.lbl_title.Text = "请输入新流程名";
                    UI_IntputMessage.Instance.btn_confirm.Text = "确定";
                    UI_IntputMessage.Instance.passwordChar = false;
                    UI_IntputMessage.Instance.txt_input.TextStr = string.Empty;
                    UI_IntputMessage.Instance.ShowDialog();
                    jobName = UI_IntputMessage.input;
                    if (jobName != string.Empty)
                    {
                        //判断输入的流程名是否已存在
                        if (CheckJobExist(jobName))
                        {
                            UI_MessageBox.Instance.MessageBoxShow("\r\n已存在此名称的流程，流程名不可重复，请重新输入", TipType.Tip);
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                UI_Out.M_instance.OutputMsg("克隆了新流程，流程名为：" + jobName, Color.Black);
                // The source is the job in the selected tab. The clone is a full serialized copy,
                // including its tools and recorded outputs.
                string selectjobname = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;
                //克隆流程并将新流程放置到相机Thread中
                Cthread clonejob = ObjectCopier.Clone(Cthread.FindJobByName(selectjobname));
                //新建Job的id要判断合法性
                bool isGood = false;
                // Smallest unused ID: after each collision the scan restarts from the first job,
                // so list order does not matter. With IDs {1,0,3}: 0 collides → 1, rescan collides
                // → 2, rescan finds nothing → 2.
                int id = 0;
                while (true)
                {
                    isGood = true;
                    foreach(var j in Project.Instance.curEngine.L_jobList)
                    {
                        if(j.ProjectInfo.ProjectID == id)
                        {
                            id++;
                            isGood = false;
                            break;
                        }
                    }
                    if (isGood)
                    {
                        break;
                    }
                }
                clonejob.ProjectInfo.ProjectID = id;
                clonejob.jobName = jobName;
                clonejob.ProjectInfo.ProjectName = jobName;
                // Every cloned tool is pointed at the new job name and ID so it no longer refers
                // to the source job.
                for (var j=0; j < clonejob.L_toolList.Count; j++)
                {
                    clonejob.L_toolList[j].jobName = jobName;
                    clonejob.L_toolList[j].ModuleParam.ProjectID = id;
                }
                Project.Instance.curEngine.L_jobList.Add(clonejob);
                // LoadJob builds the tab and tree for the clone but starts no thread. The clone
                // came from deserialization, where the constructor did not run, so CreateThread
                // gives it its worker.
                LoadJob(clonejob);
                clonejob.CreateThread();
                UI_Out.M_instance.OutputMsg("流程克隆成功", Color.Black);
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 新建流程
        /// </summary>
        public static void CreateJob()
        {
            try
            {
                // Saves the project parameters before anything changes.
                Project.SaveParam();
                // A job must belong to a scheme; with none in the project the user is sent to
                // create one and no job is made.
                if (Project.Instance.L_engineList.Count == 0)
                {
                    UI_MessageBox.Instance.MessageBoxShow("\r\n当前项目未创建任何方案，请先创建方案", TipType.Tip);
                    Solution.CreateScheme();
                    return;
                }
                string jobName;
                while (true)
                {
                    UI_IntputMessage.Instance.lbl_title.Text = "请输入新流程名";
                    UI_IntputMessage.Instance.btn_confirm.Text = "确定";
                    UI_IntputMessage.Instance.txt_input.DefaultText = "请输入新流程名";
                    UI_IntputMessage.Instance.txt_input.TextStr = string.Empty;
                    UI_IntputMessage.Instance.ShowDialog();
                    jobName = UI_IntputMessage.input;
                    // Blank input cancels. A duplicate name, or one containing a backslash, asks
                    // again, so the loop only ends on a name that passes both checks.
                    if (jobName == string.Empty)
                    {
                        return;
                    }
                    
                    //判断输入的流程名是否已存在
                    if (CheckJobExist(jobName))
                    {
                        UI_MessageBox.Instance.MessageBoxShow("\r\n已存在此名称的流程，流程名不可重复，请重新输入", TipType.Tip);
                        continue;
                    }
                    if (jobName.Contains("\\"))
                    {
                        UI_MessageBox.Instance.MessageBoxShow("\r\n流程名中不能含有 \\ 等特殊字符 ，请重新输入", TipType.Tip);
                        continue;
                    }
                    
                    break;
                }
                UI_Out.M_instance.OutputMsg(string.Format("创建了新流程，流程名为：{0}", jobName), Color.Black);
                // The constructor already starts this job's idle worker thread.
                Cthread job = new Cthread();
                job.jobName = jobName;
                //新建Job的id要判断合法性
                bool isGood = false;
                // Same smallest-unused-ID search as in CloneJob.
                int id = 0;
                while (true)
                {
                    isGood = true;
                    foreach (var j in Project.Instance.curEngine.L_jobList)
                    {
                        if (j.ProjectInfo.ProjectID == id)
                        {
                            id++;
                            isGood = false;
                            break;
                        }
                    }
                    if (isGood)
                    {
                        break;
                    }
                }
                job.ProjectInfo.ProjectID = id;
                job.ProjectInfo.ProjectName = jobName;         
                // The job is registered in the engine before its tab exists, and Mainshow then
                // lets other views refresh.
                Project.Instance.curEngine.L_jobList.Add(job);
                //相机窗口的下拉框也要更新
                Mainshow?.Invoke();

                // 添加树型控件
                TreeView tvw_job = new TreeView();
                // The handlers are bound to the new job, so tree events act on its tool list.
                // Unlike InportJob and the LoadJob overloads, MouseDown (both handlers),
                // BeforeExpand and BeforeCollapse are not wired here.
                tvw_job.Scrollable = true;
                tvw_job.ItemHeight = 26;
                tvw_job.ShowLines = false;
                tvw_job.AllowDrop = true;
                tvw_job.ImageList = UI_Tool.m_ImageList;
                tvw_job.AfterSelect += new TreeViewEventHandler(job.tvw_job_AfterSelect);
                tvw_job.AfterLabelEdit += new NodeLabelEditEventHandler(job.EditNodeText);
                tvw_job.MouseClick += new MouseEventHandler(job.TVW_MouseClick);
                tvw_job.MouseDoubleClick += new MouseEventHandler(job.TVW_DoubleClick);
                tvw_job.ItemDrag += new ItemDragEventHandler(job.tvw_job_ItemDrag);
                tvw_job.DragEnter += new DragEventHandler(job.tvw_job_DragEnter);
                tvw_job.DragDrop += new DragEventHandler(job.tvw_job_DragDrop);
                tvw_job.Dock = DockStyle.Fill;
                tvw_job.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                tvw_job.BackColor = Color.FromArgb(242, 242, 242);

                // The tab text equals the job name. GetJobTree finds a tree by this text and
                // expects it to be the tab's first control, so tab text and jobName must stay
                // equal.
                UI_Job.M_instance.tbc_jobs.TabPages.Add(jobName);
                UI_Job.M_instance.tbc_jobs.TabPages[UI_Job.M_instance.tbc_jobs.TabPages.Count - 1].Controls.Add(tvw_job);
                // Selecting the new tab makes the handlers that resolve the job from
                // SelectedTab.Text act on it.
                UI_Job.M_instance.tbc_jobs.SelectedIndex = UI_Job.M_instance.tbc_jobs.TabCount - 1;

                Application.DoEvents();//程序基本信息显示会有bug
                // Every new job starts with one "采集图像" tool, requested with index -1.
                UI_Tool.M_instance.AddTool("采集图像", null, -1); //新创建job默认给一个采集图像
                // Nodes[0] assumes AddTool added a node; if the tree is still empty the exception
                // is caught and logged.
                tvw_job.SelectedNode = tvw_job.Nodes[0];
                tvw_job.ExpandAll();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 删除流程
        /// </summary>
        public static void DeleteJob()
        {
            try
            {
                // Saves the project parameters before the deletion.
                Project.SaveParam();

                // With no tabs there is nothing to delete.
                if (UI_Job.M_instance.tbc_jobs.TabPages.Count < 1) return;
                UI_ConfirmBox.Instance.lbl_info.Text = string.Format("确定要删除流程 [{0}] 吗？", UI_Job.M_instance.tbc_jobs.SelectedTab.Text);
                UI_ConfirmBox.Instance.ShowDialog();
                if (UI_ConfirmBox.Instance.Result == ConfirmBoxResult.Yes)
                {
                    string jobName = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;
                    // The job leaves the engine list first; its tab is then found by matching the
                    // same name.
                    RemoveJobByName(jobName);

                    for (int i = 0; i < UI_Job.M_instance.tbc_jobs.TabPages.Count; i++)
                    {
                        if (UI_Job.M_instance.tbc_jobs.TabPages[i].Text == jobName)
                        {
                            UI_Job.M_instance.tbc_jobs.TabPages.Remove(UI_Job.M_instance.tbc_jobs.TabPages[i]);
                            // Picks the tab that takes the removed one's place. With 3 tabs,
                            // deleting index 2 leaves a count of 2, so index 1 is selected;
                            // deleting index 0 selects the new index 0. Deleting the only tab sets
                            // the index to -1, leaving no selection.
                            if (i == UI_Job.M_instance.tbc_jobs.TabPages.Count)
                                UI_Job.M_instance.tbc_jobs.SelectedIndex = i - 1;
                            else
                                UI_Job.M_instance.tbc_jobs.SelectedIndex = i;
                            break;
                        }
                    }
                    //刷新相机窗口的下拉框
                    Mainshow?.Invoke();

                    UI_Out.M_instance.OutputMsg(string.Format("流程 [{0}] 删除成功", jobName), Color.Black);
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        public static void RemoveJobByName(string jobName)
        {
            try
            {
                // Removes every job with this name from the current engine, together with its
                // dequeue caches.
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    if (Project.Instance.curEngine.L_jobList[i].jobName == jobName)
                    {
                        //清空出队的缓存队列
                        for (var k = 0; k< Project.Instance.curEngine.L_jobList[i].L_toolList.Count; k++)
                        {
                            if(Project.Instance.curEngine.L_jobList[i].L_toolList[k].ModuleParam.ModuleName.Contains("数据出队"))
                            {
                                // Queue entries are keyed "job.module"; for example, job "J1" with
                                // tool "数据出队1" uses "J1.数据出队1". Any tool whose name contains
                                // "数据出队" has its entry dropped.
                                Project.Instance.s_QueueDic.Remove(jobName + "." + Project.Instance.curEngine.L_jobList[i].L_toolList[k].ModuleParam.ModuleName);
                            }
                        }

                        Project.Instance.curEngine.L_jobList.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 根据ID删除job
        /// </summary>
        /// <param name="jobID"></param>
        public static void RemoveJobByID(int jobID)
        {
            try
            {
                // Same removal keyed on ProjectID; the queue keys are built from the matched job's
                // own name.
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    if (Project.Instance.curEngine.L_jobList[i].ProjectInfo.ProjectID == jobID)
                    {
                        //清空 出队用的的缓存队列
                        for (var k = 0; k < Project.Instance.curEngine.L_jobList[i].L_toolList.Count; k++)
                        {
                            if (Project.Instance.curEngine.L_jobList[i].L_toolList[k].ModuleParam.ModuleName.Contains("数据出队"))
                            {
                                Project.Instance.s_QueueDic.Remove(Project.Instance.curEngine.L_jobList[i].jobName + "." + Project.Instance.curEngine.L_jobList[i].L_toolList[k].ModuleParam.ModuleName);
                            }
                        }
                        Project.Instance.curEngine.L_jobList.RemoveAt(i);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        internal void tvw_job_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Records the selected text; EditNodeText treats it as the name before a rename, and
            // GiveupRename restores it when an edit is cancelled.
            nodeTextBeforeEdit = GetJobTree(jobName).SelectedNode.Text;
            GetJobTree(jobName).Update();
            // The tool whose ModuleName equals the node text gets IsShow true and supplies
            // Nodetype, and every other tool gets IsShow false. A node matching no tool, such as
            // an end marker, leaves all tools with IsShow false.
            for (int i = 0; i < L_toolList.Count; i++)
            {
                if (L_toolList[i].ModuleParam.ModuleName == nodeTextBeforeEdit)
                {
                    Nodetype = L_toolList[i].ModuleParam.tooltype;
                    L_toolList[i].ModuleParam.IsShow = true;
                    //显示当前该工具 输出
                    if (m_OutPutMap.ContainsKey(nodeTextBeforeEdit))
                    {
                        OutPutMa = m_OutPutMap[nodeTextBeforeEdit];
                    }
                }
                else
                {
                    L_toolList[i].ModuleParam.IsShow = false;
                }
            }
        }

        /// <summary>
        /// 获取流程树控件
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public static TreeView GetJobTree(string jobName)
        {
            // Linear search of the tabs by text, casting the tab's first control to a tree. An
            // unknown name, or an error, returns a new detached TreeView instead of null. Callers
            // therefore never see null, but changes made to that tree appear nowhere.
            try
            {
                for (int i = 0; i < UI_Job.M_instance.tbc_jobs.TabCount; i++)
                {
                    if (UI_Job.M_instance.tbc_jobs.TabPages[i].Text == jobName)
                    {
                        return (System.Windows.Forms.TreeView)UI_Job.M_instance.tbc_jobs.TabPages[i].Controls[0];
                    }
                }
                return new TreeView();
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return new TreeView();
            }
        }

        /// <summary>
        /// 检查流程是否已经存在
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        internal static bool CheckJobExist(string jobName)
        {
            // An error counts as "exists", so the create and clone prompts ask again instead of
            // accepting a name that was never checked.
            try
            {
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    if (Project.Instance.curEngine.L_jobList[i].jobName == jobName)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return true;
            }
        }


        /// <summary>
        /// 开始拖动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void tvw_job_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // Dragging is refused while the job in the selected tab runs in cycle mode.
                if (FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).RunMode == RunMode.RunCycle)
                {
                    UI_Out.M_instance.OutputMsg("程序在运行，不能操作", Color.Red);
                    return;
                }
                //重新选择TreeView 中的节点时，先将还存在的 原先的node 清空
                UI_Tool.m_DragNode = null;
                // A drag only starts when a node is selected. Child nodes (level 1) drag with any
                // button, while other nodes need the left button.
                if (((TreeView)sender).SelectedNode != null)
                {
                    if (((TreeView)sender).SelectedNode.Level == 1)
                    {
                        // The dragged node travels as drag data with the Move effect;
                        // tvw_job_DragDrop reads it back under the "System.Windows.Forms.TreeNode"
                        // format.
                        GetJobTree(jobName).DoDragDrop(e.Item, DragDropEffects.Move);
                    }
                    else if (e.Button == MouseButtons.Left)
                    {
                        GetJobTree(jobName).DoDragDrop(e.Item, DragDropEffects.Move);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 拖拽中的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void tvw_job_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Refused while the selected tab's job cycles; otherwise only TreeNode payloads
                // get the Move effect, and any other data shows the no-drop cursor.
                if (FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).RunMode == RunMode.RunCycle)
                {
                    UI_Out.M_instance.OutputMsg("程序在运行，不能操作", Color.Red);
                    return;
                }
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 完成拖拽中的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void tvw_job_DragDrop(object sender, DragEventArgs e)
        {
            // Handles two kinds of drop: a tool dragged in from UI_Tool's palette, tracked by
            // UI_Tool.m_DragNode, inserts a new tool; a node dragged within this tree moves it.
            try
            {
                //判断是否做了插入工具操作------若是，则正常插入，并直接return ------否则 执行下面的流程控制树上的节点拖动
                if (UI_Tool.m_DragNode != null)
                {
                    if (sender != null && sender is TreeView)
                    {
                        TreeView tv = sender as TreeView;
                        // The tree's Tag holds a MoveTreeView value telling where the drag is
                        // going. When it equals UI_Tool.m_MoveTo the palette drag state is cleared
                        // and no tool is added. Execution then continues into the node-move code
                        // below.
                        MoveTreeView treeType = (MoveTreeView)Convert.ToInt32(tv.Tag);//判断拖动起源位置
                        if (treeType == UI_Tool.m_MoveTo)
                        {
                            UI_Tool.m_DragNode = null;
                            UI_Tool.m_NodeSource = null;
                        }
                        else
                        {
                            Point p = tv.PointToClient(new Point(e.X, e.Y));
                            TreeNode tn = tv.GetNodeAt(p);

                            // Chooses the insert index. A drop below the top edge of the last node
                            // appends at L_toolList.Count; a drop on a root node inserts before it
                            // at its index; a drop on a child inserts just after its parent. With
                            // roots A,B,C, a drop on B passes index 1.
                            if (((TreeView)sender).Nodes.Count > 0)
                            {
                                //当鼠标放在当前treeview的底部时
                                if (p.Y > ((TreeView)sender).Nodes[((TreeView)sender).Nodes.Count - 1].Bounds.Y)
                                    UI_Tool.M_instance.AddTool(UI_Tool.m_DragNode.Text, null, L_toolList.Count);
                                //当选中的工具为一级节点--则直接
                                else if (tn.Level == 0)
                                    UI_Tool.M_instance.AddTool(UI_Tool.m_DragNode.Text, null, tn.Index);
                                //为二级节点，则插入到其父节点后----------
                                else
                                    UI_Tool.M_instance.AddTool(UI_Tool.m_DragNode.Text, null, tn.Parent.Index + 1);
                            }
                            else
                            {
                                // An empty tree always appends.
                                UI_Tool.M_instance.AddTool(UI_Tool.m_DragNode.Text, null, L_toolList.Count);
                            }
                            // A palette insert is complete here and must not fall through into the
                            // node-move code.
                            return;
                        }
                    }
                }

                TreeNode moveNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                Point pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                TreeNode destinationNode = GetJobTree(jobName).GetNodeAt(pt);
                // Dropping a node onto itself changes nothing.
                if (moveNode == destinationNode) return;

                if (destinationNode == null)
                {
                    #region --------------当放在流程树底部时----------------------
                    // A drop on empty space moves a root node to the end of both the tree and
                    // L_toolList; a child node stays where it is but is still selected.
                    if (moveNode.Level == 0)
                    {
                        moveNode.Remove();
                        GetJobTree(jobName).Nodes.Add(moveNode);

                        for (int i = 0; i < L_toolList.Count; i++)
                        {
                            //寻找该树状节点对应的工具类
                            if (L_toolList[i].ModuleParam.ModuleName == moveNode.Text)
                            {
                                ToolBase moduleObjBase = L_toolList[i];
                                L_toolList.RemoveAt(i);
                                L_toolList.Insert(L_toolList.Count, moduleObjBase);
                                break;
                            }
                        }
                    }
                    GetJobTree(jobName).SelectedNode = moveNode;
                    GetToolNodeByNodeText(moveNode.Text).Expand();
                    #endregion
                    return;
                }

                //选中节点和当前你鼠标所拖动到的节点在同一父节点中位置发生交换
                if (moveNode.Level == 1 && destinationNode.Level == 1 && moveNode.Parent == destinationNode.Parent)
                {
                    // Siblings under the same parent swap places in the tree only; L_toolList is
                    // not changed for child-node moves.
                    moveNode.Remove();
                    destinationNode.Parent.Nodes.Insert(destinationNode.Index, moveNode);
                    return;
                }


                //如果级别不同，最大的区别是一个在根节点（模块级），一个在二级目录（参数级）
                //选中的节点在根目录，想要插入到相应的二级目录下
                if (moveNode.Level == 0)
                {
                    #region -------------------根节点-----------------
                    //如果终点节点在根节点
                    if (destinationNode.Level == 0)
                    {
                        // A "循环结束" node dropped on another root node is ignored.
                        if (!moveNode.Text.Contains("循环结束"))
                        {
                            if (moveNode.Text.StartsWith("循环工具"))
                            {
                                // "循环工具" is four characters, so Substring(4) is the suffix. For
                                // example, "循环工具2" gives "2" and its paired end node "循环结束2". Both
                                // nodes are taken out of the tree so the pair moves together.
                                string index = moveNode.Text.Substring(4);
                                string endModuleName = "循环结束" + index;
                                moveNode.Remove();
                                GetJobTree(jobName).Nodes.RemoveByKey(endModuleName);
                                GetJobTree(jobName).Nodes.Insert(destinationNode.Index, moveNode);

                                var loop2index = L_toolList.FindIndex(c => c.ModuleParam.ModuleName == moveNode.Text);
                                var end2index = L_toolList.FindIndex(c => c.ModuleParam.ModuleName == endModuleName);

                                // The end node goes back at loop2index - end2index +
                                // destinationNode.Index - 1. The two indexes are the pair's
                                // positions in L_toolList, read before the list is reordered
                                // below.
                                GetJobTree(jobName).Nodes.Insert(loop2index - end2index + destinationNode.Index - 1, endModuleName);
                                for (int i = 0; i < L_toolList.Count; i++)
                                {
                                    if (L_toolList[i].ModuleParam.ModuleName == moveNode.Text)
                                    {
                                        ToolBase moduleObjBase = L_toolList[i];
                                        L_toolList.RemoveAt(i);
                                        L_toolList.Insert(destinationNode.Index - 1, moduleObjBase);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // An ordinary root node moves in the tree first; the list is then
                                // reordered to match.
                                moveNode.Remove();
                                GetJobTree(jobName).Nodes.Insert(destinationNode.Index, moveNode);
                                for (int i = 0; i < L_toolList.Count; i++)
                                {
                                    //寻找该树状节点对应的工具类
                                    if (L_toolList[i].ModuleParam.ModuleName == moveNode.Text)
                                    {
                                        ToolBase moduleObjBase = L_toolList[i];
                                        L_toolList.RemoveAt(i);
                                        // destinationNode.Index is read after the tree insert,
                                        // when the destination has shifted one place down, so
                                        // subtracting 1 gives the tool the same position as its
                                        // node. Roots A,B,C,D with D dropped on B become A,D,B,C
                                        // in both; A dropped on C gives B,A,C,D in both.
                                        L_toolList.Insert(destinationNode.Index - 1, moduleObjBase);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    //如果终点节点在二级节点
                    else
                    {
                        // A root node dropped on a child goes right after that child's parent, and
                        // the same parent index is used for the list so the orders stay aligned.
                        moveNode.Remove();
                        GetJobTree(jobName).Nodes.Insert(destinationNode.Parent.Index + 1, moveNode);
                        for (int i = 0; i < L_toolList.Count; i++)
                        {
                            //寻找该树状节点对应的工具类
                            if (L_toolList[i].ModuleParam.ModuleName == moveNode.Text)
                            {
                                ToolBase moduleObjBase = L_toolList[i];
                                L_toolList.RemoveAt(i);
                                L_toolList.Insert(destinationNode.Parent.Index + 1, moduleObjBase);
                                break;
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region --------------参数级 （由于是在参数级，因此一定是同一模块，进行操作不会出问题）--------------
                    if (moveNode.Level == 0)
                        moveNode.Remove();
                    #endregion
                }
                // Selects the moved node and expands the destination node.
                GetJobTree(jobName).SelectedNode = moveNode;
                destinationNode.Expand();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
        /// <summary>
        ///  根据工具名字获取其对应模块树节点
        /// </summary>
        /// <param name="nodeText"></param>
        /// <returns></returns>
        internal TreeNode GetToolNodeByNodeText(string nodeText)
        {
            // A root node matches on its full text. A child matches on the text after its first
            // three characters: "ABC名称" matches "名称". A child text shorter than three characters
            // throws, and the catch returns null.
            try
            {
                foreach (TreeNode tn in GetJobTree(jobName).Nodes)
                {
                    if (tn.Text != nodeText)
                    {
                        foreach (TreeNode itn in tn.Nodes)
                        {
                            if (itn.Text.Substring(3) == nodeText)
                            {
                                return itn;
                            }
                        }
                    }
                    else
                    {
                        return tn;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }

        /// <summary>
        /// 根据流程名获取流程信息
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public static Cthread FindJobByName(string jobName)
        {
            try
            {
                // Searches only the current engine's jobs. A miss shows a message box and returns
                // null, so callers that dereference the result fall into their own catch blocks.
                string engineName = Project.Instance.curEngine.schemeName;
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    if (Project.Instance.curEngine.L_jobList[i].jobName == jobName)
                        return Project.Instance.curEngine.L_jobList[i];
                }
                UI_MessageBox.Instance.MessageBoxShow("未找到名为" + jobName + "的流程（错误代码：00001）", TipType.Tip);
                return null;

            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }
        /// <summary>
        /// 根据ID找到流程
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static Cthread FindJobByID(int jobID)
        {
            try
            {
                // Same search keyed on ProjectID, with the same message box and null on a miss.
                for (int i = 0; i < Project.Instance.curEngine.L_jobList.Count; i++)
                {
                    if (Project.Instance.curEngine.L_jobList[i].ProjectInfo.ProjectID == jobID)
                        return Project.Instance.curEngine.L_jobList[i];
                }
                UI_MessageBox.Instance.MessageBoxShow("未找到ID为" + jobID.ToString() + "的流程（错误代码：00001）", TipType.Tip);
                return null;

            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }

        /// <summary>
        /// 获取下一个可用节点全名（工具，带后缀）
        /// </summary>
        /// <param name="toolType"></param>
        /// <returns></returns>
        internal string GetNewToolName(string toolType)
        {
            try
            {
                // Returns the bare name when no root node uses it, otherwise the first free suffix
                // from _1 to _100. With "Tool" and "Tool_1" present, "Tool_2" is returned.
                // "TooMuch" after 100 suffixes and "Error" on an exception are the return values
                // callers must treat as failure.
                if (!CheckTreeViewContainsKey(toolType))
                {
                    return toolType;
                }
                for (int i = 1; i < 101; i++)
                {
                    if (!CheckTreeViewContainsKey(toolType + "_" + i.ToString()))
                    {
                        return  toolType + "_" + i.ToString();
                    }
                }
                UI_MessageBox.Instance.MessageBoxShow("\r\n此工具已添加个数已达到数量上限，无法继续添加", TipType.Error);
                return "TooMuch";
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return "Error";
            }
        }

        /// <summary>
        /// 判断树状控件是否已经包含该节点
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool CheckTreeViewContainsKey(string key)
        {
            try
            {
                // Only root-node texts are compared; child node names are not checked.
                foreach (TreeNode node in GetJobTree(jobName).Nodes)
                {
                    if (node.Text == key) return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return false;
            }
        }

        /// <summary>
        /// 根据流程名获取流程树控件
        /// </summary>
        /// <returns></returns>
        internal TreeView GetJobTree()
        {
            // Instance form of GetJobTree for this job's own name; like the static one it returns
            // a detached TreeView instead of null.
            try
            {
                for (int i = 0; i < UI_Job.M_instance.tbc_jobs.TabCount; i++)
                {
                    if (UI_Job.M_instance.tbc_jobs.TabPages[i].Text == jobName)
                    {
                        return (System.Windows.Forms.TreeView)UI_Job.M_instance.tbc_jobs.TabPages[i].Controls[0];
                    }
                }
                return new TreeView();
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return new TreeView();
            }
        }

        // 序列化工具
        public void Serialtoollist(string toolName)
        {
            //加载的时候不调起
            if (Project.loadProject) return;
            // Does nothing while Project.loadProject is set. For each tool with the given name,
            // the plugin's ModuleSunFormType is created by reflection from the plugin's assembly
            // and shown modally for that tool. A PluginName missing from s_PluginDic throws, and
            // the exception is logged.
            try
            {
                for (int i = 0; i < L_toolList.Count; i++)
                {
                    if (L_toolList[i].ModuleParam.ModuleName == toolName)
                    {
                        PluginsInfo pluginmsg = PluginSerice.s_PluginDic[L_toolList[i].ModuleParam.PluginName];
                        UI_Single tmpFormShow = (UI_Single)pluginmsg.ModuleObjType.Assembly.CreateInstance(pluginmsg.ModuleSunFormType.FullName);
                        tmpFormShow.ModuleObjBase = L_toolList[i];
                        tmpFormShow.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        internal void TVW_DoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Any job of the current engine running in cycle mode blocks opening tool forms,
                // not only this job.
                foreach (var i in Project.Instance.curEngine.L_jobList)
                {
                    if (i.RunMode == RunMode.RunCycle)
                    {
                        UI_Out.M_instance.OutputMsg("程序在运行，不能操作", Color.Red);
                        return;
                    }
                }
                TreeViewHitTestInfo info = GetJobTree().HitTest(e.X, e.Y);
                // Only a double-click on a node's label opens a form; clicks on the indent, icon
                // or empty space are ignored.
                if (info.Node != null && info.Location == TreeViewHitTestLocations.Label)
                {
                    //不用异常，会导致窗体打开时间过长（1s）
                    loadForm = true;
                    TreeNode node = GetJobTree().SelectedNode;
                    if (node == null)
                    {
                        return;
                    }

                    string toolName = node.Text;
                    //条件分支工具存在的原因是，不能有重名，而条件触发时，可以随便给名字。
                    if (node.Text.Contains("如果"))
                    {
                        // Any name containing "如果" maps to a "条件分支" tool with the text after its
                        // first two characters as suffix. For example, "如果3" gives "条件分支3" and
                        // "如果" gives "条件分支". Because the test is Contains, "否则如果1" gives
                        // "条件分支如果1".
                        if (node.Text.Length > 2)
                        {
                            string index = node.Text.Substring(2);
                            toolName = "条件分支" + index;
                        }
                        else
                        {
                            toolName = "条件分支";
                        }
                    }
                    for (int i = 0; i < L_toolList.Count; i++)
                    {
                        if (L_toolList[i].ModuleParam.ModuleName == toolName)
                        {
                            // Names containing "文件夹" open no form.
                            if (!toolName.Contains("文件夹"))
                            {
                                PluginsInfo pluginmsg = PluginSerice.s_PluginDic[L_toolList[i].ModuleParam.PluginName];
                                // The form class comes from the plugin's ModuleFormType, created
                                // by reflection in the plugin's assembly and cast to UI_Base.
                                UI_Base tmpFormShow = (UI_Base)pluginmsg.ModuleObjType.Assembly.CreateInstance(pluginmsg.ModuleFormType.FullName);
                                tmpFormShow.ModuleObjBase = L_toolList[i];
                                Moudelid = L_toolList[i].ModuleParam.ProjectID;
                                tmpFormShow.ShowDialog();
                            }
                        }
                    }
                    loadForm = false;
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        public void AddModuleObj(ToolBase moduleObjBase)
        {
            // ModuleEncode is unique per PluginName, using the same restart-scan search as job
            // IDs. If plugin "X" already has tools with encodes 0 and 1, the scan ends at 2.
            bool isGood = false;
            int id = 0;
            while (true)
            {
                isGood = true;
                foreach (ToolBase t in L_toolList)
                {
                    ModuleParam p = t.ModuleParam;
                    if (moduleObjBase.ModuleParam.PluginName == p.PluginName && p.ModuleEncode == id)
                    {
                        id++;
                        isGood = false;
                        break;
                    }
                }
                if (isGood)
                {
                    break;
                }
            }
            moduleObjBase.ModuleParam.ModuleEncode = id;
            // The module name is the plugin name followed by the encode, "X2" in that example, and
            // the tool is appended at the end of the list.
            moduleObjBase.ModuleParam.ModuleName = moduleObjBase.ModuleParam.PluginName + id;
            L_toolList.Add(moduleObjBase);
        }


        /// <summary>
        /// 运行当前流程
        /// </summary>
        public static void RunCurJob()
        {
            try
            {
                // Lets pending UI messages run before the job is started.
                Application.DoEvents();

                if (Project.Instance.L_engineList.Count == 0)
                {
                    UI_Out.M_instance.Output("当前项目中未添加任何方案，请先新建方案", Color.Black);
                    return;
                }
                if (Project.Instance.curEngine.L_jobList.Count == 0)
                {
                    UI_Out.M_instance.OutputMsg("当前方案中未添加任何流程，请先新建流程", Color.Black);
                    return;
                }

                // Start only signals the worker and returns, so the button is enabled again almost
                // at once, not when the run finishes.
                UI_Job.M_instance.btn_runOnce.Enabled = false;

                if (h_kvisionrun)
                {
                    if (Project.Instance.curEngine.Selectjobname != null)
                    {
                        // RunMode is set before Start so the worker sees RunOnce and stops itself
                        // after a single pass.
                        FindJobByName(Project.Instance.curEngine.Selectjobname).RunMode = RunMode.RunOnce;
                        FindJobByName(Project.Instance.curEngine.Selectjobname).Start();
                    }
                }
                else
                {
                    if (UI_Job.M_instance.tbc_jobs.SelectedTab != null)
                    {
                        if (UI_Job.M_instance.tbc_jobs.SelectedTab.Text != null)
                        {
                            // Without the named-job mode the job comes from the selected tab; with
                            // no selected tab nothing runs.
                            FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).RunMode = RunMode.RunOnce;
                            FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).Start();
                        }
                    }
                }

                UI_Job.M_instance.btn_runOnce.Enabled = true;
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
        public string GetoneImage()
        {
            // Returns "tool.图像" for the first tool, in list order, that has an output variable
            // named "图像", or null when none has one.
            for (int i = 0; i < L_toolList.Count; i++)
            {
                var outname = new List<string>();
                var outtype = new List<string>();
                // GetOutDataType fills its first out list with types and its second with names, so
                // here outname holds the types and outtype the variable names.
                GetOutDataType(L_toolList[i].ModuleParam.ModuleName, out outname, out outtype);
                for (int j = 0; j < outtype.Count; j++)
                {
                    if (outtype[j] == "图像")
                    {
                        return L_toolList[i].ModuleParam.ModuleName + "." + outtype[j];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 双击查看上一个模块的名字
        /// </summary>
        public void SelectTool()
        {
            // Adds one row (job, module, remarks) to UI_Link.Instance.table for every tool before
            // the selected one. Nothing is added when the selected tab shows another job, when the
            // selected node is the first tool, or when it matches no tool.
            TreeNode treeNode = this.GetJobTree().SelectedNode;
            if (treeNode == null)
            {
                UI_Out.M_instance.OutputMsg("流程正在运行，不可编辑,请先停止运行", Color.Black);
            }
            else
            {
                string nodeName = treeNode.Text;
                if (UI_Job.M_instance.tbc_jobs.SelectedTab.Text == this.jobName)
                {
                    ToolBase toolInfo;
                    for (int i = 0; i < L_toolList.Count; i++)
                    {
                        if (L_toolList[i].ModuleParam.ModuleName == nodeName)
                        {
                            toolInfo = L_toolList[i];
                            int s = L_toolList.IndexOf(toolInfo);
                            for (int j = 0; j < s; j++)
                            {
                                UI_Link.Instance.table.Rows.Add(this.jobName, L_toolList[j].ModuleParam.ModuleName, L_toolList[j].ModuleParam.ModuleRemarks);
                            }
                            break;
                        }
                    }
                }
            }
        }
        public void SelectToolMotor()
        {
            // Reads the selected node's text only; with no selection it prints the "流程正在运行"
            // message.
            TreeNode treeNode = this.GetJobTree().SelectedNode;
            if (treeNode == null)
            {
                UI_Out.M_instance.OutputMsg("流程正在运行，不可编辑,请先停止运行", Color.Black);
            }
            else
            {
                string nodeName = treeNode.Text;
            }
        }
        /// <summary>
        /// 运行当前流程
        /// </summary>
        public static void RunJob()
        {
            try
            {
                // Lets pending UI messages run, then requires at least one scheme and one job
                // before toggling.
                Application.DoEvents();
                if (Project.Instance.L_engineList.Count == 0)
                {
                    UI_Out.M_instance.Output("当前项目中未添加任何方案，请先新建方案", Color.Black);
                    return;
                }
                if (Project.Instance.curEngine.L_jobList.Count == 0)
                {
                    UI_Out.M_instance.OutputMsg("当前方案中未添加任何流程，请先新建流程", Color.Black);
                    return;
                }
                if (!h_kvisionrun)
                {
                    // The button text serves as the state. "连续运行" means idle, so a cycle starts,
                    // and Start changes the text to "停止运行"; any other text means running, so the
                    // job is stopped and Stop restores the text.
                    if (UI_Job.M_instance.btn_runLoop.Text == "连续运行")
                    {
                        UI_Job.M_instance.btn_runOnce.Enabled = false;
                        UI_Job.M_instance.btn_runLoop.Enabled = false;
                        FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).RunMode = RunMode.RunCycle;
                        FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).Start();
                    }
                    else
                    {
                        FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).RunMode = RunMode.None;
                        FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).Stop();
                    }
                    UI_Job.M_instance.btn_runLoop.Enabled = true;
                    UI_Job.M_instance.btn_runOnce.Enabled = true;
                }
                else
                {
                    if (h_kvisionrun)
                    {
                        // In named-job mode h_krun decides instead. True starts a cycle and clears
                        // it; false stops the job and sets it, so from the initial false the first
                        // call stops.
                        if (h_krun)
                        {
                            h_krun = false;
                            UI_Job.M_instance.btn_runOnce.Enabled = false;
                            UI_Job.M_instance.btn_runLoop.Enabled = false;
                            FindJobByName(Project.Instance.curEngine.Selectjobname).RunMode = RunMode.RunCycle;
                            FindJobByName(Project.Instance.curEngine.Selectjobname).Start();
                        }
                        else
                        {
                            h_krun = true;
                            FindJobByName(Project.Instance.curEngine.Selectjobname).RunMode = RunMode.None;
                            FindJobByName(Project.Instance.curEngine.Selectjobname).Stop();
                        }

                        UI_Job.M_instance.btn_runLoop.Enabled = true;
                        UI_Job.M_instance.btn_runOnce.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 创建线程
        /// </summary>
        public void CreateThread()
        {
            // Each call starts another worker over the same fields and event. It is therefore made
            // once per instance: by the constructor for new jobs, and by CloneJob and
            // LoadJob(path) for deserialized ones. A background thread does not keep the process
            // alive on exit.
            m_Thread = new Thread(new ThreadStart(RunCthead));
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }

        /// <summary>
        /// 开始运行
        /// </summary>
        public void Start()
        {
            // The flag is set before the event so the woken worker sees it. An AutoResetEvent
            // stays signalled when nobody is waiting, so a Start issued before the worker reaches
            // WaitOne still wakes it once.
            m_ThreadStatus = true;
            if (m_AutoResetEvent == null)
            {
                m_AutoResetEvent = new AutoResetEvent(false);
            }
            UI_Job.M_instance.btn_runLoop.Text = "停止运行";
            m_AutoResetEvent.Set();
        }

        /// <summary>
        /// 切换流程（偏移拟合插件）
        /// </summary>
        /// <param name="jobid"></param>
        /// <param name="jobname"></param>
        public void ChangeRun(int jobid, string jobname)
        {
            // Adds a serialized copy of the job with the given ID under a new name. The copy keeps
            // the source's ProjectID and gets no tab or worker thread here.
            Cthread clonejob = ObjectCopier.Clone(FindJobByID(jobid));
            clonejob.jobName = jobname;
            for (var j = 0; j < clonejob.L_toolList.Count; j++)
            {
                clonejob.L_toolList[j].jobName = jobname;
            }
            Project.Instance.curEngine.L_jobList.Add(clonejob);
        }

        /// <summary>
        /// 运行一次
        /// </summary>
        public void Run(int operaindex, ImageSourceMode imagesourmode)
        {
            // Runs one pass synchronously on the caller's thread, separate from the worker loop.
            // operaindex selects the device in g_AcqDeviceList and the display slot passed to
            // Solution.Show and Solution.Showstr.
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Restart();
                recordElapseTime = 0;
                jobRunStatu = true;
                foreach (ToolBase tool in L_toolList)
                {
                    // Disabled tools are skipped and do not affect the job result.
                    if (!tool.ModuleParam.IsUse) continue;
                    //这里采集图像的 运行不会改变像素标定的参数--通过了工具中增加的运行方式项，控制采集图像的行为
                    if (tool.ModuleParam.PluginName == "采集图像")
                    {
                        #region 

                        // Each "采集图像" tool is given the requested image source; a mode other than
                        // the three listed leaves the tool's previous mode.
                        switch (imagesourmode)
                        {
                            case ImageSourceMode.FromFile:
                                tool.imageSourceMode = ImageSourceMode.FromFile;
                                break;
                            case ImageSourceMode.FromDirectory:
                                tool.imageSourceMode = ImageSourceMode.FromDirectory;
                                break;
                            case ImageSourceMode.FromDevice:
                                tool.imageSourceMode = ImageSourceMode.FromDevice;
                                break;
                        }

                        #endregion
                        // The device is only assigned when operaindex is within the device list;
                        // otherwise the tool keeps whatever device it had.
                        if (Project.Instance.curEngine.g_AcqDeviceList.Count > operaindex)
                        {
                            tool.m_AcqDevice = Project.Instance.curEngine.g_AcqDeviceList[operaindex];//初始化相机配置
                        }
                    }
                    tool.Visionoperateindex = operaindex;
                    //根据节点类型，调用其 核心处理方法，任一工具失败则流程失败
                    bool toolRunStatu = tool.ExeModule();
                    // Results are ANDed, so one failed tool marks the job failed while later tools
                    // still run. Tool results true, false, true give false.
                    jobRunStatu = jobRunStatu && toolRunStatu;
                    if (tool.ModuleParam.PluginName == "采集图像")
                    {
                        // Each acquisition tool's image goes to the display slot of operaindex
                        // right after it runs.
                        Solution.Show?.Invoke(operaindex, tool.HImage);
                    }
                    if (toolRunStatu == false)
                    {
                        UI_Out.M_instance.OutputMsg("流程 [" + jobName + "] " + tool.ModuleParam.ModuleName + "运行失败", Color.Red);
                        outmes?.Invoke("流程 [" + jobName + "] " + tool.ModuleParam.ModuleName + "运行失败", Color.Red);
                    }
                }
                sw.Stop();
                double costTime = sw.ElapsedMilliseconds;
                if (jobRunStatu)
                {
                    UI_Out.M_instance.OutputMsg("流程 [" + jobName + "] 运行成功，耗时：" + costTime.ToString() + "ms", Color.Black);
                    outmes?.Invoke("流程 [" + jobName + "] 运行成功，耗时：" + costTime.ToString() + "ms", Color.Black);
                    Solution.Showstr?.Invoke(operaindex, "green", "OK");
                }
                else
                {
                    UI_Out.M_instance.OutputMsg("流程 [" + jobName + "] 运行失败，耗时：" + costTime.ToString() + "ms", Color.Red);
                    outmes?.Invoke("流程 [" + jobName + "] 运行失败，耗时：" + costTime.ToString() + "ms", Color.Red);
                    Solution.Showstr?.Invoke(operaindex, "red", "NG");
                    // A failed pass starts the job named in jobFailGo once, on that job's own
                    // worker; an empty or null name skips this.
                    if (jobFailGo != string.Empty && jobFailGo != null)
                    {
                        FindJobByName(jobFailGo).RunMode = RunMode.RunOnce;
                        FindJobByName(jobFailGo).Start();
                    }
                }
                GC.Collect();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 核心运行（采集独立运行）
        /// </summary>
        public void RunCthead()
        {
            // Worker loop for this job. It waits while m_ThreadStatus is false, then runs one pass
            // over L_toolList per iteration until the flag drops. Exceptions from tools fail only
            // the current pass, while an exception outside the inner try ends the loop and the
            // thread.
            try
            {
                while (true)
                {
                    // A 1 ms pause on every iteration, even when running.
                    Thread.Sleep(1);
                    // When idle, the worker blocks until Start signals the event; continue
                    // re-checks the flag before running anything.
                    if (!m_ThreadStatus)
                    {
                        if (m_AutoResetEvent == null)
                        {
                            m_AutoResetEvent = new AutoResetEvent(false);
                        }
                        m_AutoResetEvent.WaitOne();
                        continue;
                    }
                    //让出CPU
                    if (RunMode == RunMode.RunCycle) Thread.Sleep(100);
                    // In cycle mode the loop has already slept 100 ms plus 1 ms before each pass,
                    // and the stopwatch starts after that, so the reported time covers only the
                    // tools.
                    Stopwatch sw = new Stopwatch();
                    sw.Restart();
                    recordElapseTime = 0;
                    jobRunStatu = true;
                    try
                    {
                        foreach (ToolBase tool in L_toolList)
                        {
                            if (!tool.ModuleParam.IsUse) continue;
                            //根据节点类型，调用其 核心处理方法，任一工具失败则流程失败
                            bool toolRunStatu = tool.ExeModule();
                            jobRunStatu = jobRunStatu && toolRunStatu;
                            if (tool.ModuleParam.PluginName == "采集图像")
                            {
                                // Images go to Solution.CShow keyed by the job name, unlike Run,
                                // which keys by operaindex.
                                Solution.CShow?.Invoke(jobName, tool.HImage);
                            }
                            if (toolRunStatu == false)
                            {
                                UI_Out.M_instance.OutputMsg("流程 [" + jobName + "] " + tool.ModuleParam.ModuleName + "运行失败", Color.Red);
                                outmes?.Invoke("流程 [" + jobName + "] " + tool.ModuleParam.ModuleName + "运行失败", Color.Red);
                            }
                            // Stop takes effect after the current tool. The remaining tools are
                            // skipped, but the pass is still reported with the result gathered so
                            // far.
                            if (!m_ThreadStatus)
                            {
                                UI_Job.M_instance.btn_runLoop.Text = "连续运行";
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //工具异常时本次运行失败，线程继续等待下一次运行
                        Log.SaveError(ex);
                        // Any exception from a tool marks this pass failed; the loop keeps going.
                        jobRunStatu = false;
                    }

                    //若是运行一次，则在运行结束后结束
                    if (RunMode == RunMode.RunOnce)
                    {
                        // A single run resets to None and calls Stop, so the next iteration blocks
                        // on the event again.
                        RunMode = RunMode.None;
                        UI_Job.M_instance.btn_runLoop.Text = "连续运行";
                        Stop();
                    }
                    sw.Stop();

                    double costTime = sw.ElapsedMilliseconds;
                    if (jobRunStatu)
                    {
                        UI_Out.M_instance.OutputMsg("流程 [" + jobName + "] 运行成功，耗时：" + costTime.ToString() + "ms", Color.Black);
                        outmes?.Invoke("流程 [" + jobName + "] 运行成功，耗时：" + costTime.ToString() + "ms", Color.Black);
                    }
                    else
                    {
                        UI_Out.M_instance.OutputMsg("流程 [" + jobName + "] 运行失败，耗时：" + costTime.ToString() + "ms", Color.Red);
                        outmes?.Invoke("流程 [" + jobName + "] 运行失败，耗时：" + costTime.ToString() + "ms", Color.Red);
                        // As in Run, a failed pass triggers the jobFailGo job once.
                        if (jobFailGo != string.Empty && jobFailGo != null)
                        {
                            FindJobByName(jobFailGo).RunMode = RunMode.RunOnce;
                            FindJobByName(jobFailGo).Start();
                        }
                    }
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        public Cthread GetJoeName()
        {
            // Returns the registered job carrying this instance's name. The fallback is a fresh
            // Cthread, whose constructor starts another idle worker thread.
            foreach (Cthread i in Project.Instance.curEngine.L_jobList)
            {
                if (i.jobName == jobName)
                {
                    return i;
                }
            }

            return new Cthread();
        }


        /// <summary>
        /// 找到流程显示窗口
        /// </summary>
        /// <returns></returns>
        internal UI_ImageWin GetImageWindowControl()
        {
            try
            {
                // Finds the window registered under this job's debugImageWindow name, falling back
                // to UI_ImageWin.M_instance. The window is only shown when the machine is not
                // running, the vision form is active and this job's RunMode is None. The result is
                // null only when an exception is thrown.
                foreach (KeyValuePair<string, UI_ImageWin> pair in UI_ImageWin.D_imageWindow)
                {
                    if (pair.Key == FindJobByName(jobName).debugImageWindow)
                    {
                        //运行中不关闭 窗体
                        if (Machine.machineRunStatu != MachineRunStatu.Running)
                        {
                            if (Machine.curFormMode == FormMode.VisionForm)
                            {
                                if (FindJobByName(jobName).RunMode == RunMode.None)
                                {
                                    pair.Value.Show();
                                }
                            }
                        }
                        return pair.Value;
                    }
                }
                return UI_ImageWin.M_instance;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }

        /// <summary>
        /// 结束运行
        /// </summary>
        public void Stop()
        {
            // Only clears the flags; the worker finishes the current tool, skips the rest of the
            // pass and then blocks on the event.
            Runing = false;
            m_ThreadStatus = false;
            UI_Job.M_instance.btn_runLoop.Text = "连续运行";

        }

        /// <summary>
        /// 导入流程
        /// </summary>
        /// <param name="job"></param>
        internal static void InportJob(Cthread job)
        {
            // Builds a tab and tree for an existing job object with one plain node per tool. It
            // neither adds the job to the engine nor starts a thread, and it wires the same
            // handlers as LoadJob(Cthread).
            try
            {
                // 添加树型控件
                System.Windows.Forms.TreeView tvw_job = new System.Windows.Forms.TreeView();
                tvw_job.Scrollable = true;
                tvw_job.ItemHeight = 26;
                tvw_job.ShowLines = false;
                tvw_job.AllowDrop = true;
                tvw_job.ImageList = UI_Tool.m_ImageList;
                tvw_job.TabStop = false;
                tvw_job.ShowNodeToolTips = true;
                tvw_job.AfterSelect += new TreeViewEventHandler(job.tvw_job_AfterSelect);
                tvw_job.AfterLabelEdit += new NodeLabelEditEventHandler(job.EditNodeText);
                tvw_job.MouseClick += new MouseEventHandler(job.TVW_MouseClick);
                tvw_job.MouseDoubleClick += new MouseEventHandler(job.TVW_DoubleClick);
                tvw_job.MouseDown += new MouseEventHandler(job.tvw_job_MouseDown);
                tvw_job.BeforeCollapse += new TreeViewCancelEventHandler(job.tvw_job_BeforeCollapse);
                tvw_job.BeforeExpand += new TreeViewCancelEventHandler(job.tvw_job_BeforeExpand);
                tvw_job.ItemDrag += new ItemDragEventHandler(job.tvw_job_ItemDrag);
                tvw_job.DragEnter += new DragEventHandler(job.tvw_job_DragEnter);
                tvw_job.DragDrop += new DragEventHandler(job.tvw_job_DragDrop);
                tvw_job.MouseDown += new MouseEventHandler(job.tvw_tools_MouseDown);
                UI_Job.M_instance.tbc_jobs.TabPages.Add(job.jobName);
                UI_Job.M_instance.tbc_jobs.TabPages[UI_Job.M_instance.tbc_jobs.TabPages.Count - 1].Controls.Add(tvw_job);

                tvw_job.Dock = DockStyle.Fill;
                tvw_job.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
                tvw_job.ShowNodeToolTips = true;
                tvw_job.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

                // 添加树节点
                for (int i = 0; i < job.L_toolList.Count; i++)
                {
                    //目前还是依靠节点名称判断节点类别
                    TreeNode tn = GetJobTree(job.jobName).Nodes.Add(job.L_toolList[i].ModuleParam.ModuleName);
                }
            }
            catch (Exception e)
            {
                Log.SaveError(e);
            }
        }

        /// <summary>
        /// 修改树节点名称之后：
        /// 需要修改：树节点名称，工具序号名称，参数结构类型名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void EditNodeText(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // WinForms passes a null Label when the user cancels an edit; both null and empty
                // count as a cancel.
                string labelText = e.Label;
                if (labelText == "" || labelText == null)
                {
                    //节点更改被取消
                    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(GiveupRename), null);
                    // The old text is restored later from a pool thread through GiveupRename,
                    // after the edit has finished.
                    return;
                }
                for (int i = 0; i < L_toolList.Count; i++)
                {
                    //判断输入的工具名是否重复
                    if (L_toolList[i].ModuleParam.ModuleName == labelText)
                    {
                        // A name already used by a tool cancels the edit, restores the old text,
                        // shows a message and reopens editing on the same node.
                        e.CancelEdit = true;
                        ((TreeView)sender).SelectedNode.Text = nodeTextBeforeEdit;
                        Application.DoEvents();
                        UI_MessageBox.Instance.MessageBoxShow("\r\n已存在此名称的工具，工具名不可重复", TipType.Tip);
                        ((TreeView)sender).SelectedNode.BeginEdit();
                        return;
                    }
                }
                //这里用了只支持一级目录修改，因为二级工具的名称不可能与一级重名。
                for (int i = 0; i < L_toolList.Count; i++)
                {
                    // Every tool carrying the old name takes the new one; child nodes do not need
                    // this check because they cannot share a root tool's name.
                    if (L_toolList[i].ModuleParam.ModuleName == nodeTextBeforeEdit)
                    {
                        L_toolList[i].ModuleParam.ModuleName = labelText;
                    }
                }
                GetJobTree(jobName).Show();
                // Label editing is switched off again; RenameTool turns it on for the next rename.
                GetJobTree(jobName).LabelEdit = false;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        private void GiveupRename(object obj)
        {
            try
            {
                // Runs on a pool thread: it waits 20 ms, then uses Invoke to marshal the restore
                // onto the UI thread that owns the tree.
                System.Threading.Thread.Sleep(20); //这里加个延时，防止白屏显示
                //节点只能在界面线程中修改
                UI_Job.M_instance.Invoke(new Action(() => GetJobTree(jobName).SelectedNode.Text = nodeTextBeforeEdit));
            }
            catch (Exception e)
            {
                Log.SaveError(e);
            }
        }

        private void tvw_job_MouseDown(object sender, MouseEventArgs e)
        {
            // Saves the click count for the BeforeExpand and BeforeCollapse handlers.
            m_MouseClicks = e.Clicks;
        }

        /// <summary>
        /// 右键菜单生成
        /// ---- A，3种模式 节点之间互动
        /// 1 本树状节点 - 本树状节点
        /// 2，工具栏节点 - 树状节点
        /// 3，树状节点 - 工具栏节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void TVW_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Hit test at the click position; the menu itself acts on the selected node.
                TreeViewHitTestInfo info = GetJobTree().HitTest(e.X, e.Y);

                #region 当前部位的节点处于运动中或即将移动（相机图像获取）了
                // While this job's worker is active no context menu is shown, and the tree's menu
                // is detached.
                if (m_ThreadStatus == true)
                {
                    GetJobTree(this.jobName).ContextMenuStrip = null;
                    return;
                }
                #endregion
                //没有选择任何节点
                if (GetJobTree().SelectedNode == null) return;

                #region 修改过程，需要选择树状节点不成为null 而调起相应界面
                // Left clicks end inside this block, so only other buttons reach the menu rebuild
                // below.
                if (e.Button == MouseButtons.Left && GetJobTree().SelectedNode != null)
                {
                    System.Windows.Forms.TreeView selectView1 = (System.Windows.Forms.TreeView)sender;
                    if (e.Button == MouseButtons.Right)
                    {
                        if (selectView1.SelectedNode != null) selectView1.SelectedNode.BeginEdit();
                        return;
                    }
                    //调起工具界面
                    else if (e.Button == MouseButtons.Left)
                    {
                        try
                        {
                            TreeNode treeNode = GetJobTree().SelectedNode;
                            if (treeNode == null)
                            {
                                UI_Out.M_instance.OutputMsg("流程正在运行，不可编辑,请先停止运行", Color.Black);
                                return;
                            }
                            string nodeName = treeNode.Text;
                            for (int i = 0; i < L_toolList.Count; i++)
                            {
                                //搜索对应模块
                                if (L_toolList[i].ModuleParam.ModuleName == nodeName)
                                {
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.SaveError(ex);
                        }
                    }
                    return;
                }
                #endregion
                #region 增加工具需要的，重新赋值右键菜单
                //1 本树状节点 - 本树状节点
                GetJobTree().ContextMenuStrip = rightClickMenu;
                // Rebuilt from scratch on every click because the menu is shared by all jobs and
                // each handler must be bound to this instance.
                rightClickMenu.Items.Clear();
                // Item 0 reads "禁用" when the tool is enabled and "启用" when disabled. A selection
                // matching no tool gives null != false, which is true, so the label is "禁用".
                rightClickMenu.Items.Add(FindToolInfoByName(GetJobTree().SelectedNode.Text)?.ModuleParam.IsUse != false ? "禁用" : "启用");
                rightClickMenu.Items[0].Click += new EventHandler(EnableOrDisenableTool);
                rightClickMenu.Items.Add("插入工具");
                rightClickMenu.Items.Add("复制");
                rightClickMenu.Items[2].Click += new EventHandler(CopyTool);
                rightClickMenu.Items.Add("粘贴");
                rightClickMenu.Items[3].Click += new EventHandler(PasteTool);
                rightClickMenu.Items.Add("删除");
                rightClickMenu.Items[4].Click += new EventHandler(DeleteItem);
                rightClickMenu.Items.Add("重命名");
                rightClickMenu.Items[5].Click += new EventHandler(RenameTool);
                rightClickMenu.Items.Add("编辑说明");
                rightClickMenu.Items[6].Click += new EventHandler(ModifyTipInfo);
                rightClickMenu.Items.Add("启用全部");
                rightClickMenu.Items[7].Click += new EventHandler(toolStripItem_启用全部_Click);
                rightClickMenu.Items.Add("禁用全部");
                rightClickMenu.Items[8].Click += new EventHandler(toolStripItem_忽略全部_Click);
                if (GetJobTree().SelectedNode == null) return;
                // Move items depend on position. Nodes after the first get "上移" at 9; nodes that
                // are neither first nor last also get "下移" at 10. The first node gets "下移" at 9
                // even when it is also the last, and MoveDown then returns without moving.
                if (GetJobTree().SelectedNode.Index != 0)
                {
                    rightClickMenu.Items.Add("上移");
                    rightClickMenu.Items[9].Click += new EventHandler(MoveUp);

                    if (GetJobTree().SelectedNode.Index != GetJobTree().Nodes.Count - 1)
                    {
                        rightClickMenu.Items.Add("下移");
                        rightClickMenu.Items[10].Click += new EventHandler(MoveDown);
                        // Hidden items with a 15-point font are added after the move items; they
                        // carry no handler.
                        ToolStripItem dd = rightClickMenu.Items.Add("T");
                        dd.Font = new Font(dd.Font.FontFamily, 15, FontStyle.Regular);
                        dd.Visible = false;
                    }
                    ToolStripItem temp = rightClickMenu.Items.Add("T");
                    temp.Font = new Font(temp.Font.FontFamily, 15, FontStyle.Regular);
                    temp.Visible = false;
                }
                else
                {
                    rightClickMenu.Items.Add("下移");
                    rightClickMenu.Items[9].Click += new EventHandler(MoveDown);
                    ToolStripItem temp = rightClickMenu.Items.Add("T");
                    // Items[10] here is the hidden item just added, so its font family is reused
                    // for itself.
                    temp.Font = new Font(rightClickMenu.Items[10].Font.FontFamily, 15, FontStyle.Regular);
                    temp.Visible = false;
                }

                for (int i = 0; i < rightClickMenu.Items.Count; i++)
                {
                    rightClickMenu.Items[i].BackColor = Color.White;
                }
                #endregion
                // Only a single right click shows the menu and fills the "插入工具" submenu.
                if (e.Button == MouseButtons.Right && e.Clicks == 1)
                {
                    ToolBase toolInfo = FindToolInfoByName(GetJobTree().SelectedNode.Text);
                    //防止鼠标放下时还有控件一直没布置好
                    Application.DoEvents();
                    bool compelted = true;
                    this.GetJobTree().ContextMenuStrip = rightClickMenu;
                    rightClickMenu.Show();
                    Application.DoEvents();
                    if (compelted)
                    {
                        ThreadStart thread = () =>
                        {
                            // Categories sit at fixed submenu indexes: 0 图像处理, 1 检测识别, 2 坐标变换, 3
                            // 定位引导, 4 几何关系, 5 逻辑工具, 6 通讯文件, 7 系统工具, 8 3D 检测. Leaves are added
                            // through those indexes, and each leaf's text is the tool name
                            // InsertTool passes to AddTool.
                            ToolStripItem tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("图像处理");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[0]).DropDownItems.Add("采集图像");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[0]).DropDownItems.Add("图像脚本");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[0]).DropDownItems.Add("预先处理");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[0]).DropDownItems.Add("存储图像");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[0]).DropDownItems.Add("显示图像");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);

                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("检测识别");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[1]).DropDownItems.Add("创建ROI");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[1]).DropDownItems.Add("查找二维码");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[1]).DropDownItems.Add("圆形测量");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[1]).DropDownItems.Add("直线工具");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[1]).DropDownItems.Add("直线拟合");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[1]).DropDownItems.Add("模板匹配");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);

                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("坐标变换");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[2]).DropDownItems.Add("标定板标定");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[2]).DropDownItems.Add("测量标定");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[2]).DropDownItems.Add("比例标定");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[2]).DropDownItems.Add("畸变标定");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            // "定位引导" at index 3, "通讯文件" at 6 and "3D 检测" at 8 receive no leaf
                            // entries.
                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("定位引导");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("几何关系");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[4]).DropDownItems.Add("点构造");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[4]).DropDownItems.Add("点点构造");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[4]).DropDownItems.Add("线线构造");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);

                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("逻辑工具");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[5]).DropDownItems.Add("C#脚本");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[5]).DropDownItems.Add("VB脚本");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("通讯文件");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("系统工具");
                            tsItem.BackColor = Color.White;
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[7]).DropDownItems.Add("输出集合");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[7]).DropDownItems.Add("保存数据");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[7]).DropDownItems.Add("数据显示");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems[7]).DropDownItems.Add("延时工具");
                            tsItem.BackColor = Color.White;
                            tsItem.Click += new EventHandler(InsertTool);
                            tsItem = ((ToolStripMenuItem)rightClickMenu.Items[1]).DropDownItems.Add("3D 检测");
                            tsItem.BackColor = Color.White;
                        };
                        //菜单只能在界面线程中修改
                        GetJobTree().BeginInvoke(thread);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 寻找当前左侧树状节点工具的信息索引
        /// </summary>
        /// <param name="toolName"></param>
        /// <returns></returns>
        public ToolBase FindToolInfoByName(string toolName)
        {
            try
            {
                // Returns the first tool with that ModuleName, or null when none matches.
                for (int i = 0; i < L_toolList.Count; i++)
                {
                    if (L_toolList[i].ModuleParam.ModuleName == toolName)
                    {
                        return L_toolList[i];
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }

        /// <summary>
        /// 工具禁用与启用（已验重）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnableOrDisenableTool(object sender, EventArgs e)
        {
            try
            {
                // Works on the tree of the selected tab. It flips IsUse on the tool behind the
                // selected node and sets the node colour to match, black for enabled and DarkGray
                // for disabled.
                string jobName = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;
                //切换显示状态
                FindToolInfoByName(GetJobTree(jobName).SelectedNode.Text).ModuleParam.IsUse = !FindToolInfoByName(GetJobTree(jobName).SelectedNode.Text).ModuleParam.IsUse;
                if (FindToolInfoByName(GetJobTree(jobName).SelectedNode.Text).ModuleParam.IsUse) GetJobTree(jobName).SelectedNode.ForeColor = Color.Black;
                else GetJobTree(jobName).SelectedNode.ForeColor = Color.DarkGray;
                //弹出右键菜单后，某操作完毕后，很容易节点处于编辑状态
                this.GetJobTree().SelectedNode = null;
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
        /// <summary>
        /// 显示该工具的输出内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowOrDisenableTool(object sender, EventArgs e)
        {
            try
            {
                // Only clears the tree selection.
                string jobName = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;
                //弹出右键菜单后，某操作完毕后，很容易节点处于编辑状态
                this.GetJobTree().SelectedNode = null;
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 复制工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CopyTool(object sender, EventArgs e)
        {
            try
            {
                // The copy is serialized, so later edits to the original tool do not reach the
                // clipboard.
                toolInfoCopied = ObjectCopierToolInfo.Clone<ToolBase>(FindToolInfoByName(GetJobTree(jobName).SelectedNode.Text));
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 粘贴工具-根据节点名称插入相应工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasteTool(object sender, EventArgs e)
        {
            try
            {
                // Pasting with nothing copied only prints a message.
                if (toolInfoCopied == null)
                {
                    UI_Out.M_instance.OutputMsg("未复制模块", Color.Red);
                    return;
                }
                // Only the copied tool's type is used. It picks which tool name AddTool receives,
                // inserted at the selected node's index. ToolType.None and any type not listed add
                // nothing.
                switch (toolInfoCopied.ModuleParam.tooltype)
                {
                    case ToolType.None:
                        //do nothing
                        break;
                    case ToolType.SDK_Halcon:
                        UI_Tool.M_instance.AddTool("采集图像", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    //匹配工具
                    case ToolType.Match:
                        UI_Tool.M_instance.AddTool("模板匹配", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    //单条直线
                    case ToolType.FindLine:
                        UI_Tool.M_instance.AddTool("直线工具", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.FindCircle:
                        UI_Tool.M_instance.AddTool("圆形测量", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    //感兴趣区域
                    case ToolType.CreateROI:
                        UI_Tool.M_instance.AddTool("创建ROI", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    //二维码
                    case ToolType.QRCode:
                        UI_Tool.M_instance.AddTool("查找二维码", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    //线线交点
                    case ToolType.LLIntersect:
                        UI_Tool.M_instance.AddTool("线线构建", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.CreateLine:
                        // For CreateLine the copied tool's plugin name is passed instead of a
                        // fixed name.
                        UI_Tool.M_instance.AddTool(toolInfoCopied.ModuleParam.PluginName, null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.SaveImage:
                        UI_Tool.M_instance.AddTool("存储图像", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.ShowImage:
                        UI_Tool.M_instance.AddTool("显示图像", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.RatioCalib:
                        UI_Tool.M_instance.AddTool("比例标定", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.SelfCalibration:
                        UI_Tool.M_instance.AddTool("畸变标定", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.HalconEn:
                        UI_Tool.M_instance.AddTool("图像脚本", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.Delytime:
                        UI_Tool.M_instance.AddTool("延时工具", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.VBscript:
                        UI_Tool.M_instance.AddTool("VB脚本", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.MeasureLine:
                        UI_Tool.M_instance.AddTool("直线查找", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.CreatePiont:
                        UI_Tool.M_instance.AddTool("点构造", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.CreatePtoPiont:
                        UI_Tool.M_instance.AddTool("点点构建", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.Cscript:
                        UI_Tool.M_instance.AddTool("C#脚本", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.DataShow:
                        UI_Tool.M_instance.AddTool("数据显示", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.ImagePreprocessing:
                        UI_Tool.M_instance.AddTool("预先处理", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.MeasureCalib:
                        UI_Tool.M_instance.AddTool("测量标定", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.OutputVar:
                        UI_Tool.M_instance.AddTool("输出集合", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.Savedata:
                        UI_Tool.M_instance.AddTool("保存数据", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                    case ToolType.CalibTool:
                        UI_Tool.M_instance.AddTool("标定板标定", null, GetJobTree(jobName).SelectedNode.Index);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 删除指定节点。此步是包含对模块的删除工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DeleteItem(object sender, EventArgs e)
        {
            try
            {
                // Nothing is selected, nothing is deleted; only root tools ask for confirmation.
                if (GetJobTree(jobName).SelectedNode == null) return;
                string itemName = GetJobTree(jobName).SelectedNode.Text.ToString();
                int level = GetJobTree(jobName).SelectedNode.Level;
                string parentText = string.Empty;
                if (level == 0)
                {
                    UI_ConfirmBox.Instance.lbl_info.Text = string.Format("确定要删除工具 [{0}] 吗？", itemName);
                    UI_ConfirmBox.Instance.ShowDialog();
                    if (UI_ConfirmBox.Instance.Result != ConfirmBoxResult.Yes) return;
                }
                if (level == 1)
                {
                    // A child node is located through its parent's text.
                    parentText = GetJobTree(jobName).SelectedNode.Parent.Text;
                }
                //遍历所有的根节点，将对应的节点删除
                foreach (TreeNode itn in GetJobTree(jobName).Nodes)
                {
                    if (level == 1)
                    {
                        if (itn.Text == parentText)
                        {
                            foreach (var nitItn in itn.Nodes)
                            {
                                if (nitItn != null)
                                {
                                    if (((TreeNode)nitItn).Text == itemName)
                                    {
                                        ((TreeNode)nitItn).Remove();
                                        // Removing a child also drops any outputs recorded under
                                        // its name and any dequeue cache keyed "job.name".
                                        m_OutPutMap.Remove(itemName);
                                        GetJobTree(jobName).SelectedNode = null;
                                        //是出队工具，清空缓存队列
                                        if(itemName.Contains("数据出队"))
                                        {
                                            Project.Instance.s_QueueDic.Remove(jobName + "." + itemName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (itn.Text == itemName)
                        {
                            // A root node loses its recorded outputs and dequeue cache the same
                            // way, and the search stops at the first match.
                            m_OutPutMap.Remove(itemName);
                            itn.Remove();
                            //是出队工具，清空缓存队列
                            if (itemName.Contains("数据出队"))
                            {
                                Project.Instance.s_QueueDic.Remove(jobName + "." + itemName);
                            }
                            break;
                        }
                    }
                }
                if (level == 0)
                {
                    // Only root deletions remove entries from L_toolList, matched by name.
                    for (int i = 0; i < L_toolList.Count; i++)
                    {
                        if (L_toolList[i].ModuleParam.ModuleName == itemName)
                        {
                            L_toolList.RemoveAt(i);
                        }
                    }
                }
                GetJobTree(jobName).Select();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }


        /// <summary>
        /// 重命名工具---true 表示可以修改树状节点的名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenameTool(object sender, EventArgs e)
        {
            try
            {
                // Enables label editing for this one rename; EditNodeText disables it again
                // afterwards.
                GetJobTree(jobName).LabelEdit = true;
                GetJobTree(jobName).SelectedNode.BeginEdit();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }


        /// <summary>
        /// 修改提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifyTipInfo(object sender, EventArgs e)
        {
            try
            {
                // The dialog is prefilled with the current remarks. The result is read from the
                // static UI_IntputMessage.input, and an empty result leaves the remarks unchanged.
                UI_IntputMessage useridShow = new UI_IntputMessage();
                useridShow.lbl_title.Text = "请输入工具说明信息";
                useridShow.btn_confirm.Text = "确定";
                ((Control)useridShow.txt_input).Text = FindToolInfoByName(this.GetJobTree().SelectedNode.Text).ModuleParam.ModuleRemarks;
                useridShow.TopMost = true;
                useridShow.ShowDialog();
                if (UI_IntputMessage.input != string.Empty)
                {
                    FindToolInfoByName(this.GetJobTree().SelectedNode.Text).ModuleParam.ModuleRemarks = UI_IntputMessage.input;
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }


        /// <summary>
        /// 向上移动工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveUp(object sender, EventArgs e)
        {
            try
            {
                // The first node cannot move up.
                if (this.GetJobTree().SelectedNode.Index == 0) return;
                TreeNode curSelectedNode = this.GetJobTree().SelectedNode;
                TreeNode preNode = curSelectedNode.PrevNode;
                ToolBase toolInfoBase;
                if (preNode != null)
                {
                    // Moving is done by inserting a clone before the previous node and removing
                    // the original, then selecting the clone.
                    TreeNode newNode = (TreeNode)curSelectedNode.Clone();
                    if (curSelectedNode.Parent == null)
                    {
                        this.GetJobTree().Nodes.Insert(preNode.Index, newNode);
                    }
                    else
                    {
                        curSelectedNode.Parent.Nodes.Insert(preNode.Index, newNode);
                    }
                    curSelectedNode.Remove();
                    this.GetJobTree().SelectedNode = newNode;
                }
                for (int i = 0; i < L_toolList.Count; i++)
                {
                    if (L_toolList[i].ModuleParam.ModuleName == this.GetJobTree().SelectedNode.Text)
                    {
                        toolInfoBase = L_toolList[i];
                        // The tool swaps with its predecessor in L_toolList, which assumes the
                        // list order matches the root node order. Roots A,B,C with C selected give
                        // A,C,B in both.
                        L_toolList[i] = L_toolList[i - 1];
                        L_toolList[i - 1] = toolInfoBase;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
        /// <summary>
        /// 向下移动工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveDown(object sender, EventArgs e)
        {
            try
            {
                // The last node cannot move down.
                if (this.GetJobTree().SelectedNode.Index == this.GetJobTree().Nodes.Count - 1)
                    return;
                TreeNode curSelectedNode = this.GetJobTree().SelectedNode;
                TreeNode nextNode = curSelectedNode.NextNode;
                ToolBase toolInfoBase;
                if (nextNode != null)
                {
                    TreeNode newNode = (TreeNode)curSelectedNode.Clone();
                    if (curSelectedNode.Parent == null)
                    {
                        // The clone goes in at nextNode.Index + 1 while the original is still
                        // present. With A,B,C and A selected this gives A,B,A',C, and removing A
                        // leaves B,A',C.
                        this.GetJobTree().Nodes.Insert(nextNode.Index + 1, newNode);
                    }
                    else
                    {
                        curSelectedNode.Parent.Nodes.Insert(nextNode.Index + 1, newNode);
                    }
                    curSelectedNode.Remove();
                    this.GetJobTree().SelectedNode = newNode;
                }
                for (int i = 0; i < L_toolList.Count; i++)
                {
                    if (L_toolList[i].ModuleParam.ModuleName == this.GetJobTree().SelectedNode.Text)
                    {
                        toolInfoBase = L_toolList[i];
                        // The tool swaps with its successor in L_toolList, matching the tree
                        // change.
                        L_toolList[i] = L_toolList[i + 1];
                        L_toolList[i + 1] = toolInfoBase;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 插入工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertTool(object sender, EventArgs e)
        {
            try
            {
                // The clicked menu item's text names the tool; it is inserted at the selected
                // node's index, before that node.
                UI_Tool.M_instance.AddTool(((ToolStripItem)sender).Text, null, GetJobTree(jobName).SelectedNode.Index);
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        private void tvw_job_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // A collapse triggered by a double-click is cancelled.
            e.Cancel = m_MouseClicks > 1;
        }

        private void tvw_job_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // An expand triggered by a double-click is cancelled.
            e.Cancel = m_MouseClicks > 1;
        }

        /// <summary>
        /// 点击工具栏 -- 反选左侧流程树中的工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvw_tools_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Right- or left-clicking a node selects it first, so menu actions work on the
                // node under the pointer; while the worker runs, the menu is detached instead.
                if (m_ThreadStatus == true)
                {
                    GetJobTree(this.jobName).ContextMenuStrip = null;
                    return;
                }

                TreeNode currenNode = GetJobTree(jobName).GetNodeAt(e.X, e.Y);
                if (currenNode != null)
                {
                    GetJobTree(jobName).SelectedNode = currenNode;
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 导出当前流程
        /// </summary>
        public static void ExportJob()
        {
            try
            {
                // Writes the job of the selected tab, looked up through the engine's own
                // FindJobByName, as a binary .job file. The save dialog starts in the desktop
                // folder with the job name as the file name.
                if (Project.Instance.curEngine.L_jobList.Count > 0)
                {
                    string newProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    string jobName = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.FileName = jobName; //写入文件名称
                    saveFileDialog.Title = "请选择流程路径";
                    saveFileDialog.Filter = "流程文件|*.job";//创建文件的格式
                    saveFileDialog.InitialDirectory = newProjectPath;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        IFormatter formatter = new BinaryFormatter();
                        //创建写入文件，关闭流
                        using (Stream stream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                            //保存序列化的对象值（流程）到该文件中
                            formatter.Serialize(stream, Project.Instance.curEngine.FindJobByName(jobName));
                        UI_Out.M_instance.OutputMsg("流程导出成功", Color.Green);
                    }
                }
                else
                {
                    UI_Out.M_instance.OutputMsg("当前方案尚未添加流程，不可导出", Color.Red);
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// 导入流程
        /// </summary>
        public static Cthread LoadJob(string path)
        {
            try
            {
                // Reads a .job file into a new job.
                if (!File.Exists(path))
                {
                    UI_Out.M_instance.OutputMsg("\r\n流程文件不存在", Color.Red);
                    return null;
                }
                // The ProjectBinder is attached to the formatter, so it resolves the types named
                // in the file while deserializing.
                IFormatter formatter = new BinaryFormatter { Binder = new ProjectBinder() };
                Cthread job;
                using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                    job = (Cthread)formatter.Deserialize(stream);
                // The duplicate check runs after deserialization, so a clashing name is rejected
                // only after the file has been read.
                foreach (TabPage tp in UI_Job.M_instance.tbc_jobs.TabPages)
                {
                    if (tp.Text == job.jobName)
                    {
                        UI_Out.M_instance.OutputMsg("\r\n已经存在与此流程名相同的流程，请勿重复添加", Color.Red);
                        return null;
                    }
                }
                // Reset so the new worker starts idle; it then waits for Start.
                job.m_ThreadStatus = false;
                Project.Instance.curEngine.L_jobList.Add(job);
                // The job is registered with the engine, and since deserialization skipped the
                // constructor, CreateThread gives it its worker.
                job.CreateThread();

                // 添加树型控件
                System.Windows.Forms.TreeView tvw_job = new System.Windows.Forms.TreeView();
                tvw_job.Scrollable = true;
                tvw_job.ItemHeight = 26;
                tvw_job.ShowLines = false;
                tvw_job.AllowDrop = true;
                tvw_job.ImageList = UI_Tool.m_ImageList;
                tvw_job.TabStop = false;
                tvw_job.ShowNodeToolTips = true;
                tvw_job.AfterSelect += new TreeViewEventHandler(job.tvw_job_AfterSelect);
                tvw_job.AfterLabelEdit += new NodeLabelEditEventHandler(job.EditNodeText);
                tvw_job.MouseClick += new MouseEventHandler(job.TVW_MouseClick);
                tvw_job.MouseDoubleClick += new MouseEventHandler(job.TVW_DoubleClick);
                tvw_job.ItemDrag += new ItemDragEventHandler(job.tvw_job_ItemDrag);
                tvw_job.DragEnter += new DragEventHandler(job.tvw_job_DragEnter);
                tvw_job.DragDrop += new DragEventHandler(job.tvw_job_DragDrop);
                tvw_job.MouseDown += new MouseEventHandler(job.tvw_tools_MouseDown);

                UI_Job.M_instance.tbc_jobs.TabPages.Add(job.jobName);
                UI_Job.M_instance.tbc_jobs.TabPages[UI_Job.M_instance.tbc_jobs.TabPages.Count - 1].Controls.Add(tvw_job);
                tvw_job.Dock = DockStyle.Fill;
                tvw_job.ShowNodeToolTips = true;
                tvw_job.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
                tvw_job.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

                //添加树节点
                for (int i = 0; i < job.L_toolList.Count; i++)
                {
                    // One plain node per tool, in list order, keeping tree order equal to
                    // L_toolList order.
                    TreeNode tn = GetJobTree(job.jobName).Nodes.Add(job.L_toolList[i].ModuleParam.ModuleName);
                }
                // The first node is selected when there is one.
                if (tvw_job.Nodes.Count > 0) tvw_job.SelectedNode = tvw_job.Nodes[0];
                return job;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }

        public static Cthread LoadJob(Cthread job)
        {
            try
            {
                // Refuses a job whose name already has a tab. Unlike LoadJob(path), it neither
                // adds the job to the engine nor starts a thread; CloneJob does both itself.
                foreach (TabPage tp in UI_Job.M_instance.tbc_jobs.TabPages)
                {
                    if (tp.Text == job.jobName)
                    {
                        UI_Out.M_instance.OutputMsg("\r\n已经存在与此流程名相同的流程，请勿重复添加", Color.Red);
                        return null;
                    }
                }

                // 添加树型控件
                System.Windows.Forms.TreeView tvw_job = new System.Windows.Forms.TreeView();
                tvw_job.Scrollable = true;
                tvw_job.ItemHeight = 26;
                tvw_job.ShowLines = false;
                tvw_job.AllowDrop = true;
                tvw_job.ImageList = UI_Tool.m_ImageList;
                tvw_job.TabStop = false;
                tvw_job.ShowNodeToolTips = true;
                tvw_job.AfterSelect += new TreeViewEventHandler(job.tvw_job_AfterSelect);
                tvw_job.AfterLabelEdit += new NodeLabelEditEventHandler(job.EditNodeText);
                tvw_job.MouseClick += new MouseEventHandler(job.TVW_MouseClick);
                tvw_job.MouseDoubleClick += new MouseEventHandler(job.TVW_DoubleClick);
                tvw_job.MouseDown += new MouseEventHandler(job.tvw_job_MouseDown);
                tvw_job.BeforeCollapse += new TreeViewCancelEventHandler(job.tvw_job_BeforeCollapse);
                tvw_job.BeforeExpand += new TreeViewCancelEventHandler(job.tvw_job_BeforeExpand);
                tvw_job.ItemDrag += new ItemDragEventHandler(job.tvw_job_ItemDrag);
                tvw_job.DragEnter += new DragEventHandler(job.tvw_job_DragEnter);
                tvw_job.DragDrop += new DragEventHandler(job.tvw_job_DragDrop);
                tvw_job.MouseDown += new MouseEventHandler(job.tvw_tools_MouseDown);

                UI_Job.M_instance.tbc_jobs.TabPages.Add(job.jobName);
                UI_Job.M_instance.tbc_jobs.TabPages[UI_Job.M_instance.tbc_jobs.TabPages.Count - 1].Controls.Add(tvw_job);
                tvw_job.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
                tvw_job.Dock = DockStyle.Fill;
                tvw_job.ShowNodeToolTips = true;
                tvw_job.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

                // 添加树节点
                for (int i = 0; i < job.L_toolList.Count; i++)
                {
                    TreeNode tn;
                    // ToolType.None uses image 0 of UI_Tool.m_ImageList and every other type image
                    // 24. File and IfElse tools also add an end marker.
                    switch (job.L_toolList[i].ModuleParam.tooltype)
                    {
                        case ToolType.None:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 0, 0);
                            break;
                        case ToolType.SDK_Halcon:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //匹配工具
                        case ToolType.Match:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //单条直线
                        case ToolType.FindLine:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.FindCircle:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //感兴趣区域
                        case ToolType.CreateROI:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //二维码
                        case ToolType.QRCode:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //线线交点
                        case ToolType.LLIntersect:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //创建灰度直线
                        case ToolType.CreateLine:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //保存图像
                        case ToolType.SaveImage:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //显示图片
                        case ToolType.ShowImage:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //比例标定
                        case ToolType.RatioCalib:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //畸变标定
                        case ToolType.SelfCalibration:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //Halcon脚本
                        case ToolType.HalconEn:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //延时工具
                        case ToolType.Delytime:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.VBscript:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.MeasureLine:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.CreatePiont:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.CreatePtoPiont:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.Cscript:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.DataShow:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.ImagePreprocessing:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.MeasureCalib:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.CalibTool:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.OutputVar:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.Savedata:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        //一维模板匹配
                        case ToolType.OneDimensionalcalib:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                        case ToolType.File:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            //增加一个文件夹的结束位置
                            string fileIndex = string.Empty;
                            if (job.L_toolList[i].ModuleParam.ModuleName.Length > 3)
                            {
                                // The suffix is everything after the first three characters. For
                                // example, "文件夹2" gives "2", so its child end node reads "文件夹结束2";
                                // a name of three characters or fewer gets no suffix.
                                fileIndex = job.L_toolList[i].ModuleParam.ModuleName.Substring(3);
                            }
                            tn.Nodes.Add("文件夹结束" + fileIndex);
                            break;
                        case ToolType.IfElse:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            //增加一个条件分支的结束位置
                            string ifIndex = string.Empty;
                            if (job.L_toolList[i].ModuleParam.ModuleName.Length > 3)
                            {
                                ifIndex = job.L_toolList[i].ModuleParam.ModuleName.Substring(3);
                            }
                            // A branch's end marker is a separate root node, "分支结束" plus the
                            // suffix, added right after the branch tool.
                            tn = GetJobTree(job.jobName).Nodes.Add("", "分支结束" + ifIndex, 24, 24);
                            break;
                        default:
                            tn = GetJobTree(job.jobName).Nodes.Add("", job.L_toolList[i].ModuleParam.ModuleName, 24, 24);
                            break;
                    }
                }
                if (tvw_job.Nodes.Count > 0) tvw_job.SelectedNode = tvw_job.Nodes[0];
                return job;
            }
            catch (Exception e)
            {
                Log.SaveError(e);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the nesting tree from m_ModulenameList with a stack of open blocks; the module
        /// on top of the stack is the parent of each new module. It also gives each module inside a
        /// loop the pIndex of its innermost "循环开始", and -1 outside loops.
        /// </summary>
        public bool Convert2ModuleNameTreeNode()
        {
            //避免以前序列化后的顺序发生不一致的情况
            m_ModuleTreeNodeMap.Clear();
            m_ModuleTreeNodeMap.Clear();
            m_BaseTreeNode.ChildList.Clear();
            Stack<ModuleNameTreeNode> moduleStack = new Stack<ModuleNameTreeNode>();
            Stack<int> loopStack = new Stack<int>();
            int curLabel = 0;
            foreach (string moduleName in m_ModulenameList)
            {
                ModuleNameTreeNode curModuleNameNode = new ModuleNameTreeNode(moduleName);
                // Closing names pop the stack before the module is placed, so a closer becomes a
                // sibling of its opener. "否则" both pops here and pushes below: it closes the
                // previous block and opens its own. With no open block, Pop throws
                // InvalidOperationException.
                if (moduleName.StartsWith("结束") || moduleName.StartsWith("否则") || moduleName.StartsWith("坐标补正结束") || moduleName.StartsWith("点云补正结束") || moduleName.StartsWith("循环结束"))
                {
                    moduleStack.Pop();
                }
                // The new module hangs under the innermost open block, or under m_BaseTreeNode at
                // top level.
                if (moduleStack.Count() > 0)
                {
                    ModuleNameTreeNode topModuleNameNode = moduleStack.Peek();
                    curModuleNameNode.Parent = topModuleNameNode;
                    topModuleNameNode.ChildList.Add(moduleName);
                }
                else
                {
                    curModuleNameNode.Parent = m_BaseTreeNode;
                    m_BaseTreeNode.ChildList.Add(moduleName);
                }
                // A repeated name throws here, so names must be unique.
                m_ModuleTreeNodeMap.Add(moduleName, curModuleNameNode);
                // Opener names are pushed after placement, so the modules that follow become their
                // children. Trace [如果1, A, 否则, B, 结束, C]: 如果1 top level; A under 如果1; 否则 top
                // level; B under 否则; 结束 and C top level.
                if (moduleName.StartsWith("如果") || moduleName.StartsWith("否则") || 
                    Regex.IsMatch(moduleName, "坐标补正[0-9]*$") || 
                    Regex.IsMatch(moduleName, "点云补正[0-9]*$") || 
                    Regex.IsMatch(moduleName, "文件夹[0-9]*$") || 
                    Regex.IsMatch(moduleName, "执行片段[0-9]*$") || 
                    Regex.IsMatch(moduleName, "循环开始[0-9]*$"))
                {
                    moduleStack.Push(curModuleNameNode);
                }
                else if (moduleName.StartsWith("文件夹结束"))
                {
                    // "文件夹结束" and "执行片段结束" pop after placement, so they stay inside their block as
                    // its last child.
                    moduleStack.Pop();
                }
                else if ((moduleName.StartsWith("执行片段结束")))
                {
                    moduleStack.Pop();
                }
                // Every listed name must have parameters in m_ModuleMap, or the indexer throws.
                ModuleParam curModule = m_ModuleMap[moduleName];
                //不能是转移节点，必须是工具节点
                if (!curModule.ModuleName.Contains("执行片段结束"))
                {
                    curLabel++;
                }
                //以下代码是循环工具的配套功能
                if (moduleName.StartsWith("循环结束"))
                {
                    loopStack.Pop();
                }
                else if (moduleName.StartsWith("循环开始"))
                {
                    // Loop tracking. A "循环开始" pushes its own pIndex and "循环结束" pops it. Every
                    // other module takes the innermost loop's pIndex, or -1 outside loops. In
                    // [循环开始1, A, 循环结束1, B], A gets 循环开始1's pIndex and B gets -1.
                    loopStack.Push(curModule.pIndex);
                }
                else
                {
                    if (loopStack.Count() > 0)
                    {
                        curModule.pIndex = loopStack.Peek();
                    }
                    else
                    {
                        curModule.pIndex = -1;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Picks the next module after a logic tool runs by moving m_ExeModuleName. flag is the
        /// tool's result and is passed by value, so setting it here only affects the final block
        /// below. IsNextModuleUpdate is set true when m_ExeModuleName now names the next module to
        /// run, and false after jumping to a loop end.
        /// </summary>
        private void LogicMethod(ref ModuleParam moduleParam, bool flag, ref bool IsNextModuleUpdate)
        {
            if (moduleParam.PluginName == "条件分支")
            {
                //获取分支工具所处的流程控制链（相同父节点中）
                List<string> nameList = m_ModuleTreeNodeMap[m_ExeModuleName].Parent.ChildList;

                // A failed "如果" or "否则如果" jumps forward among its siblings to the next "否则如果",
                // "否则" or "结束", skipping its own body.
                if (!flag && (m_ExeModuleName.StartsWith("如果") || m_ExeModuleName.StartsWith("否则如果")))
                {
                    int index = nameList.IndexOf(m_ExeModuleName);
                    for (int i = index + 1; i < nameList.Count(); i++)
                    {
                        if (nameList[i].StartsWith("否则如果") || nameList[i].StartsWith("否则") || nameList[i].StartsWith("结束"))
                        {
                            m_ExeModuleName = nameList[i];
                            IsNextModuleUpdate = true;
                            break;
                        }
                    }
                }
            }
            else if (moduleParam.PluginName == "循环工具")
            {
                List<string> nameList = m_ModuleTreeNodeMap[m_ExeModuleName].Parent.ChildList;
                // Precedence groups this as (!flag and at a loop start) or the tool is disabled.
                // Either way it jumps forward among the siblings to the next "循环结束", setting flag
                // true so the final block runs.
                if (!flag && m_ExeModuleName.StartsWith("循环开始") || !moduleParam.IsUse)
                {
                    //最外层循环停止的情况：不进入循环 或者 循环结束
                    int index = nameList.IndexOf(m_ExeModuleName);
                    for (int i = index + 1; i < nameList.Count(); i++)
                    {
                        if (nameList[i].StartsWith("循环结束"))
                        {
                            m_ExeModuleName = nameList[i];
                            flag = true;
                            IsNextModuleUpdate = false;
                            break;
                        }
                    }
                }
                else if (m_ExeModuleName.StartsWith("循环结束"))
                {
                    //向上继续寻找循环开始(可能有内部循环)
                    int index = nameList.IndexOf(m_ExeModuleName);
                    // At a loop end it walks back among its siblings to the nearest "循环开始", which
                    // is the matching start because nested loops sit one level lower. The start
                    // then runs again.
                    for (int i = index - 1; i >= 0; i--)
                    {
                        if (nameList[i].StartsWith("循环开始"))
                        {
                            m_ExeModuleName = nameList[i];
                            break;
                        }
                    }
                    IsNextModuleUpdate = true;

                }
            }
            else if (moduleParam.PluginName == "停止循环")
            {
                // Acts only when "停止循环" is enabled and its parent node itself has a parent, that
                // is, when the stop is inside a block.
                if (!(!moduleParam.IsUse || m_ModuleTreeNodeMap[m_ExeModuleName].Parent == null))
                {
                    if (m_ModuleTreeNodeMap[m_ExeModuleName].Parent.Parent != null)
                    {
                        List<string> nameList = m_ModulenameList;
                        int index = nameList.IndexOf(m_ModuleTreeNodeMap[m_ExeModuleName].Parent.Name);
                        // Searches forward in the flat list from the enclosing block's name. A
                        // later "循环开始" ends the search; the first "循环结束" becomes the current
                        // module. In [循环开始1, 停止循环, 循环结束1] the parent is 循环开始1, so the search lands
                        // on 循环结束1.
                        for (int i = index + 1; i < nameList.Count(); i++)
                        {
                            if (nameList[i].StartsWith("循环开始"))
                            {
                                break;
                            }
                            else if (nameList[i].StartsWith("循环结束"))
                            {
                                ModuleParam cModule = m_ModuleMap[m_ModuleTreeNodeMap[m_ExeModuleName].Parent.Name];
                                m_ExeModuleName = nameList[i];
                                flag = true;
                                IsNextModuleUpdate = false;
                                break;
                            }
                        }
                        for (int i = index - 1; i >= 0; i--)
                        {
                            if (nameList[i].StartsWith("循环开始"))
                            {
                                ModuleParam cModule = m_ModuleMap[nameList[i]];
                                break;
                            }
                        }
                    }
                }
            }
            // After any tool except a failed branch: if the next flat name is "否则如果" or "否则", the
            // branch just finished, so execution skips to that branch chain's "结束".
            if (moduleParam.PluginName != "条件分支" || flag)
            {
                int index = m_ModulenameList.IndexOf(m_ExeModuleName);
                if (index < m_ModulenameList.Count() - 1)
                {
                    string nextName = m_ModulenameList[index + 1];
                    if (nextName.StartsWith("否则如果") || nextName.StartsWith("否则"))
                    {
                        List<string> nameList;
                        if ((moduleParam.PluginName != "条件分支" || m_ExeModuleName.StartsWith("结束")))
                        {
                            // A body tool or a "结束" looks among its parent's siblings, starting
                            // after the parent. In [如果1, A, 否则, B, 结束], after A the parent is 如果1
                            // at top level, so the search finds 结束 and skips 否则 and B.
                            nameList = m_ModuleTreeNodeMap[m_ExeModuleName].Parent.Parent.ChildList;
                            index = nameList.IndexOf(m_ModuleTreeNodeMap[m_ExeModuleName].Parent.Name);
                        }
                        else
                        {
                            // A branch tool that passed looks among its own siblings starting
                            // after itself, which covers a branch with an empty body.
                            nameList = m_ModuleTreeNodeMap[m_ExeModuleName].Parent.ChildList;
                            index = nameList.IndexOf(m_ExeModuleName);
                        }

                        for (int i = index + 1; i < nameList.Count(); i++)
                        {
                            if (nameList[i].StartsWith("结束"))
                            {
                                m_ExeModuleName = nameList[i];
                                IsNextModuleUpdate = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
