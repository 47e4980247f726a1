// Stand-in for the string table that the original build hid. It decodes nothing: every number
// comes back as the fixed label "s" + number, and data files and stand-ins use those labels.
public static class StringDecoder
{
    public static string DecodeString(int number)
    {
        return "s" + number;
    }
}
