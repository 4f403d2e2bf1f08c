/*
 * Modal message dialog reused through one instance; its title is the Description of the TipType
 * member passed in.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZenviNo
{
    /// <summary>
    /// 提示框：模态显示一条消息，标题为提示类型
    /// </summary>
    public partial class UI_MessageBox : Form
    {
        private static UI_MessageBox instance;

        public UI_MessageBox()
        {
            InitializeComponent();
        }

        public static UI_MessageBox Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new UI_MessageBox();
                }
                return instance;
            }
        }

        public void MessageBoxShow(string msg, TipType tipType)
        {
            // The enum member is found by its name and its DescriptionAttribute is read, so each
            // tipType passed must be a defined member that carries this attribute, or this call or
            // the next line throws.
            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(
                typeof(TipType).GetField(tipType.ToString()), typeof(DescriptionAttribute));
            Text = description.Description;
            lbl_msg.Text = msg;
            // Closing after ShowDialog hides the form without disposing it, so Instance keeps
            // returning the same dialog.
            ShowDialog();
        }

        private void btn_confirm_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
