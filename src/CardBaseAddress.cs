/*
 * Fixed base I/O addresses for the master card and three slave cards.
 */
namespace OBNELIN.SPICE1
{
    public enum CardBaseAddress
    {
        Master = 0x01A0, 
        Slave1 = 0x02A0, 
        Slave2 = 0x0320, 
        Slave3 = 0x0370 
    };
}
