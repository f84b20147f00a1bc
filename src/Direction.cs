namespace OBNELIN.SPICE1
{
    /// <summary>
    /// Values 0 to 2 select an axis and must stay in this order.
    /// </summary>
    public enum Direction
    {
        X = 0, // this direction can also contain Huber table X axis
        Y = 1, // this direction can also contain Huber table Y axis
        Z = 2, // corrected Z axis position
    };
}
