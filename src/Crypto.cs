using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public sealed class Crypto
{
    /// <summary>
    /// One salt serves every call, so the same passphrase always yields the same key. Only the
    /// random IV differs between messages.
    /// </summary>
    private static byte[] salt = Encoding.ASCII.GetBytes(StringDecoder.DecodeString(-2004102047));
    public static string Encrypt(string plainText, string passPhrase)
    {
        // An empty string is rejected just like null, both with ArgumentNullException.
        if (string.IsNullOrEmpty(plainText))
        {
            throw new ArgumentNullException(StringDecoder.DecodeString(-2004102022));
        }
        if (string.IsNullOrEmpty(passPhrase))
        {
            throw new ArgumentNullException(StringDecoder.DecodeString(-2004102134));
        }
        string result;
        Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(passPhrase, Crypto.salt);
        using (RijndaelManaged rijndael = new RijndaelManaged())
        {
            // With the default 256-bit key size this takes 32 bytes from the derivation.
            rijndael.Key = rfc2898DeriveBytes.GetBytes(rijndael.KeySize / 8);
            ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Layout before base64: a 4-byte IV length in the machine's byte order, then the
                // IV, then the ciphertext. With the default 16-byte IV the ciphertext starts at
                // byte 20.
                memoryStream.Write(BitConverter.GetBytes(rijndael.IV.Length), 0, 4);
                memoryStream.Write(rijndael.IV, 0, rijndael.IV.Length);
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                    {
                        streamWriter.Write(plainText);
                    }
                }
                // Read only after the CryptoStream is disposed, because disposal writes the final
                // padded block. ToArray still works on the closed MemoryStream.
                result = Convert.ToBase64String(memoryStream.ToArray());
            }
        }
        return result;
    }
    public static string Decrypt(string cipherText, string passPhrase)
    {
        if (string.IsNullOrEmpty(cipherText))
        {
            throw new ArgumentNullException(StringDecoder.DecodeString(-2004102119));
        }
        if (string.IsNullOrEmpty(passPhrase))
        {
            throw new ArgumentNullException(StringDecoder.DecodeString(-2004102134));
        }
        string result;
        Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(passPhrase, Crypto.salt);
        byte[] buffer = Convert.FromBase64String(cipherText);
        using (MemoryStream memoryStream = new MemoryStream(buffer))
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.Key = rfc2898DeriveBytes.GetBytes(rijndael.KeySize / 8);
                // Consumes the length prefix and the IV, leaving the stream at the ciphertext for
                // the decryptor.
                rijndael.IV = Crypto.ReadByteArray(memoryStream);
                ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(cryptoStream))
                    {
                        // A wrong passphrase or altered data usually fails the padding check and
                        // throws CryptographicException.
                        result = streamReader.ReadToEnd();
                    }
                }
            }
        }
        return result;
    }
    private static byte[] ReadByteArray(Stream stream)
    {
        byte[] array = new byte[4];
        // A short read throws, so truncated input never yields a partial IV.
        if (stream.Read(array, 0, array.Length) != array.Length)
        {
            throw new SystemException(StringDecoder.DecodeString(-2004102090));
        }
        byte[] array2 = new byte[BitConverter.ToInt32(array, 0)];
        if (stream.Read(array2, 0, array2.Length) != array2.Length)
        {
            throw new SystemException(StringDecoder.DecodeString(-2004101651));
        }
        return array2;
    }
}
