/*
 * Three doubles, a, b and c, each zero by default.
 */
namespace ZenviNo
{
    [System.Serializable]
    public struct tagVector
    {
        public double a;
        public double b;
        public double c;
    }
}
