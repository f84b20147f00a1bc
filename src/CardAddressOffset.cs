/*
 * Register offsets inside one card's address space, all even and spaced two apart from 0x0000 to
 * 0x0040. Several names share one offset, so one register carries either meaning depending on the
 * card's mode.
 */
namespace OBNELIN.SPICE1
{
    public enum CardAddressOffset
    {
        None = 0x0000, 
        TestSetup = 0x0002, 
        SPICSetup = 0x0004, 
        TimerSetup = 0x0006, 
        PortA = 0x0008, 
        PortB = 0x000A, 
        /// <summary>
        /// Same offset as PortB (0x000A), so converting that value back to a name cannot tell the
        /// two apart.
        /// </summary>
        SPIPowerPort = 0x000A, 
        PortC = 0x000C, 
        PortD = 0x000E, 
        PortE = 0x0010, 
        LaserOnDelay = 0x0012, 
        LaserOffDelay = 0x0014, 
        QSPeriod = 0x0016, 
        /// <summary>
        /// Shares 0x0016 with QSPeriod, just as PositionZ shares 0x0026 with LTPosition below.
        /// </summary>
        TicklePeriod = 0x0016, 
        QSWidth = 0x0018, 
        FPSDelay = 0x001A, 
        FPSValueOrTickleWidth = 0x001C, 
        StepPeriod = 0x001E, 
        OptionBits = 0x0020, 
        PositionX = 0x0022, 
        PositionY = 0x0024, 
        LTPosition = 0x0026, 
        PositionZ = 0x0026, 
        Option1Out = 0x0028, 
        AnalogOut1 = 0x002A, 
        AnalogOut2 = 0x002C, 
        Status1 = 0x002E, 
        Status2 = 0x0030, 
        Status3 = 0x0032, 
        ScanHeadStatusPort = 0x0032, 
        Status4 = 0x0034,
        /// <summary>
        /// These four receive offsets reuse Status1 to Status4 (0x002E to 0x0034), so the status
        /// and receive registers are the same addresses.
        /// </summary>
        XY2100EnhRxX = 0x002E, 
        XY2100EnhRxY = 0x0030, 
        XY2100EnhRxZ = 0x0032, 
        XY2100EnhRxStatus = 0x0034, 
        Version = 0x0036, 
        /// <summary>
        /// Transmit registers continue after Version, from 0x0038 to 0x003E.
        /// </summary>
        XY2100EnhTxControl = 0x0038, 
        XY2100EnhTxX = 0x003A, 
        XY2100EnhTxY = 0x003C, 
        XY2100EnhTxZ = 0x003E, 
        SerialNumber = 0x0040, 
    };
}
