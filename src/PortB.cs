/*
 * Bit flags for the eight port B lines, with PB7 also named PulsedCWMode.
 */
using System;

namespace OBNELIN.SPICE1
{
    [Flags]
    internal enum PortB
    {
        PB0 = 0x0001, 
        PB1 = 0x0002, 
        PB2 = 0x0004, 
        PB3 = 0x0008, 
        PB4 = 0x0010, 
        PB5 = 0x0020, 
        PB6 = 0x0040, 
        PB7 = 0x0080,
        PulsedCWMode = PB7, 
    }
}
