/*
 * Enumerates the two selectable skins, LANDARA and Garlelix.
 */
namespace GarteVio.Data.Settings;

public enum SkinEnum
{
    LANDARA,
    Garlelix,
}
