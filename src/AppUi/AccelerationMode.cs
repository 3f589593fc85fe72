/*
 * Enum choosing between software and hardware acceleration.
 */
namespace AppUi
{
    public enum AccelerationMode
    {
        Software,
        Hardware
    }
}
