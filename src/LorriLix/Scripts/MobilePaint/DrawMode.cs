/*
 * Painting modes: default strokes, custom brush, flood fill or pattern.
 */
namespace unitycoder_MobilePaint
{
    public enum DrawMode
    {
        Default = 0,
        CustomBrush = 1,
        FloodFill = 2,
        Pattern = 3,
    }
}
