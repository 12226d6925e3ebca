using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public static partial class ChatMessageHandler
{
    public static bool RefreshPending;

    public static void HandleLine(string line)
    {
        // Trailing separator characters are stripped before splitting. Without this, a trailing
        // one would yield an empty last word, which the Join calls further down would carry into
        // message text.
        while (line.EndsWith(StringTable2.GetString(1198096043)))
        {
            line = line.Remove(line.Length - 1);
        }

        string rawLine = line;
        char[] separator = new char[1];
        separator[0] = ' ';
        string[] parts = rawLine.Split(separator);

        try
        {
            if (parts[1] == StringTable2.GetString(1198064109))
            {
                // The fourth word, minus its first character, is passed through Helpers.lc. The
                // first three words are joined back in front of the result, so the rebuilt line
                // keeps the same prefix, kind and target.
                string decoded = Helpers.lc((parts[3]).Substring(1, (parts[3]).Length - 1));
                decoded = string.Join(StringTable2.GetString(1198096043), parts, 0, 3) + StringTable2.GetString(1198073562) + decoded;

                string decodedLine = decoded;
                separator = new char[1];
                separator[0] = ' ';

                string[] decodedParts = decodedLine.Split(separator);

                // The decoded text replaces the line only when its fourth word has the expected
                // start. Otherwise line and parts keep their raw values, and the decoded form is
                // discarded.
                if (decodedParts[3].StartsWith(StringTable2.GetString(1198063679)))
                {
                    while (decoded.EndsWith(StringTable2.GetString(1198096043)))
                    {
                        decoded = decoded.Remove(decoded.Length - 1);
                    }

                    line = decoded;

                    string newLine = line;
                    separator = new char[1];
                    separator[0] = ' ';

                    parts = newLine.Split(separator);
                }
            }
        }
        catch { }

        if (parts.Length < 2)
        {
            return;
        }

        // The whole received line is stored with a UTC timestamp format before it is dispatched,
        // so it is recorded even for kinds that return early.
        AppState.mg = DateTime.UtcNow.ToString(StringTable2.GetString(1198064096)) + StringTable2.GetString(1198096043) + line;
        string messageKind = parts[1];

        string hostText;
        if (!parts[0].Contains(StringTable2.GetString(1198066524)))
        {
            hostText = string.Empty;
        }
        else
        {
            string prefixForHost = parts[0];
            separator = new char[1];
            separator[0] = '@';

            // The host is the text after the first '@' of the prefix word. It is empty when the
            // prefix has no marker.
            hostText = prefixForHost.Split(separator)[1];
        }

        string senderHost = hostText;

        string prefixForNick = parts[0];
        separator = new char[1];
        separator[0] = '@';

        // The nick defaults to everything before '@'. When the prefix carries the marker, the text
        // after '~' is preferred, or failing that the text after '!', each taken from that first
        // segment.
        string senderNick = prefixForNick.Split(separator)[0];
        if (parts[0].Contains(StringTable2.GetString(1198066524)))
        {
            string prefixForUser = parts[0];
            separator = new char[1];
            separator[0] = '@';
            string userPart = prefixForUser.Split(separator)[0];
            separator = new char[1];
            separator[0] = '~';

            if (userPart.Split(separator).Length > 1)
            {
                string prefixForTilde = parts[0];
                separator = new char[1];
                separator[0] = '@';

                string userForTilde = prefixForTilde.Split(separator)[0];
                separator = new char[1];
                separator[0] = '~';

                senderNick = userForTilde.Split(separator)[1];
            }
            else
            {
                string prefixForBang = parts[0];
                separator = new char[1];
                separator[0] = '@';

                string userForBang = prefixForBang.Split(separator)[0];
                separator = new char[1];
                separator[0] = '!';

                if (userForBang.Split(separator).Length > 1)
                {
                    string prefixForBangNick = parts[0];
                    separator = new char[1];
                    separator[0] = '@';

                    string userForBangNick = prefixForBangNick.Split(separator)[0];
                    separator = new char[1];
                    separator[0] = '!';

                    senderNick = userForBangNick.Split(separator)[1];
                }
            }
        }

        string channelName = parts.Length > 4 ? parts[4] : string.Empty;
        // The sender is read from the line itself, only when the marker occurs within its first 20
        // characters. It is the text between the first character and the marker. Otherwise the
        // whole first word is used.
        string senderName = line.IndexOf(StringTable2.GetString(1198064113)) != -1 && line.IndexOf(StringTable2.GetString(1198064113)) < 20 ? line.Substring(1, line.IndexOf(StringTable2.GetString(1198064113)) - 1) : parts[0];
        string targetName = parts.Length > 2 ? parts[2] : string.Empty;

        // The argument order differs from the field names. Subject receives the sender, Mode the
        // host, Recipient the target word, and Payload the nick. The code below reads these fields
        // with that meaning.
        ParsedMessage message = new ParsedMessage(senderName, messageKind, senderHost, channelName, targetName, senderNick);

        // A leading marker is stripped from the first four words for the two message kinds named
        // here, and from the first six for every other kind. Words further on keep the marker,
        // because it can be part of message text.
        int prefixLimit = (message.Kind == StringTable2.GetString(1198064073) || message.Kind == StringTable2.GetString(1198064109)) ? 4 : 6;
        for (int partIndex = 0; partIndex < parts.Length; partIndex++)
        {
            // The check runs after ParsedMessage is built, so Channel, Recipient and the other
            // fields keep any marker; only the parts array is changed.
            if (parts[partIndex].StartsWith(StringTable2.GetString(1198070060)) && partIndex < prefixLimit)
            {
                parts[partIndex] = parts[partIndex].Substring(1, parts[partIndex].Length - 1);
            }
        }

        if (message.Kind == StringTable2.GetString(1198064095))
        {
            if (AppState.pt)
            {
                AppState.rp.WriteLine(StringTable2.GetString(1198067785) + AppState.mu + StringTable2.GetString(1198064081));
            }

            AppState.rp.WriteLine(StringTable2.GetString(1198067785) + AppState.mu + StringTable2.GetString(1198064043));
            AppState.rp.WriteLine(StringTable2.GetString(1198067785) + AppState.mu + StringTable2.GetString(1198064061));
            AppState.rp.WriteLine(StringTable2.GetString(1198064055) + AppState.mu);
            AppState.rp.WriteLine(StringTable2.GetString(1198064010));

            // BeginUpdate here is paired with the EndUpdate in the handler that sees the lobby
            // channel listed as finished. The name entries that arrive in between are added
            // without a repaint each time.
            AppState.ro.ResultList.BeginUpdate();

            AppState.rp.WriteLine(StringTable2.GetString(1198064019) + AppState.mh + StringTable2.GetString(1198096043) + AppState.mk);
        }
        else if (message.Kind == StringTable2.GetString(1198064231))
        {
            return;
        }
        else if (message.Kind == StringTable2.GetString(1198064249))
        {
            string replyNick = parts[3];
            if (replyNick == AppState.mu)
            {
                if (AppState.ou)
                {
                    AppState.md = AppState.me;
                }
                else
                {
                    AppState.md = parts[8];
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064243))
        {
            // The replacement nick gets a random number from 1000 to 9998, because the upper bound
            // of Next is exclusive. The new nick is sent before the notice is logged.
            AppState.mu = string.Format(Messages.bvf, AppState.ru.Next(1000, 9999).ToString());
            AppState.rp.WriteLine(StringTable2.GetString(1198063807) + AppState.mu);

            string takenNick = parts[3];
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bpm + StringTable2.GetString(1198073593) + string.Format(Messages.bre, takenNick, AppState.mu), false);
        }
        else if (message.Kind == StringTable2.GetString(1198064197))
        {
            // The nick grows by one suffix character while it is shorter than 11 characters. Past
            // that it is cut to 10 and a random digit 0-9 is appended, so it never exceeds 11
            // characters and each retry can pick a different name.
            AppState.mu = AppState.mu.Length < 11 ? AppState.mu + StringTable2.GetString(1198064223) : AppState.mu.Substring(0, 10) + AppState.ru.Next(0, 10).ToString();
            AppState.rp.WriteLine(StringTable2.GetString(1198063807) + AppState.mu);
        }
        else if (message.Kind == StringTable2.GetString(1198064215))
        {
            AppState.mu = AppState.mu.Length < 11 ? AppState.mu + StringTable2.GetString(1198064223) : AppState.mu.Substring(0, 10) + AppState.ru.Next(0, 10).ToString();
            AppState.rp.WriteLine(StringTable2.GetString(1198063807) + AppState.mu);
        }
        else if (message.Kind == StringTable2.GetString(1198064169))
        {
            string listedChannel = parts[3];
            // The lobby channel finishing its listing ends the batched update that began with the
            // connect sequence. For any other channel, while qt holds fewer than two entries, the
            // action is stopped instead.
            if (listedChannel.ToLower() == AppState.mh.ToLower())
            {
                AppState.ro.Text = Messages.bqs + StringTable2.GetString(1198064908) + AppState.ro.ResultList.Items.Count.ToString() + StringTable2.GetString(1198070028);
                AppState.ro.OnStopClicked(null, null);
                AppState.dqj(StringTable2.GetString(1198067580));
                AppState.ro.ResultList.EndUpdate();
            }
            else if (AppState.qt.Count < 2)
            {
                AppState.ro.OnStopClicked(null, null);
                return;
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064163))
        {
            if (message.Channel.ToLower() == AppState.mh.ToLower())
            {
                // Names start at word 5. Each one may carry "nick!user@host"; the nick is taken
                // before '!' and the host after the '@' that follows it.
                for (int nameIndex = 5; nameIndex < parts.Length; nameIndex++)
                {
                    string nameEntry = parts[nameIndex];
                    separator = new char[1];
                    separator[0] = '!';

                    string memberName = AppState.dqr(nameEntry.Split(separator)[0]);
                    string memberHost = string.Empty;

                    try
                    {
                        string entryForHost = parts[nameIndex];
                        separator = new char[1];
                        separator[0] = '!';

                        string hostValue;
                        if (entryForHost.Split(separator).Length <= 1)
                        {
                            hostValue = string.Empty;
                        }
                        else
                        {
                            string entryForSplit = parts[nameIndex];
                            separator = new char[1];
                            separator[0] = '!';

                            string afterBang = entryForSplit.Split(separator)[1];
                            separator = new char[1];
                            separator[0] = '@';

                            // Entries with '!' but no '@' throw at index 1. The catch leaves
                            // memberHost empty, so sq is skipped for them.
                            hostValue = afterBang.Split(separator)[1];
                        }

                        memberHost = hostValue;
                    }
                    catch { }

                    // One marker prefix puts the name in re, and a longer prefix that starts with
                    // it puts the name in rf as well. The second marker alone puts the name only
                    // in rf. Both sets are guarded by Contains, so repeated listings add no
                    // duplicates.
                    if (parts[nameIndex].StartsWith(StringTable2.GetString(1198066524)))
                    {
                        lock (AppState.re)
                        {
                            if (!AppState.re.Contains(memberName))
                            {
                                AppState.re.Add(memberName);
                            }
                        }

                        if (parts[nameIndex].StartsWith(StringTable2.GetString(1198064181)))
                        {
                            lock (AppState.rf)
                            {
                                if (!AppState.rf.Contains(memberName))
                                {
                                    AppState.rf.Add(memberName);
                                }
                            }
                        }
                    }
                    else if (parts[nameIndex].StartsWith(StringTable2.GetString(1198067229)))
                    {
                        lock (AppState.rf)
                        {
                            if (!AppState.rf.Contains(memberName))
                            {
                                AppState.rf.Add(memberName);
                            }
                        }
                    }

                    if (memberHost != string.Empty)
                    {
                        AppState.sq(memberName, memberHost);
                    }

                    SortedListBox resultList = AppState.ro.ResultList;
                    string entryForAdd = parts[nameIndex];
                    separator = new char[1];
                    separator[0] = '!';

                    // The visible list adds the raw entry before '!', with its marker kept. The
                    // sets above hold the name that dqr returns, which is why removals below try
                    // every prefixed form.
                    resultList.AddSorted(entryForAdd.Split(separator)[0]);
                }
            }
            else
            {
                lock (AppState.qt)
                {
                    // For a non-lobby channel, the channel itself is recorded in qt, followed by
                    // each marked member.
                    AppState.qt.Add(message.Channel);
                }

                for (int memberIndex = 5; memberIndex < parts.Length; memberIndex++)
                {
                    if (parts[memberIndex].StartsWith(StringTable2.GetString(1198066524)))
                    {
                        lock (AppState.qt)
                        {
                            List<string> pendingList = AppState.qt;
                            string memberEntry = parts[memberIndex];
                            separator = new char[1];
                            separator[0] = '!';

                            pendingList.Add(AppState.dqr(memberEntry.Split(separator)[0]));
                        }
                    }
                }
            }

            if (AppState.dqt(AppState.mu, message.Channel))
            {
                if (AppState.pc)
                {
                    AppState.dqj(StringTable2.GetString(1198096087));
                    AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bpw, false);
                    AppState.ro.OnStopClicked(null, null);
                    return;
                }

                string hostLevel = AppState.ro.LevelCombo.SelectedItem == null ? Messages.btz : AppState.ro.LevelCombo.SelectedItem.ToString();
                // The value from sp for the channel is appended to lp before lp is sent. lp grows
                // on every such reply and is never reset in this handler.
                AppState.lp += AppState.sp(message.Channel);
                AppState.rp.WriteLine(StringTable2.GetString(1198067785) + message.Channel + AppState.lp);
                AppState.sp(AppState.mu, AppState.ro.ModeCombo.SelectedIndex.ToString(), StringMapper.ToFallbackCode(hostLevel), AppState.ro.FormatCombo.SelectedIndex.ToString(), AppState.ro.ColumnCombo.SelectedIndex.ToString());
            }

            if (message.Channel.ToLower() != AppState.mh.ToLower())
            {
                lock (AppState.rx)
                {
                    AppState.rx.Clear();
                    // The player roster is rebuilt from scratch with the local user first. Other
                    // names are added after it, skipping the local one, so the user is never
                    // listed twice.
                    AppState.rx.Add(new RecordTypes.LineRecord(AppState.dqr(AppState.mu), Messages.btz, Messages.btz, Messages.btz, Messages.btz));
                }

                for (int playerIndex = 5; playerIndex < parts.Length; playerIndex++)
                {
                    string playerEntry = parts[playerIndex];
                    separator = new char[1];
                    separator[0] = '!';

                    string playerName = AppState.dqr(playerEntry.Split(separator)[0]);
                    if (playerName != AppState.mu)
                    {
                        lock (AppState.rx)
                        {
                            AppState.rx.Add(new RecordTypes.LineRecord(playerName, Messages.btz, Messages.btz, Messages.btz, Messages.btz));
                        }
                    }
                }

                // The check on this channel's condition is made twice on purpose: once to start sx
                // on a background thread, and once to choose between saving the selection and
                // sending the channel commands.
                if (!AppState.dqt(AppState.mu, message.Channel))
                {
                    AppState.ro.BrowseButton.Visible = false;
                    AppState.ro.FirstRun = false;

                    try
                    {
                        // A failed thread start is retried once. Any second failure is ignored.
                        Thread worker = new Thread(new ThreadStart(AppState.sx));
                        worker.IsBackground = true;
                        worker.Start();
                    }
                    catch
                    {
                        try
                        {
                            Thread retryWorker = new Thread(new ThreadStart(AppState.sx));
                            retryWorker.IsBackground = true;
                            retryWorker.Start();
                        }
                        catch { }
                    }
                }

                if (!AppState.dqt(AppState.mu, message.Channel))
                {
                    string selectedLevel = AppState.ro.LevelCombo.SelectedItem == null ? Messages.btz : AppState.ro.LevelCombo.SelectedItem.ToString();
                    AppState.sp(AppState.mu, AppState.ro.ModeCombo.SelectedIndex.ToString(), StringMapper.ToFallbackCode(selectedLevel), AppState.ro.FormatCombo.SelectedIndex.ToString(), AppState.ro.ColumnCombo.SelectedIndex.ToString());
                    AppState.ro.SaveSelection(message.Channel);
                }
                else
                {
                    if (AppState.no || AppState.pp)
                    {
                        AppState.rp.WriteLine(StringTable2.GetString(1198067785) + AppState.ml + StringTable2.GetString(1198064140));
                    }

                    AppState.rp.WriteLine(StringTable2.GetString(1198067785) + AppState.ml + StringTable2.GetString(1198064134));
                }

                AppState.sw();
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064073))
        {
            string text = string.Join(StringTable2.GetString(1198096043), parts, 3, parts.Length - 3);
            // The reply branches below apply only to messages whose recipient lacks the marker
            // prefix, so the same text sent to a channel gets no reply.
            if (!message.Recipient.StartsWith(StringTable2.GetString(1198064145)))
            {
                if (message.Mode == StringTable2.GetString(1198064361))
                {
                    if (text == StringTable2.GetString(1198064376))
                    {
                        if (AppState.ls.StartsWith(AppState.lz))
                        {
                            AppState.sr();
                        }
                        else
                        {
                            AppState.sz();
                        }

                        return;
                    }
                    else if (text == StringTable2.GetString(1198064370))
                    {
                        lock (AppState.sb)
                        {
                            // mv is added at most once to sb.
                            if (!AppState.sb.Contains(AppState.mv))
                            {
                                AppState.sb.Add(AppState.mv);
                            }
                        }

                        return;
                    }
                }
                else if (message.Mode == Messages.bwa && text == StringTable2.GetString(1198064324))
                {
                    try
                    {
                        using (var md5 = System.Security.Cryptography.MD5.Create())
                        {
                            var hash = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(AppState.mu));
                            // The reply is four bytes of the MD5 of the local nick, taken at
                            // positions 1, 6, 8 and 14, as eight lowercase hex characters without
                            // separators. Hash bytes 0A 1B 2C 3D give "0a1b2c3d". Any failure
                            // sends no reply and still returns.
                            var picked = new byte[4] { hash[1], hash[6], hash[8], hash[14] };
                            string reply = BitConverter.ToString(picked).Replace(StringTable2.GetString(1198069178), string.Empty).ToLower();
                            AppState.rp.WriteLine(StringTable2.GetString(1198073541) + message.Subject + StringTable2.GetString(1198073562) + reply);
                        }
                    }
                    catch { }

                    return;
                }
            }

            string lineForCount = line;
            separator = new char[1];
            separator[0] = ':';

            // Fewer than two ':' in the line means no third ':' segment exists, so this branch and
            // the action test below both read segment 2 only after this count has been checked.
            if (lineForCount.Split(separator).Length - 1 > 1)
            {
                string lineForSegment = line;
                separator = new char[1];
                separator[0] = ':';

                if (lineForSegment.Split(separator)[2].StartsWith(StringTable2.GetString(1198064342)))
                {
                    string gameCode = parts.Length > 8 ? parts[8] : Messages.bqx;
                    string gameName = Messages.bqx;

                    // A known game key maps to its display name. An unknown one is shown as sent,
                    // and a missing code (fewer than nine words) falls back to bqx.
                    if (gameCode == AppState.lz)
                    {
                        gameName = Messages.bqu;
                    }
                    else if (gameCode == AppState.ma)
                    {
                        gameName = Messages.bqv;
                    }
                    else if (gameCode == AppState.na)
                    {
                        gameName = Messages.bqw;
                    }
                    else if (gameCode == AppState.ls)
                    {
                        gameName = AppState.my;
                    }
                    else
                    {
                        gameName = gameCode;
                    }

                    if (AppState.oj)
                    {
                        AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.bpx, message.Subject) + StringTable2.GetString(1198067915) + gameName + StringTable2.GetString(1198067825), false);
                    }

                    // Both paths return, so a message of this kind never reaches the chat display.
                    // The extra dqj only happens on an exact match with the current mode.
                    if (lineForSegment.Split(separator)[2] == StringTable2.GetString(1198064342) + AppState.ls + StringTable2.GetString(1198064310))
                    {
                        AppState.dqj(StringTable2.GetString(1198067501));
                        return;
                    }

                    return;
                }
            }

            string lineForAction = line;
            separator = new char[1];
            separator[0] = ':';

            bool isAction;
            if (lineForAction.Split(separator).Length - 1 > 1)
            {
                string lineForActionSegment = line;
                separator = new char[1];
                separator[0] = ':';

                isAction = lineForActionSegment.Split(separator)[2].StartsWith(StringTable2.GetString(1198064260));
            }
            else
            {
                isAction = false;
            }

            bool actionMessage;
            string body;
            string header;

            actionMessage = isAction;
            if (actionMessage)
            {
                // The first eight characters and the last one of an action body are removed. A
                // text shorter than nine characters throws here, and nothing in this method
                // catches it.
                body = text.Substring(8, text.Length - 9);
                header = StringTable2.GetString(1198073574) + message.Subject;
            }
            else
            {
                body = text;
                header = StringTable2.GetString(1198094883) + message.Subject + StringTable2.GetString(1198094860);

                // A suffix is appended to channel text that lacks the marker, so every channel
                // line ends with it.
                if (message.Recipient.StartsWith(StringTable2.GetString(1198064145)) && !body.Contains(StringTable2.GetString(1198066548)))
                {
                    body = body + StringTable2.GetString(1198064282);
                }
            }

            // Private messages go to a per-sender window. Lobby text goes to LogList, and other
            // channel text goes to ActiveList and sq. All are skipped when dqp returns true for
            // the sender's host.
            if (!message.Recipient.StartsWith(StringTable2.GetString(1198064145)))
            {
                if (!AppState.dqp(message.Mode))
                {
                    WindowManager.PostMessage(message.Subject, header + StringTable2.GetString(1198096043) + Encoder.hx(body), false, message.Mode);
                    return;
                }
            }
            else
            {
                if (message.Recipient.ToLower() == AppState.mh.ToLower())
                {
                    if (!AppState.dqp(message.Mode))
                    {
                        AppState.ro.AppendLine(AppState.ro.LogList, header + StringTable2.GetString(1198096043) + Encoder.hx(body), false);
                    }
                }
                else if (!AppState.dqp(message.Mode))
                {
                    AppState.ro.AppendLine(AppState.ro.ActiveList, header + StringTable2.GetString(1198096043) + Encoder.hx(body), false);
                    AppState.sq(header + StringTable2.GetString(1198096043) + Encoder.hx(body));
                }

                if (!AppState.dqp(message.Mode))
                {
                    // The notification differs when the text mentions the local nick, compared
                    // case-insensitively.
                    if (body.ToLower().Contains(AppState.mu.ToLower()))
                    {
                        AppState.dqj(StringTable2.GetString(1198067348));
                        return;
                    }
                    else
                    {
                        AppState.dqj(StringTable2.GetString(1198067563));
                        return;
                    }
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064109))
        {
            string privateText = string.Join(StringTable2.GetString(1198096043), parts, 3, parts.Length - 3);
            string ctcpCommand = parts[3];

            if (ctcpCommand.StartsWith(StringTable2.GetString(1198064495)))
            {
                // Commands of this kind are accepted only for the current game channel ml.
                // Anything sent to another recipient is ignored.
                if (message.Recipient.ToLower() != AppState.ml.ToLower())
                {
                    return;
                }

                try
                {
                    if (ctcpCommand == StringTable2.GetString(1198064481))
                    {
                        // Most commands below are honoured only when dqt returns true for the
                        // sender and the channel. The ones that skip this check are the sync
                        // command at 811 and the readiness handler at 979.
                        if (AppState.dqt(message.Subject, message.Recipient))
                        {
                            AppState.ro.UpdateTypeItems(parts[8], message.Subject);
                            AppState.ro.ApplySettings(parts);
                            // Indices 6, 8, 21 and 22 are read without a length check. A short
                            // line throws into the catch below, which logs the error and may stop
                            // the action.
                            AppState.sp(message.Subject, parts[6], parts[8], parts[21], parts[22]);
                            AppState.ro.RefreshChannelState(message.Recipient);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064496))
                    {
                        if (AppState.dqt(message.Subject, message.Recipient))
                        {
                            string resetNick = parts[4];
                            if (resetNick == AppState.mu)
                            {
                                AppState.ro.LevelCombo.SelectedItem = Messages.btz;
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064449))
                    {
                        if (AppState.dqt(message.Subject, message.Recipient))
                        {
                            string optionNick = parts[4];
                            if (optionNick == AppState.mu)
                            {
                                string joinedOptions = string.Join(StringTable2.GetString(1198096043), parts, 5, parts.Length - 5);
                                separator = new char[1];
                                separator[0] = ' ';

                                List<string> options = new List<string>(joinedOptions.Split(separator));

                                if (options.Contains(AppState.mt) && AppState.ls.StartsWith(AppState.lz))
                                {
                                    AppState.ro.LevelCombo.SelectedItem = StringMapper.ResolveFallbackCulture(AppState.mt);
                                }
                                else
                                {
                                    // When mt is not offered, or the current mode does not start
                                    // with lz, one of the offered options is picked at random.
                                    // Next's upper bound is exclusive, so every index is valid. An
                                    // empty option list cannot occur because Split always returns
                                    // at least one item.
                                    AppState.ro.LevelCombo.SelectedItem = StringMapper.ResolveFallbackCulture(options[AppState.ru.Next(0, options.Count)]);
                                }
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064429))
                    {
                        string mapHash = parts[4];
                        bool known = false;
                        bool excluded = false;

                        lock (AppState.qv)
                        {
                            known = AppState.qv.Contains(mapHash);
                        }
                        lock (AppState.qx)
                        {
                            excluded = AppState.qx.Contains(mapHash);
                        }

                        // A map is sent only when dqt holds for the local user, and the hash is
                        // neither in qv nor in qx.
                        if (AppState.dqt(AppState.mu, message.Recipient) && !known && !excluded)
                        {
                            NameResult result = new NameResult();
                            result.Value = string.Empty;
                            List<string> mapList = null;

                            if (AppState.ls.StartsWith(AppState.lz))
                            {
                                // mapList stays null when ls matches none of the three keys. The
                                // foreach then throws into the catch below.
                                mapList = AppState.qo;
                            }
                            else if (AppState.ls.StartsWith(AppState.ma))
                            {
                                mapList = AppState.qn;
                            }
                            else if (AppState.ls.StartsWith(AppState.na))
                            {
                                mapList = AppState.rb;
                            }

                            lock (AppState.sg)
                            {
                                foreach (string mapEntry in mapList)
                                {
                                    string mapEntryForHash = mapEntry;
                                    separator = new char[1];
                                    separator[0] = ';';

                                    // Map entries are ';'-separated. Field 6 is the hash, and
                                    // fields 0 and 1 are the folder and file, joined after rk to
                                    // form the path.
                                    string entryHash = mapEntryForHash.Split(separator)[6];
                                    if (entryHash == mapHash)
                                    {
                                        string mapEntryForFolder = mapEntry;
                                        separator = new char[1];
                                        separator[0] = ';';

                                        string folder = mapEntryForFolder.Split(separator)[0];
                                        string mapEntryForFile = mapEntry;
                                        separator = new char[1];
                                        separator[0] = ';';

                                        string file = mapEntryForFile.Split(separator)[1];
                                        result.Value = AppState.rk + folder + file;
                                        break;
                                    }
                                }
                            }

                            // Nothing is requested when no entry matches, because result.Value
                            // stays empty.
                            if (result.Value != string.Empty)
                            {
                                RequestJob job = new RequestJob();
                                job.Lookup = result;

                                string gameKey = string.Empty;

                                if (AppState.ls.StartsWith(AppState.lz))
                                {
                                    gameKey = AppState.lz;
                                }
                                else if (AppState.ls.StartsWith(AppState.ma))
                                {
                                    gameKey = AppState.ma;
                                }
                                else if (AppState.ls.StartsWith(AppState.na))
                                {
                                    gameKey = AppState.na;
                                }

                                job.Headers = new NameValueCollection();
                                job.Headers.Add(StringTable2.GetString(1198064860), gameKey);

                                Thread requestThread = new Thread(new ThreadStart(job.Run));
                                requestThread.IsBackground = true;
                                requestThread.Start();
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064440))
                    {
                        ThreadStart fetchStart = null;

                        FetchJob fetchJob = new FetchJob();
                        fetchJob.Name = parts[4];

                        if (AppState.dqt(message.Subject, message.Recipient))
                        {
                            bool present = false;
                            List<string> lookupList = null;

                            if (AppState.ls.StartsWith(AppState.lz))
                            {
                                lookupList = AppState.qo;
                            }
                            else if (AppState.ls.StartsWith(AppState.ma))
                            {
                                lookupList = AppState.qn;
                            }
                            else if (AppState.ls.StartsWith(AppState.na))
                            {
                                lookupList = AppState.rb;
                            }

                            lock (AppState.sg)
                            {
                                foreach (string lookupEntry in lookupList)
                                {
                                    string lookupEntryForHash = lookupEntry;
                                    separator = new char[1];
                                    separator[0] = ';';

                                    string lookupHash = lookupEntryForHash.Split(separator)[6];
                                    if (lookupHash == fetchJob.Name)
                                    {
                                        present = true;
                                        break;
                                    }
                                }
                            }

                            // The fetch starts only when no local entry carries this hash and it
                            // is not already in qw. This keeps a second request for the same name
                            // from starting a second thread.
                            bool pendingFetch = false;

                            lock (AppState.qw)
                            {
                                pendingFetch = AppState.qw.Contains(fetchJob.Name);
                            }

                            if (!present && !pendingFetch)
                            {
                                if (fetchStart == null)
                                {
                                    fetchStart = new ThreadStart(fetchJob.Run);
                                }

                                Thread fetchThread = new Thread(fetchStart);
                                fetchThread.IsBackground = true;
                                // The fetch thread runs under a fixed culture, so formatting
                                // inside it does not depend on the user's locale.
                                fetchThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
                                fetchThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
                                fetchThread.Start();
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064390))
                    {
                        AppState.ro.UpdateTypeItems(parts[5], message.Subject);
                        AppState.sp(message.Subject, parts[4], parts[5], parts[6], parts[7]);
                        AppState.ro.RefreshChannelState(message.Recipient);
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064401))
                    {
                        // The launch is accepted only from the sender dqt names for this channel,
                        // and only while pa is clear and pu is set.
                        if (AppState.dqt(message.Subject, message.Recipient) && !AppState.pa && AppState.pu)
                        {
                            string addressForHost = parts[4];
                            separator = new char[1];
                            separator[0] = ':';

                            // Word 4 is "host:port". A value without ':' throws at index 1 into
                            // the catch below.
                            AppState.lt = addressForHost.Split(separator)[0];
                            string addressForPort = parts[4];
                            separator = new char[1];
                            separator[0] = ':';

                            AppState.lu = addressForPort.Split(separator)[1];
                            RecordTypes.LineRecord[] others = new RecordTypes.LineRecord[7];

                            int position = 5;
                            int otherCount = 0;

                            // Players come in groups of seven words from index 5. A trailing
                            // partial group is ignored, and at most seven other players are
                            // stored. With 5 + 3×7 = 26 words, positions 5, 12 and 19 are read.
                            for (; position + 6 < parts.Length; position += 7)
                            {
                                var playerKey = parts[position];
                                var categoryValue = parts[position + 1];
                                var colorValue = parts[position + 2];
                                var noteValue = parts[position + 3];
                                var remarkValue = parts[position + 4];
                                var extraValue = parts[position + 5];
                                var ownerValue = parts[position + 6];

                                // The local player's group sets the local values and combo
                                // selections and does not take a slot in others. Convert throws on
                                // non-numeric input.
                                if (playerKey == AppState.mu)
                                {
                                    AppState.qc = Convert.ToInt32(categoryValue);
                                    AppState.qd = Convert.ToInt32(colorValue);
                                    AppState.qh = Convert.ToInt32(remarkValue);
                                    AppState.ro.FormatCombo.SelectedIndex = Convert.ToInt32(extraValue);
                                    AppState.ro.ColumnCombo.SelectedIndex = Convert.ToInt32(ownerValue);
                                }
                                else if (otherCount < others.Length)
                                {
                                    // LineRecord is a struct array, so the default entries are
                                    // filled in place. Slots left unfilled stay at their default
                                    // values when passed on.
                                    others[otherCount].Key = playerKey;
                                    others[otherCount].Category = categoryValue;
                                    others[otherCount].Value = colorValue;
                                    others[otherCount].Note = noteValue;
                                    others[otherCount].Remark = remarkValue;
                                    others[otherCount].cpu = extraValue;
                                    others[otherCount].Owner = ownerValue;
                                    otherCount += 1;
                                }
                            }

                            GameLauncher.UpdateAndLaunch(others);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064610))
                    {
                        if (AppState.dqt(message.Subject, message.Recipient))
                        {
                            string removedId = parts[4];
                            lock (AppState.ry)
                            {
                                for (int slotIndex = 0; slotIndex < AppState.ry.Count; slotIndex++)
                                {
                                    string slotKey = AppState.ry[slotIndex].Key;
                                    separator = new char[1];
                                    separator[0] = '_';

                                    // Slot keys are '_'-separated. The id is the third field
                                    // without its last character, so "a_b_12x" gives "12". An
                                    // empty third field makes Substring throw.
                                    string slotPart = slotKey.Split(separator)[2];
                                    int slotStart = 0;

                                    string slotKeyForLength = AppState.ry[slotIndex].Key;
                                    separator = new char[1];
                                    separator[0] = '_';

                                    string slotId = slotPart.Substring(slotStart, slotKeyForLength.Split(separator)[2].Length - 1);

                                    if (slotId == removedId)
                                    {
                                        lock (AppState.rx)
                                        {
                                            // The matching roster entry is removed before the
                                            // slot, since both are matched on the slot's key.
                                            for (int playerSlot = 0; playerSlot < AppState.rx.Count; playerSlot++)
                                            {
                                                if (AppState.rx[playerSlot].Key == AppState.ry[slotIndex].Key)
                                                {
                                                    AppState.rx.RemoveAt(playerSlot);
                                                    break;
                                                }
                                            }
                                        }

                                        AppState.ry.RemoveAt(slotIndex);
                                        AppState.ro.RebuildShortcutButtons();
                                        break;
                                    }
                                }
                            }

                            AppState.ro.RefreshChannelState(message.Recipient);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064626))
                    {
                        if (AppState.dqt(message.Subject, message.Recipient))
                        {
                            string addedId = parts[4];
                            bool exists = false;
                            lock (AppState.ry)
                            {
                                for (int existingIndex = 0; existingIndex < AppState.ry.Count; existingIndex++)
                                {
                                    string existingKey = AppState.ry[existingIndex].Key;
                                    separator = new char[1];
                                    separator[0] = '_';

                                    string existingPart = existingKey.Split(separator)[2];
                                    int existingStart = 0;

                                    string existingKeyForLength = AppState.ry[existingIndex].Key;
                                    separator = new char[1];
                                    separator[0] = '_';

                                    // The id is extracted the same way as in the removal branch.
                                    // An id already present is not added twice.
                                    string existingId = existingPart.Substring(existingStart, existingKeyForLength.Split(separator)[2].Length - 1);

                                    if (existingId == addedId)
                                    {
                                        exists = true;
                                        break;
                                    }
                                }
                            }

                            if (!exists)
                            {
                                string listMode;
                                // The first list-mode item is used for one code, the second for
                                // another, and the third for everything else.
                                if (parts[5] == StringTable2.GetString(1198071444))
                                {
                                    listMode = AppState.ro.ListModeCombo.Items[0].ToString();
                                }
                                else if (parts[5] == StringTable2.GetString(1198094539))
                                {
                                    listMode = AppState.ro.ListModeCombo.Items[1].ToString();
                                }
                                else
                                {
                                    listMode = AppState.ro.ListModeCombo.Items[2].ToString();
                                }

                                string culture = StringMapper.ResolveCulture(parts[6]);
                                string fallbackCulture = StringMapper.ResolveFallbackCulture(parts[7]);
                                string slotNoteText = parts[8].Replace(StringTable2.GetString(1198071660), Messages.btz);
                                string slotRemarkText = parts[9].Replace(StringTable2.GetString(1198094507), Messages.btz);

                                lock (AppState.ry)
                                {
                                    // The key is built as a prefix, the list mode, a separator,
                                    // the id and a suffix. It must have at least three '_' fields
                                    // for the id extraction above to work.
                                    AppState.ry.Add(new RecordTypes.LineRecord(StringTable2.GetString(1198094883) + listMode + StringTable2.GetString(1198094907) + addedId + StringTable2.GetString(1198094860), culture, fallbackCulture, slotNoteText, slotRemarkText));
                                }

                                AppState.ro.RebuildShortcutButtons();
                            }

                            AppState.ro.RefreshChannelState(message.Recipient);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064578))
                    {
                        if (AppState.ro.cap.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox7.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.ro.ValueBox10.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox6.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.ro.ValueBox15.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox5.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.ro.ValueBox20.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox4.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.ro.ValueBox25.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox3.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.ro.ValueBox30.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox2.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.ro.ValueBox35.Text == message.Subject)
                        {
                            AppState.ro.PreviewBox1.Image = Resources2.GetBitmapResource20();
                        }

                        string clientVersion = StringTable2.GetString(1198064595);
                        try
                        {
                            // A readiness line without word 11 keeps the default version string.
                            clientVersion = parts[11];
                        }
                        catch { }

                        string slotCategory = parts[5];
                        string slotValue = parts[6];
                        string slotNote = parts[7];
                        string slotRemark = parts[8];
                        string slotExtra = parts[9];
                        string slotOwner = parts[10];

                        lock (AppState.sa)
                        {
                            if (AppState.sa.ContainsKey(message.Subject))
                            {
                                AppState.sa[message.Subject] = clientVersion;
                            }
                            else
                            {
                                AppState.sa.Add(message.Subject, clientVersion);
                            }
                        }

                        lock (AppState.rv)
                        {
                            // Any previous ready entry for this sender is cleared first, and its
                            // value is freed from qs. Without this, a repeated readiness message
                            // would fill a second slot and count twice in qb.
                            for (int readyIndex = 0; readyIndex < AppState.rv.Length; readyIndex++)
                            {
                                if (AppState.rv[readyIndex].Key == message.Subject)
                                {
                                    lock (AppState.qs)
                                    {
                                        if (AppState.qs.Contains(AppState.rv[readyIndex].Value))
                                        {
                                            AppState.qs.Remove(AppState.rv[readyIndex].Value);
                                        }
                                    }

                                    Array.Clear(AppState.rv, readyIndex, 1);
                                    AppState.qb -= 1;
                                    break;
                                }
                            }
                        }

                        lock (AppState.rv)
                        {
                            // The sender takes the first empty slot. When all slots are full
                            // nothing is stored, yet qb is still increased below.
                            for (int freeIndex = 0; freeIndex < AppState.rv.Length; freeIndex++)
                            {
                                if (AppState.rv[freeIndex].Key == null)
                                {
                                    AppState.rv[freeIndex].Key = message.Subject;
                                    AppState.rv[freeIndex].Category = slotCategory;
                                    AppState.rv[freeIndex].Value = slotValue;
                                    AppState.rv[freeIndex].Note = slotNote;
                                    AppState.rv[freeIndex].Remark = slotRemark;
                                    AppState.rv[freeIndex].cpu = slotExtra;
                                    AppState.rv[freeIndex].Owner = slotOwner;
                                    break;
                                }
                            }
                        }

                        AppState.qb += 1;

                        lock (AppState.qs)
                        {
                            if (!AppState.qs.Contains(slotValue))
                            {
                                AppState.qs.Add(slotValue);
                            }
                        }

                        if (AppState.dqt(AppState.mu, message.Recipient))
                        {
                            lock (AppState.qu)
                            {
                                foreach (string readyEntry in AppState.qu)
                                {
                                    string readyEntryForValue = readyEntry;
                                    separator = new char[1];
                                    separator[0] = ' ';

                                    string readyValue = readyEntryForValue.Split(separator)[1];
                                    string readyEntryForName = readyEntry;
                                    separator = new char[1];
                                    separator[0] = ' ';

                                    string readyName = readyEntryForName.Split(separator)[0];
                                    // Another player who is already ready with the same value
                                    // causes qu to be reset and this sender to be kicked from the
                                    // channel, and nothing further is processed.
                                    if (readyValue == slotValue && readyName != message.Subject)
                                    {
                                        AppState.qu.Clear();
                                        AppState.ro.AppendLine(AppState.ro.ActiveList, StringTable2.GetString(1198073574) + Messages.bpm + StringTable2.GetString(1198073593) + message.Subject + StringTable2.GetString(1198064545), false);
                                        AppState.rp.WriteLine(StringTable2.GetString(1198070389) + message.Recipient + StringTable2.GetString(1198128221) + message.Subject);
                                        AppState.ro.RefreshChannelState(message.Recipient);
                                        AppState.ro.SaveSelection(message.Recipient);
                                        return;
                                    }
                                }

                                AppState.qu.Add(message.Subject + StringTable2.GetString(1198096043) + slotValue);
                            }

                            // Once the ready count reaches qa, the host can continue. The button
                            // is shown only outside the lobby channel.
                            if (AppState.qb >= AppState.qa)
                            {
                                if (AppState.mi.ToLower() != AppState.mh.ToLower())
                                {
                                    AppState.ro.ApplyButton.Visible = true;
                                }
                                AppState.ro.IsPaused = true;
                            }
                        }
                        else if (AppState.rv[1].Key == null)
                        {
                            if (AppState.mi.ToLower() != AppState.mh.ToLower())
                            {
                                AppState.ro.BrowseButton.Visible = true;
                            }

                            AppState.ro.FirstRun = true;

                            string readyGame = string.Empty;

                            if (AppState.ls.StartsWith(AppState.lz))
                            {
                                readyGame = AppState.lz;
                            }
                            else if (AppState.ls.StartsWith(AppState.ma))
                            {
                                readyGame = AppState.ma;
                            }
                            else if (AppState.ls.StartsWith(AppState.na))
                            {
                                readyGame = AppState.na;
                            }

                            if (AppState.dqt(message.Subject, message.Recipient))
                            {
                                // For any game except ma, the last mode index triggers the Save
                                // and Browse clicks automatically. Otherwise the logging path runs
                                // instead.
                                if (readyGame != AppState.ma && AppState.ro.ModeCombo.SelectedIndex == AppState.ro.ModeCombo.Items.Count - 1)
                                {
                                    if (AppState.ro.SaveButton.Visible)
                                    {
                                        AppState.ro.SaveButton.PerformClick();
                                    }

                                    AppState.ro.BrowseButton.PerformClick();
                                }
                                else
                                {
                                    AppState.dqj(StringTable2.GetString(1198067515));

                                    try
                                    {
                                        Logger.lm(AppState.ro);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
                catch (Exception caught)
                {
                    Exception error = caught;
                    // The exception is reported together with a fixed tag. The action stops only
                    // when the failed command came from the sender dqt names for this channel.
                    AppState.sp(error, new string[] { StringTable2.GetString(1198128175) });

                    if (AppState.dqt(message.Subject, message.Recipient))
                    {
                        AppState.ro.OnStopClicked(null, null);
                    }
                }
            }
            else
            {
                // This condition mirrors the sender check at 142 with a shorter limit of 15.
                if (line.IndexOf(StringTable2.GetString(1198064113)) != -1 && line.IndexOf(StringTable2.GetString(1198064113)) < 15)
                {
                    if (!message.Recipient.StartsWith(StringTable2.GetString(1198064145)) || (message.Recipient.StartsWith(StringTable2.GetString(1198064145)) && message.Mode == Messages.bwa))
                    {
                        if (!AppState.dqp(message.Mode))
                        {
                            WindowManager.PostMessage(message.Subject, StringTable2.GetString(1198094883) + message.Subject + StringTable2.GetString(1198071396) + Encoder.hx(privateText), false, message.Mode);
                        }

                        return;
                    }
                }

                // Private text from a sender whose name starts with the marker is dropped.
                // Everything else is logged in both lists.
                if (!message.Subject.StartsWith(StringTable2.GetString(1198070060)))
                {
                    AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + message.Subject + StringTable2.GetString(1198096043) + privateText, false);
                    AppState.ro.AppendLine(AppState.ro.ActiveList, StringTable2.GetString(1198073574) + message.Subject + StringTable2.GetString(1198096043) + privateText, false);
                    AppState.dqj(StringTable2.GetString(1198067563));
                    return;
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128185))
        {
            string partedChannel = parts[2];

            // When the sender dqt names leaves, the action stops unless pa is set. Other leavers
            // are removed with dqs and the view is refreshed.
            if (AppState.dqt(message.Subject, partedChannel) && message.Subject != AppState.mu)
            {
                if (!AppState.pa)
                {
                    AppState.ro.OnStopClicked(null, null);
                }
            }
            else if (partedChannel.ToLower() != AppState.mh.ToLower())
            {
                AppState.dqs(message.Subject);
                if (!AppState.pa && message.Subject != AppState.mu)
                {
                    if (AppState.dqt(AppState.mu, partedChannel))
                    {
                        AppState.ro.RefreshChannelState(partedChannel);
                        AppState.ro.SaveSelection(partedChannel);
                    }
                    else
                    {
                        AppState.ro.RefreshChannelState(partedChannel);
                    }
                }
            }
            else
            {
                if (AppState.ol)
                {
                    AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.bqt, message.Subject), false);
                }

                // The scroll position is saved before the removal and restored after it, so
                // removing a name does not jump the list. TopIndex can throw after the list
                // shrinks, and the catch ignores that.
                int partTop = AppState.ro.ResultList.TopIndex;
                AppState.ro.ResultList.BeginUpdate();
                try
                {
                    // Only the first stored form of the name is removed, whether plain or with one
                    // of three prefixes. The quit handler instead removes every form.
                    if (AppState.ro.ResultList.Items.Contains(message.Subject))
                    {
                        AppState.ro.ResultList.Items.Remove(message.Subject);
                    }
                    else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198066524) + message.Subject))
                    {
                        AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198066524) + message.Subject);
                    }
                    else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198067229) + message.Subject))
                    {
                        AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198067229) + message.Subject);
                    }
                    else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198064181) + message.Subject))
                    {
                        AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198064181) + message.Subject);
                    }
                }
                catch { }

                try
                {
                    AppState.ro.ResultList.TopIndex = partTop;
                }
                catch { }

                AppState.ro.ResultList.EndUpdate();
                AppState.ro.Text = Messages.bqs + StringTable2.GetString(1198064908) + AppState.ro.ResultList.Items.Count.ToString() + StringTable2.GetString(1198070028);

                lock (AppState.re)
                {
                    if (AppState.re.Contains(message.Subject))
                    {
                        AppState.re.Remove(message.Subject);
                    }
                }

                // A leaving user is also removed from re, rd and rf, so no stale mark is applied
                // if the name joins again.
                lock (AppState.rd)
                {
                    if (AppState.rd.Contains(message.Subject))
                    {
                        AppState.rd.Remove(message.Subject);
                    }
                }

                lock (AppState.rf)
                {
                    if (AppState.rf.Contains(message.Subject))
                    {
                        AppState.rf.Remove(message.Subject);
                    }
                }
            }

            AppState.dqj(StringTable2.GetString(1198067473));
            AppState.sw();
        }
        else if (message.Kind == StringTable2.GetString(1198128178))
        {
            string joinChannel = parts[2];

            if (message.Subject != AppState.mu)
            {
                if (joinChannel.ToLower() == AppState.mh.ToLower())
                {
                    if (parts[0].Contains(StringTable2.GetString(1198066524)))
                    {
                        AppState.sq(message.Subject, message.Mode);
                    }

                    int joinTop = AppState.ro.ResultList.TopIndex;
                    AppState.ro.ResultList.BeginUpdate();

                    AppState.ro.ResultList.AddSorted(message.Subject);

                    try
                    {
                        AppState.ro.ResultList.TopIndex = joinTop;
                    }
                    catch { }

                    AppState.ro.ResultList.EndUpdate();

                    try
                    {
                        Helpers.ky(message.Payload, message.Subject);
                    }
                    catch { }

                    if (AppState.ok)
                    {
                        string joinLocation = string.Empty;
                        try
                        {
                            joinLocation = Helpers.ky(message.Payload, 3);
                        }
                        catch { }

                        AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.bqe, message.Subject) + StringTable2.GetString(1198067915) + joinLocation + StringTable2.GetString(1198067825), false);
                    }

                    AppState.dqj(StringTable2.GetString(1198067494));
                    AppState.ro.Text = Messages.bqs + StringTable2.GetString(1198064908) + AppState.ro.ResultList.Items.Count.ToString() + StringTable2.GetString(1198070028);
                }
                else
                {
                    // A joiner in a game channel is added to the roster under the name dqr
                    // returns.
                    lock (AppState.rx)
                    {
                        AppState.rx.Add(new RecordTypes.LineRecord(AppState.dqr(message.Subject), Messages.btz, Messages.btz, Messages.btz, Messages.btz));
                    }

                    AppState.ro.RebuildShortcutButtons();

                    if (AppState.dqt(AppState.mu, joinChannel))
                    {
                        AppState.ro.SaveSelection(joinChannel);
                        AppState.ro.RefreshChannelState(joinChannel);

                        lock (AppState.ry)
                        {
                            foreach (RecordTypes.LineRecord slot in AppState.ry)
                            {
                                AppState.sp(slot);
                            }
                        }

                        string otherLevels = string.Empty;
                        ComboBox.ObjectCollection levelItems = AppState.ro.LevelCombo.Items;
                        for (int levelIndex = 0; levelIndex < levelItems.Count; levelIndex++)
                        {
                            if (levelIndex != AppState.ro.LevelCombo.SelectedIndex && levelItems[levelIndex].ToString() != Messages.btz)
                            {
                                // Every level other than the selected one and btz is collected,
                                // each with a leading separator. That separator is stripped before
                                // the levels are sent to the new joiner.
                                otherLevels = otherLevels + StringTable2.GetString(1198096043) + StringMapper.ToFallbackCode(levelItems[levelIndex].ToString());
                            }
                        }

                        if (otherLevels.Length > 0)
                        {
                            otherLevels = otherLevels.Substring(1, otherLevels.Length - 1);
                            AppState.rp.WriteLine(StringTable2.GetString(1198070389) + joinChannel + StringTable2.GetString(1198128135) + message.Subject + StringTable2.GetString(1198096043) + otherLevels);
                        }

                        AppState.dqj(StringTable2.GetString(1198067515));
                        AppState.sw();
                    }
                    else
                    {
                        AppState.dqj(StringTable2.GetString(1198067494));
                        AppState.ro.SaveSelection(joinChannel);
                        AppState.ro.RefreshChannelState(joinChannel);
                    }

                    // When the joiner's host equals md and no is set, the action stops.
                    if (message.Mode == AppState.md && AppState.no)
                    {
                        AppState.dqj(StringTable2.GetString(1198096087));
                        AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198128364), false);
                        AppState.ro.OnStopClicked(null, null);
                    }

                    string playerLocation = string.Empty;

                    try
                    {
                        playerLocation = Helpers.ky(message.Payload, 3);
                    }
                    catch { }

                    string playerHash = string.Empty;
                    try
                    {
                        lock (AppState.rw)
                        {
                            for (int pairIndex = 0; pairIndex < AppState.rw.Count; pairIndex++)
                            {
                                if (AppState.rw[pairIndex].Name == message.Subject)
                                {
                                    playerHash = AppState.rw[pairIndex].Hash;
                                    break;
                                }
                            }
                        }
                    }
                    catch { }

                    AppState.ro.AppendLine(AppState.ro.ActiveList, StringTable2.GetString(1198073574) + string.Format(Messages.bqe, message.Subject) + StringTable2.GetString(1198067915) + playerLocation + StringTable2.GetString(1198128629) + playerHash + StringTable2.GetString(1198070028), false);
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128591))
        {
            // Roster cleanup is skipped while ml holds the fixed default value.
            if (AppState.ml != StringTable2.GetString(1198071366))
            {
                if (AppState.dqt(message.Subject, AppState.ml) && message.Subject != AppState.mu && !AppState.pa)
                {
                    AppState.ro.OnStopClicked(null, null);
                }

                lock (AppState.rx)
                {
                    for (int quitIndex = 0; quitIndex < AppState.rx.Count; quitIndex++)
                    {
                        if (AppState.rx[quitIndex].Key == message.Subject)
                        {
                            if (AppState.dqt(AppState.mu, AppState.ml))
                            {
                                AppState.ro.SaveSelection(AppState.ml);
                                AppState.ro.RefreshChannelState(AppState.ml);
                            }
                            else
                            {
                                AppState.ro.RefreshChannelState(AppState.ml);
                            }

                            AppState.sw();
                            break;
                        }
                    }
                }

                AppState.dqs(message.Subject);
            }

            // A reason is shown only when word 2 does not start with the default marker. The
            // reason is built from every word from index 2 onward.
            string quitReason = !parts[2].StartsWith(StringTable2.GetString(1198071172)) ? (StringTable2.GetString(1198067915) + string.Join(StringTable2.GetString(1198096043), parts, 2, parts.Length - 2) + StringTable2.GetString(1198067825)) : string.Empty;
            if (AppState.ol)
            {
                AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.bqt, message.Subject) + quitReason, false);
            }

            int quitTop = AppState.ro.ResultList.TopIndex;
            AppState.ro.ResultList.BeginUpdate();
            try
            {
                if (AppState.ro.ResultList.Items.Contains(message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(message.Subject);
                }

                if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198066524) + message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198066524) + message.Subject);
                }

                if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198067229) + message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198067229) + message.Subject);
                }

                if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198064181) + message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198064181) + message.Subject);
                }
            }
            catch { }

            try
            {
                AppState.ro.ResultList.TopIndex = quitTop;
            }
            catch { }

            AppState.ro.ResultList.EndUpdate();

            AppState.dqj(StringTable2.GetString(1198067473));
            AppState.ro.Text = Messages.bqs + StringTable2.GetString(1198064908) + AppState.ro.ResultList.Items.Count.ToString() + StringTable2.GetString(1198070028);

            lock (AppState.re)
            {
                if (AppState.re.Contains(message.Subject))
                {
                    AppState.re.Remove(message.Subject);
                }
            }

            lock (AppState.rd)
            {
                if (AppState.rd.Contains(message.Subject))
                {
                    AppState.rd.Remove(message.Subject);
                }
            }

            lock (AppState.rf)
            {
                if (AppState.rf.Contains(message.Subject))
                {
                    AppState.rf.Remove(message.Subject);
                }
            }
        }
        else if (parts[0] == StringTable2.GetString(1198128576))
        {
            // The line is echoed back with one token replaced by another.
            AppState.rp.WriteLine(line.Replace(StringTable2.GetString(1198128576), StringTable2.GetString(1198128597)));
        }
        else if (message.Kind == StringTable2.GetString(1198128558))
        {
            AppState.dqj(StringTable2.GetString(1198096087));
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bqf, false);
            AppState.ro.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128544))
        {
            AppState.dqj(StringTable2.GetString(1198096087));
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bpw, false);
            AppState.ro.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128570))
        {
            AppState.dqj(StringTable2.GetString(1198096087));
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bxr, false);
            AppState.ro.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128524))
        {
            AppState.dqj(StringTable2.GetString(1198096087));
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bqh, false);
            AppState.ro.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128518))
        {
            string inviteChannel = parts[3];

            AppState.ro.OnStopClicked(null, null);

            using (InputDialog dialog = new InputDialog())
            {
                if (dialog.ShowDialog(AppState.ro) == DialogResult.OK)
                {
                    // The channel's sp value is appended to lq only when the dialog returns OK.
                    AppState.lq += AppState.sp(inviteChannel);
                    AppState.ro.NavigateTo(inviteChannel, null);
                }
            }

            AppState.ro.Focuser.Select();
        }
        else if (message.Kind == StringTable2.GetString(1198128536))
        {
            string newNick = parts[2];

            AppState.sq(newNick, message.Mode);

            // The local nick follows a rename of the local user, so later checks against mu match
            // the new name.
            if (message.Subject == AppState.mu)
            {
                AppState.mu = newNick;
            }

            lock (AppState.rx)
            {
                for (int renameIndex = 0; renameIndex < AppState.rx.Count; renameIndex++)
                {
                    if (AppState.rx[renameIndex].Key == message.Subject)
                    {
                        // The roster entry is replaced with fresh default fields. Only the first
                        // match is renamed.
                        AppState.rx[renameIndex] = new RecordTypes.LineRecord(AppState.dqr(newNick), Messages.btz, Messages.btz, Messages.btz, Messages.btz);
                        AppState.ro.RebuildShortcutButtons();
                        break;
                    }
                }
            }

            int renameTop = AppState.ro.ResultList.TopIndex;
            AppState.ro.ResultList.BeginUpdate();
            try
            {
                if (AppState.ro.ResultList.Items.Contains(message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(message.Subject);
                    AppState.ro.ResultList.AddSorted(newNick);
                }
                else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198066524) + message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198066524) + message.Subject);
                    AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198066524) + newNick);
                }
                else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198067229) + message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198067229) + message.Subject);
                    AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198067229) + newNick);
                }
                else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198064181) + message.Subject))
                {
                    AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198064181) + message.Subject);
                    AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198064181) + newNick);
                }
            }
            catch { }

            try
            {
                AppState.ro.ResultList.TopIndex = renameTop;
            }
            catch { }

            AppState.ro.ResultList.EndUpdate();

            AppState.sw();

            lock (AppState.re)
            {
                if (AppState.re.Contains(message.Subject))
                {
                    AppState.re.Remove(message.Subject);
                    // Each set is renamed only when it held the old name, so no mark is added for
                    // unmarked users.
                    AppState.re.Add(newNick);
                }
            }

            lock (AppState.rd)
            {
                if (AppState.rd.Contains(message.Subject))
                {
                    AppState.rd.Remove(message.Subject);
                    AppState.rd.Add(newNick);
                }
            }

            lock (AppState.rf)
            {
                if (AppState.rf.Contains(message.Subject))
                {
                    AppState.rf.Remove(message.Subject);
                    AppState.rf.Add(newNick);
                }
            }

            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.brf, message.Subject, newNick), false);
            WindowManager.RenameWindow(message.Subject, newNick);
        }
        else if (message.Kind == StringTable2.GetString(1198128749))
        {
            string kickChannel = parts[2];
            string kickedNick = parts[3];

            if (kickChannel.ToLower() != AppState.mh.ToLower())
            {
                if (AppState.dqt(AppState.mu, kickChannel))
                {
                    AppState.ro.SaveSelection(kickChannel);
                    AppState.ro.RefreshChannelState(kickChannel);
                }
                else
                {
                    AppState.ro.RefreshChannelState(kickChannel);
                }

                AppState.dqs(kickedNick);
                AppState.sw();

                // The action stops when the local user, or the user dqt names, is kicked.
                if (kickedNick == AppState.mu || AppState.dqt(kickedNick, kickChannel))
                {
                    AppState.ro.OnStopClicked(null, null);
                }
            }
            else
            {
                try
                {
                    if (AppState.ro.ResultList.Items.Contains(kickedNick))
                    {
                        AppState.ro.ResultList.Items.Remove(kickedNick);
                    }
                    else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198066524) + kickedNick))
                    {
                        AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198066524) + kickedNick);
                    }
                    else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198067229) + kickedNick))
                    {
                        AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198067229) + kickedNick);
                    }
                    else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198064181) + kickedNick))
                    {
                        AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198064181) + kickedNick);
                    }
                }
                catch { }

                AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.bqi, message.Subject, kickedNick), false);
                AppState.ro.Text = Messages.bqs + StringTable2.GetString(1198064908) + AppState.ro.ResultList.Items.Count.ToString() + StringTable2.GetString(1198070028);

                lock (AppState.re)
                {
                    if (AppState.re.Contains(kickedNick))
                    {
                        AppState.re.Remove(kickedNick);
                    }
                }

                lock (AppState.rd)
                {
                    if (AppState.rd.Contains(kickedNick))
                    {
                        AppState.rd.Remove(kickedNick);
                    }
                }

                lock (AppState.rf)
                {
                    if (AppState.rf.Contains(kickedNick))
                    {
                        AppState.rf.Remove(kickedNick);
                    }
                }
            }
            AppState.dqj(StringTable2.GetString(1198067464));
        }
        else if (message.Kind == StringTable2.GetString(1198128742))
        {
            string modeChange = parts[3];
            string modeChannel = parts[2];

            if (modeChange == StringTable2.GetString(1198128763))
            {
                // The target is cut at the marker. When that leaves it empty or equal to the given
                // string, the whole word 4 is used instead.
                string modeTarget = parts[4].Contains(StringTable2.GetString(1198064113)) ? parts[4].Substring(0, parts[4].IndexOf(StringTable2.GetString(1198064113))) : parts[4];
                if (modeTarget == StringTable2.GetString(1198071847) || modeTarget == string.Empty)
                {
                    modeTarget = parts[4];
                }

                if (modeChannel.ToLower() != AppState.mh.ToLower())
                {
                    AppState.ro.AppendLine(AppState.ro.ActiveList, StringTable2.GetString(1198073574) + string.Format(Messages.bqj, message.Subject, modeTarget), false);

                    if (modeTarget == AppState.mu)
                    {
                        AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + string.Format(Messages.bqj, message.Subject, modeTarget), false);
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128754))
            {
                // Each mode change updates the set and the visible prefix together. An item with
                // both marks moves to the one remaining mark, and the set check skips repeated
                // changes.
                lock (AppState.re)
                {
                    if (!AppState.re.Contains(parts[4]))
                    {
                        AppState.re.Add(parts[4]);

                        if (AppState.ro.ResultList.Items.Contains(parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(parts[4]);
                            AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198066524) + parts[4]);
                        }
                        else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198067229) + parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198067229) + parts[4]);
                            AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198064181) + parts[4]);
                        }
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128709))
            {
                lock (AppState.re)
                {
                    if (AppState.re.Contains(parts[4]))
                    {
                        AppState.re.Remove(parts[4]);

                        if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198066524) + parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198066524) + parts[4]);
                            AppState.ro.ResultList.AddSorted(parts[4]);
                        }
                        else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198064181) + parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198064181) + parts[4]);
                            AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198067229) + parts[4]);
                        }
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128732))
            {
                lock (AppState.rf)
                {
                    if (!AppState.rf.Contains(parts[4]))
                    {
                        AppState.rf.Add(parts[4]);

                        if (AppState.ro.ResultList.Items.Contains(parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(parts[4]);
                            AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198067229) + parts[4]);
                        }
                        else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198066524) + parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198066524) + parts[4]);
                            AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198064181) + parts[4]);
                        }
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128727))
            {
                lock (AppState.rf)
                {
                    if (AppState.rf.Contains(parts[4]))
                    {
                        AppState.rf.Remove(parts[4]);

                        if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198064181) + parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198064181) + parts[4]);
                            AppState.ro.ResultList.AddSorted(StringTable2.GetString(1198066524) + parts[4]);
                        }
                        else if (AppState.ro.ResultList.Items.Contains(StringTable2.GetString(1198067229) + parts[4]))
                        {
                            AppState.ro.ResultList.Items.Remove(StringTable2.GetString(1198067229) + parts[4]);
                            AppState.ro.ResultList.AddSorted(parts[4]);
                        }
                    }
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128686))
        {
            string noticeText = string.Join(StringTable2.GetString(1198096043), parts, 4, parts.Length - 4);
            string noticeTarget = parts[3];

            if (noticeTarget.ToLower() == AppState.mh.ToLower())
            {
                AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + noticeText, false);
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128672))
        {
            string whisperText = string.Join(StringTable2.GetString(1198096043), parts, 4, parts.Length - 4);
            string whisperSender = parts[3];
            string whisperLine = StringTable2.GetString(1198073574) + string.Format(Messages.bqk, whisperSender) + StringTable2.GetString(1198096043) + Encoder.hx(whisperText.Replace(StringTable2.GetString(1198069137), Messages.bqm));

            WindowManager.PostMessage(whisperSender, whisperLine, true, StringTable2.GetString(1198071423));
            AppState.ro.AppendLine(AppState.ro.LogList, whisperLine, false);
        }
        else if (message.Kind == StringTable2.GetString(1198128698))
        {
            // RefreshPending is set only after the end-of-list reply has rebuilt EntryList. The
            // first listing line after that clears AppState.qr, so each refresh starts from an
            // empty list and the previous result stays on screen until the new one arrives.
            if (ChatMessageHandler.RefreshPending)
            {
                lock (AppState.qr)
                {
                    AppState.qr.Clear();
                }
            }

            // This is cleared on every listing line, not only the first. Only the first line of a
            // batch clears qr; later lines append to it.
            ChatMessageHandler.RefreshPending = false;

            if (parts.Length < 4)
            {
                return;
            }

            string listLine = string.Empty;

            listLine = string.Join(StringTable2.GetString(1198096043), parts, 3, parts.Length - 3);
            String[] listWords = listLine.Split(new[] { ' ' });
            if (listWords.Length < 2)
                return;
            // The topic starts after the first two words of the joined text and the two spaces
            // that follow them. For "chan 3 rest" the offset is 4 + 1 + 2 = 7, so the topic is
            // "rest". Both guards above return first when there are fewer than two words or
            // nothing follows them, so Substring never runs past the end.
            int topicOffset = (listWords[0] + listWords[1]).Length + 2;
            if (topicOffset >= listLine.Length)
                return;
            string topic = listLine.Substring(topicOffset, listLine.Length - topicOffset);

            string listChannel = parts[3];
            string listCount = parts[4];

            int closeIndex = topic.IndexOf(StringTable2.GetString(1198070028));
            if (topic.StartsWith(StringTable2.GetString(1198070020)) && closeIndex != -1)
            {
                try
                {
                    // The two added to closeIndex skip the closing marker and the one character
                    // after it. The try block drops the rewrite, and keeps the original topic and
                    // list line, when the topic ends before those two characters.
                    topic = topic.Substring(closeIndex + 2, topic.Length - (closeIndex + 2));
                    listLine = string.Format(StringTable2.GetString(1198128652), listChannel, listCount, topic);
                }
                catch { }
            }

            // A listing is kept only when its topic has at least eleven ';'-separated fields.
            // Index 0 is then compared with AppState.mp and index 1 with the mode keys, and
            // neither index can run past the end.
            if (topic.Split(';').Length < 11)
            {
                return;
            }

            bool isGameChannel = listChannel.IndexOf(StringTable2.GetString(1198064223)) != -1 && listChannel.StartsWith(StringTable2.GetString(1198064145));

            string topicGame = topic.Split(';')[0];
            if (isGameChannel && topicGame == AppState.mp)
            {
                string topicMode = topic.Split(';')[1];

                // When AppState.pd is set, only listings whose mode equals AppState.ls are kept.
                // When it is clear, each of the three mode keys is kept only while its own flag is
                // set: lz with np, na with pn, ma with nq.
                if ((AppState.pd && topicMode == AppState.ls) || (!AppState.pd && topicMode == AppState.lz && AppState.np)
                    || (!AppState.pd && topicMode == AppState.na && AppState.pn) || (!AppState.pd && topicMode == AppState.ma && AppState.nq))
                {
                    lock (AppState.qr)
                    {
                        AppState.qr.Add(listLine);
                    }
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128670))
        {
            string selectedExecutable = null;
            int entryTop = -1;

            try
            {
                entryTop = AppState.ro.EntryList.TopIndex;
                // The selection is remembered by Executable rather than by index, because
                // Items.Clear below shifts every index. When nothing is selected, SelectedIndex is
                // -1 and the indexer throws; the catch then leaves selectedExecutable null, so no
                // entry is reselected.
                RecordTypes.ConfigEntry selectedEntry = new RecordTypes.ConfigEntry(AppState.ro.EntryList.Items[AppState.ro.EntryList.SelectedIndex].ToString());
                selectedExecutable = selectedEntry.Executable;
            }
            catch { }

            AppState.ro.EntryList.BeginUpdate();
            AppState.ro.EntryList.Items.Clear();

            lock (AppState.qr)
            {
                foreach (String openEntry in AppState.qr)
                {
                    RecordTypes.ConfigEntry openInfo = new RecordTypes.ConfigEntry(openEntry);
                    // Entries without bit 4 in Count are added first, then a second pass over the
                    // same qr adds those with bit 4. The list therefore shows one group before the
                    // other while keeping the arrival order inside each group. Count 5 has bit 4
                    // and goes in the second pass; count 3 goes in the first.
                    if ((openInfo.Count & 4) == 0)
                    {
                        AppState.ro.EntryList.Items.Add(openEntry);
                    }
                }
            }

            lock (AppState.qr)
            {
                foreach (String lockedEntry in AppState.qr)
                {
                    RecordTypes.ConfigEntry lockedInfo = new RecordTypes.ConfigEntry(lockedEntry);
                    if ((lockedInfo.Count & 4) != 0)
                    {
                        AppState.ro.EntryList.Items.Add(lockedEntry);
                    }
                }
            }

            try
            {
                if (selectedExecutable != null)
                {
                    for (int entryIndex = 0; entryIndex < AppState.ro.EntryList.Items.Count; entryIndex++)
                    {
                        RecordTypes.ConfigEntry candidate = new RecordTypes.ConfigEntry(AppState.ro.EntryList.Items[entryIndex].ToString());
                        if (selectedExecutable == candidate.Executable)
                        {
                            AppState.ro.EntryList.SelectedIndex = entryIndex;
                            break;
                        }
                    }
                }
                // TopIndex is restored only when it was read before the clear. When that read
                // failed, entryTop stays -1 and the list keeps its default scroll position.
                if (entryTop != -1)
                {
                    AppState.ro.EntryList.TopIndex = entryTop;
                }
            }
            catch { }
            AppState.ro.EntryList.EndUpdate();

            ChatMessageHandler.RefreshPending = true;

            try
            {
                // Any keep-alive thread already running is aborted before a new one is started, so
                // at most one SendKeepAlive thread runs at a time. Abort on a null or finished
                // thread throws; the catch ignores that.
                AppState.rp.mainThread.Abort();
            }
            catch { }

            try
            {
                // The start is attempted once more if the first attempt throws. When both attempts
                // fail, mainThread may hold a thread that never started.
                AppState.rp.mainThread = new Thread(new ThreadStart(AppState.rp.SendKeepAlive));
                AppState.rp.mainThread.IsBackground = true;
                AppState.rp.mainThread.Start();
            }
            catch
            {
                try
                {
                    AppState.rp.mainThread = new Thread(new ThreadStart(AppState.rp.SendKeepAlive));
                    AppState.rp.mainThread.IsBackground = true;
                    AppState.rp.mainThread.Start();
                }
                catch { }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128656))
        {
            string whoisNick = parts[3];

            if (whoisNick == AppState.mu)
            {
                return;
            }

            string whoisHost = parts[4].Replace(StringTable2.GetString(1198066508), string.Empty);
            string formattedAddress;
            if (parts[5].Length <= 3)
            {
                formattedAddress = parts[5];
            }
            else
            {
                // For addresses longer than three characters, the last dotted part is replaced by
                // a suffix.
                formattedAddress = string.Join(StringTable2.GetString(1198069939), parts[5].Split(new Char[] { '.' }), 0, parts[5].Split(new Char[] { '.' }).Length - 1) + StringTable2.GetString(1198128874);
            }

            string whoisAddress = formattedAddress;
            string whoisInfo = string.Join(StringTable2.GetString(1198096043), parts, 7, parts.Length - 7).Replace(StringTable2.GetString(1198070060), string.Empty);
            string whoisHash = Messages.bqx;
            string whoisTime = Messages.bqx;

            try
            {
                // The third word of the info is a minute offset, added to UTC to give the remote
                // time. A non-numeric value leaves bqx.
                int offsetMinutes = Convert.ToInt32(whoisInfo.Split(' ')[2]);
                DateTime utcNow = DateTime.UtcNow;
                utcNow = utcNow.AddMinutes(offsetMinutes);

                whoisTime = utcNow.ToString(StringTable2.GetString(1198128893) + AppState.nf);
            }
            catch { }

            lock (AppState.rw)
            {
                foreach (RecordTypes.PairRecord pair in AppState.rw)
                {
                    if (pair.Name == whoisNick)
                    {
                        whoisHash = pair.Hash;
                        break;
                    }
                }
            }

            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + whoisNick + StringTable2.GetString(1198128847) + whoisAddress + StringTable2.GetString(1198128861) + Messages.bqa + StringTable2.GetString(1198096043) + whoisInfo + StringTable2.GetString(1198128855) + whoisHost, false);
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + whoisNick + StringTable2.GetString(1198128861) + whoisHash + StringTable2.GetString(1198128861) + whoisTime, false);

            try
            {
                AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + whoisNick + StringTable2.GetString(1198128861) + Messages.bxa + StringTable2.GetString(1198096043) + Helpers.ky(whoisHost, 0), false);
            }
            catch { }
        }
        else if (message.Kind == StringTable2.GetString(1198128801))
        {
            return;
        }
        else if (message.Kind == StringTable2.GetString(1198128827))
        {
            string identifiedNick = parts[3];

            lock (AppState.rd)
            {
                if (!AppState.rd.Contains(identifiedNick))
                {
                    AppState.rd.Add(identifiedNick);
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128781))
        {
            string idleNick = parts[3];
            if (idleNick == AppState.mu)
            {
                return;
            }

            int idleSeconds;
            // An idle value that does not parse counts as zero. Days, hours and minutes are shown
            // only when nonzero, and seconds always are. 3725 gives 1 hour, 2 minutes and 5
            // seconds.
            if (!int.TryParse(parts[4], out idleSeconds))
            {
                idleSeconds = 0;
            }

            TimeSpan idle = TimeSpan.FromSeconds(idleSeconds);
            string idleText = string.Empty;
            if (idle.Days != 0)
            {
                idleText = idleText + idle.Days.ToString() + StringTable2.GetString(1198128775);
            }
            if (idle.Hours != 0)
            {
                idleText = idleText + idle.Hours.ToString() + StringTable2.GetString(1198128794);
            }
            if (idle.Minutes != 0)
            {
                idleText = idleText + idle.Minutes.ToString() + StringTable2.GetString(1198129000);
            }
            idleText = idleText + idle.Seconds.ToString() + StringTable2.GetString(1198129016);

            int signonSeconds = 0;
            string signonText;
            if (int.TryParse(parts[5], out signonSeconds))
            {
                // The sign-on value is read as Unix seconds in UTC and then converted to local
                // time. The Kind is Unspecified, which ToLocalTime treats as UTC.
                DateTime signon = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                signon = signon.AddSeconds(signonSeconds);
                signon = signon.ToLocalTime();
                signonText = signon.ToString(StringTable2.GetString(1198128893) + AppState.nf);
            }
            else
            {
                signonText = Messages.bqx;
            }

            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + idleNick + StringTable2.GetString(1198128861) + string.Format(Messages.brb, idleText) + StringTable2.GetString(1198128861) + string.Format(Messages.brc, signonText), false);
        }
        else if (message.Kind == StringTable2.GetString(1198128974))
        {
            try
            {
                // The thread running AppState.sv is replaced on every such reply in the same way
                // as the keep-alive thread. The user entries below are processed even when neither
                // start succeeds.
                AppState.rz.Abort();
            }
            catch { }

            try
            {
                AppState.rz = new Thread(new ThreadStart(AppState.sv));
                AppState.rz.IsBackground = true;
                AppState.rz.Start();
            }
            catch
            {
                try
                {
                    AppState.rz = new Thread(new ThreadStart(AppState.sv));
                    AppState.rz.IsBackground = true;
                    AppState.rz.Start();
                }
                catch { }
            }

            if (parts.Length < 4)
            {
                return;
            }

            for (int userIndex = 3; userIndex < parts.Length; userIndex++)
            {
                string userEntry = parts[userIndex];
                separator = new char[1];
                separator[0] = '@';
                // Only entries containing '@' are read. The name is the text before '=', and the
                // address is the text after the first '@'. Entries without '@' are skipped.
                if (userEntry.Split(separator).Length > 1)
                {
                    string userEntryForName = parts[userIndex];
                    separator = new char[1];
                    separator[0] = '=';
                    string userName = userEntryForName.Split(separator)[0];
                    string userEntryForAddress = parts[userIndex];
                    separator = new char[1];
                    separator[0] = '@';
                    string userAddress = userEntryForAddress.Split(separator)[1];

                    // When the name holds the marker string, the marker is stripped and the bare
                    // name is recorded in rd. sq then receives the stripped name, so both lookups
                    // use the same key.
                    if (userName.Contains(StringTable2.GetString(1198071847)))
                    {
                        userName = userName.Replace(StringTable2.GetString(1198071847), string.Empty);
                        lock (AppState.rd)
                        {
                            if (!AppState.rd.Contains(userName))
                            {
                                AppState.rd.Add(userName);
                            }
                        }
                    }

                    AppState.sq(userName, userAddress);
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128960))
        {
            string awayNick = parts[3];

            WindowManager.PostMessage(awayNick, StringTable2.GetString(1198073574) + Messages.bpm + StringTable2.GetString(1198073593) + string.Format(Messages.brd, awayNick), true, StringTable2.GetString(1198071423));
            AppState.dqj(StringTable2.GetString(1198096087));
        }
        else if (parts[0] == StringTable2.GetString(1198128986))
        {
            // A match on either word shows the line in a top-most box and sets oq before the
            // application exits. Anything else is only logged.
            if (parts[1].ToLower() == StringTable2.GetString(1198128942) || (parts.Length > 4 && parts[4].ToLower() == StringTable2.GetString(1198128957)))
            {
                AppState.sz();

                using (Form owner = new Form())
                {
                    owner.TopMost = true;
                    MessageBox.Show(owner, line, Messages.bpm);
                }

                AppState.oq = true;

                Application.Exit();
            }
            else
            {
                AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + line, false);
            }
        }
        else if (message.Kind == StringTable2.GetString(1198065610))
        {
            AppState.dqj(StringTable2.GetString(1198096087));
            AppState.ro.AppendLine(AppState.ro.LogList, StringTable2.GetString(1198073574) + Messages.bpm + StringTable2.GetString(1198073593) + Messages.bxc, false);
        }
    }

    private sealed class NameResult
    {
        public string Value;
    }

    private sealed partial class RequestJob
    {
        public NameResult Lookup;
        public NameValueCollection Headers;
    }

    private sealed partial class FetchJob
    {
        public string Name;
    }

    /// <summary>
    /// Fields are assigned by position in the constructor. See 145 for which value lands in which
    /// field.
    /// </summary>
    private struct ParsedMessage
    {
        public string Subject;
        public string Kind;
        public string Mode;
        public string Channel;
        public string Recipient;
        public string Payload;

        public ParsedMessage(string subject, string kind, string mode, string channel, string recipient, string payload)
        {
            Subject = subject;
            Kind = kind;
            Mode = mode;
            Channel = channel;
            Recipient = recipient;
            Payload = payload;
        }
    }
}
