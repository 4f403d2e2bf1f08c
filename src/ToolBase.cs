using HalconDotNet;
using System;

namespace ZenviNo
{
    /// <summary>
    /// 工具基类：插件中的每个工具都派生自它
    /// </summary>
    [Serializable]
    public abstract class ToolBase
    {
        public ModuleParam ModuleParam = new ModuleParam();
        /// <summary> 所属流程名 </summary>
        public string jobName;
        public ImageSourceMode imageSourceMode;
        public AcqDevice m_AcqDevice;
        public int Visionoperateindex;
        [NonSerialized]
        public HImage HImage;

        /// <summary> 运行工具，成功返回 true </summary>
        public abstract bool ExeModule();
    }
}
