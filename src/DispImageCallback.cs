/*
 * Delegate that takes an HImage and an int user value and returns nothing.
 */
using HalconDotNet;

namespace ZenviNo
{
    public delegate void DispImageCallback(HImage img, int _user);
}
