/*
 * Encrypts text to base64 with an RSA public key and decrypts it with a private key, both given as
 * XML strings at construction. Each call creates a new provider, loads its key from XML, uses OAEP
 * padding, and turns off key persistence before disposal.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public sealed class RsaCipher
{
    private readonly string m_PrivateKeyXml;
    private readonly string m_PublicKeyXml;

    public RsaCipher(string privateKeyXml, string publicKeyXml)
    {
        m_PrivateKeyXml = privateKeyXml;
        m_PublicKeyXml = publicKeyXml;
    }

    /// <summary>
    /// Encrypts the text with the public key and returns it as base64.
    /// </summary>
    public string Encrypt(string plainText)
    {
        var bytes = Encoding.UTF8.GetBytes(plainText);

        // The size passed here is replaced by the size of the key loaded from XML.
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            try
            {
                rsa.FromXmlString(m_PublicKeyXml);
                // true selects OAEP padding, which limits how many bytes of text fit under one
                // key.
                var encrypted = rsa.Encrypt(bytes, true);
                return Convert.ToBase64String(encrypted);
            }
            finally
            {
                rsa.PersistKeyInCsp = false;
            }
        }
    }

    /// <summary>
    /// Decrypts the base64 text with the private key.
    /// </summary>
    public string Decrypt(string encryptedText)
    {
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            try
            {
                rsa.FromXmlString(m_PrivateKeyXml);
                // Malformed base64 throws FormatException; a wrong key or altered data throws
                // CryptographicException.
                var bytes = Convert.FromBase64String(encryptedText);
                var decrypted = rsa.Decrypt(bytes, true);
                return Encoding.UTF8.GetString(decrypted);
            }
            finally
            {
                rsa.PersistKeyInCsp = false;
            }
        }
    }
}
