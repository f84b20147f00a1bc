/*
 * Numbers the six kinds of delay consecutively from 0 to 5.
 */
namespace OBNELIN.SPICE1
{
    public enum Delay
    {
        AutoDelay = 0,
        JumpDelay = 1,
        MarkDelay = 2,
        PolyDelay = 3,
        LaserOffDelay = 4,
        LaserOnDelay = 5
    };
}
