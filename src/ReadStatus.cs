/*
 * Flags decoded from a read status word, one bit per condition, from list write and end states up
 * to errors and mark abort.
 */
using System;

namespace OBNELIN.SPICE1
{
    [Flags]
    internal enum ReadStatus
    {
        /// <summary>
        /// List states come in pairs in adjacent bits, list 1 first, e.g. EndOfList1 0x0004 and
        /// EndOfList2 0x0008.
        /// </summary>
        WriteList1 = 0x0001, 
        WriteList2 = 0x0002, 
        EndOfList1 = 0x0004, 
        EndOfList2 = 0x0008, 
        List1Active = 0x0010, 
        List2Active = 0x0020, 
        ScanActive = 0x0040, 
        LaserOn = 0x0080, 
        ScanComplete = 0x0100, 
        ManualOperation = 0x0200, 
        ManualMove = 0x0400, 
        JobActive = 0x0800, 
        Paused = 0x1000,
        MotfError = 0x2000, 
        ErrorFlag = 0x4000, 
        MarkAbort = 0x8000,
    }
}
