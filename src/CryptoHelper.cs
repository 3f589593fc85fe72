/*
 * Encrypts text and produces hex hashes. EncryptAes turns text into base64 AES-CBC ciphertext
 * under a fixed key and IV. EncryptWithRsa encrypts text with the public key of the certificate
 * that signed the running executable. EncryptAndWrap chains the two, RSA-encrypting the base64 AES
 * output. The hash methods return lowercase hex digests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

public static class CryptoHelper
{
    public static string EncryptAes(string plainText)
    {
        // The key and IV come from fixed ASCII strings, so equal plain text always yields equal
        // ciphertext. AES needs the key to encode to 16, 24 or 32 bytes and the IV to 16.
        byte[] key = Encoding.ASCII.GetBytes("<AES-KEY-16BYTE>");

        byte[] iv = Encoding.ASCII.GetBytes("<AES-IV--16BYTE>");

        try
        {
            using Aes aes = Aes.Create();

            aes.Key = key;

            aes.IV = iv;

            aes.Mode = CipherMode.CBC;

            using MemoryStream memoryStream = new MemoryStream();

            using (
                CryptoStream cryptoStream = new CryptoStream(
                    memoryStream,
                    aes.CreateEncryptor(key, iv),
                    CryptoStreamMode.Write
                )
            )
            using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
            {
                streamWriter.Write(plainText);
            }

            return Convert.ToBase64String(memoryStream.ToArray());
        }
        catch (CryptographicException e)
        {
            Console.WriteLine(@"A Cryptographic error occurred: {0}", e.Message);

            // Callers get null instead of an exception. EncryptAndWrap passes that null on to
            // EncryptWithRsa, where Encoding.UTF8.GetBytes throws ArgumentNullException.
            return null;
        }
    }

    public static string EncryptWithRsa(string plainText)
    {
        // CreateFromSignedFile reads the Authenticode signature of the entry assembly's file and
        // throws if that file is unsigned.
        X509Certificate2 x509Certificate2 = new X509Certificate2(
            X509Certificate.CreateFromSignedFile(Assembly.GetEntryAssembly().Location)
        );

        RSA rsa = x509Certificate2.GetRSAPublicKey();

        byte[] bytesToBeEncrypted = Encoding.UTF8.GetBytes(plainText);

        // OAEP with SHA-512 caps the input at the key size in bytes minus 130. A 2048-bit key
        // therefore takes at most 126 bytes, and longer input makes Encrypt throw.
        byte[] bytesEncrypted = rsa.Encrypt(
            bytesToBeEncrypted,
            RSAEncryptionPadding.OaepSHA512
        );

        string stringEncrypted = Convert.ToBase64String(bytesEncrypted);

        return stringEncrypted;
    }

    public static string EncryptAndWrap(string plainText)
    {
        string encrypted = EncryptAes(plainText);

        return EncryptWithRsa(encrypted);
    }

    public static string HashSha256(string text)
    {
        using SHA256 sha256 = SHA256.Create();

        byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(text));

        StringBuilder sb = new StringBuilder();

        // Each byte becomes two lowercase hex digits, giving 64 characters for SHA-256 and 32 for
        // MD5.
        for (var i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }

        return sb.ToString();
    }

    public static string HashSha256(byte[] data)
    {
        using SHA256 sha256 = SHA256.Create();

        byte[] hash = sha256.ComputeHash(data);

        StringBuilder sb = new StringBuilder();

        for (var i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }

        return sb.ToString();
    }

    public static string HashMd5(string text)
    {
        using MD5 md5 = MD5.Create();

        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));

        StringBuilder sb = new StringBuilder();

        for (var i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }

        return sb.ToString();
    }
}
