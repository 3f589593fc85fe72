/*
 * Chooses whether the application renders in software or on hardware.
 */
namespace GarteVio.Data.Settings;

public enum AppRenderMode
{
    Software,
    Hardware,
}
