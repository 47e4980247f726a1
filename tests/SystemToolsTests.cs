using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

public class SystemToolsTests
{
    [Fact]
    public void FindProcessReturnsRunningProcessOrNull()
    {
        Process current = Process.GetCurrentProcess();
        Assert.NotNull(SystemTools.FindProcess(current.ProcessName));
        Assert.Null(SystemTools.FindProcess("no-such-process-" + Guid.NewGuid().ToString("N")));
    }

    [Fact]
    public void PortInUseByAConnectionIsNotFree()
    {
        // Port 0 lets the system pick a free port.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        using (TcpClient client = new TcpClient())
        {
            client.Connect(IPAddress.Loopback, port);
            // The client's own local port is held by the live connection, not by a listener.
            int local = ((IPEndPoint)client.Client.LocalEndPoint).Port;
            Assert.False(SystemTools.IsPortFree(local));
        }
        listener.Stop();
        // After the listener stops and the client is disposed, the listening port reads as free
        // again.
        Assert.True(SystemTools.IsPortFree(port));
    }

    [Fact]
    public void ResponseHeadersAreReadAndErrorsReachTheCaller()
    {
        // A random port in a high range lowers the chance of clashing with another listener.
        int port = new Random().Next(40001, 50000);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() =>
        {
            // The server answers exactly two requests, one for each call below.
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext context = listener.GetContext();
                context.Response.StatusCode = context.Request.Url.AbsolutePath == "/ok" ? 200 : 500;
                context.Response.AddHeader("X-Sample", "one");
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        SystemTools tools = new SystemTools();
        Assert.Equal("one", tools.GetResponseHeaders("http://127.0.0.1:" + port + "/ok")["X-Sample"]);
        // A 500 status surfaces as a WebException instead of returning headers.
        Assert.Throws<WebException>(() => tools.GetResponseHeaders("http://127.0.0.1:" + port + "/fail"));
        listener.Stop();
    }

    [Fact]
    public void InstallFontAddsARealFontFile()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // A real font file, an empty temp file and a missing path each write one distinct line
            // to the console.
            new SystemTools().InstallFont("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf");
            new SystemTools().InstallFont(Path.GetTempFileName());
            new SystemTools().InstallFont("/no/such/font.ttf");
        }
        finally
        {
            Console.SetOut(console);
        }
        // The output lines follow the three calls in order.
        Assert.Equal("s-20040993061" + Environment.NewLine + "s-20040992660" + Environment.NewLine + "s-2004099204" + Environment.NewLine, output.ToString());
    }
}
