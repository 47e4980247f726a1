/*
 * Decrypts an encoded text block with the shared Codec, using a key obtained from StringDecoder,
 * and splits the result on Environment.NewLine into the static Lines array, which stays null until
 * SplitLines runs.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

public sealed class CaptionTexts
{
    static Codec codec = new Codec();

    public static string[] Lines = null;

    public static void SplitLines(string encoded)
    {
        var decoded = codec.DecryptText(encoded, StringDecoder.DecodeString(-2004098432));
        Lines = decoded.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
    }
}
