/*
 * Converts between integers and base-62 text with digits 0-9, then A-Z, then a-z, most significant
 * digit first.
 */
using System;

internal sealed class Base62Codec
{
    private const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

    public Base62Codec()
    {
    }

    private int CharToValue(char character)
    {
        int index = Alphabet.IndexOf(character);
        // Characters outside the alphabet count as 0 instead of failing.
        return index < 0 ? 0 : index;
    }

    private char ValueToChar(int value)
    {
        if (value < 0 || value >= Alphabet.Length)
        {
            return '.';
        }
        return Alphabet[value];
    }

    public int DecodeBase62(string text)
    {
        int result = 0;
        int position = 1;
        foreach (char character in text.ToCharArray())
        {
            // Each character is weighted by 62 raised to the count of characters after it; for
            // example, "1A" gives 1*62 + 10*1 = 72.
            int part = CharToValue(character) * (int)Math.Pow(62d, text.Length - position);
            position++;
            result += part;
        }
        return result;
    }

    public string EncodeBase62(int value)
    {
        int remaining = value;
        int digit = remaining % 62;
        string encoded = string.Empty;
        // Digits are collected least significant first and reversed at the end, so 72 yields 'A'
        // then '1', which reverses to "1A"; zero skips the loop and yields an empty string.
        while (remaining != 0)
        {
            encoded = encoded + ValueToChar(digit);
            remaining /= 62;
            digit = remaining % 62;
        }
        return ReverseString(encoded);
    }

    public string ReverseString(string text)
    {
        char[] characters = text.ToCharArray();
        Array.Reverse(characters);
        return new string(characters);
    }
}
