using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using MySql.Data.MySqlClient;

/// <summary>
/// Holds one connection with one shared command and reader. Only values pass through
/// MySqlHelper.EscapeString; table and column names enter the SQL text as given.
/// </summary>
internal sealed class DatabaseAccess : IDisposable
{
    public enum ConnectionStatus
    {
        Connected = 0,
        Disconnected = 1
    }
    [DllImport("Kernel32", EntryPoint = "CloseHandle")]
    private static extern bool CloseHandle(IntPtr handle);
    /// <summary>
    /// Stays IntPtr.Zero with the other constructors, and CloseHandle then just returns false.
    /// </summary>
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
            // Managed members are touched only when disposing, since in the finalizer they may
            // already be finalized.
            if (disposing)
            {
                this.component.Dispose();
                this.reader?.Dispose();
                this.command?.Dispose();
                if (this.connection != null)
                {
                    // Unhooked first so that closing does not reach OnStateChange and reopen.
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
        // Must come before Close. Otherwise the close raises StateChange, and OnStateChange opens
        // a new connection.
        this.connection.StateChange -= new StateChangeEventHandler(this.OnStateChange);
        this.reader?.Close();
        this.connection.Close();
        this.reader?.Dispose();
        this.connection.Dispose();
        this.state = DatabaseAccess.ConnectionStatus.Disconnected;
        // Also disposes this object, so a later Dispose or the finalizer does nothing more.
        this.Dispose();
    }
    public void OpenConnection()
    {
        try
        {
            // Rebuilt from the current settings on each open, so setter changes apply only at the
            // next OpenConnection.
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
            // Attached after Open so that the opening transition itself never reaches
            // OnStateChange.
            this.connection.StateChange += new StateChangeEventHandler(this.OnStateChange);
        }
        catch (Exception ex)
        {
            this.state = DatabaseAccess.ConnectionStatus.Disconnected;
            this.lastError = ex.Message;
            throw ex;
        }
    }
    /// <summary>
    /// Any transition away from Open reconnects at once, replacing both connection and command. A
    /// failing reconnect throws out of whatever call caused the transition.
    /// </summary>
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
        // Reset first so that an empty or failed query leaves a 0 by 0 array, never the previous
        // rows.
        this.Results = new string[0, 0];
        // Precondition: OpenConnection has succeeded. Otherwise lastError is set and the call
        // throws.
        if (this.state == DatabaseAccess.ConnectionStatus.Connected)
        {
            try
            {
                this.command.CommandText = sqlCmd;
                this.reader = this.command.ExecuteReader();
                if (this.reader.HasRows)
                {
                    // Indexed [column, row], so 3 fields over 5 rows give string[3, 5]. The row
                    // count comes from running the same SQL again on a second connection, because
                    // the reader cannot report it in advance. If that run returns fewer rows,
                    // indexing throws into the catch.
                    this.Results = new string[this.reader.FieldCount, this.CountRows(this.reader.GetName(0), tab, sqlCmd)];
                    int num = 0;
                    while (this.reader.Read())
                    {
                        for (int i = 0; i < this.reader.FieldCount; i++)
                        {
                            // DBNull converts to an empty string.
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
                // Rethrows with the original stack after logging.
                throw;
            }
        }
        else
        {
            this.lastError = StringDecoder.DecodeString(-2004098866);
            throw new Exception(StringDecoder.DecodeString(-2004098866));
        }
        // Closed on success too, because the connection serves only one open reader at a time.
        if (this.reader != null && !this.reader.IsClosed)
        {
            this.reader.Close();
        }
        return this.Results;
    }
    /// <summary>
    /// Counts by reading every row on its own connection, so it works while the main connection's
    /// reader is open. An empty command falls back to a query built from the two names.
    /// </summary>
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
        // Goes through QueryRows, so it needs an open connection and returns no rows.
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
            // GetUpperBound(0) is the last index. With 3 columns it is 2, so items 0 and 1 get a
            // separator and item 2 gets none. An empty array adds nothing.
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
        // Values line up with columns by position. The two lengths are never compared.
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
                // values is read by column index, so it needs at least as many entries as columns
                // or this throws IndexOutOfRangeException.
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
        // Length counts cells (fields times rows), so any returned row makes this true. QueryRows
        // never returns null here; it throws instead.
        return rows != null && rows.Length > 0;
    }
}
