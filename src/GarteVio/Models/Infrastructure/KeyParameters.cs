namespace GarteVio.Models.Infrastructure
{
    /// <summary>
    /// Key material handed to a cipher engine when it is configured.
    /// </summary>
    internal class KeyParameters
    {
    }
}
