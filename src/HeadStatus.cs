using System;

namespace OBNELIN.SPICE1
{
    /// <summary>
    /// Bits 0 to 7 describe the first head and bits 8 to 15 repeat the same layout for the second.
    /// Shifting a first-head flag left by 8 gives the matching second-head flag, for example 0x0080
    /// to 0x8000.
    /// </summary>
    [Flags]
    internal enum HeadStatus
    {
        // Returned by get_head_status()
        // First head identified by 1 in first nibble
        CER = 0x0001,
        Reserved = 0x0002,  // reserved
        FDL = 0x0004,  // fiber detection laser enabled
        PAY = 0x0008,  // position analog Y
        PAX = 0x0010,  // position analog X
        PA = 0x0020,  // position analog
        TS = 0x0040,  // trouble source
        ES = 0x0080,  // error summery - head switched off
        CER2 = 0x0100,  // second head identified by 2 in first nibble
        Reserved2 = 0x0200,  // nothing here
        FDL2 = 0x0400,  // fiber detection laser enabled
        PAY2 = 0x0800,  // position analog Y
        PAX2 = 0x1000,  // position analog X
        PA_2 = 0x2000,  // position analog
        TS2 = 0x4000,  // trouble source
        ES2 = 0x8000  // error summery - head switched off
    };
}
