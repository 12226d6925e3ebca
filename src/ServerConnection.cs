using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Line client to the chat server. Each received line is handed to ChatMessageHandler.HandleLine
/// on the main window's thread.
/// </summary>
public class ServerConnection
{
    public Thread keepAliveThread;

    private TcpClient client;
    private StreamWriter writer;
    private Thread readThread;
    private readonly object writeLock = new object();

    /// <summary>
    /// Connects to the chat server from the settings and signs in with the player name.
    /// </summary>
    public void Connect()
    {
        try
        {
            client = new TcpClient(AppState.ChatServerHost, AppState.ChatServerPort);
            writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
            writer.NewLine = "\r\n";
            writer.AutoFlush = true;

            readThread = new Thread(new ThreadStart(ReadLines));
            readThread.IsBackground = true;
            readThread.Start();

            WriteLine(StringTable2.GetString(1198063807) + AppState.PlayerName);
            AppState.SessionActive = true;
        }
        catch (Exception ex)
        {
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + ex.Message, false);
        }
    }

    /// <summary>
    /// Sends the given line as the last one and closes the connection.
    /// </summary>
    public void Disconnect(string message)
    {
        AppState.SessionActive = false;
        WriteLine(message);
        try
        {
            client.Close();
        }
        catch { }
    }

    public void WriteLine(string line)
    {
        lock (writeLock)
        {
            try
            {
                writer.WriteLine(line);
            }
            catch { }
        }
    }

    /// <summary>
    /// Asks for the game list once a minute; the handler restarts this thread on every list end.
    /// </summary>
    public void SendKeepAlive()
    {
        while (true)
        {
            Thread.Sleep(60000);
            WriteLine(StringTable2.GetString(1198064010));
        }
    }

    private void ReadLines()
    {
        try
        {
            StreamReader reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                try
                {
                    AppState.MainWindow.Invoke(new Action<string>(ChatMessageHandler.HandleLine), line);
                }
                catch { }
            }
        }
        catch { }
    }
}
