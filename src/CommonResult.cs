/*
 * Holds one tool's result as a serializable record: project and model numbers, tool type,
 * position, angle, score, scales, radius, diameter, distance, a text value, a check flag,
 * image-pixel coordinates and a circular value. The constructor resets every field, and each
 * property reads or writes its own backing field directly, with no validation or side effects.
 */
using System;

namespace ZenviNo
{
    /// <summary>
    /// Marked serializable so instances can go through .NET formatters that honor this attribute;
    /// every field here is an int, double, bool, string or enum.
    /// </summary>
    [Serializable]
    public class CommonResult
    {
        private int _projectId;       
        private int _modelnum;

        /// <summary>
        /// Starts as ToolType.None, so a fresh result names no tool until a caller sets one.
        /// </summary>
        private ToolType _tooltype;
        private double _Q_X;
        private double _Q_Y;
        private double _Angle;
        private double _Socre;
        private double _Scale;
        private double _Pscale;
        private double _Radius;
        private double _Diameter;
        private string _str;
        private double _Distance;
        private bool _ResuleCheck;
        private double _imagepix;
        private double _imagepiy;
        private double _circular;


        /// <summary>
        /// Most assignments repeat the runtime's default values; _tooltype is the one set by name,
        /// to ToolType.None, and _str starts as null rather than an empty string.
        /// </summary>
        public CommonResult()
        {
            _projectId = 0;
            _modelnum = 0;
            _tooltype = ToolType.None;
            _Q_X = 0;
            _Q_Y = 0;
            _Angle = 0;
            _Socre = 0;
            _Scale = 0;
            _Radius = 0;
            _Diameter = 0;
            _str = null;
            _ResuleCheck = false;
            _Distance = 0;
            _Pscale = 0;
            _imagepix = 0;
            _imagepiy = 0;
            _circular = 0;
        }
        public int ProjectId { get { return _projectId; } set { _projectId = value; } }
        public int ModelNum { get { return _modelnum; } set { _modelnum = value; } }
        public ToolType Tooltype { get { return _tooltype; } set { _tooltype = value; } }
        public double Q_X { get { return _Q_X; } set { _Q_X = value; } }
        public double Q_Y { get { return _Q_Y; } set { _Q_Y = value; } }
        /// <summary>
        /// Q_Angle, Q_Socre and Q_Scale map to _Angle, _Socre and _Scale, so the property names
        /// carry a Q_ prefix that their fields lack.
        /// </summary>
        public double Q_Angle { get { return _Angle; } set { _Angle = value; } }
        public double Q_Socre { get { return _Socre; } set { _Socre = value; } }
        public double Q_Scale { get { return _Scale; } set { _Scale = value; } }
        public double Q_Pscale { get { return _Pscale; } set { _Pscale = value; } }
        public double Radius { get { return _Radius; } set { _Radius = value; } }
        public double Diameter { get { return _Diameter; } set { _Diameter = value; } }
        public string str { get { return _str; } set { _str = value; } }
        public double Distance { get { return _Distance; } set { _Distance = value; } }
        public bool ResuleCheck { get { return _ResuleCheck; } set { _ResuleCheck = value; } }
        public double Image_piX { get { return _imagepix; } set { _imagepix = value; } }
        public double Image_piY { get { return _imagepiy; } set { _imagepiy = value; } }
        public double Circular { get { return _circular; } set { _circular = value; } }
    }
}
