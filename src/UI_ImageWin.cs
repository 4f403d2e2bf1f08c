using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviNo
{
    /// <summary>
    /// 图像窗体：显示流程采集的图像和 OK/NG 结果
    /// </summary>
    public partial class UI_ImageWin : DockContent
    {
        /// <summary> 所有图像窗口（窗口名、窗口） </summary>
        public static Dictionary<string, UI_ImageWin> D_imageWindow = new Dictionary<string, UI_ImageWin>();
        private static UI_ImageWin m_instance;

        static UI_ImageWin()
        {
            Solution.CShow = (jobName, image) => Project.Instance.curEngine.FindJobByName(jobName)?.GetImageWindowControl().DispImage(image);
            Solution.Show = (index, image) => M_instance.DispImage(image);
            Solution.Showstr = (index, color, str) => M_instance.DispResult(color, str);
        }

        public UI_ImageWin()
        {
            InitializeComponent();
        }

        /// <summary> 默认图像窗口“图像” </summary>
        public static UI_ImageWin M_instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new UI_ImageWin();
                    m_instance.Text = "图像";
                    D_imageWindow[m_instance.Text] = m_instance;
                }
                return m_instance;
            }
        }

        public void DispImage(HImage image)
        {
            if (image == null) return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<HImage>(DispImage), image);
                return;
            }
            hWindowControl1.HalconWindow.DispObj(image);
        }

        public void DispResult(string color, string str)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, string>(DispResult), color, str);
                return;
            }
            lbl_result.ForeColor = Color.FromName(color);
            lbl_result.Text = str;
        }
    }
}
