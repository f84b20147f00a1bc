/*
 * Bit flags for the eight port A lines, with PA6 and PA7 also named LaserError and SoftStop.
 */
using System;

namespace OBNELIN.SPICE1
{
    [Flags]
    internal enum PortA
    {
        PA0 = 0x0001, 
        PA1 = 0x0002, 
        PA2 = 0x0004, 
        PA3 = 0x0008, 
        PA4 = 0x0010, 
        PA5 = 0x0020, 
        PA6 = 0x0040, 
        LaserError = PA6, 
        PA7 = 0x0080, 
        SoftStop = PA7
    }
}
