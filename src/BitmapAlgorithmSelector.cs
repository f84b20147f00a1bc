/*
 * Names the bitmap algorithm choices; the values are sparse, not consecutive indexes.
 */
namespace OBNELIN.SPICE1
{
    public enum BitmapAlgorithmSelector
    {
        Standard = 0,
        Extended4 = 4,
        Extended5 = 5,
        Extended9 = 9,
        Extended10 = 10,
        Extended19 = 19
    };
}
