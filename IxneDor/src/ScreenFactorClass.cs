using System;

namespace IxneDor
{
    /// <summary>
    /// Maps the display onto the tablet: the offsets, and the factors in thousandths.
    /// </summary>
    public class ScreenFactorClass
    {
        public UInt16 CintiqXLoc;
        public UInt16 CintiqYLoc;
        public UInt16 XFactor;
        public UInt16 YFactor;
        public bool Enable;
    }
}
