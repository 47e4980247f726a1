using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using MySql.Data.MySqlClient;

public sealed class Cache
{
    private DownloadProgressChangedEventHandler progressChanged;
    private AsyncCompletedEventHandler downloadCompleted;
    private EventHandler finished;
    public bool IsCancelled;
    private WebClient client;
    private string filePath;
    private Codec codec;
    public Cache()
    {
        this.IsCancelled = false;
        this.client = new WebClient();
        this.codec = new Codec();
    }
    public void AddProgressChanged(DownloadProgressChangedEventHandler value)
    {
        DownloadProgressChangedEventHandler current = this.progressChanged;
        DownloadProgressChangedEventHandler previous;
        do
        {
            previous = current;
            DownloadProgressChangedEventHandler combined = (DownloadProgressChangedEventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<DownloadProgressChangedEventHandler>(ref this.progressChanged, combined, previous);
        }
        while (current != previous);
    }
    public void RemoveProgressChanged(DownloadProgressChangedEventHandler value)
    {
        DownloadProgressChangedEventHandler current = this.progressChanged;
        DownloadProgressChangedEventHandler previous;
        do
        {
            previous = current;
            DownloadProgressChangedEventHandler reduced = (DownloadProgressChangedEventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<DownloadProgressChangedEventHandler>(ref this.progressChanged, reduced, previous);
        }
        while (current != previous);
    }
    public void AddDownloadCompleted(AsyncCompletedEventHandler value)
    {
        AsyncCompletedEventHandler current = this.downloadCompleted;
        AsyncCompletedEventHandler previous;
        do
        {
            previous = current;
            AsyncCompletedEventHandler combined = (AsyncCompletedEventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<AsyncCompletedEventHandler>(ref this.downloadCompleted, combined, previous);
        }
        while (current != previous);
    }
    public void RemoveDownloadCompleted(AsyncCompletedEventHandler value)
    {
        AsyncCompletedEventHandler current = this.downloadCompleted;
        AsyncCompletedEventHandler previous;
        do
        {
            previous = current;
            AsyncCompletedEventHandler reduced = (AsyncCompletedEventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<AsyncCompletedEventHandler>(ref this.downloadCompleted, reduced, previous);
        }
        while (current != previous);
    }
    public void AddFinished(EventHandler value)
    {
        EventHandler current = this.finished;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange<EventHandler>(ref this.finished, combined, previous);
        }
        while (current != previous);
    }
    public void RemoveFinished(EventHandler value)
    {
        EventHandler current = this.finished;
        EventHandler previous;
        do
        {
            previous = current;
            EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange<EventHandler>(ref this.finished, reduced, previous);
        }
        while (current != previous);
    }
    private string GetFilePath()
    {
        return this.filePath;
    }
    private void SetFilePath(string value)
    {
        this.filePath = value;
    }
    public void StartDownload(string url_file, string full_path)
    {
        this.client.DownloadFileCompleted -= new AsyncCompletedEventHandler(this.OnDownloadCompleted);
        this.client.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(this.OnProgressChanged);
        this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadCompleted);
        this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnProgressChanged);
        this.client.DownloadFileAsync(new Uri(url_file), full_path);
    }
    public void DownloadFile(string url_file, string full_path)
    {
        if (!this.IsCancelled)
        {
            this.client.DownloadFileCompleted -= new AsyncCompletedEventHandler(this.OnDownloadCompleted);
            this.client.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(this.OnProgressChanged);
            this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadCompleted);
            this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnProgressChanged);
            this.client.DownloadFile(new Uri(url_file), full_path);
            while (File.Exists(this.GetFilePath()))
            {
                Application.DoEvents();
            }
            if (this.IsCancelled)
            {
                return;
            }
            if (this.downloadCompleted != null)
            {
                this.downloadCompleted(this, new AsyncCompletedEventArgs(null, false, this));
            }
        }
    }
    public void StartDownloadAll(List<string> urls, string target_folder)
    {
        new Thread(() => this.DownloadAll(urls, target_folder)).Start();
    }
    private void DownloadAll(List<string> urls, string target_folder)
    {
        foreach (string url in urls)
        {
            if (this.IsCancelled)
            {
                break;
            }
            string file_name = url;
            try
            {
                this.DownloadFile(file_name, Path.Combine(target_folder, Path.GetFileName(file_name)));
                Console.WriteLine(StringDecoder.DecodeString(-2004102009) + file_name);
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringDecoder.DecodeString(-2004101994) + file_name + StringDecoder.DecodeString(-2004101992) + ex.Message);
                file_name = file_name.Replace(StringDecoder.DecodeString(-2004101969), StringDecoder.DecodeString(-2004101968));
                Console.WriteLine(StringDecoder.DecodeString(-2004102075) + file_name + StringDecoder.DecodeString(-2004101992) + ex.Message);
                try
                {
                    this.DownloadFile(file_name, Path.Combine(target_folder, Path.GetFileName(file_name)));
                }
                catch (Exception retryException)
                {
                    Console.WriteLine(StringDecoder.DecodeString(-2004102059) + file_name + StringDecoder.DecodeString(-2004101992) + retryException.Message);
                }
            }
        }
        if (this.IsCancelled)
        {
            return;
        }
        if (this.finished != null)
        {
            this.finished(this, null);
        }
    }
    public void Cancel()
    {
        this.IsCancelled = true;
    }
    protected void OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        if (this.progressChanged != null)
        {
            this.progressChanged(sender, e);
        }
    }
    protected void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
    {
        if (this.downloadCompleted != null)
        {
            this.downloadCompleted(sender, e);
        }
    }
}
public sealed class TrialChecker
{
    private static string systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
    private static string trialFile = Path.Combine(TrialChecker.systemFolder, StringDecoder.DecodeString(-2004098415));
    private static int trialDays = 30;
    public static string ProductCode = StringDecoder.DecodeString(-2004106487);
    public static string SupportMessage = StringDecoder.DecodeString(-2004098386);
    public static string ServerAddress = StringDecoder.DecodeString(-2004098377);
    public static string ProgramName = StringDecoder.DecodeString(-2004099246);
    private Codec codec = new Codec();
    public void EnsureTrialStarted()
    {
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
        if (this.IsServerApproved())
        {
            return true;
        }
        string str = this.codec.kb(TrialChecker.ServerAddress + StringDecoder.DecodeString(-2004098542) + TrialChecker.ProductCode + StringDecoder.DecodeString(-2004098438) + this.codec.ke(), StringDecoder.DecodeString(-2004106335));
        return str.Equals(StringDecoder.DecodeString(-2004098501));
    }
}
public sealed class Crypto
{
    private static byte[] salt = Encoding.ASCII.GetBytes(StringDecoder.DecodeString(-2004102047));
    public static string Encrypt(string plainText, string passPhrase)
    {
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
            rijndael.Key = rfc2898DeriveBytes.GetBytes(rijndael.KeySize / 8);
            ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                memoryStream.Write(BitConverter.GetBytes(rijndael.IV.Length), 0, 4);
                memoryStream.Write(rijndael.IV, 0, rijndael.IV.Length);
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                    {
                        streamWriter.Write(plainText);
                    }
                }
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
                rijndael.IV = Crypto.ReadByteArray(memoryStream);
                ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(cryptoStream))
                    {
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
public sealed class FileLookup
{
    public void PrintXmlTree()
    {
        string xmlPath = StringDecoder.DecodeString(-2004098111);
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        XmlNodeList nodes = xmlDocument.DocumentElement.SelectNodes(StringDecoder.DecodeString(-2004098163));
        foreach (XmlNode xmlNode in nodes[0])
        {
            if (xmlNode.Attributes.Count > 0)
            {
                Console.WriteLine(string.Concat(new string[]
                {
                    StringDecoder.DecodeString(-2004098116),
                    xmlNode.Name,
                    StringDecoder.DecodeString(-2004101992),
                    xmlNode.InnerXml,
                    StringDecoder.DecodeString(-2004106733),
                    xmlNode.ChildNodes.Count.ToString(),
                    StringDecoder.DecodeString(-2004106728)
                }));
                foreach (XmlAttribute xmlAttribute in xmlNode.Attributes)
                {
                    Console.WriteLine(string.Concat(new string[]
                    {
                        StringDecoder.DecodeString(-2004098237),
                        xmlAttribute.Name,
                        StringDecoder.DecodeString(-2004101992),
                        xmlAttribute.InnerXml
                    }));
                }
                foreach (XmlNode childNode in xmlNode.ChildNodes)
                {
                    Console.WriteLine(string.Concat(new string[]
                    {
                        StringDecoder.DecodeString(-2004098211),
                        childNode.Name,
                        StringDecoder.DecodeString(-2004101992),
                        childNode.InnerXml,
                        StringDecoder.DecodeString(-2004106733),
                        childNode.ChildNodes.Count.ToString(),
                        StringDecoder.DecodeString(-2004106728)
                    }));
                }
            }
            else
            {
                Console.WriteLine(string.Concat(new string[]
                {
                    StringDecoder.DecodeString(-2004098193),
                    xmlNode.Name,
                    StringDecoder.DecodeString(-2004101992),
                    xmlNode.InnerXml,
                    StringDecoder.DecodeString(-2004106733),
                    xmlNode.ChildNodes.Count.ToString(),
                    StringDecoder.DecodeString(-2004106728)
                }));
            }
        }
    }
    public static void RemoveXmlNode(string expr, string xmlPath)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode(expr);
        if (xmlElement != null)
        {
            xmlElement.ParentNode.RemoveChild(xmlElement);
        }
        xmlDocument.Save(xmlPath);
    }
    public static XmlNodeList SelectXmlNodes(string expr, string xmlPath)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        return xmlDocument.DocumentElement.SelectNodes(expr);
    }
    public static string ReadXmlValue(string expr, string xmlPath, string attribute)
    {
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(xmlPath);
        if (string.IsNullOrEmpty(attribute))
        {
            return xmlDocument.DocumentElement.SelectSingleNode(expr).InnerText;
        }
        return xmlDocument.DocumentElement.SelectSingleNode(expr).Attributes[attribute].Value;
    }
}
internal sealed class DatabaseAccess : IDisposable
{
    public enum ConnectionStatus
    {
        Connected = 0,
        Disconnected = 1
    }
    [DllImport("Kernel32", EntryPoint = "CloseHandle")]
    private static extern bool CloseHandle(IntPtr handle);
    private IntPtr handle;
    private Component component = new Component();
    private bool disposed = false;
    private MySqlConnection connection;
    private MySqlCommand command;
    private MySqlDataReader reader;
    private string lastError;
    private DatabaseAccess.ConnectionStatus state = DatabaseAccess.ConnectionStatus.Disconnected;
    public string[,] Results;
    private string server;
    private string userId;
    private string password;
    private string database;
    public DatabaseAccess(IntPtr handle)
    {
        this.handle = handle;
    }
    public DatabaseAccess()
    {
    }
    public DatabaseAccess(string server, string userId, string password, string database)
    {
        this.SetServer(server);
        this.SetUserId(userId);
        this.SetPassword(password);
        this.SetDatabase(database);
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    protected void Dispose(bool disposing)
    {
        if (!this.disposed)
        {
            if (disposing)
            {
                this.component.Dispose();
                this.reader?.Dispose();
                this.command?.Dispose();
                if (this.connection != null)
                {
                    this.connection.StateChange -= new StateChangeEventHandler(this.OnStateChange);
                    this.connection.Dispose();
                }
            }
            DatabaseAccess.CloseHandle(this.handle);
            this.handle = IntPtr.Zero;
            this.disposed = true;
        }
    }
    ~DatabaseAccess()
    {
        this.Dispose(false);
    }
    public string GetLastError()
    {
        return this.lastError;
    }
    public string GetServer()
    {
        return this.server;
    }
    public void SetServer(string value)
    {
        this.server = value;
    }
    public string GetUserId()
    {
        return this.userId;
    }
    public void SetUserId(string value)
    {
        this.userId = value;
    }
    public string GetPassword()
    {
        return this.password;
    }
    public void SetPassword(string value)
    {
        this.password = value;
    }
    public string GetDatabase()
    {
        return this.database;
    }
    public void SetDatabase(string value)
    {
        this.database = value;
    }
    public string[,] GetResults()
    {
        return this.Results;
    }
    public DatabaseAccess.ConnectionStatus GetState()
    {
        return this.state;
    }
    public void CloseConnection()
    {
        this.connection.StateChange -= new StateChangeEventHandler(this.OnStateChange);
        this.reader?.Close();
        this.connection.Close();
        this.reader?.Dispose();
        this.connection.Dispose();
        this.state = DatabaseAccess.ConnectionStatus.Disconnected;
        this.Dispose();
    }
    public void OpenConnection()
    {
        try
        {
            this.connection = new MySqlConnection(string.Concat(new string[]
            {
                StringDecoder.DecodeString(-2004098192),
                this.GetServer(),
                StringDecoder.DecodeString(-2004098302),
                this.GetUserId(),
                StringDecoder.DecodeString(-2004098285),
                this.GetPassword(),
                StringDecoder.DecodeString(-2004098265),
                this.GetDatabase(),
                StringDecoder.DecodeString(-2004100146)
            }));
            this.command = this.connection.CreateCommand();
            this.connection.Open();
            this.state = DatabaseAccess.ConnectionStatus.Connected;
            this.connection.StateChange += new StateChangeEventHandler(this.OnStateChange);
        }
        catch (Exception ex)
        {
            this.state = DatabaseAccess.ConnectionStatus.Disconnected;
            this.lastError = ex.Message;
            throw ex;
        }
    }
    private void OnStateChange(object sender, StateChangeEventArgs e)
    {
        if (this.connection.State == ConnectionState.Open)
        {
            this.state = DatabaseAccess.ConnectionStatus.Connected;
            return;
        }
        this.state = DatabaseAccess.ConnectionStatus.Disconnected;
        this.OpenConnection();
    }
    public string[,] QueryRows(string sqlCmd, string tab)
    {
        this.Results = new string[0, 0];
        if (this.state == DatabaseAccess.ConnectionStatus.Connected)
        {
            try
            {
                this.command.CommandText = sqlCmd;
                this.reader = this.command.ExecuteReader();
                if (this.reader.HasRows)
                {
                    this.Results = new string[this.reader.FieldCount, this.CountRows(this.reader.GetName(0), tab, sqlCmd)];
                    int num = 0;
                    while (this.reader.Read())
                    {
                        for (int i = 0; i < this.reader.FieldCount; i++)
                        {
                            this.Results[i, num] = this.reader.GetValue(i).ToString();
                        }
                        num++;
                    }
                }
            }
            catch (Exception innerException)
            {
                ErrorLogger.LogException(innerException, StringDecoder.DecodeString(-2004098252));
                this.lastError = innerException.Message;
                this.reader?.Close();
                throw;
            }
        }
        else
        {
            this.lastError = StringDecoder.DecodeString(-2004098866);
            throw new Exception(StringDecoder.DecodeString(-2004098866));
        }
        if (this.reader != null && !this.reader.IsClosed)
        {
            this.reader.Close();
        }
        return this.Results;
    }
    public int CountRows(string tabla, string columnaWhere, string sqlCmd_)
    {
        int result;
        MySqlConnection countConnection = null;
        try
        {
            string str = string.Empty;
            if (sqlCmd_.Trim() == string.Empty)
            {
                str = StringDecoder.DecodeString(-2004098914) + tabla + StringDecoder.DecodeString(-2004098912) + columnaWhere;
            }
            else
            {
                str = sqlCmd_.Trim();
            }
            countConnection = new MySqlConnection(string.Concat(new string[]
            {
                StringDecoder.DecodeString(-2004098192),
                this.GetServer(),
                StringDecoder.DecodeString(-2004098302),
                this.GetUserId(),
                StringDecoder.DecodeString(-2004098285),
                this.GetPassword(),
                StringDecoder.DecodeString(-2004098265),
                this.GetDatabase(),
                StringDecoder.DecodeString(-2004100146)
            }));
            MySqlCommand mySqlCommand = countConnection.CreateCommand();
            countConnection.Open();
            mySqlCommand.CommandText = str;
            MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader();
            int num = 0;
            while (mySqlDataReader.Read())
            {
                num++;
            }
            countConnection.Close();
            result = num;
        }
        catch (Exception ex)
        {
            countConnection?.Close();
            this.lastError = ex.Message;
            throw ex;
        }
        return result;
    }
    public void UpdateField(string tab, string colum, string value)
    {
        this.QueryRows(string.Concat(new string[]
        {
            StringDecoder.DecodeString(-2004098891),
            tab,
            StringDecoder.DecodeString(-2004099008),
            colum,
            StringDecoder.DecodeString(-2004098990),
            MySqlHelper.EscapeString(value),
            StringDecoder.DecodeString(-2004098981)
        }), tab);
    }
    public void InsertRow(string tab, string[] columns, string[] values)
    {
        string text = StringDecoder.DecodeString(-2004098973) + tab + StringDecoder.DecodeString(-2004106733);
        int num = 0;
        foreach (string text2 in columns)
        {
            if (num < columns.GetUpperBound(0))
            {
                text = text + text2 + StringDecoder.DecodeString(-2004102508);
            }
            else
            {
                text += text2;
            }
            num++;
        }
        num = 0;
        text += StringDecoder.DecodeString(-2004098946);
        foreach (string text3 in values)
        {
            if (num < values.GetUpperBound(0))
            {
                text = text + StringDecoder.DecodeString(-2004098981) + MySqlHelper.EscapeString(text3) + StringDecoder.DecodeString(-2004099057);
            }
            else
            {
                text = text + StringDecoder.DecodeString(-2004098981) + MySqlHelper.EscapeString(text3) + StringDecoder.DecodeString(-2004098981);
            }
            num++;
        }
        text += StringDecoder.DecodeString(-2004106728);
        this.QueryRows(text, tab);
    }
    public void UpdateRows(string tab, string[] columns, string[] values, string atribt, string identifier)
    {
        string sqlCmd = StringDecoder.DecodeString(-2004099052) + tab + StringDecoder.DecodeString(-2004099034);
        int num = 0;
        foreach (string text in columns)
        {
            if (num < columns.GetUpperBound(0))
            {
                sqlCmd = sqlCmd + text + StringDecoder.DecodeString(-2004098990) + MySqlHelper.EscapeString(values[num]) + StringDecoder.DecodeString(-2004099057);
            }
            else
            {
                sqlCmd = sqlCmd + text + StringDecoder.DecodeString(-2004098990) + MySqlHelper.EscapeString(values[num]) + StringDecoder.DecodeString(-2004098981);
            }
            num++;
        }
        sqlCmd = sqlCmd + StringDecoder.DecodeString(-2004099008) + atribt + StringDecoder.DecodeString(-2004098990) + MySqlHelper.EscapeString(identifier) + StringDecoder.DecodeString(-2004098981);
        this.QueryRows(sqlCmd, tab);
    }
    public bool RecordExists(string tab, string columnaWhere, string param, string delatribt)
    {
        string[,] rows = this.QueryRows(StringDecoder.DecodeString(-2004098914) + tab + StringDecoder.DecodeString(-2004098912) + columnaWhere + StringDecoder.DecodeString(-2004099008) + tab + StringDecoder.DecodeString(-2004098990) + MySqlHelper.EscapeString(param) + StringDecoder.DecodeString(-2004099030) + delatribt, columnaWhere);
        return rows != null && rows.Length > 0;
    }
}
public sealed class ProcessLauncher
{
    public static void OpenFile(string url)
    {
        try
        {
            Process.Start(new ProcessStartInfo(ProcessLauncher.GetDefaultBrowserPath(), url));
        }
        catch
        {
            Process.Start(new ProcessStartInfo(StringDecoder.DecodeString(-2004099021), url));
        }
    }
    private static string GetDefaultBrowserPath()
    {
        string text = string.Empty;
        using (RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(StringDecoder.DecodeString(-2004098610), false))
        {
            text = registryKey.GetValue(null).ToString().ToLower().Replace(string.Concat(new char[]
            {
                '"'
            }), string.Empty);
            if (!text.EndsWith(StringDecoder.DecodeString(-2004098592)))
            {
                text = text.Substring(0, text.LastIndexOf(StringDecoder.DecodeString(-2004098570)) + 4);
            }
        }
        return text;
    }
}
