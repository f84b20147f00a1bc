/*
 * Numbers the master card and the three slave cards 0 to 3, stored as ushort.
 */
namespace OBNELIN.SPICE1
{
    public enum CardIndex : ushort
    {
        Master = 0,
        Slave1 = 1,
        Slave2 = 2,
        Slave3 = 3
    }
}
