namespace GarteVio.Models.Infrastructure
{
    public class KeyParameters
    {
    }
}
