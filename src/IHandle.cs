// Stand-ins for the obfuscator's virtualisation runtime types that ProxyHandle and LicenseInfo hold as fields: the
// runtime is not in the repository and these carry nothing.
internal interface IHandle
{
}

internal interface IHandleResolver
{
}

internal sealed class LicenseKeyValue
{
}

internal sealed class LicenseData
{
}
