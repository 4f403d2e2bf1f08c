/*
 * Implements the toolbox dock window: a single shared form whose category tree and toolbar let the
 * user manage jobs and add tools to the job selected in UI_Job's tab control. AddTool is the
 * central path. It looks up the plugin for a tool type, creates its ToolBase instance and asks the
 * job for a fresh tool name. It then puts the tool into the job's L_toolList and a matching node
 * into the job's tree, either appended or at the same index in both. Static fields hold shared
 * state: the lazily created instance, an image list filled by InitImageList, and the source tree,
 * dragged node and tag recorded when a toolbox drag starts and read when it is dropped. The
 * toolbar buttons hand work to Solution, Cthread, UI_JobInfo and Project, guarding the delete and
 * properties actions with checks on the selected job.
 */
namespace ZenviNo
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using VisionCore.Properties;
    /// <summary>
    /// 工具箱窗体
    /// </summary>
    public partial class UI_Tool : DockContent
    {
        #region 成员变量
        /// <summary>
        /// 静态的UI_Tool实例
        /// </summary>
        private static UI_Tool m_instance;
        /// <summary>
        /// Static image list shared across the class; it starts empty and is filled only by
        /// InitImageList. It is separate from the designer's imageList1, which supplies the
        /// category icons of tvw_tools.
        /// </summary>
        public static ImageList m_ImageList = new ImageList();
        //窗体上次关闭时候的状态
        public static DockState m_lastDockState = DockState.Float;
        #region 移动方案树的相关变量
        //拖动之后释放的区域
        internal static MoveTreeView m_MoveTo = MoveTreeView.NoMove;
        //拖动之前的TreeView
        internal static TreeView m_NodeSource = null;
        //拖动对象
        internal static TreeNode m_DragNode = null;
        /// <summary>
        /// Top-level ModuleNode entries; in the shown code only the insert branch of the 循环工具 case
        /// adds to it, one entry per inserted loop tool, and nothing here removes entries.
        /// </summary>
        public List<ModuleNode> m_TreeSoureList { get; set; } = new List<ModuleNode>();//记录界面方案树对应的工具数据
        #endregion
        #endregion

        #region 构造函数
        /// <summary>
        /// Initializes a new instance of the UI_Tool class
        /// </summary>
        public UI_Tool()
        {
            // InitializeComponent builds the toolbar, the eleven category nodes and the context
            // menu, and wires every event handler in this class, so it must run before the form is
            // used.
            this.InitializeComponent();
        }
        #endregion

        #region 反射方法
        /// <summary>
        /// 初始化ImageList
        /// </summary>
        internal static void InitImageList()
        {
            // Each Add appends, so image indices follow call order: _02采集图像 lands at 0, _03图像脚本 at
            // 1, and so on. A second call appends another 25 images after the first set and does
            // not replace it.
            try
            {
                m_ImageList.Images.Add(Resources._02采集图像);
                m_ImageList.Images.Add(Resources._03图像脚本);
                m_ImageList.Images.Add(Resources._04预先处理);
                m_ImageList.Images.Add(Resources._05存储图像);
                m_ImageList.Images.Add(Resources._06显示图像);
                m_ImageList.Images.Add(Resources._08创建ROI);
                m_ImageList.Images.Add(Resources._09查找二维码);
                m_ImageList.Images.Add(Resources._10圆形测量);
                m_ImageList.Images.Add(Resources._11直线工具);
                m_ImageList.Images.Add(Resources._12直线拟合);
                m_ImageList.Images.Add(Resources._13模板匹配);
                m_ImageList.Images.Add(Resources._15标定板标定);
                m_ImageList.Images.Add(Resources._16测量标定);
                m_ImageList.Images.Add(Resources._17比例标定);
                m_ImageList.Images.Add(Resources._18畸变标定);
                m_ImageList.Images.Add(Resources._23点构造);
                m_ImageList.Images.Add(Resources._24点点构建);
                m_ImageList.Images.Add(Resources._25线线构建);
                m_ImageList.Images.Add(Resources._27_C_脚本);
                m_ImageList.Images.Add(Resources._28_VB脚本);
                m_ImageList.Images.Add(Resources._31输出集合);
                m_ImageList.Images.Add(Resources._32保存数据);
                m_ImageList.Images.Add(Resources._33数据显示);
                m_ImageList.Images.Add(Resources._34延时工具);
                // This is the 25th add, so on a list that started empty 下拉图标 sits at index 24.
                m_ImageList.Images.Add(Resources.下拉图标);

            }
            catch (Exception ex)
            {
                // A failing resource lookup or Add stops the remaining adds; images already
                // appended stay in the list and the error is only logged.
                Log.SaveError(ex);
            }
        }

        #endregion
        #region 方法
        /// <summary>
        /// Gets the M_instance property
        /// </summary>
        public static UI_Tool M_instance
        {
            // Lazy creation: the first read builds the form, and later reads return that same
            // object until UI_Tool_FormClosed clears the field.
            get
            {
                if (m_instance == null)
                {
                    // The constructor only runs InitializeComponent, so the instance has its
                    // controls but is not shown or docked by this getter.
                    m_instance = new UI_Tool();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// 触发UI_Tool关闭状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI_Tool_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the static field makes the next M_instance read build a new window instead
            // of returning the one that was just closed.
            m_instance = null;
        }
        /// <summary>
        /// 加载工具箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UI_Tool_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 添加工具
        /// </summary>
        /// <param name="toolType"></param>添加工具类型
        /// <param name="toolInfo"></param>工具信息
        /// <param name="insertPos"></param>添加工具位置
        internal void AddTool(string toolType, ToolInfo toolInfo, int insertPos = -1)
        {
            // Any exception in the steps below is caught at the end and only logged; steps already
            // done, such as a list Add that ran before a failing tree call, are not undone.
            try
            {
                // Holds the name of a paired end marker; only the 条件分支 and 循环工具 cases fill it.
                string _ModuleName = string.Empty;
                // toolType is used as the key into the plugin table, so the same string picks both
                // the plugin here and the switch case below.
                PluginsInfo plugin = PluginSerice.s_PluginDic[toolType];
                // The tool is created by full type name from the assembly that holds the plugin's
                // ModuleObjType and then cast, so every registered plugin type has to derive from
                // ToolBase or the cast throws.
                ToolBase iKTool = (ToolBase)plugin.ModuleObjType.Assembly.CreateInstance(plugin.ModuleObjType.FullName);
                // The plugin's display name is stored on the tool's parameters before any job
                // checks run.
                iKTool.ModuleParam.PluginName = plugin.Name;
                //记录循环工具使用
                Stack<ModuleNode> StackModuleNodes = new Stack<ModuleNode>();

                // The target job is the one whose tab is selected in UI_Job; with no selected tab
                // this access throws and the exception handler logs it, so nothing is added.
                string strSchemeName = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;
                string strNewToolName = string.Empty;
                // The tool takes the ProjectID of the target job, looked up by the tab's text.
                iKTool.ModuleParam.ProjectID = Cthread.FindJobByName(strSchemeName).ProjectInfo.ProjectID;
                // This check runs after the tool instance exists but before any list or tree
                // change, so refusing leaves the job untouched and the new instance is simply
                // dropped.
                if (Cthread.FindJobByName(strSchemeName).m_ThreadStatus)//是否流程运行中
                {
                    // The refusal is reported in the output window in red, not in a message box.
                    UI_Out.M_instance.OutputMsg("当前流程正在运行，不可添加工具", Color.Red);
                    return;
                }
                ToolInfo childToolInfo = toolInfo;
                //定义新的Node变量，用于存储界面方案树新添加的工具对象
                TreeNode newNode = new TreeNode();

                // Most cases follow the same steps: ask the job for a new name built from the case
                // label, set ModuleName, jobName and tooltype, return on the "TooMuch" result,
                // copy the name into toolInfo when one is given, then add. With insertPos -1 the
                // tool is appended to L_toolList and a node to the tree; otherwise both go to
                // index insertPos. Example: L_toolList [A, B, C] with insertPos 2 becomes [A, B,
                // T, C], and the new top-level node is inserted at index 2 as well.
                switch (toolType)
                {
                    // Two labels share this case, so both "采集图像" and "ImageAcq" produce a
                    // SDK_Halcon tool named from "采集图像"; unlike the other single-tool cases it
                    // does not write the new name into toolInfo.
                    case "采集图像":
                    case "ImageAcq":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("采集图像");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.SDK_Halcon;
                        // "TooMuch" is the value this code treats as "no name available";
                        // ModuleName has already been set to it, but returning here means the tool
                        // never reaches the list or the tree.
                        if (strNewToolName == "TooMuch") return;
                        // -1 is the default of insertPos and means append; any other value is used
                        // directly as an index into both L_toolList and the tree's top-level
                        // nodes.
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            // In append mode the node text is toolType, and image index 24 is used
                            // for both the normal and the selected image.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            // In insert mode the node text is the generated tool name; the empty
                            // first argument is the node key.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "存储图像":
                        // From here on, the name base passed to GetNewToolName is the same string
                        // as the case label.
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("存储图像");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.SaveImage;
                        if (strNewToolName == "TooMuch") return;

                        // A caller may pass null for toolInfo, which is skipped; otherwise its
                        // toolName is overwritten so the caller's record carries the same
                        // generated name as the tool.
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        // Same append/insert choice as above; the list and the tree are changed in
                        // that order, so a failure on the tree call leaves the tool already in the
                        // list.
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Preprocessing tools get ToolType.ImagePreprocessing; everything else follows
                    // the shared steps.
                    case "预先处理":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("预先处理");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ImagePreprocessing;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // The display tool maps to ToolType.ShowImage.
                    case "显示图像":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("显示图像");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ShowImage;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Template matching maps to ToolType.Match.
                    case "模板匹配":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("模板匹配");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Match;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // The calibration cases that follow (标定板标定, 比例标定, 畸变标定, 测量标定) differ only in
                    // label and ToolType.
                    case "标定板标定":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("标定板标定");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.CalibTool;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "比例标定":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("比例标定");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.RatioCalib;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // "直线工具" maps to FindLine, while the separate "直线查找" case further down maps to
                    // MeasureLine; the two labels are different plugin keys.
                    case "直线工具":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("直线工具");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.FindLine;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Circle measuring maps to FindCircle; the 拟合圆 case further down uses
                    // FitCircle instead.
                    case "圆形测量":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("圆形测量");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.FindCircle;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Line-line construction maps to LLIntersect.
                    case "线线构建":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("线线构建");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.LLIntersect;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "畸变标定":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("畸变标定");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.SelfCalibration;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "测量标定":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("测量标定");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.MeasureCalib;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // The image script case maps to ToolType.HalconEn.
                    case "图像脚本":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("图像脚本");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.HalconEn;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // The delay tool maps to ToolType.Delytime.
                    case "延时工具":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("延时工具");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Delytime;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;

                    // Script tools come in two labels: this one maps to VBscript, and "C#脚本"
                    // further down maps to Cscript.
                    case "VB脚本":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("VB脚本");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.VBscript;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Distinct from "直线工具": this label yields a MeasureLine tool.
                    case "直线查找":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("直线查找");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.MeasureLine;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;

                    // Point construction maps to CreatePiont, and "点点构建" below maps to
                    // CreatePtoPiont.
                    case "点构造":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("点构造");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.CreatePiont;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "点点构建":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("点点构建");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.CreatePtoPiont;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;

                    // The label contains "#", so the plugin key passed in as toolType must be
                    // exactly "C#脚本" to reach this case.
                    case "C#脚本":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("C#脚本");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Cscript;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // "数据显示" maps to DataShow; the separate "显示数据" case further down maps to
                    // ShowStr.
                    case "数据显示":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("数据显示");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.DataShow;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // ROI creation maps to ToolType.CreateROI.
                    case "创建ROI":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("创建ROI");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.CreateROI;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // QR code search maps to ToolType.QRCode.
                    case "查找二维码":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("查找二维码");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.QRCode;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }


                        break;
                    // The output collection maps to OutputVar.
                    case "输出集合":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("输出集合");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.OutputVar;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Saving data maps to Savedata.
                    case "保存数据":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("保存数据");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Savedata;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }

                        break;
                    // One-dimensional calibration maps to OneDimensionalcalib; "一维测量" further down
                    // maps to OneDimension.
                    case "一维标定":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("一维标定");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.OneDimensionalcalib;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Point-line construction maps to Distancepl.
                    case "点线构建":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("点线构建");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Distancepl;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Ellipse measuring maps to FindElipse.
                    case "椭圆测量":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("椭圆测量");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.FindElipse;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Receiving and sending text map to EthernetReceive and Ethernetsend, one case
                    // each.
                    case "接收文本":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("接收文本");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.EthernetReceive;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    case "发送文本":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("发送文本");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Ethernetsend;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // "N点标定" maps to EyeHandCalib, while "N点标定结果" below maps to ApplyTrans.
                    case "N点标定":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("N点标定");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.EyeHandCalib;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Blob analysis maps to BlobAnalyse.
                    case "斑点分析":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("斑点分析");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.BlobAnalyse;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "N点标定结果":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("N点标定结果");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ApplyTrans;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }

                        break;
                    // Data checking maps to DataCheck.
                    case "数据检查":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("数据检查");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.DataCheck;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }

                        break;
                    // The branch case asks for two names: first one from "分支结束" for the end
                    // marker, then one from "条件分支" for the branch itself.
                    case "条件分支":
                        // This name is requested before the branch name, so GetNewToolName is
                        // called for the end marker even when the branch name later comes back as
                        // "TooMuch".
                        _ModuleName = Cthread.FindJobByName(strSchemeName).GetNewToolName("分支结束");

                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("条件分支");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.IfElse;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            // In append mode only the branch tool and a single node are added; the
                            // end-marker name stays unused on this path.
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            // Only the branch tool goes into L_toolList here; the end marker
                            // exists only as a tree node.
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            // The end-marker node is inserted at insertPos first.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", _ModuleName, 24, 24);
                            // Inserting at the same index pushes the end marker down one place, so
                            // the branch node ends at insertPos and its end marker at insertPos +
                            // 1, and newNode refers to the branch node.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Folder tools map to ToolType.File; in insert mode the folder also gets an
                    // end node as a child.
                    case "文件夹":

                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("文件夹");
                        iKTool.ModuleParam.ModuleName = strNewToolName;                      
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.File;

                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            string flowname = string.Empty;
                            // The suffix is the name from its fourth character on: a generated
                            // name such as "文件夹1" gives "1", and any name of three characters or
                            // fewer gives an empty suffix.
                            if (strNewToolName.Length > 3)
                            {
                                flowname = strNewToolName.Substring(3);
                            }
                            
                            // Only the folder tool is inserted into L_toolList; its end node
                            // exists only in the tree.
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);                       
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                            // Nodes[insertPos] is the folder node just inserted, so the end node
                            // becomes its child, not a sibling; for the example above its text
                            // would be "文件夹结束1". Append mode adds no such child.
                            Cthread.GetJobTree(strSchemeName).Nodes[insertPos].Nodes.Add("", "文件夹结束"+ flowname, 24, 24);
                            

                        }
                        break;
                    // Queue input maps to ToolType.DataIn.
                    case "数据入队":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("数据入队");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.DataIn;

                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Queue output maps to ToolType.DataOut and, after the tool is placed, also
                    // prepares the project's queue dictionary.
                    case "数据出队":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("数据出队");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.DataOut;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        // The shared queue dictionary on Project.Instance is created on first
                        // need, so it exists before the DataOutTool below is constructed.
                        if (Project.Instance.s_QueueDic == null)
                            Project.Instance.s_QueueDic = new Dictionary<string, DataOutTool>();

                        // The key passed in is the job name and tool name joined with a dot; a job
                        // "J" with tool "数据出队1" would give "J.数据出队1".
                        DataOutTool queueQuit = new DataOutTool(strSchemeName + "." + strNewToolName);
                        break;
                    case "一维测量":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("一维测量");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.OneDimension;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Intensity checking maps to ToolType.Intensity.
                    case "亮度检测":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("亮度检测");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Intensity;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Region operations map to RegionOperat.
                    case "区域操作":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("区域操作");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.RegionOperat;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    case "拟合圆":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("拟合圆");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.FitCircle;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // The loop case creates two tools: the plugin instance as the loop start and a
                    // Cycletoolbase built directly as its end marker.
                    case "循环工具":
                        // The end marker does not go through the plugin table; it is a plain
                        // Cycletoolbase whose only setting here is its ModuleName.
                        Cycletoolbase iKTool1 = new Cycletoolbase();
                        // The ModuleNode wraps the loop tool's ModuleParam; it is attached to the
                        // tree-source list only in insert mode.
                        ModuleNode newModuleNode = new ModuleNode(iKTool.ModuleParam);
                        // The end-marker name is requested before the loop name, so that call
                        // happens even when the loop name turns out to be "TooMuch".
                        _ModuleName = Cthread.FindJobByName(strSchemeName).GetNewToolName("循环结束");
                        iKTool1.ModuleParam.ModuleName = _ModuleName;
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("循环工具");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Cycle;
                        // Returning here drops both the loop tool and its end marker; neither has
                        // been added yet. This case never writes toolInfo.
                        if (strNewToolName == "TooMuch") return;
                        // Both tools are appended when appending, so in L_toolList the end marker
                        // always directly follows its loop tool, and the tree gets both nodes too.
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool1);
                            // Append mode adds a node whose text is toolType, with image 24.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                            // The end node follows with image index 0, and newNode is left
                            // pointing at this end node, so the selection code after the switch
                            // acts on it.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", _ModuleName, 0, 0);
                        }
                        else
                        {
                            string flowname = string.Empty;
                            if (strNewToolName.Length > 3)
                            {
                                flowname = strNewToolName.Substring(3);
                            }
                            // In insert mode the loop tool goes to insertPos and the end marker
                            // right after it at insertPos + 1, keeping the pair adjacent in
                            // L_toolList.
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos + 1, iKTool1);
                            
                            // The loop node is inserted at insertPos with the generated name,
                            // matching its list position.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);


                            // StackModuleNodes is a local created empty at the top of the method,
                            // so the parent is looked up before the new node is pushed.
                            if (StackModuleNodes.Count > 0)
                            {
                                // Hierarchy records nesting depth as the number of open loops on
                                // the stack.
                                newModuleNode.Hierarchy = StackModuleNodes.Count;
                                ModuleNode parentModuleNode = StackModuleNodes.Peek();
                                newModuleNode.ParentModuleNode = parentModuleNode;
                                parentModuleNode.Children.Add(newModuleNode);
                            }
                            else
                            {
                                // With the stack empty as described above, this branch is the one
                                // taken: the node becomes top level with depth 0 and is added to
                                // m_TreeSoureList.
                                newModuleNode.Hierarchy = 0;
                                newModuleNode.ParentModuleNode = null;
                                m_TreeSoureList.Add(newModuleNode);
                            }
                            // Pushing and then popping two steps later leaves the local stack
                            // empty again when the case ends.
                            StackModuleNodes.Push(newModuleNode);

                            // The end node goes to insertPos + 1, directly after the loop node,
                            // with image index 0; newNode then refers to the end node.
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos + 1, "", _ModuleName, 0, 0);
                            StackModuleNodes.Pop();

                        }
                        break;

                    // Affine image maps to AffineImage, and "仿射变换" below maps to VectorAffrine.
                    case "仿射图像":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("仿射图像");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.AffineImage;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    case "仿射变换":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("仿射变换");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.VectorAffrine;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Output selection maps to ResultOut.
                    case "输出选择":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("输出选择");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ResultOut;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // Image stitching maps to ImageAnd, and "图像操作" below maps to ImageOpera.
                    case "图像拼接":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("图像拼接");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ImageAnd;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    case "图像操作":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("图像操作");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ImageOpera;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);

                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);

                        }
                        break;
                    // Coordinate correction maps to Posecorrect.
                    case "坐标补正":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("坐标补正");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.Posecorrect;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    case "显示数据":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("显示数据");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.ShowStr;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;

                    // Round hole detection maps to CircleAOI.
                    case "圆孔检测":
                        strNewToolName = Cthread.FindJobByName(strSchemeName).GetNewToolName("圆孔检测");
                        iKTool.ModuleParam.ModuleName = strNewToolName;
                        iKTool.jobName = strSchemeName;
                        iKTool.ModuleParam.tooltype = ToolType.CircleAOI;
                        if (strNewToolName == "TooMuch") return;
                        if (toolInfo == null) { }
                        else
                        { toolInfo.toolName = strNewToolName; }
                        if (insertPos == -1)
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Add(iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Add("", toolType, 24, 24);
                        }
                        else
                        {
                            Cthread.FindJobByName(strSchemeName).L_toolList.Insert(insertPos, iKTool);
                            newNode = Cthread.GetJobTree(strSchemeName).Nodes.Insert(insertPos, "", strNewToolName, 24, 24);
                        }
                        break;
                    // A type that exists in the plugin table but has no case here gets this
                    // message; the plugin instance was already created above and is simply
                    // dropped.
                    default:
                        UI_MessageBox.Instance.MessageBoxShow("\r\n此工具尚未开发！", TipType.Tip);
                        return;

                }
                // Reached only by cases that break out, so newNode is the last node each case
                // assigned: the branch node for 条件分支 and the end node for 循环工具.
                tvw_tools.SelectedNode = newNode;
                newNode.Expand();
                newNode.EnsureVisible();
                // Every newly added node starts with the tooltip "未运行".
                newNode.ToolTipText = "未运行";
                // DoEvents processes pending window messages so the tree change is painted before
                // the method returns.
                Application.DoEvents();
            }
            catch (Exception ex)
            {

                // Failures such as an unknown plugin key or a missing job end here; the user sees
                // nothing, and only the log records the exception.
                Log.SaveError(ex);
            }
        }


        private void tvw_tools_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Starts a drag from the toolbox tree and records the source tree, the dragged node and
        /// the tree's tag in static fields for the drop handler.
        /// </summary>
        private void tvw_tools_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
				// Top-level nodes are the categories and cannot be dragged. The check reads
				// SelectedNode, which tvw_tools_MouseDown has already set to the node under the
				// cursor; with no selected node this throws and is logged.
				if (tvw_tools.SelectedNode.Level==0)
					return;
                // Only left-button drags of a TreeNode raised by a TreeView go on; right-button
                // drags are ignored.
                if (e.Item is TreeNode && e.Button == MouseButtons.Left && e.Item != null && sender is TreeView)
                {
                    TreeView tv = sender as TreeView;
                    TreeNode tn = e.Item as TreeNode;

                    // The tree's Tag is a string set in the designer ("100" for tvw_tools) and is
                    // converted to an integer before the cast to MoveTreeView.
                    int intTreeViewTag = Convert.ToInt32(tv.Tag);

                    // m_MoveTo keeps the tag of the tree the drag started from; DragDrop compares
                    // the receiving tree's tag with it.
                    m_MoveTo = (MoveTreeView)intTreeViewTag;
                    m_DragNode = tn;
                    m_NodeSource = tv;

                    // DoDragDrop does not return until the drop completes or is cancelled, so the
                    // static fields set just above are in place while the receiving tree handles
                    // the drop.
                    tv.DoDragDrop(tn, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }

        /// <summary>
        /// Handles a drop on this tree: when the tags match, only the drag state is cleared, and
        /// otherwise the dragged node is added under the node at the drop point.
        /// </summary>
        private void tvw_tools_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (sender != null && sender is TreeView)
                {
                    TreeView treeView = sender as TreeView;
                    // A tree without a Tag ignores the drop.
                    if (treeView.Tag != null)
                    {
                        MoveTreeView tagDrop = (MoveTreeView)Convert.ToInt32(treeView.Tag);

                        // Equal tags mean the node was dropped on a tree with the same tag as its
                        // source, as when it lands back on the toolbox; nothing moves and the
                        // dragged node and source are forgotten, while m_MoveTo keeps its value.
                        if (tagDrop == m_MoveTo)
                        {
                            m_DragNode = null;
                            m_NodeSource = null;
                        }
                        else
                        {
                            // DragEventArgs gives screen coordinates, so they are converted to the
                            // tree's client coordinates before the hit test.
                            Point pt = treeView.PointToClient(new Point(e.X, e.Y));
                            // GetNodeAt returns null over empty space, in which case the Add call
                            // below throws and the handler logs it, leaving the tree unchanged.
                            TreeNode NodeTarget = treeView.GetNodeAt(pt);
                            // The dragged node is added as a child of the target node, not as a
                            // sibling.
                            NodeTarget.Nodes.Add(m_DragNode);
						}
                    }
                }
            }
            catch (Exception ex)
            {	
				Log.SaveError(ex);
            }
        }

        private void tvw_tools_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is offered Move without looking at the data; whether
            // anything happens is decided in tvw_tools_DragDrop.
            e.Effect = DragDropEffects.Move;
        }

        private void tvw_tools_MouseDown(object sender, MouseEventArgs e)
        {
			
			try
			{
				// MouseEventArgs coordinates are already client-relative, so they go straight to
				// GetNodeAt. Any button selects, so a right click also selects the node before the
				// context menu appears.
				TreeNode LvItem = tvw_tools.GetNodeAt(e.X,e.Y);
				if (LvItem!=null)
				{
					// Clicking empty space leaves the previous selection in place.
					tvw_tools.SelectedNode=LvItem;
				}
			}
			catch (Exception ex)
			{
			  Log.SaveError(ex);
			}
        }

        private void 折叠所有ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CollapseAll closes every level, categories included.
            this.tvw_tools.CollapseAll();
        }

        private void 展开所有工具ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Every category and every nested node is opened first.
                this.tvw_tools.ExpandAll();
                // The first child of the first category becomes selected; if that category has no
                // children, the indexing throws after ExpandAll has already run, and the error is
                // logged.
                this.tvw_tools.SelectedNode = this.tvw_tools.Nodes[0].Nodes[0];

                // AutoScrollOffset is reset to the origin after the selection change.
                this.tvw_tools.AutoScrollOffset = new Point(0, 0);
            }
            catch (Exception ex)
            {
				Log.SaveError(ex);
            }

        }
        #endregion
        #region 工具箱上的方法
        /// <summary>
        /// Toolbar button for a new scheme; it delegates straight to Solution.CreateScheme with no
        /// checks here.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Solution.CreateScheme();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // A new job is created by Cthread without any running-state check in this handler.
            Cthread.CreateJob();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            try
            {
                // Deleting needs a selected job tab; without one the user is told in red and
                // nothing is deleted.
                if (UI_Job.M_instance.tbc_jobs.SelectedTab == null)
                {
                    UI_Out.M_instance.Output("没选中流程", Color.Red);
                    return;
                }

                // Only a job in RunMode.RunCycle blocks deletion; the job is found by the selected
                // tab's text.
                if (Cthread.FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).RunMode == RunMode.RunCycle)
                {
                    UI_MessageBox.Instance.MessageBoxShow("当前流程正在运行，请先停止运行", TipType.Error);
                    return;
                }
                // DeleteJob takes no arguments, so which job it removes is decided inside Cthread,
                // not by the tab checked above.
                Cthread.DeleteJob();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }

        }

        /// <summary>
        /// Public handler for the job properties button, so other code can open the dialog through
        /// it as well.
        /// </summary>
        public void toolStripButton4_Click(object sender, EventArgs e)
        {
            try
            {
                // With no job tabs there is nothing to show, and the message is written in black
                // rather than as an error.
                if (UI_Job.M_instance.tbc_jobs.TabPages.Count == 0)
                {
                    UI_Out.M_instance.OutputMsg("当前无可用流程，不可打开流程属性页面", Color.Black);
                    return;
                }
                // The dialog's ID and name fields are filled from the selected job before it
                // opens, so it always shows the current job's values.
                UI_JobInfo.M_instance.tbx_jobID.TextStr = Cthread.FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).ProjectInfo.ProjectID.ToString();
                UI_JobInfo.M_instance.tbx_jobName.TextStr = UI_Job.M_instance.tbc_jobs.SelectedTab.Text;
                // ShowDialog is modal: this handler waits until the properties dialog closes.
                UI_JobInfo.M_instance.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }

        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            try
            {
                // The project is saved first and the configuration second; if the project save
                // throws, the configuration save is skipped and only the log records the error.
                Project.SaveProject();
				Project.Instance.configuration.Save();
            }
            catch (Exception ex)
            {
				Log.SaveError(ex);
            }

        }
        #endregion
    }
}
