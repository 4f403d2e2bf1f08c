using System;

namespace ZenviNo
{
    [Serializable]
    public class ProjectInfo
    {
        public int ProjectID;
        public string ProjectName;
    }
}
