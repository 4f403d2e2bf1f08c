/*
 * Checks that the main window holds 11 tool-box nodes, the 运行一次 and 连续运行 buttons, and the scheme
 * list and job tabs in the same top-level form.
 */
using Xunit;
using ZenviNo;

namespace VisionCore.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowHoldsToolBoxJobAreaAndSchemeList()
        {
            Ui.Run(() =>
            {
                Assert.Equal(11, UI_Tool.M_instance.tvw_tools.Nodes.Count);
                Assert.Equal("运行一次", UI_Job.M_instance.btn_runOnce.Text);
                Assert.Equal("连续运行", UI_Job.M_instance.btn_runLoop.Text);
                Assert.Same(Ui.Main, UI_EnginManager.Instance.cbx_engineList.TopLevelControl);
                Assert.Same(Ui.Main, UI_Job.M_instance.tbc_jobs.TopLevelControl);
            });
        }
    }
}
