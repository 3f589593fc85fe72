/// <summary>
/// Class deriving from Placeholder; it declares no members of its own.
/// </summary>
public class DefaultSettingsModel : Placeholder
{
}
