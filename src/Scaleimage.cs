/*
 * Serializable delegate that takes an int camerid and a double Value.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public delegate void Scaleimage(int camerid, double Value);
   
}
