/*
 * Flags for a laser mode word whose values all fit in the low 16 bits. Bits 0 to 11 are spare, and
 * the top four bits select delay behaviour.
 */
using System;

namespace OBNELIN.SPICE1
{
    [Flags]
    public enum LaserMode
    {
        None = 0x0000,
        SpareD0 = 0x0001, 
        SpareD1 = 0x0002, 
        SpareD2 = 0x0004, 
        SpareD3 = 0x0008, 
        SpareD4 = 0x0010, 
        SpareD5 = 0x0020, 
        SpareD6 = 0x0040, 
        SpareD7 = 0x0080, 
        SpareD8 = 0x0100, 
        SpareD9 = 0x0200, 
        SpareD10 = 0x0400, 
        SpareD11 = 0x0800, 
        /// <summary>
        /// Bits 12 and 13; because of the Flags attribute they can be combined with OR, e.g. 0x1000
        /// | 0x2000 = 0x3000.
        /// </summary>
        VarPolyDelayMode = 0x1000, 
        AutoPolyMode = 0x2000, 
        /// <summary>
        /// Bits 14 and 15 mark negative laser on and off delays.
        /// </summary>
        NegLaserOnDelay = 0x4000, 
        NegLaserOffDelay = 0x8000
    }
}
