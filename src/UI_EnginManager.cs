using System;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviNo
{
    /// <summary>
    /// 方案管理窗体：选择当前方案
    /// </summary>
    public partial class UI_EnginManager : DockContent
    {
        private static UI_EnginManager instance;

        public UI_EnginManager()
        {
            InitializeComponent();
            Project.Show = schemeName => cbx_engineList.SelectedItem = schemeName;
        }

        public static UI_EnginManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UI_EnginManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// 切换方案：设为当前方案并显示其流程
        /// </summary>
        private void cbx_engineList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string schemeName = (string)cbx_engineList.SelectedItem;
                if (schemeName == null || schemeName == Project.Instance.curEngine.schemeName) return;
                Project.Instance.curEngine = Project.Instance.FindEngineByName(schemeName);
                UI_Job.M_instance.tbc_jobs.TabPages.Clear();
                foreach (Cthread job in Project.Instance.curEngine.L_jobList)
                {
                    Cthread.LoadJob(job);
                    job.CreateThread();
                }
                UI_Out.M_instance.OutputMsg(string.Format("当前方案：{0}", schemeName), Color.Black);
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);
            }
        }
    }
}
