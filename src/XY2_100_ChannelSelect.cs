namespace OBNELIN.SPICE1
{
    /// <summary>
    /// Values are axis bit masks, so XY is X|Y = 3 and All equals XYZ.
    /// </summary>
    public enum XY2_100_ChannelSelect
    {
        none  = 0x0000,
        X     = 0x0001, // X-Axis
        Y     = 0x0002, // Y-Axis
        XY    = 0x0003, // X-Y-Axis
        Z     = 0x0004, // Z-Focus Axis

        XYZ   = 0x0007, // X-Y-Z-Axis
        All   = 0x0007, // X-Y-Z-Axis
    };
}
