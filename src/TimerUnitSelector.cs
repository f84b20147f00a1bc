/*
 * Timer scaling choices in three groups: ID values use two bits, ALL values repeat that pattern
 * across sixteen bits (0xAAAA is 10 repeated), and LM values repeat it within Mask.
 */
namespace OBNELIN.SPICE1
{
    public enum TimerUnitSelector
    {
        ID1_1 = 0x0003, 
        ID1_2 = 0x0002, 
        ID1_4 = 0x0001, 
        ID1_8 = 0x0000, 
        ALL1_1 = 0xFFFF, 
        ALL1_2 = 0xAAAA, 
        ALL1_4 = 0x5555, 
        ALL1_8 = 0x0000, 
        /// <summary>
        /// Mask and LM1_1 are both 0x00F0, so that value maps back to either name.
        /// </summary>
        Mask = 0x00F0, 
        LM1_1 = 0x00F0, 
        LM1_2 = 0x00A0, 
        LM1_4 = 0x0050, 
        LM1_8 = 0x0000 
    };
}
