/*
 * Checks and produces signatures over values. Verify lazily builds one shared cipher transform
 * from the stored key data and exponent. It then derives bytes from the data and seed through
 * Serializer2.aks and accepts only an exact byte match with the given signature. Sign concatenates
 * the Serializer2.akv bytes of each value in array order and hands them, with the seed and key, to
 * MacComputer.
 */
using System;
using System.IO;

internal static class Authenticator
{
	private static RetryingCipherTransform _transform;

	private static bool _initialized;

	private static readonly CipherBlock _publicExponent;

	private static readonly byte[] _keyData;

	private static readonly object _lock;

	static Authenticator()
	{
        _publicExponent = CipherBlock.bzp(65537uL);
        _keyData = LoadKeyData();
		_lock = new object();
	}

	/// <summary>
	/// The first check skips the lock once the flag is set, and the second check under the lock
	/// keeps two racing callers from each building a transform.
	/// </summary>
	private static void EnsureInitialized()
	{
        if (_initialized)
		{
			return;
		}
		object obj = _lock;
		System.Threading.Monitor.Enter(obj);
		try
		{
			if (_initialized)
			{
				return;
			}
			CipherBlock val = new CipherBlock(1, _keyData);
			CipherParameters cipherParameters = new CipherParameters(false, val, _publicExponent);
			_transform = new RetryingCipherTransform(true, cipherParameters, false);
			_initialized = true;
		}
		finally
		{
			System.Threading.Monitor.Exit(obj);
		}
	}

	private static byte[] LoadKeyData()
	{
		return null;
	}

	public static bool Verify(object data, byte[] signature, ulong seed)
	{
		// A null signature or null data yields false rather than an exception, and the transform
		// is then not built.
		if (signature == null)
		{
			return false;
		}
		if (data == null)
		{
			return false;
		}
		EnsureInitialized();
		byte[] y = Serializer2.aks(data, seed, _transform, null);
		return BytesEqual(signature, y);
	}

	private static bool BytesEqual(byte[] first, byte[] second)
	{
		// Arrays of different length never match; otherwise the first differing byte ends the loop
		// with false.
		if (first.Length != second.Length)
		{
			return false;
		}
		for (int i = 0; i < first.Length; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	public static byte[] Sign(object[] values, byte[] key, ulong seed)
	{
		if (values == null)
		{
			throw new ArgumentNullException(StringResolver.ResolveString(-406606161));
		}
		if (key == null)
		{
			throw new ArgumentNullException(StringResolver.ResolveString(-406606158));
		}
		byte[] buffer;
        using (MemoryStream memoryStream = new MemoryStream())
        {
            foreach (object obj in values)
            {
                byte[] array = Serializer2.akv(obj);
                memoryStream.Write(array, 0, array.Length);
            }
            buffer = memoryStream.ToArray();
        }
        MacComputer source = new MacComputer(buffer, (long)seed);
		return source.cbc(key);
	}
}
