/*
 * Each test feeds one server line to ChatMessageHandler.HandleLine and checks what it changes in
 * AppState and the main window: member and mark lists, lobby log, private windows, room list,
 * nickname. Two tests also check what the client sends, by starting a loopback TCP listener,
 * pointing the connection settings at it and reading the client's lines. The constructor resets
 * the player and channel fields before every test, but a main window left by an earlier test is
 * kept, so its lists can hold earlier entries and most checks use Contains. Numeric texts are ids
 * as StringTable2 answers them, in decimal.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// ChatMessageHandler.HandleLine fed the lines the stand-in chat server sends (chat-protocol.md).
/// </summary>
public class ChatTests
{
    /// <summary>
    /// The same text Program uses as the default lobby: the text for id 1198064145 followed by
    /// "lobby".
    /// </summary>
    const string Lobby = "1198064145lobby";
    /// <summary>
    /// A full sender prefix; the window title and log checks below show that only its leading name
    /// is used as the sender.
    /// </summary>
    const string Bob = ":Bob1198064113~Bob1198066524@127.0.0.1";

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test in the class.
    /// </summary>
    public ChatTests()
    {
        // Other classes' tests may leave no window (or a closed one) behind.
        if (AppState.MainWindow == null || AppState.MainWindow.IsDisposed)
        {
            AppState.MainWindow = new MainForm();
        }
        AppState.PlayerName = "Alice";
        AppState.MainChannel = Lobby;
        AppState.ChannelName = Lobby;
        // The key the join test expects after the lobby name in the join line.
        AppState.MainChannelKey = "1198113024";
    }

    /// <summary>A loopback listener that the settings of a new connection point at.</summary>
    internal static TcpListener ListenForTheConnection()
    {
        // Port 0 lets the system pick a free port, which is read back below so the connection
        // settings point at this listener.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        AppState.ChatServerHost = "127.0.0.1";
        AppState.ChatServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        // A fresh connection object, so no connection left by another test is reused.
        AppState.Connection = new ServerConnection();
        return listener;
    }

    /// <summary>The first line from the client that starts with the text (null at its end).</summary>
    internal static string ReadUntil(StreamReader reader, string start)
    {
        string line;
        do
        {
            // Returns null at the end of the stream; with the caller's ReceiveTimeout set, a
            // silent client throws instead of blocking forever.
            line = reader.ReadLine();
        } while (line != null && !line.StartsWith(start));
        return line;
    }

    [Fact]
    public void WelcomeSignsInThenJoinsTheLobbyWithItsKey()
    {
        TcpListener listener = ListenForTheConnection();
        try
        {
            // The listener is already started, so Connect completes before AcceptTcpClient accepts
            // it.
            AppState.Connection.Connect();
            using (TcpClient server = listener.AcceptTcpClient())
            {
                // Five seconds, so a line that never comes fails the test rather than hanging it.
                server.ReceiveTimeout = 5000;
                StreamReader reader = new StreamReader(server.GetStream());
                // The first line sent is the text for id 1198063807 followed by the player name
                // from the constructor.
                Assert.Equal("1198063807Alice", reader.ReadLine());

                // The welcome line triggers the join; ReadUntil skips any lines sent before it.
                ChatMessageHandler.HandleLine(":stub 1198064095 Alice hello");
                Assert.Equal("1198064019" + Lobby + "1198096043" + "1198113024", ReadUntil(reader, "1198064019"));
            }
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void NamesFillTheMemberListAndMarkOperators()
    {
        // One name carries the text for id 1198066524 as a prefix and one does not; the next line
        // ends the list.
        ChatMessageHandler.HandleLine(":stub 1198064163 Alice = " + Lobby + " 1198066524Olga Carl");
        ChatMessageHandler.HandleLine(":stub 1198064169 Alice " + Lobby + " end");

        SortedListBox members = AppState.MainWindow.UserList;
        Assert.Contains("1198066524Olga", members.Items.Cast<object>().Select(i => i.ToString()));
        Assert.Contains("Carl", members.Items.Cast<object>().Select(i => i.ToString()));
        // The prefixed member shows in the list box with its prefix but goes into MarkListOne
        // under the bare name.
        Assert.Contains("Olga", AppState.MarkListOne);
        Assert.DoesNotContain("Carl", AppState.MarkListOne);
    }

    [Fact]
    public void LobbyTextGoesToTheLog()
    {
        ChatMessageHandler.HandleLine(Bob + " 1198064073 " + Lobby + " hi there");

        // Expected log line: each space of the text is replaced by the text for id 1198096043,
        // which also separates the sender part from the message.
        string shown = "1198094883Bob1198094860" + "1198096043" + "hi1198096043there" + "1198064282";
        Assert.Contains(shown, AppState.MainWindow.LobbyChatList.Items.Cast<object>().Select(i => i.ToString()));
    }

    [Fact]
    public void PrivateTextOpensAWindowForTheSender()
    {
        // The target is the player's own name, so the handler opens a window titled with the
        // sender.
        ChatMessageHandler.HandleLine(Bob + " 1198064073 Alice psst");

        Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Bob");
        Assert.NotNull(window);
        Assert.Contains("psst", window.Controls.OfType<ClipboardRichTextBox>().Single().Text);
        // Closed so later tests do not find it among the open forms.
        window.Close();
    }

    [Fact]
    public void ListEndShowsOpenRoomsFirstAndTheNextEntryStartsAFreshList()
    {
        // The two listings differ only in name and in the sixth field, 4 here and 0 in the next.
        string locked = "1198064145Bob_r1_1 2 1198094539;GAME1;a;b;Bob;4;t;n;f;r;0";
        string open = "1198064145Eve_r2_1 3 1198094539;GAME1;a;b;Eve;0;t;n;f;r;0";
        lock (AppState.RoomListings)
        {
            AppState.RoomListings.Clear();
            AppState.RoomListings.Add(locked);
            AppState.RoomListings.Add(open);
        }

        // The end-of-list line moves the collected listings into RoomList, the one with 0 first,
        // and sets RefreshPending.
        ChatMessageHandler.HandleLine(":stub 1198128670 Alice end");

        Assert.Equal(new[] { open, locked }, AppState.MainWindow.RoomList.Items.Cast<object>().Select(i => i.ToString()).ToArray());
        Assert.True(ChatMessageHandler.RefreshPending);

        // The next list entry clears the old listings and resets RefreshPending, so a new list is
        // collected from scratch.
        ChatMessageHandler.HandleLine(":stub 1198128698 Alice 1198064145room 2 topic");

        Assert.Empty(AppState.RoomListings);
        Assert.False(ChatMessageHandler.RefreshPending);
    }

    [Fact]
    public void JoinAddsAndPartRemovesALobbyMember()
    {
        string dave = ":Dave1198064113~Dave1198066524@127.0.0.1";
        ChatMessageHandler.HandleLine(dave + " 1198128178 " + Lobby);
        Assert.Contains("Dave", AppState.MainWindow.UserList.Items.Cast<object>().Select(i => i.ToString()));

        // Added by hand to check that the part line removes the name from MarkListOne too.
        AppState.MarkListOne.Add("Dave");
        ChatMessageHandler.HandleLine(dave + " 1198128185 " + Lobby);

        Assert.DoesNotContain("Dave", AppState.MainWindow.UserList.Items.Cast<object>().Select(i => i.ToString()));
        Assert.DoesNotContain("Dave", AppState.MarkListOne);
    }

    [Fact]
    public void RefusedLongNickIsCutToTenAndGetsADigit()
    {
        // Eleven characters, one more than the handler keeps.
        AppState.PlayerName = "Alexandrina";

        ChatMessageHandler.HandleLine(":stub 1198064197 * Alexandrina refused");

        // Ten kept characters plus one appended digit; the digit itself varies, so only its kind
        // is checked.
        Assert.Equal(11, AppState.PlayerName.Length);
        Assert.StartsWith("Alexandrin", AppState.PlayerName);
        Assert.True(char.IsDigit(AppState.PlayerName[10]));
    }
}
