/*
 * Job pane whose two buttons hand running over to Cthread, plus a tab control for the job pages
 * that ignores focus events while its selected index is past the last page.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviNo
{
    /// <summary>
    /// 流程窗体：每个流程一个标签页
    /// </summary>
    public partial class UI_Job : DockContent
    {
        private static UI_Job m_instance;

        public UI_Job()
        {
            InitializeComponent();
        }

        public static UI_Job M_instance
        {
            get
            {
                // The pane is created on first access, and later calls return the same one.
                if (m_instance == null)
                {
                    m_instance = new UI_Job();
                }
                return m_instance;
            }
        }

        private void btn_runOnce_Click(object sender, EventArgs e)
        {
            Cthread.RunCurJob();
        }

        private void btn_runLoop_Click(object sender, EventArgs e)
        {
            Cthread.RunJob();
        }
    }

    /// <summary>
    /// 流程标签控件：Mono 的 TabControl 在清空标签页、焦点移动时仍按旧的选中序号取标签页而出错，此时跳过
    /// </summary>
    public class JobTabControl : TabControl
    {
        protected override void OnEnter(EventArgs e)
        {
            // Example: with every page removed, TabCount is 0; a SelectedIndex of 0 fails 0 < 0,
            // so the base handler is skipped, while -1 passes.
            if (SelectedIndex < TabCount) base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (SelectedIndex < TabCount) base.OnLeave(e);
        }
    }
}
