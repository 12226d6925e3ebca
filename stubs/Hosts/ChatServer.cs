// Stands in for a game's chat server: a loopback line server on 127.0.0.1 that reads the lines the
// client's own code writes (ChatMessageHandler, MainForm, GameLauncher, ServerConnection) and
// answers in the lines ChatMessageHandler.HandleLine reads. Every word is a StringTable2 stand-in
// text; /work/handoff/chat-protocol.md lists them.
//
// A client line is a command text followed by its fields, e.g. Join + channel + Word + key: the
// client joins fields with the Word text. A server line is words split by ' ' (HandleLine splits
// on ' '): sender prefix, kind, target, more words. A user's prefix is
// ":" + nick + Bang + "~" + nick + HostMarker + "@" + host: HandleLine takes the nick up to Bang,
// and the host after '@' when the prefix holds HostMarker.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

internal static class ChatServer
{
    // Commands the client writes (the start of each line).
    private static readonly string NickCommand = S(1198063807);
    private static readonly string JoinCommand = S(1198064019);
    private static readonly string ListCommand = S(1198064010);
    private static readonly string WhoisCommand = S(1198064055);
    private static readonly string TextCommand = S(1198073541);
    private static readonly string RoomCommand = S(1198070389);
    private static readonly string PartCommand = S(1198128185);

    // Separators inside the client's lines.
    private static readonly string Word = S(1198096043);
    private static readonly string TextStart = S(1198073562);

    // Kinds the server sends, as HandleLine tells them apart.
    private static readonly string WelcomeKind = S(1198064095);
    private static readonly string NickInUseKind = S(1198064243);
    private static readonly string NamesKind = S(1198064163);
    private static readonly string NamesEndKind = S(1198064169);
    private static readonly string AddressKind = S(1198064249);
    private static readonly string WhoisUserKind = S(1198128656);
    private static readonly string WhoisEndKind = S(1198128801);
    private static readonly string TextKind = S(1198064073);
    private static readonly string RoomKind = S(1198064109);
    private static readonly string JoinKind = S(1198128178);
    private static readonly string QuitKind = S(1198128591);
    private static readonly string NickKind = S(1198128536);
    private static readonly string ListEntryKind = S(1198128698);
    private static readonly string ListEndKind = S(1198128670);

    // Markers HandleLine looks for.
    private static readonly string Bang = S(1198064113);
    private static readonly string HostMarker = S(1198066524);
    private static readonly string NoReason = S(1198071172);

    private const string ServerPrefix = ":stub";
    private static string lobby;

    private static readonly object Gate = new object();
    private static readonly List<Client> Clients = new List<Client>();
    private static readonly Dictionary<string, Room> Rooms = new Dictionary<string, Room>(StringComparer.OrdinalIgnoreCase);

    public static void Run(int port, string lobbyName)
    {
        lobby = lobbyName;
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("chat: listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient tcp = listener.AcceptTcpClient();
            Thread thread = new Thread(() => Serve(tcp));
            thread.IsBackground = true;
            thread.Start();
        }
    }

    private static void Serve(TcpClient tcp)
    {
        Client client = new Client(tcp);
        lock (Gate)
        {
            Clients.Add(client);
        }
        try
        {
            StreamReader reader = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Console.WriteLine("<- " + (client.Nick ?? "?") + " " + line);
                lock (Gate)
                {
                    Handle(client, line);
                }
            }
        }
        catch (IOException)
        {
        }
        finally
        {
            lock (Gate)
            {
                Leave(client);
            }
            tcp.Close();
        }
    }

    private static void Handle(Client client, string line)
    {
        if (line.StartsWith(NickCommand))
        {
            ChangeNick(client, line.Substring(NickCommand.Length).Trim());
        }
        else if (client.Nick == null)
        {
            return;
        }
        else if (line.StartsWith(JoinCommand))
        {
            Join(client, Fields(line, JoinCommand)[0]);
        }
        else if (line.StartsWith(ListCommand))
        {
            SendList(client);
        }
        else if (line.StartsWith(WhoisCommand))
        {
            Whois(client, Fields(line, WhoisCommand)[0]);
        }
        else if (line.StartsWith(TextCommand))
        {
            Relay(client, TextKind, line.Substring(TextCommand.Length));
        }
        else if (line.StartsWith(RoomCommand))
        {
            Relay(client, RoomKind, line.Substring(RoomCommand.Length));
        }
        else if (line.StartsWith(PartCommand))
        {
            Part(client, Fields(line, PartCommand)[1]);
        }
        // Anything else (modes, the answer to a ping, the quit text) needs no answer.
    }

    private static string[] Fields(string line, string command)
    {
        return line.Substring(command.Length).Split(new[] { Word }, StringSplitOptions.None);
    }

    private static void ChangeNick(Client client, string nick)
    {
        if (nick.Length == 0)
        {
            return;
        }
        if (Clients.Any(c => c != client && string.Equals(c.Nick, nick, StringComparison.OrdinalIgnoreCase)))
        {
            client.Send(ServerPrefix + " " + NickInUseKind + " " + (client.Nick ?? "*") + " " + nick + " *");
            return;
        }
        if (client.Nick == null)
        {
            client.Nick = nick;
            client.Send(ServerPrefix + " " + WelcomeKind + " " + nick + " *");
            return;
        }
        string nickLine = client.Prefix + " " + NickKind + " " + nick;
        foreach (Client other in SharingRooms(client))
        {
            other.Send(nickLine);
        }
        client.Send(nickLine);
        client.Nick = nick;
    }

    private static void Join(Client client, string name)
    {
        if (name.Length == 0)
        {
            return;
        }
        Room room;
        if (!Rooms.TryGetValue(name, out room))
        {
            // The first member of a game room is its host, marked in the names list.
            room = new Room { Name = name, Host = string.Equals(name, lobby, StringComparison.OrdinalIgnoreCase) ? null : client };
            Rooms.Add(name, room);
        }
        if (room.Members.Contains(client))
        {
            return;
        }
        room.Members.Add(client);
        string joinLine = client.Prefix + " " + JoinKind + " " + room.Name;
        foreach (Client member in room.Members)
        {
            member.Send(joinLine);
        }
        string names = string.Join(" ", room.Members.Select(m => (m == room.Host ? HostMarker : string.Empty) + m.Nick + "!" + m.Nick + "@" + m.Address));
        client.Send(ServerPrefix + " " + NamesKind + " " + client.Nick + " = " + room.Name + " " + names);
        client.Send(ServerPrefix + " " + NamesEndKind + " " + client.Nick + " " + room.Name + " *");
    }

    /// <summary>The game rooms with their member counts; nothing in the client sets a topic.</summary>
    private static void SendList(Client client)
    {
        foreach (Room room in Rooms.Values.Where(r => !string.Equals(r.Name, lobby, StringComparison.OrdinalIgnoreCase)))
        {
            client.Send(ServerPrefix + " " + ListEntryKind + " " + client.Nick + " " + room.Name + " " + room.Members.Count);
        }
        client.Send(ServerPrefix + " " + ListEndKind + " " + client.Nick + " *");
    }

    private static void Whois(Client client, string nick)
    {
        Client other = Clients.FirstOrDefault(c => string.Equals(c.Nick, nick, StringComparison.OrdinalIgnoreCase));
        if (other == null)
        {
            return;
        }
        // Words 4-7 of the user line are user, host, '*', then an info text whose third word is
        // read as a time offset in minutes; word 8 of the address line is the member's address.
        client.Send(ServerPrefix + " " + WhoisUserKind + " " + client.Nick + " " + other.Nick + " " + other.Nick + " " + other.Address + " * 0 0 0");
        client.Send(ServerPrefix + " " + AddressKind + " " + client.Nick + " " + other.Nick + " * * * *@" + other.Address + " " + other.Address);
        client.Send(ServerPrefix + " " + WhoisEndKind + " " + client.Nick + " " + other.Nick + " *");
    }

    /// <summary>
    /// Sends a channel or private line on: target is the longest room or nick the fields start
    /// with and that TextStart or a ten-digit word follows (so "Player" is not read as
    /// "Player1"); TextStart is dropped, a ten-digit word goes as a word.
    /// </summary>
    private static void Relay(Client client, string kind, string fields)
    {
        string target = Rooms.Keys.Concat(Clients.Where(c => c.Nick != null).Select(c => c.Nick))
            .Where(name => fields.StartsWith(name, StringComparison.OrdinalIgnoreCase) && Follows(fields.Substring(name.Length)))
            .OrderByDescending(name => name.Length)
            .FirstOrDefault();
        if (target == null)
        {
            return;
        }
        string body = fields.Substring(target.Length);
        if (body.StartsWith(TextStart))
        {
            body = body.Substring(TextStart.Length);
        }
        else if (body.Length > 10)
        {
            body = body.Substring(0, 10) + " " + body.Substring(10);
        }

        Room room;
        if (Rooms.TryGetValue(target, out room))
        {
            if (!room.Members.Contains(client))
            {
                return;
            }
            string roomLine = client.Prefix + " " + kind + " " + room.Name + (body.Length > 0 ? " " + body : string.Empty);
            foreach (Client member in room.Members.Where(m => m != client))
            {
                member.Send(roomLine);
            }
        }
        else
        {
            Client other = Clients.First(c => string.Equals(c.Nick, target, StringComparison.OrdinalIgnoreCase));
            other.Send(client.Prefix + " " + kind + " " + other.Nick + (body.Length > 0 ? " " + body : string.Empty));
        }
    }

    private static bool Follows(string rest)
    {
        return rest.Length == 0 || rest.StartsWith(TextStart) || (rest.Length >= 10 && rest.Substring(0, 10).All(char.IsDigit));
    }

    /// <summary>Leaving one room: its members (the leaver too) get the part line, the same kind.</summary>
    private static void Part(Client client, string name)
    {
        Room room;
        if (!Rooms.TryGetValue(name, out room) || !room.Members.Contains(client))
        {
            return;
        }
        string partLine = client.Prefix + " " + PartCommand + " " + room.Name;
        foreach (Client member in room.Members)
        {
            member.Send(partLine);
        }
        room.Members.Remove(client);
        if (room.Members.Count == 0)
        {
            Rooms.Remove(room.Name);
        }
    }

    private static void Leave(Client client)
    {
        Clients.Remove(client);
        if (client.Nick == null)
        {
            return;
        }
        string quitLine = client.Prefix + " " + QuitKind + " " + NoReason;
        foreach (Client other in SharingRooms(client))
        {
            other.Send(quitLine);
        }
        foreach (Room room in Rooms.Values.Where(r => r.Members.Contains(client)).ToList())
        {
            room.Members.Remove(client);
            if (room.Members.Count == 0)
            {
                Rooms.Remove(room.Name);
            }
        }
    }

    private static IEnumerable<Client> SharingRooms(Client client)
    {
        return Rooms.Values.Where(r => r.Members.Contains(client)).SelectMany(r => r.Members).Where(m => m != client).Distinct().ToList();
    }

    private static string S(int id)
    {
        return StringTable2.GetString(id);
    }

    private sealed class Client
    {
        private readonly StreamWriter writer;

        public Client(TcpClient tcp)
        {
            writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false));
            Address = ((IPEndPoint)tcp.Client.RemoteEndPoint).Address.ToString();
        }

        public string Nick;
        public readonly string Address;

        public string Prefix
        {
            get { return ":" + Nick + Bang + "~" + Nick + HostMarker + "@" + Address; }
        }

        public void Send(string line)
        {
            Console.WriteLine("-> " + Nick + " " + line);
            lock (writer)
            {
                try
                {
                    writer.Write(line + "\r\n");
                    writer.Flush();
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }

    private sealed class Room
    {
        public string Name;
        public Client Host;
        public readonly List<Client> Members = new List<Client>();
    }
}
