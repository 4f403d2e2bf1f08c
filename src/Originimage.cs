/*
 * Serializable delegate that takes an int camerid and an int Value.
 */
using System;

namespace ZenviNo
{
    [Serializable]
    public delegate void Originimage(int camerid, int Value);
}
