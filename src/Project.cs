/*
 * Keeps the whole vision project as one process-wide Project object, saves it to and loads it from
 * .pjt files with BinaryFormatter, and controls which Plugin.*.dll files sit beside the
 * executable. Saving first rebuilds configuration.toolname from the plugin names of every tool in
 * the current scheme's jobs, then writes the object. Loading and importing replace Instance and
 * then rebuild job tabs, job threads and the scheme combo box from the new object. InitPlugin maps
 * toolname entries to DLL names, copies the matching DLLs from the Plugins folder and records the
 * names in a static list. DelectPlugin then deletes every other plugin DLL, so InitPlugin has to
 * run first. OutputVarclass collects one output value from the running jobs for each configured
 * communication item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// BinaryFormatter writes every instance field that lacks NonSerialized into the .pjt file,
    /// including the whole Solution, Configuration and DataOutTool graphs. Static members such as
    /// Show, openpro, loadProject and pluginname are never part of the file, so they keep their
    /// values when Instance is replaced by a loaded copy.
    /// </summary>
    [Serializable()]
    public class Project
    {
        /// <summary>
        /// LoadProject calls this with the current scheme's name as its last step; the call uses
        /// ?.Invoke, so leaving it unassigned is allowed.
        /// </summary>
        public static Action<string> Show;
        public static Action<int, string> Resultcom;
        [NonSerialized]
        public static Originimage ImageOriginsX = null;
        [NonSerialized]
        public static Originimage ImageOriginsY = null;
        [NonSerialized]
        public static Scaleimage ImageScalesX = null;
        [NonSerialized]
        public static Scaleimage ImageScalesY = null;

        /// <summary>
        /// All schemes in the project. FindEngineByName and FindEngineByNumber search this list,
        /// and the scheme combo box is filled from it in list order, so combo indices match list
        /// indices.
        /// </summary>
        public List<Solution> L_engineList = new List<Solution>();
        /// <summary>
        /// The scheme whose jobs are saved, started and shown. Its starting value is a standalone
        /// Solution that is not in L_engineList; it becomes a listed scheme only when code assigns
        /// one, as InportProject does with the first entry.
        /// </summary>
        public Solution curEngine = new Solution();
        /// <summary>
        /// SaveProject rewrites the toolname list in this object and uses its ProgramTitle as the
        /// saved file name.
        /// </summary>
        public Configuration configuration = new Configuration();
        public List<int> jobidlist = new List<int>();
        public Dictionary<string, List<string>> keyValuePairs = new Dictionary<string, List<string>>();
        //输出集合容器    
        public Dictionary<string, DataOutTool> s_QueueDic = new Dictionary<string, DataOutTool>();
        /// <summary>
        /// BinaryFormatter does not run field initializers when it rebuilds an object. So on a
        /// Project obtained from LoadProject or InportProject this field is null until something
        /// assigns it; only a Project created with new starts with an empty dictionary.
        /// </summary>
        [NonSerialized]
        public Dictionary<string, AutoResetEvent> s_QueueSignDic = new Dictionary<string, AutoResetEvent>();
        public FromType FromType = FromType.OneImage;
        /// <summary>
        /// LoadProject sets this to true before it deserializes, and nothing in this class sets it
        /// back, even when loading fails.
        /// </summary>
        public static bool loadProject = false;
        /// <summary>
        /// DLL file names that InitPlugin found to be needed; DelectPlugin keeps only the
        /// Plugin.*.dll files named here. It is static, so it does not change when Instance is
        /// replaced.
        /// </summary>
        internal static List<string> pluginname = new List<string>();
        static private Project _instance = null;

        /// <summary>
        /// Creates an empty project the first time it is read while none is set. LoadProject and
        /// InportProject use the setter to swap in a whole deserialized project; code that reads
        /// Instance afterwards sees the new one, while references taken earlier still point to the
        /// old object.
        /// </summary>
        public static Project Instance {
            get {
                if (_instance == null)
                {
                    _instance = new Project();
                }
                return _instance;
            }
            set {
                _instance = value;
            }
        }

        /// <summary>
        /// Walks the list in order and returns the first scheme whose schemeName equals engineName
        /// with case-sensitive equality. On no match it returns a new empty Solution that is not
        /// added to L_engineList, so callers never get null and cannot detect a miss by a null
        /// check.
        /// </summary>
        public Solution FindEngineByName(string engineName)
        {
            try
            {
                for (int i = 0; i < L_engineList.Count; i++)
                {
                    if (L_engineList[i].schemeName == engineName)
                    {
                        return L_engineList[i];
                    }
                }
                return new Solution();
            }
            catch (Exception mm)
            {
                Log.SaveError(mm);
                return new Solution();
            }
        }

        /// <summary>
        /// The index is zero-based. With two schemes, engineNum 1 returns the second one; engineNum
        /// 2 throws an out-of-range exception inside the try, which is logged and answered with a
        /// fresh empty Solution.
        /// </summary>
        public Solution FindEngineByNumber(int engineNum)
        {
            try
            {
                // An empty list returns a fresh Solution without logging anything; only a
                // non-empty list with a bad index reaches the catch.
                if (L_engineList.Count > 0)
                {
                    return L_engineList[engineNum];
                }
                return new Solution();
            }
            catch (Exception mm)
            {
                Log.SaveError(mm);
                return new Solution();
            }
        }
        /// <summary>
        /// 保存当前项目
        /// </summary>
        public static void SaveProject()
        {
            try
            {
                // toolname is rebuilt from scratch on every save, so tools removed since the last
                // save drop out of the list.
                if (Instance.configuration.toolname == null)
                    Instance.configuration.toolname = new List<string>();
                else Instance.configuration.toolname.Clear();
                // Runs only when at least one scheme exists, and then reads only curEngine. It
                // adds each tool's PluginName once, in first-seen order. For example, jobs with
                // tools A, B and B, C give toolname [A, B, C].
                if (Instance.L_engineList.Count > 0)
                {
                    for (int i = 0; i < Instance.curEngine.L_jobList.Count; i++)
                    {
                        for (int j = 0; j < Instance.curEngine.L_jobList[i].L_toolList.Count; j++)
                        {
                            if (!Instance.configuration.toolname.Contains(Instance.curEngine.L_jobList[i].L_toolList[j].ModuleParam.PluginName))
                                Instance.configuration.toolname.Add(Instance.curEngine.L_jobList[i].L_toolList[j].ModuleParam.PluginName);
                        }
                    }
                }
                // When openpro is none the method stops here. toolname is already refreshed in
                // memory, but no file is written and no success message appears.
                if (openpro == openProject.none) return;
                // A failure to create the folder is ignored here. The FileStream below then fails,
                // and the outer catch logs that error.
                if (!Directory.Exists(Configuration.Systempath + @"\KinTai\Vision\Config\Project\Vision"))
                {
                    try { Directory.CreateDirectory(Configuration.Systempath + @"\KinTai\Vision\Config\Project\Vision"); }
                    catch
                    {

                    }
                }
                IFormatter formatter = new BinaryFormatter();
                // The target is Systempath plus a fixed subfolder plus ProgramTitle plus .pjt.
                // FileMode.Create truncates an existing file with the same title, so saving again
                // under one title overwrites it. The entire Instance graph is serialized.
                using (Stream stream = new FileStream(string.Format(Configuration.Systempath + @"\KinTai\Vision\Config\Project\Vision\{0}.pjt", Instance.configuration.ProgramTitle), FileMode.Create, FileAccess.Write, FileShare.Delete))
                    formatter.Serialize(stream, Instance);
                UI_Out.M_instance.OutputMsg("保存项目成功", System.Drawing.Color.Black);
            }
            catch (Exception ef)
            {
                Log.SaveError(ef);
            }

        }
        /// <summary>
        /// The order matters: SaveProject refreshes configuration.toolname before
        /// Configuration.Save runs, so Save sees the current tool list.
        /// </summary>
        public static void SaveParam()
        {
            SaveProject();
            Instance.configuration.Save();
        }
        /// <summary>
        /// 导出当前项目方案
        /// </summary>
        public static void ExportProject()
        {
            try
            {
                // Export is refused, with a red message, when the project has no schemes. Unlike
                // SaveProject, it neither refreshes toolname nor checks openpro; it writes the
                // in-memory object as it is.
                if (Instance.L_engineList.Count > 0)
                {
                    // The dialog suggests ProgramTitle as the file name on the desktop. Cancelling
                    // writes nothing. A WinForms dialog like this has to be shown from a thread
                    // that can host UI.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.FileName = Instance.configuration.ProgramTitle;
                    sfd.Title = "请指定项目导出路径";
                    sfd.Filter = "项目文件|*.pjt";
                    sfd.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        IFormatter formatter = new BinaryFormatter();
                        // FileMode.Create overwrites the chosen file, and FileShare.None keeps
                        // other opens out while it is being written.
                        using (Stream stream = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                            formatter.Serialize(stream, Instance);
                        UI_Out.M_instance.OutputMsg("项目导出成功", System.Drawing.Color.Black);
                    }
                }
                else
                {
                    UI_Out.M_instance.OutputMsg("当前项目尚未添加任何方案，不可导出", System.Drawing.Color.Red);
                }
            }
            catch (Exception ee)
            {
                Log.SaveError(ee);
            }
        }
        /// <summary>
        /// 项目方案导入
        /// </summary>
        public static void InportProject()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "请指定项目文件";
                ofd.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
                ofd.Filter = "项目文件(*.pjt)|*.pjt";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // ProjectBinder is set as the formatter's Binder, so it takes part in
                    // resolving the types named in the file while the object graph is rebuilt.
                    IFormatter formatter = new BinaryFormatter { Binder = new ProjectBinder() };
                    using (Stream stream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read, FileShare.None))
                        Instance = (Project)formatter.Deserialize(stream);
                    if (Instance.L_engineList.Count > 0)
                    {
                        // Import always makes the first scheme current, whatever curEngine was in
                        // the file. The job tabs are cleared, and each job of that scheme is
                        // passed to Cthread.InportJob before its thread is created.
                        Instance.curEngine = Instance.L_engineList[0];
                        UI_Job.M_instance.tbc_jobs.TabPages.Clear();
                        for (int i = 0; i < Instance.L_engineList[0].L_jobList.Count; i++)
                        {
                            Cthread.InportJob(Instance.curEngine.L_jobList[i]);
                            Instance.curEngine.L_jobList[i].CreateThread();
                        }
                    }
                    // The combo box is cleared and then refilled with every scheme name in list
                    // order, so its item indices line up with L_engineList and FindEngineByNumber.
                    UI_EnginManager.Instance.cbx_engineList.Items.Clear();
                    for (int i = 0; i < Instance.L_engineList.Count; i++)
                    {
                        UI_EnginManager.Instance.cbx_engineList.Items.Add(Instance.L_engineList[i].schemeName);
                    }
                    UI_Out.M_instance.OutputMsg("方案导入成功", System.Drawing.Color.Green);
                }
            }
            catch (Exception ss)
            {
                Log.SaveError(ss);
            }
        }
        /// <summary>
        /// 初始化插件
        /// </summary>
        public static void InitPlugin()
        {
            //定义插件的子目录
            string strInitPath = Path.Combine(Environment.CurrentDirectory, @"Plugins\");
            // The Plugins folder is looked up under Environment.CurrentDirectory, the working
            // directory. If that folder is missing, the method returns before pluginname is
            // touched, so the list keeps whatever an earlier call put in it.
            if (!Directory.Exists(strInitPath)) return;
            string pluginName = string.Empty;
            // Otherwise the list is emptied and rebuilt while the folder is scanned.
            if (pluginname == null) pluginname = new List<string>();
            else pluginname.Clear();
            // Each file gets its own try, so a failure on one file, such as a copy over a DLL that
            // is in use, is logged and the scan goes on with the next file.
            foreach (string bllPath in Directory.GetFiles(strInitPath))
            {
                try
                {
                    FileInfo f = new FileInfo(bllPath);
                    // Only names that start with "Plugin." and end with ".dll" count; the check is
                    // case-sensitive.
                    if (!f.Name.StartsWith("Plugin.") || !f.Name.EndsWith(".dll"))
                    {
                        continue;
                    }
                    // For every qualifying file, the whole toolname list is walked. Each
                    // recognised entry adds its mapped DLL name to pluginname, even when the
                    // current file is a different DLL, but the copy happens only when the mapped
                    // name equals the current file. Example: if toolname maps to
                    // Plugin.FindCircle.dll and Plugin.Waitime.dll and the folder holds
                    // Plugin.Waitime.dll and Plugin.X.dll, pluginname ends up with both mapped
                    // names and only Plugin.Waitime.dll is copied. If no qualifying file exists at
                    // all, pluginname stays empty.
                    for (int i = 0; i < Instance.configuration.toolname.Count; i++)
                    {                       //根据枚举查找对应的插件
                        string namecontal = Instance.configuration.toolname[i];
                        // The match is on the exact display-name string. An entry that matches no
                        // case does nothing, so its DLL is neither copied nor listed, and
                        // DelectPlugin will remove that DLL from the startup folder.
                        switch (namecontal)
                        {
                            case "采集图像":
                                pluginName = "Plugin.Camer.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;

                            case "圆形测量":
                                pluginName = "Plugin.FindCircle.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "直线工具":
                                pluginName = "Plugin.Findline.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "模板匹配":
                                pluginName = "Plugin.ShapeModel.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "仿射图像":
                                pluginName = "Plugin.AffineImage.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;

                            case "斑点分析":
                                pluginName = "Plugin.BlobAnalyse.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "标定板标定":
                                pluginName = "Plugin.Calibration.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "点构造":
                                pluginName = "Plugin.CreatePoint.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "点点构建":
                                pluginName = "Plugin.CreatePtoPoint.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "创建ROI":
                                pluginName = "Plugin.CreateROI.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "数据检查":
                                pluginName = "Plugin.DataCheck.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "查找二维码":
                                pluginName = "Plugin.DataCode.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "数据入队":
                                pluginName = "Plugin.DataIn.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "数据出队":
                                pluginName = "Plugin.DataOutl.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "测量标定":
                                pluginName = "Plugin.DistortionCalib.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "椭圆测量":
                                pluginName = "Plugin.Ellipse.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "N点标定":
                                pluginName = "Plugin.EyeHandCalib.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "拟合圆":
                                pluginName = "Plugin.FitCircle.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "预先处理":
                                pluginName = "Plugin.ImagePropre.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "亮度检测":
                                pluginName = "Plugin.Intensity.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "线线构建":
                                pluginName = "Plugin.LLIntersect.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "图像拼接":
                                pluginName = "Plugin.Matchimage.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "直线拟合":
                                pluginName = "Plugin.MeasureLine.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "一维测量":
                                pluginName = "Plugin.OneDimension.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "一维标定":
                                pluginName = "Plugin.OneDimensionalCalib.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "图像操作":
                                pluginName = "Plugin.OperaImage.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "输出集合":
                                pluginName = "Plugin.OutPutVar.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "输出选择":
                                pluginName = "Plugin.OutResult.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "点线构建":
                                pluginName = "Plugin.PointLine.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "坐标补正":
                                pluginName = "Plugin.PosCorrect.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "比例标定":
                                pluginName = "Plugin.RatioCalib.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "区域操作":
                                pluginName = "Plugin.RegionOperat.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "保存数据":
                                pluginName = "Plugin.SaveData.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "存储图像":
                                pluginName = "Plugin.SaveImage.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "畸变标定":
                                pluginName = "Plugin.SelfCalibration.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "数据显示":
                                pluginName = "Plugin.ShowData.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "显示图像":
                                pluginName = "Plugin.ShowImage.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "显示数据":
                                pluginName = "Plugin.Showstr.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            case "延时工具":
                                pluginName = "Plugin.Waitime.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                            // To support a new tool, add a case here whose label equals the
                            // PluginName that SaveProject records into toolname. Otherwise its DLL
                            // is never copied and gets deleted by DelectPlugin.
                            case "圆孔检测":
                                pluginName = "Plugin.CircleAOI.dll";
                                if (!pluginname.Contains(pluginName)) pluginname.Add(pluginName);
                                if (pluginName == f.Name)
                                    File.Copy(f.DirectoryName + "\\" + f.Name, AppDomain.CurrentDomain.BaseDirectory + f.Name, true);
                                break;
                        }
                    }

                }
                catch (Exception ee)
                {
                    Log.SaveError(ee);
                }
            }
        }
        /// <summary>
        /// 删除未加载的插件
        /// </summary>
        internal static void DelectPlugin()
        {
            try
            {
                // Scans Application.StartupPath and deletes every Plugin.*.dll whose name is not
                // in pluginname. It depends on InitPlugin having filled that list first; with an
                // empty list, every such DLL is deleted.
                string[] str = Directory.GetFiles(Application.StartupPath);
                // The whole loop shares one try, so the first failed delete stops the scan and
                // leaves the remaining files untouched.
                for (int x = 0; x < str.Length; x++)
                {
                    FileInfo f = new FileInfo(str[x]);
                    if (!f.Name.StartsWith("Plugin.") || !f.Name.EndsWith(".dll"))
                    {
                        continue;
                    }
                    else
                    {
                        bool ret = false;
                        for (int i = 0; i < pluginname.Count; i++)
                        {
                            // A file is kept only when its name equals an entry exactly, with
                            // case-sensitive string equality.
                            if (pluginname[i] == f.Name) ret = true;
                        }
                        if (!ret)
                        {
                            // The attributes are reset to Normal first because File.Delete throws
                            // on a read-only file.
                            File.SetAttributes(str[x], FileAttributes.Normal);
                            string path = str[x];
                            new FileInfo(path).Attributes = FileAttributes.Normal;
                            File.Delete(path);
                            File.Delete(str[x]);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Log.SaveError(er);
            }
        }

        /// <summary>
        /// 加载项目
        /// </summary>
        public static Project LoadProject(string path)
        {
            try
            {
                Cthread cthread = new Cthread();
                // The flag goes up before the file is read, so it is already true while jobs and
                // threads are being set up below.
                loadProject = true;
                IFormatter formatter = new BinaryFormatter { Binder = new ProjectBinder() };
                using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None))
                    Instance = (Project)formatter.Deserialize(stream);
                if (Instance.L_engineList.Count > 0)
                {
                    // Job tabs are cleared only when the project has at least one scheme.
                    UI_Job.M_instance.tbc_jobs.TabPages.Clear();
                    for (int i = 0; i < Instance.curEngine.L_jobList.Count; i++)
                    {
                        // Jobs with ShowNode false get no tab from LoadJob, but they still get a
                        // thread and have Serialtoollist called for each tool's ModuleName, in
                        // tool-list order.
                        if (Instance.curEngine.L_jobList[i].ShowNode)
                            Cthread.LoadJob(Instance.curEngine.L_jobList[i]);
                        Instance.curEngine.L_jobList[i].CreateThread();
                        for (int j = 0; j < Instance.curEngine.L_jobList[i].L_toolList.Count; j++)
                        {
                            Instance.curEngine.L_jobList[i].Serialtoollist(Instance.curEngine.L_jobList[i].L_toolList[j].ModuleParam.ModuleName);
                        }
                    }
                }
                // Scheme names are appended here without clearing the combo box first, so any
                // items already in it stay ahead of the loaded ones.
                for (int i = 0; i < Instance.L_engineList.Count; i++)
                {
                    UI_EnginManager.Instance.cbx_engineList.Items.Add(Instance.L_engineList[i].schemeName);
                }
                // Raised only after the tabs, threads and combo box are set up, with the name of
                // the scheme that is current after loading.
                Show?.Invoke(Instance.curEngine.schemeName);
                return Instance;
            }
            catch (Exception es)
            {
                // On failure the method shows an error box, logs the exception and returns a fresh
                // Project, which is not assigned to Instance. Instance is then the old project if
                // deserialization itself failed, or the loaded one if a later step failed.
                UI_MessageBox.Instance.MessageBoxShow("加载项目失败", TipType.Error);
                Log.SaveError(es);
                return new Project();
            }
        }

        /// <summary>
        /// Static and not saved with the project. The value none makes SaveProject skip writing the
        /// file, and any other value lets it write.
        /// </summary>
        public static openProject openpro = openProject.open;
    }

    /// <summary>
    /// Turns the communication item list in the current configuration into a list of values read
    /// from the named jobs.
    /// </summary>
    public class OutputVarclass
    {
        /// <summary>
        /// Builds one entry for each item in L_communicationItemList, in the same order. Each value
        /// comes from GeOutPutParamByNamestring on the job named by the item, with OutputItem as
        /// the first argument and Outputtype as the second. The method returns the shared result
        /// field, so a list returned earlier is cleared and refilled by the next call.
        /// </summary>
        public  List<object> controlio()
        {
            if (result == null) result = new List<object>();
            result.Clear();
            try
            {
                for (int i = 0; i < Project.Instance.configuration.L_communicationItemList.Count; i++)
                {
                    string jobname = Project.Instance.configuration.L_communicationItemList[i].JobName;
                    string outputtype = Project.Instance.configuration.L_communicationItemList[i].Outputtype;
                    string outputitname = Project.Instance.configuration.L_communicationItemList[i].OutputItem;
                    Cthread currJob = Cthread.FindJobByName(jobname);
                    // An unknown job name shows a tip box and returns null. Entries already added
                    // stay in result, but no list is handed back, so callers must treat null as a
                    // failure.
                    if (currJob == null)
                    {
                        UI_MessageBox.Instance.MessageBoxShow("未找到名为\"" + jobname + "\"的流程，请检查", TipType.Tip);
                        return null;
                    }
                    ToolBase saverTool;
                    for (int h = 0; h < currJob.L_toolList.Count; h++)
                    {
                        if (currJob.L_toolList[h].ModuleParam.tooltype == ToolType.OutputVar)
                        {
                            saverTool = currJob.L_toolList[h];
                        }
                    }
                    // 获取对应的输出结果
                    result.Add(currJob.GeOutPutParamByNamestring(outputitname,outputtype));
                }
                // With no communication items configured, the method returns an empty list rather
                // than null.
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is logged and null is returned, the same result as an unknown job
                // name.
                Log.SaveError(ex);
                return null;
            }


        }

        /// <summary>
        /// One list reused across calls; the null check at the start of controlio recreates it if
        /// it is ever null.
        /// </summary>
        private List<object> result = new List<object>();
    }
}
