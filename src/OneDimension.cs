/*
 * Four doubles, Row, Col, Amplitude and Distance, each zero by default.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public struct OneDimension
    {
        public double Row;
        public double Col;
        public double Amplitude;
        public double Distance;


    }
}
