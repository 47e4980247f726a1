/// <summary>
/// Static holder for one string array; GetArgs returns null until SetArgs stores one.
/// </summary>
public sealed class StartupArguments
{
    private static string[] args;

    public StartupArguments()
    {
    }

    public static string[] GetArgs()
    {
        return args;
    }

    public static void SetArgs(string[] value)
    {
        args = value;
    }
}
