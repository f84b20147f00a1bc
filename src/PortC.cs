/*
 * Bit flags for port C lines, with PC0, PC3, PC4, PC5 and PC7 also named as start, stop,
 * in-progress and remote-execute signals.
 */
using System;

namespace OBNELIN.SPICE1
{
    [Flags]
    internal enum PortC
    {
        PC0 = 0x0001, 
        StartMark = PC0, 
        PC1 = 0x0002, 
        PC2 = 0x0004, 
        PC3 = 0x0008, 
        StopMark = PC3, 
        PC4 = 0x0010, 
        MarkInProgress = PC4, 
        PC5 = 0x0020, 
        RemoteExecute1 = PC5, 
        PC7 = 0x0080,
        RemoteExecute2 = PC7, 
    }
}
