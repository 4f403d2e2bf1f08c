using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenviNo
{
    /// <summary>
    /// 方案：一组流程及其相机
    /// </summary>
    [Serializable]
    public class Solution
    {
        /// <summary> 显示采集的图像（相机序号、图像） </summary>
        public static Action<int, HImage> Show;
        /// <summary> 显示运行结果（相机序号、颜色、文字） </summary>
        public static Action<int, string, string> Showstr;
        /// <summary> 在流程的图像窗口中显示图像（流程名、图像） </summary>
        public static Action<string, HImage> CShow;

        public string schemeName = string.Empty;
        public List<Cthread> L_jobList = new List<Cthread>();
        public string Selectjobname;
        public List<AcqDevice> g_AcqDeviceList = new List<AcqDevice>();

        public Cthread FindJobByName(string jobName)
        {
            return L_jobList.Find(job => job.jobName == jobName);
        }

        /// <summary>
        /// 新建方案
        /// </summary>
        public static void CreateScheme()
        {
            try
            {
                string schemeName;
                while (true)
                {
                    UI_IntputMessage.Instance.lbl_title.Text = "请输入新方案名";
                    UI_IntputMessage.Instance.btn_confirm.Text = "确定";
                    UI_IntputMessage.Instance.txt_input.DefaultText = "请输入新方案名";
                    UI_IntputMessage.Instance.txt_input.TextStr = string.Empty;
                    UI_IntputMessage.Instance.ShowDialog();
                    schemeName = UI_IntputMessage.input;
                    if (schemeName == string.Empty)
                    {
                        return;
                    }
                    if (Project.Instance.L_engineList.Exists(s => s.schemeName == schemeName))
                    {
                        UI_MessageBox.Instance.MessageBoxShow("\r\n已存在此名称的方案，方案名不可重复，请重新输入", TipType.Tip);
                        continue;
                    }
                    break;
                }
                Solution scheme = new Solution();
                scheme.schemeName = schemeName;
                Project.Instance.L_engineList.Add(scheme);
                Project.Instance.curEngine = scheme;
                UI_Job.M_instance.tbc_jobs.TabPages.Clear();
                UI_EnginManager.Instance.cbx_engineList.Items.Add(schemeName);
                UI_EnginManager.Instance.cbx_engineList.SelectedItem = schemeName;
                UI_Out.M_instance.OutputMsg(string.Format("创建了新方案，方案名为：{0}", schemeName), Color.Black);
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
    }
}
