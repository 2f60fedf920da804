/*
 * Flags enum: Both (3) is Horizontal (1) combined with Vertical (2).
 */
namespace CnControls
{
    [System.Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        Both = 3
    }
}
