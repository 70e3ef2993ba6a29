/*
 * Declares enums naming a tangent's side and its mode.
 */
namespace CurveExtended
{
    public enum TangentDirection
    {
        Left,
        Right
    }

    [System.Flags]
    public enum TangentMode
    {
        Editable = 0,
        Smooth   = 1,
        Linear   = 2,
        Stepped  = 3
    }

}
