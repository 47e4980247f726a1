using System;
using System.IO;
using System.Windows.Forms;

public sealed class TrialChecker
{
    private static string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
    /// <summary>
    /// The trial file sits in the system folder, and its presence alone marks the trial as started.
    /// </summary>
    private static string trialFile = Path.Combine(TrialChecker.systemFolder, StringDecoder.DecodeString(-2004098415));
    private static int trialDays = 30;
    public static string ProductCode = StringDecoder.DecodeString(-2004106487);
    public static string SupportMessage = StringDecoder.DecodeString(-2004098386);
    public static string ServerAddress = StringDecoder.DecodeString(-2004098377);
    public static string ProgramName = StringDecoder.DecodeString(-2004099246);
    private Codec codec = new Codec();
    public void EnsureTrialStarted()
    {
        // Only the first run writes the expiry, now plus trialDays, encrypted with the product
        // name. Later runs keep the stored date.
        if (!File.Exists(TrialChecker.trialFile))
        {
            this.codec.wq(TrialChecker.trialFile, Crypto.Encrypt(DateTime.Now.AddDays((double)TrialChecker.trialDays).ToShortDateString(), Application.ProductName));
        }
    }
    public bool IsServerApproved()
    {
        string str = this.codec.kb(TrialChecker.ServerAddress + StringDecoder.DecodeString(-2004098476) + TrialChecker.ProductCode + StringDecoder.DecodeString(-2004098438) + this.codec.ke(), StringDecoder.DecodeString(-2004106335));
        Console.WriteLine(str);
        return str.Equals(StringDecoder.DecodeString(-2004098546));
    }
    public bool IsRegistered()
    {
        // Server approval is asked first. Only when it is refused does a second request check
        // registration, with the same product code and ke() value.
        if (this.IsServerApproved())
        {
            return true;
        }
        string str = this.codec.kb(TrialChecker.ServerAddress + StringDecoder.DecodeString(-2004098542) + TrialChecker.ProductCode + StringDecoder.DecodeString(-2004098438) + this.codec.ke(), StringDecoder.DecodeString(-2004106335));
        return str.Equals(StringDecoder.DecodeString(-2004098501));
    }
}
