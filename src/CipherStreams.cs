/*
 * Builds a decrypting stream. The key is the raw prefix joined to the Base64-decoded suffix and
 * wrapped in a CipherBlock. It is paired with a fixed exponent block built from 65537 into
 * non-encrypting parameters and a retrying transform. The context is sized from the transform's
 * maximum size before being passed with input to CryptoStream2.
 */
using System;
using System.Security.Cryptography;
using System.IO;

internal static class CipherStreams
{
    private static readonly CipherBlock exponentBlock = CipherBlock.bzp(65537ul);

    /// <summary>
    /// A single lock object is shared by every stream this class creates.
    /// </summary>
    private static readonly StreamLock streamLock = new StreamLock();

    public static Stream CreateDecryptingStream(Stream input, byte[] keyPrefix, string encodedKeySuffix)
    {
        // Convert.FromBase64String throws FormatException on malformed text. A null keyPrefix
        // fails at the Length access below.
        byte[] keySuffix = Convert.FromBase64String(encodedKeySuffix);
        byte[] key = new byte[keyPrefix.Length + keySuffix.Length];
        Buffer.BlockCopy(keyPrefix, 0, key, 0, keyPrefix.Length);
        Buffer.BlockCopy(keySuffix, 0, key, keyPrefix.Length, keySuffix.Length);
        CipherTransform transform;
        CipherBlock keyBlock = new CipherBlock(1, key);
        CipherParameters parameters = new CipherParameters(false, keyBlock, exponentBlock);
        transform = new CipherTransform(new RetryingCipherTransform(false, parameters, false));
        CipherContext context = new CipherContext();
        // The context must be sized from this transform before the stream uses it.
        context.btt(transform.GetMaximumSize());
        CipherContext streamContext = context;
        return new CryptoStream2(new StreamAdapter(input, transform), streamContext, streamLock, false);
    }
}
