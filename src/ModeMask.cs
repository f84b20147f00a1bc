using System;

namespace OBNELIN.SPICE1
{
    /// <summary>
    /// Flags combine with bitwise or. The combined masks let one test clear or detect every
    /// mark-on-the-fly bit together.
    /// </summary>
    [Flags]
    public enum ModeMask
    {
        None = 0x0000,
        SwapXY = 0x0001,    // Swap the X and Y output control signals
        MasterSlave = 0x0002,    // Drive the slave scanner head(s)
        InvertX = 0x0004,    // Invert the X output control signal
        InvertY = 0x0008,    // Invert the Y output control signal
        CO2 = 0x0010,    // Control a CO2 laser
        YAG = 0x0020,    // Control a Nd:YAG laser
        Welding = 0x0040,    // Use YAG module for welding
        SkipCorrection = 0x0080,    // Disable correction filter
        DirectZ = 0x0100,    // Enable direct Z mode
        PowerControl = 0x0200,    // Power control instead of analog 1 port
        LMGated = 0x0400,    // Laser Medium gated mode (pin to laser=ground)
        LMGateSensitive = 0x0800,    // Laser Medium gated mode (pin to laser=high)
        MOTFMode = 0x1000,    // Mark On The Fly Mode 
        Mode3D = 0x2000,    // 3D mode support
        MOTF2Mode = 0x4000,    // Mark On The Fly Mode Option 2 
        EdgeDetection = 0x8000,    // Hardware edge detection
        /// <summary>
        /// Equals 0xC000.
        /// </summary>
        MOTF2Modes = MOTF2Mode |
                       EdgeDetection,
        /// <summary>
        /// Equals 0xD000, so testing against it also catches edge detection.
        /// </summary>
        MOTFModes = MOTFMode |
                       MOTF2Modes,
    }
}
