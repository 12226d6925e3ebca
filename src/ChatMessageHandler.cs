/*
 * Dispatches each text line read from the chat server to the reaction for its kind. HandleLine
 * trims the line and may swap it for a decoded copy. It then splits the line on spaces, builds a
 * ParsedMessage from the leading words and strips one leading mark from the early words. It
 * compares the second word, or in two cases the first, against StringTable2 strings in a single
 * if-else chain, so at most one branch runs. Branches update shared AppState data such as
 * Participants, ExtraPlayers, Slots, the mark sets and RoomListings, drive MainWindow controls,
 * and write commands back through AppState.Connection; RoomListings is filled by the listing
 * branch and shown by the end-of-list branch, which pass RefreshPending between calls.
 */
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
    /// <summary>
    /// Shared between calls of HandleLine. The end-of-list branch sets it once RoomList has been
    /// rebuilt, and the listing branch reads it and then clears it. It starts false, so listing
    /// lines that arrive before any end-of-list reply are appended to whatever RoomListings already
    /// holds rather than replacing it.
    /// </summary>
    public static bool RefreshPending;

    /// <summary>
    /// Reacts to one received line and returns nothing; its effects land on AppState, MainWindow,
    /// the connection or a started thread. Words are found by splitting on single spaces, so two
    /// spaces in a row produce an empty word and shift every later index. Branches read words at
    /// fixed positions and expect the line to supply them. A shorter line throws out of this method
    /// unless the read sits inside one of the try blocks, such as the one around the command
    /// handlers.
    /// </summary>
    public static void HandleLine(string line)
    {
        // Each pass drops one character from the end while the line still ends with the table
        // string, so a run of trailing copies is removed and everything before it is kept. A line
        // that does not end with it passes through unchanged.
        while (line.EndsWith(StringTable2.GetString(1198096043)))
        {
            line = line.Remove(line.Length - 1);
        }

        // A new one-element separator array is built before each Split in this method; only the
        // character it holds decides how the text is cut.
        char[] separator = new char[1];
        separator[0] = ' ';
        // From here on parts is the main view of the line: index 0 is the prefix word, index 1 the
        // kind, index 2 the target, and later indexes carry each branch's own fields.
        string[] parts = line.Split(separator);

        // Decoding is best effort. Any throw lands in the empty catch and leaves line and parts
        // exactly as received. That covers a line with fewer than four words, a decoder failure,
        // or decoded text with fewer than four words.
        try
        {
            // Only lines of this kind are candidates for decoding. The same kind is dispatched
            // further down, so a decoded line still reaches its normal handler, now with the
            // expanded words.
            if (parts[1] == StringTable2.GetString(1198064109))
            {
                // The fourth word, minus its first character, is passed through Helpers.DecodeBase64. The
                // first three words are joined back in front of the result, so the rebuilt line
                // keeps the same prefix, kind and target.
                string decoded = Helpers.DecodeBase64(parts[3].Substring(1, parts[3].Length - 1));
                // The fourth word's first character is skipped before decoding. A one-character
                // fourth word passes empty text to DecodeBase64, and an empty fourth word makes
                // Substring(1, -1) throw, which the catch absorbs.
                decoded = string.Join(StringTable2.GetString(1198096043), parts, 0, 3) + StringTable2.GetString(1198073562) + decoded;

                separator = new char[1];
                separator[0] = ' ';

                string[] decodedParts = decoded.Split(separator);

                // The decoded copy replaces the raw line only when its fourth word starts with the
                // table prefix; any other decoded text is discarded and the raw words are kept.
                if (decodedParts[3].StartsWith(StringTable2.GetString(1198063679)))
                {
                    // The trailing strip from the top is repeated because the first pass only
                    // cleaned the raw line, not the text produced by the decoder.
                    while (decoded.EndsWith(StringTable2.GetString(1198096043)))
                    {
                        decoded = decoded.Remove(decoded.Length - 1);
                    }

                    line = decoded;

                    separator = new char[1];
                    separator[0] = ' ';

                    // From here both line and parts hold the decoded form, so later steps that
                    // search line directly, such as the sender and colon checks, see the expanded
                    // text.
                    parts = line.Split(separator);
                }
            }
        }
        catch { }

        // A one-word line has no kind and is dropped before any state changes, so it never reaches
        // LastReceivedLine.
        if (parts.Length < 2)
        {
            return;
        }

        // Stored for every line of two or more words before dispatch, even when a branch later
        // ignores it: a UTC time in the table format, the table string, then the line after any
        // decoding.
        AppState.LastReceivedLine = DateTime.UtcNow.ToString(StringTable2.GetString(1198064096)) + StringTable2.GetString(1198096043) + line;
        string messageKind = parts[1];

        string senderHost;
        // senderHost is set only when the prefix contains the table marker, and then it is the
        // piece between the first and second '@'. A prefix holding the marker must therefore also
        // contain '@', since index 1 of the split is read outside any try.
        if (!parts[0].Contains(StringTable2.GetString(1198066524)))
        {
            senderHost = string.Empty;
        }
        else
        {
            separator = new char[1];
            separator[0] = '@';

            senderHost = parts[0].Split(separator)[1];
        }

        separator = new char[1];
        separator[0] = '@';

        // The ident defaults to everything before '@'. When the prefix carries the marker, the text
        // after '~' is preferred, or failing that the text after '!', each taken from that first
        // segment.
        string senderIdent = parts[0].Split(separator)[0];
        if (parts[0].Contains(StringTable2.GetString(1198066524)))
        {
            separator = new char[1];
            separator[0] = '@';
            string userPart = parts[0].Split(separator)[0];
            separator = new char[1];
            separator[0] = '~';

            // For a first segment such as a!~b, splitting on '~' gives [a!, b] and the ident is b.
            // For a!b the tilde split yields a single piece, so the '!' split runs and also gives
            // b. With several '~' or '!' only the second piece is kept.
            if (userPart.Split(separator).Length > 1)
            {
                separator = new char[1];
                separator[0] = '@';

                string userForTilde = parts[0].Split(separator)[0];
                separator = new char[1];
                separator[0] = '~';

                senderIdent = userForTilde.Split(separator)[1];
            }
            else
            {
                separator = new char[1];
                separator[0] = '@';

                string userForBang = parts[0].Split(separator)[0];
                separator = new char[1];
                separator[0] = '!';

                if (userForBang.Split(separator).Length > 1)
                {
                    separator = new char[1];
                    separator[0] = '@';

                    string userForBangNick = parts[0].Split(separator)[0];
                    separator = new char[1];
                    separator[0] = '!';

                    senderIdent = userForBangNick.Split(separator)[1];
                }
            }
        }

        // channelName is the fifth word when present, otherwise empty. Only the name-listing
        // branch reads message.Channel, and there the fifth word names the listed channel.
        string channelName = parts.Length > 4 ? parts[4] : string.Empty;
        // If the table string first appears before index 20, the sender is the text between the
        // first character and that occurrence: with the string at index 6, Substring(1, 5) returns
        // characters 1 to 5. At index 20 or beyond, or when it is absent, the whole first word is
        // used, marks and all.
        string senderName = line.IndexOf(StringTable2.GetString(1198064113)) != -1 && line.IndexOf(StringTable2.GetString(1198064113)) < 20 ? line.Substring(1, line.IndexOf(StringTable2.GetString(1198064113)) - 1) : parts[0];
        // targetName is the third word, or empty for two-word lines; branches compare it against
        // MainChannel, ChannelName and the table prefix.
        string targetName = parts.Length > 2 ? parts[2] : string.Empty;

        // Built before the leading-mark strip below, from the words as they stand after decoding.
        ParsedMessage message = new ParsedMessage(senderName, messageKind, senderHost, channelName, targetName, senderIdent);

        // The two free-text kinds strip marks from only the first four words, so a message body
        // keeps a leading mark on its own words; every other kind strips from the first six. For a
        // listing line, a fifth or sixth word beginning with the mark loses it, while in a text
        // message the fifth word keeps it.
        int prefixLimit = (message.Kind == StringTable2.GetString(1198064073) || message.Kind == StringTable2.GetString(1198064109)) ? 4 : 6;
        for (int partIndex = 0; partIndex < parts.Length; partIndex++)
        {
            // The check runs after ParsedMessage is built, so Channel, Target and the other
            // fields keep any marker; only the parts array is changed.
            if (parts[partIndex].StartsWith(StringTable2.GetString(1198070060)) && partIndex < prefixLimit)
            {
                // Exactly one character is removed from the start of the word, whatever the length
                // of the table string it matched.
                parts[partIndex] = parts[partIndex].Substring(1, parts[partIndex].Length - 1);
            }
        }

        // Sent when this kind arrives: an optional first line gated by AppState.pt, then three
        // lines pairing the same table command with PlayerName. A fourth line is built from
        // PlayerName, then one fixed line follows, and finally a line combining MainChannel with
        // MainChannelKey. The server receives these writes in this order.
        if (message.Kind == StringTable2.GetString(1198064095))
        {
            if (AppState.pt)
            {
                AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.PlayerName + StringTable2.GetString(1198064081));
            }

            AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.PlayerName + StringTable2.GetString(1198064043));
            AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.PlayerName + StringTable2.GetString(1198064061));
            AppState.Connection.WriteLine(StringTable2.GetString(1198064055) + AppState.PlayerName);
            AppState.Connection.WriteLine(StringTable2.GetString(1198064010));

            // BeginUpdate is called before the MainChannel line is written, so names added by the
            // name-listing branch are batched without redraws. The matching EndUpdate sits in the
            // end-of-names branch for MainChannel; until that reply arrives the list stays in
            // update mode.
            AppState.MainWindow.UserList.BeginUpdate();

            AppState.Connection.WriteLine(StringTable2.GetString(1198064019) + AppState.MainChannel + StringTable2.GetString(1198096043) + AppState.MainChannelKey);
        }
        else if (message.Kind == StringTable2.GetString(1198064231))
        {
            // Lines of this kind produce no effect beyond the LastReceivedLine record.
            return;
        }
        else if (message.Kind == StringTable2.GetString(1198064249))
        {
            // Only a reply whose fourth word is the local nick sets LocalAddress. In LAN mode the
            // selected LAN address is used instead of the ninth word, so parts[8] is read only
            // outside LAN mode.
            string replyNick = parts[3];
            if (replyNick == AppState.PlayerName)
            {
                if (AppState.LanMode)
                {
                    AppState.LocalAddress = AppState.SelectedLanAddress;
                }
                else
                {
                    AppState.LocalAddress = parts[8];
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064243))
        {
            // Rng.Next(1000, 9999) returns 1000 to 9998 because the upper bound is exclusive, so
            // the new name always carries a four-digit number. The name change is written before
            // the error line is shown, and the message names both the rejected word and the new
            // PlayerName.
            AppState.PlayerName = string.Format(Messages.DefaultNameFormat, AppState.Rng.Next(1000, 9999).ToString());
            AppState.Connection.WriteLine(StringTable2.GetString(1198063807) + AppState.PlayerName);

            string takenNick = parts[3];
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + string.Format(Messages.bre, takenNick, AppState.PlayerName), false);
        }
        else if (message.Kind == StringTable2.GetString(1198064197))
        {
            // Names shorter than 11 characters get the table suffix appended; longer ones are cut
            // to their first ten characters plus one digit from 0 to 9. A 12-character name thus
            // becomes 11 characters, while a 10-character name grows by the suffix length and may
            // be cut on a later retry.
            AppState.PlayerName = AppState.PlayerName.Length < 11 ? AppState.PlayerName + StringTable2.GetString(1198064223) : AppState.PlayerName.Substring(0, 10) + AppState.Rng.Next(0, 10).ToString();
            AppState.Connection.WriteLine(StringTable2.GetString(1198063807) + AppState.PlayerName);
        }
        else if (message.Kind == StringTable2.GetString(1198064215))
        {
            // Same renaming rule as the previous branch, applied for a different kind; the new
            // name is written to the server at once.
            AppState.PlayerName = AppState.PlayerName.Length < 11 ? AppState.PlayerName + StringTable2.GetString(1198064223) : AppState.PlayerName.Substring(0, 10) + AppState.Rng.Next(0, 10).ToString();
            AppState.Connection.WriteLine(StringTable2.GetString(1198063807) + AppState.PlayerName);
        }
        else if (message.Kind == StringTable2.GetString(1198064169))
        {
            string listedChannel = parts[3];
            // The lobby channel finishing its listing ends the batched update that began with the
            // connect sequence. For any other channel, while JoinedChannels holds fewer than two
            // entries, the action is stopped instead.
            if (listedChannel.ToLower() == AppState.MainChannel.ToLower())
            {
                // The title is rebuilt from TitleText and the current UserList count between two
                // table strings. The same expression recurs after lobby joins, leaves, quits and
                // kicks, keeping the shown count in step with the list.
                AppState.MainWindow.Text = Messages.TitleText + StringTable2.GetString(1198064908) + AppState.MainWindow.UserList.Items.Count.ToString() + StringTable2.GetString(1198070028);
                AppState.MainWindow.OnStopClicked(null, null);
                AppState.PlaySound(StringTable2.GetString(1198067580));
                AppState.MainWindow.UserList.EndUpdate();
            }
            else if (AppState.JoinedChannels.Count < 2)
            {
                // The name-listing branch adds the channel and then each marked member to
                // JoinedChannels, so a count below two means no marked member has been recorded.
                // JoinedChannels is not cleared in this method, so entries from earlier listings
                // count as well.
                AppState.MainWindow.OnStopClicked(null, null);
                return;
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064163))
        {
            // Names start at index 5, after the channel at index 4. Lobby names fill UserList and
            // the mark sets, while names for other channels fill JoinedChannels.
            if (message.Channel.ToLower() == AppState.MainChannel.ToLower())
            {
                for (int nameIndex = 5; nameIndex < parts.Length; nameIndex++)
                {
                    separator = new char[1];
                    separator[0] = '!';

                    // Each entry may carry a '!' part after the name; only the text before it goes
                    // through GetDisplayName. An entry without '!' is used whole.
                    string memberName = AppState.GetDisplayName(parts[nameIndex].Split(separator)[0]);
                    string memberHost = string.Empty;

                    try
                    {
                        separator = new char[1];
                        separator[0] = '!';

                        if (parts[nameIndex].Split(separator).Length <= 1)
                        {
                            memberHost = string.Empty;
                        }
                        else
                        {
                            separator = new char[1];
                            separator[0] = '!';

                            string afterBang = parts[nameIndex].Split(separator)[1];
                            separator = new char[1];
                            separator[0] = '@';

                            // Entries with '!' but no '@' throw at index 1. The catch leaves
                            // memberHost empty, so RecordHost is skipped for them.
                            memberHost = afterBang.Split(separator)[1];
                        }
                    }
                    catch { }

                    // One marker prefix puts the name in MarkListOne, and a longer prefix that
                    // starts with it puts the name in MarkListTwo as well. The second marker alone
                    // puts the name only in MarkListTwo. Both sets are guarded by Contains, so
                    // repeated listings add no duplicates.
                    if (parts[nameIndex].StartsWith(StringTable2.GetString(1198066524)))
                    {
                        lock (AppState.MarkListOne)
                        {
                            if (!AppState.MarkListOne.Contains(memberName))
                            {
                                AppState.MarkListOne.Add(memberName);
                            }
                        }

                        if (parts[nameIndex].StartsWith(StringTable2.GetString(1198064181)))
                        {
                            lock (AppState.MarkListTwo)
                            {
                                if (!AppState.MarkListTwo.Contains(memberName))
                                {
                                    AppState.MarkListTwo.Add(memberName);
                                }
                            }
                        }
                    }
                    else if (parts[nameIndex].StartsWith(StringTable2.GetString(1198067229)))
                    {
                        lock (AppState.MarkListTwo)
                        {
                            if (!AppState.MarkListTwo.Contains(memberName))
                            {
                                AppState.MarkListTwo.Add(memberName);
                            }
                        }
                    }

                    if (memberHost != string.Empty)
                    {
                        AppState.RecordHost(memberName, memberHost);
                    }

                    separator = new char[1];
                    separator[0] = '!';

                    // The visible list adds the raw entry before '!', with its marker kept. The
                    // sets above hold the name that GetDisplayName returns, which is why removals
                    // below try every prefixed form.
                    AppState.MainWindow.UserList.AddSorted(parts[nameIndex].Split(separator)[0]);
                }
            }
            else
            {
                lock (AppState.JoinedChannels)
                {
                    // For a non-lobby channel, the channel itself is recorded in JoinedChannels,
                    // followed by each marked member.
                    AppState.JoinedChannels.Add(message.Channel);
                }

                for (int memberIndex = 5; memberIndex < parts.Length; memberIndex++)
                {
                    // Only entries starting with the table marker are recorded; unmarked members
                    // add nothing beyond the channel entry itself.
                    if (parts[memberIndex].StartsWith(StringTable2.GetString(1198066524)))
                    {
                        lock (AppState.JoinedChannels)
                        {
                            separator = new char[1];
                            separator[0] = '!';

                            AppState.JoinedChannels.Add(AppState.GetDisplayName(parts[memberIndex].Split(separator)[0]));
                        }
                    }
                }
            }

            // This part runs for lobby and game channels alike, whenever IsHost holds for the
            // local user and the listed channel.
            if (AppState.IsHost(AppState.PlayerName, message.Channel))
            {
                // When JoinedAsGuest is set the listing ends here after the sound, notice and
                // stop, so neither RoomModeKeys nor the Participants rebuild below is touched.
                if (AppState.JoinedAsGuest)
                {
                    AppState.PlaySound(StringTable2.GetString(1198096087));
                    AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.bpw, false);
                    AppState.MainWindow.OnStopClicked(null, null);
                    return;
                }

                // With no selection the level falls back to RandomText;
                // StringMapper.ToFallbackCode then converts whichever text is chosen before it is
                // saved.
                string hostLevel = AppState.MainWindow.PlayerColorCombo.SelectedItem == null ? Messages.RandomText : AppState.MainWindow.PlayerColorCombo.SelectedItem.ToString();
                // The value from GetChannelKey for the channel is appended to RoomModeKeys before RoomModeKeys is sent.
                // RoomModeKeys grows on every such reply and is never reset in this handler.
                AppState.RoomModeKeys += AppState.GetChannelKey(message.Channel);
                // The whole accumulated RoomModeKeys string follows the channel in the written
                // line, not just the value appended above.
                AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + message.Channel + AppState.RoomModeKeys);
                // The local calls pass the name, then the SideCombo index, the level code, the
                // StartPositionCombo index and the TeamCombo index. A SelectedIndex of -1 is saved
                // as the text -1.
                AppState.SaveComboState(AppState.PlayerName, AppState.MainWindow.SideCombo.SelectedIndex.ToString(), StringMapper.ToFallbackCode(hostLevel), AppState.MainWindow.StartPositionCombo.SelectedIndex.ToString(), AppState.MainWindow.TeamCombo.SelectedIndex.ToString());
            }

            // For any channel other than the lobby, Participants is rebuilt from scratch: cleared,
            // then the local user first, then each listed name.
            if (message.Channel.ToLower() != AppState.MainChannel.ToLower())
            {
                lock (AppState.Participants)
                {
                    AppState.Participants.Clear();
                    // The local entry's four extra fields start as RandomText, as do those of
                    // every name added below.
                    AppState.Participants.Add(new RecordTypes.LineRecord(AppState.GetDisplayName(AppState.PlayerName), Messages.RandomText, Messages.RandomText, Messages.RandomText, Messages.RandomText));
                }

                for (int playerIndex = 5; playerIndex < parts.Length; playerIndex++)
                {
                    separator = new char[1];
                    separator[0] = '!';

                    string playerName = AppState.GetDisplayName(parts[playerIndex].Split(separator)[0]);
                    // The display name is compared with PlayerName, so the local user is skipped
                    // only when GetDisplayName returns PlayerName itself.
                    if (playerName != AppState.PlayerName)
                    {
                        lock (AppState.Participants)
                        {
                            AppState.Participants.Add(new RecordTypes.LineRecord(playerName, Messages.RandomText, Messages.RandomText, Messages.RandomText, Messages.RandomText));
                        }
                    }
                }

                // The check on this channel's condition is made twice on purpose: once to start SaveRoomSelectionLater
                // on a background thread, and once to choose between saving the selection and
                // sending the channel commands.
                if (!AppState.IsHost(AppState.PlayerName, message.Channel))
                {
                    AppState.MainWindow.ReadyButton.Visible = false;
                    AppState.MainWindow.FirstRun = false;

                    try
                    {
                        // If creating or starting the thread throws, one more attempt is made; a
                        // second failure is swallowed and the listing carries on.
                        Thread worker = new Thread(new ThreadStart(AppState.SaveRoomSelectionLater));
                        worker.IsBackground = true;
                        worker.Start();
                    }
                    catch
                    {
                        try
                        {
                            Thread retryWorker = new Thread(new ThreadStart(AppState.SaveRoomSelectionLater));
                            retryWorker.IsBackground = true;
                            retryWorker.Start();
                        }
                        catch { }
                    }
                }

                if (!AppState.IsHost(AppState.PlayerName, message.Channel))
                {
                    string selectedLevel = AppState.MainWindow.PlayerColorCombo.SelectedItem == null ? Messages.RandomText : AppState.MainWindow.PlayerColorCombo.SelectedItem.ToString();
                    AppState.SaveComboState(AppState.PlayerName, AppState.MainWindow.SideCombo.SelectedIndex.ToString(), StringMapper.ToFallbackCode(selectedLevel), AppState.MainWindow.StartPositionCombo.SelectedIndex.ToString(), AppState.MainWindow.TeamCombo.SelectedIndex.ToString());
                    AppState.MainWindow.SaveSelection(message.Channel);
                }
                else
                {
                    // This else path uses AppState.ChannelName rather than the listed channel. The
                    // first command is written only for a local game or when CreateGamePassword is
                    // set; the second is always written.
                    if (AppState.IsLocalGame || AppState.CreateGamePassword)
                    {
                        AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.ChannelName + StringTable2.GetString(1198064140));
                    }

                    AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.ChannelName + StringTable2.GetString(1198064134));
                }

                // Reload runs after every non-lobby listing, whichever side of the IsHost test was
                // taken.
                AppState.Reload();
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064073))
        {
            // text is every word from the fourth on, rejoined with the table string; the earlier
            // leading-mark strip has already removed a mark from the fourth word for this kind.
            string text = string.Join(StringTable2.GetString(1198096043), parts, 3, parts.Length - 3);
            // The control texts below are honoured only when the target lacks the table prefix and
            // the sender host equals one of the two fixed values checked; each one returns before
            // anything is displayed.
            if (!message.Target.StartsWith(StringTable2.GetString(1198064145)))
            {
                if (message.SenderHost == StringTable2.GetString(1198064361))
                {
                    if (text == StringTable2.GetString(1198064376))
                    {
                        // Which set of processes is ended depends on whether GameId starts with
                        // PrimaryGame.
                        if (AppState.GameId.StartsWith(AppState.PrimaryGame))
                        {
                            AppState.KillPrimaryGame();
                        }
                        else
                        {
                            AppState.KillGameProcesses();
                        }

                        return;
                    }
                    else if (text == StringTable2.GetString(1198064370))
                    {
                        lock (AppState.sb)
                        {
                            // The Contains test keeps a second identical message from adding a
                            // duplicate entry.
                            if (!AppState.sb.Contains(AppState.mv))
                            {
                                AppState.sb.Add(AppState.mv);
                            }
                        }

                        return;
                    }
                }
                else if (message.SenderHost == Messages.ServicesHost && text == StringTable2.GetString(1198064324))
                {
                    try
                    {
                        using (var md5 = System.Security.Cryptography.MD5.Create())
                        {
                            // ComputeHash yields 16 bytes, and bytes 1, 6, 8 and 14 are picked.
                            // BitConverter.ToString renders them as four uppercase hex pairs
                            // joined by dashes; the table string is removed from that text and the
                            // rest lowercased. The reply depends only on PlayerName, so a given
                            // name always produces the same reply.
                            var hash = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(AppState.PlayerName));
                            var picked = new byte[4] { hash[1], hash[6], hash[8], hash[14] };
                            string reply = BitConverter.ToString(picked).Replace(StringTable2.GetString(1198069178), string.Empty).ToLower();
                            AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + message.Sender + StringTable2.GetString(1198073562) + reply);
                        }
                    }
                    catch { }

                    // The return runs whether or not the hash and write succeeded, so this text is
                    // never shown.
                    return;
                }
            }

            separator = new char[1];
            separator[0] = ':';

            // Split(':').Length - 1 counts colons. At least two are needed so that index 2, the
            // text after the second colon, exists: x:y:z has two colons and piece 2 is z.
            if (line.Split(separator).Length - 1 > 1)
            {
                separator = new char[1];
                separator[0] = ':';

                // A third piece starting with the table string marks a hosting announcement, which
                // is handled here and never falls through to chat display.
                if (line.Split(separator)[2].StartsWith(StringTable2.GetString(1198064342)))
                {
                    // Without a ninth word the code falls back to Messages.bqx and is then looked
                    // up like any other value.
                    string gameCode = parts.Length > 8 ? parts[8] : Messages.bqx;
                    string gameName = Messages.bqx;

                    // Exact equality is tested in a fixed order and the first match wins. GameId
                    // is consulted only after the three known keys, and an unknown code is shown
                    // as it is.
                    if (gameCode == AppState.PrimaryGame)
                    {
                        gameName = Messages.bqu;
                    }
                    else if (gameCode == AppState.SecondaryGame)
                    {
                        gameName = Messages.bqv;
                    }
                    else if (gameCode == AppState.TertiaryGame)
                    {
                        gameName = Messages.bqw;
                    }
                    else if (gameCode == AppState.GameId)
                    {
                        gameName = AppState.ForcedGameName;
                    }
                    else
                    {
                        gameName = gameCode;
                    }

                    if (AppState.ShowHostingMessages)
                    {
                        AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bpx, message.Sender) + StringTable2.GetString(1198067915) + gameName + StringTable2.GetString(1198067825), false);
                    }

                    // Both paths return, so a message of this kind never reaches the chat display.
                    // The extra PlaySound only happens on an exact match with the current mode.
                    if (line.Split(separator)[2] == StringTable2.GetString(1198064342) + AppState.GameId + StringTable2.GetString(1198064310))
                    {
                        AppState.PlaySound(StringTable2.GetString(1198067501));
                        return;
                    }

                    return;
                }
            }

            separator = new char[1];
            separator[0] = ':';

            bool isAction;
            if (line.Split(separator).Length - 1 > 1)
            {
                separator = new char[1];
                separator[0] = ':';

                // isAction uses the same colon count; with fewer than two colons the text is
                // treated as ordinary.
                isAction = line.Split(separator)[2].StartsWith(StringTable2.GetString(1198064260));
            }
            else
            {
                isAction = false;
            }

            string body;
            string header;

            if (isAction)
            {
                // The first eight characters and the last one of an action body are removed; a
                // text shorter than nine characters leaves an empty body.
                body = text.Length < 9 ? string.Empty : text.Substring(8, text.Length - 9);
                // An action header carries the table prefix and the sender only; an ordinary
                // header also wraps the sender in a closing table string.
                header = StringTable2.GetString(1198073574) + message.Sender;
            }
            else
            {
                body = text;
                header = StringTable2.GetString(1198094883) + message.Sender + StringTable2.GetString(1198094860);

                // In channel text, a body lacking the second table string gets the suffix
                // appended; private text is left as it arrives.
                if (message.Target.StartsWith(StringTable2.GetString(1198064145)) && !body.Contains(StringTable2.GetString(1198066548)))
                {
                    body = body + StringTable2.GetString(1198064282);
                }
            }

            // Private messages go to a per-sender window. Lobby text goes to LobbyChatList, and other
            // channel text goes to RoomChatList and WriteLog. All are skipped when IsIgnored returns
            // true for the sender's host.
            if (!message.Target.StartsWith(StringTable2.GetString(1198064145)))
            {
                if (!AppState.IsIgnored(message.SenderHost))
                {
                    // Text from an ignored host skips this block and falls out of the method with
                    // no sound or window.
                    WindowManager.PostMessage(message.Sender, header + StringTable2.GetString(1198096043) + Encoder.FilterText(body), false, message.SenderHost);
                    return;
                }
            }
            else
            {
                // Channel text is compared against MainChannel case-insensitively to pick
                // LobbyChatList; only the room list also writes the line to WriteLog.
                if (message.Target.ToLower() == AppState.MainChannel.ToLower())
                {
                    if (!AppState.IsIgnored(message.SenderHost))
                    {
                        AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, header + StringTable2.GetString(1198096043) + Encoder.FilterText(body), false);
                    }
                }
                else if (!AppState.IsIgnored(message.SenderHost))
                {
                    AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, header + StringTable2.GetString(1198096043) + Encoder.FilterText(body), false);
                    AppState.WriteLog(header + StringTable2.GetString(1198096043) + Encoder.FilterText(body));
                }

                if (!AppState.IsIgnored(message.SenderHost))
                {
                    // A case-insensitive mention of PlayerName anywhere in the body picks one
                    // sound, and any other channel text picks the other. Lobby and room text both
                    // reach this choice.
                    if (body.ToLower().Contains(AppState.PlayerName.ToLower()))
                    {
                        AppState.PlaySound(StringTable2.GetString(1198067348));
                        return;
                    }
                    else
                    {
                        AppState.PlaySound(StringTable2.GetString(1198067563));
                        return;
                    }
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198064109))
        {
            // privateText rejoins words from index 3; the command name is the whole fourth word,
            // already stripped of one leading mark.
            string privateText = string.Join(StringTable2.GetString(1198096043), parts, 3, parts.Length - 3);
            string ctcpCommand = parts[3];

            // A fourth word starting with the table prefix is a command; anything else is shown as
            // text in the else path below.
            if (ctcpCommand.StartsWith(StringTable2.GetString(1198064495)))
            {
                // Commands of this kind are accepted only for the current game channel ChannelName.
                // Anything sent to another recipient is ignored.
                if (message.Target.ToLower() != AppState.ChannelName.ToLower())
                {
                    return;
                }

                try
                {
                    if (ctcpCommand == StringTable2.GetString(1198064481))
                    {
                        // Most commands below are honoured only when IsHost returns true for the
                        // sender and the channel. The ones that skip this check are the sync
                        // command and the readiness handler further down.
                        if (AppState.IsHost(message.Sender, message.Target))
                        {
                            // This command reads index 22, so it needs at least 23 words. A
                            // shorter one throws into the catch below, which logs it and, since
                            // IsHost already held for the sender, also calls OnStopClicked.
                            // ApplySettings receives the whole parts array.
                            AppState.MainWindow.ResetTakenColour(parts[8], message.Sender);
                            AppState.MainWindow.ApplySettings(parts);
                            AppState.SaveComboState(message.Sender, parts[6], parts[8], parts[21], parts[22]);
                            AppState.MainWindow.RefreshChannelState(message.Target);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064496))
                    {
                        if (AppState.IsHost(message.Sender, message.Target))
                        {
                            // Only the player named in the fifth word is affected: their level
                            // selection is reset to RandomText.
                            string resetNick = parts[4];
                            if (resetNick == AppState.PlayerName)
                            {
                                AppState.MainWindow.PlayerColorCombo.SelectedItem = Messages.RandomText;
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064449))
                    {
                        if (AppState.IsHost(message.Sender, message.Target))
                        {
                            string optionNick = parts[4];
                            if (optionNick == AppState.PlayerName)
                            {
                                // Options are every word from index 5 on, rejoined and split again
                                // on a space into a list.
                                string joinedOptions = string.Join(StringTable2.GetString(1198096043), parts, 5, parts.Length - 5);
                                separator = new char[1];
                                separator[0] = ' ';

                                List<string> options = new List<string>(joinedOptions.Split(separator));

                                // TextColorName wins only when it is among the options and GameId
                                // starts with PrimaryGame; ResolveFallbackCulture is applied to
                                // the chosen option before it is selected.
                                if (options.Contains(AppState.TextColorName) && AppState.GameId.StartsWith(AppState.PrimaryGame))
                                {
                                    AppState.MainWindow.PlayerColorCombo.SelectedItem = StringMapper.ResolveFallbackCulture(AppState.TextColorName);
                                }
                                else
                                {
                                    // When TextColorName is not offered, or the current mode does
                                    // not start with PrimaryGame, one of the offered options is
                                    // picked at random. Next's upper bound is exclusive, so every
                                    // index is valid. An empty option list cannot occur because
                                    // Split always returns at least one item.
                                    AppState.MainWindow.PlayerColorCombo.SelectedItem = StringMapper.ResolveFallbackCulture(options[AppState.Rng.Next(0, options.Count)]);
                                }
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064429))
                    {
                        // mapHash is the fifth word. Each lookup takes its own set's lock, and the
                        // two results are used after both locks are released.
                        string mapHash = parts[4];
                        bool known = false;
                        bool excluded = false;

                        lock (AppState.KnownMapHashes)
                        {
                            known = AppState.KnownMapHashes.Contains(mapHash);
                        }
                        lock (AppState.ExcludedMapHashes)
                        {
                            excluded = AppState.ExcludedMapHashes.Contains(mapHash);
                        }

                        // A map is sent only when IsHost holds for the local user, and the hash is
                        // neither in KnownMapHashes nor in ExcludedMapHashes.
                        if (AppState.IsHost(AppState.PlayerName, message.Target) && !known && !excluded)
                        {
                            // NameResult is a reference holder, so the job below reads the same
                            // object whose Value is filled in the loop.
                            NameResult result = new NameResult();
                            result.Value = string.Empty;
                            List<string> mapList = null;

                            if (AppState.GameId.StartsWith(AppState.PrimaryGame))
                            {
                                // mapList stays null when GameId matches none of the three keys.
                                // The foreach then throws into the catch below.
                                mapList = AppState.PrimaryMapList;
                            }
                            else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
                            {
                                mapList = AppState.SecondaryMapList;
                            }
                            else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
                            {
                                mapList = AppState.TertiaryMapList;
                            }

                            // The lists are guarded by the shared MapListLock object, not by
                            // locking the lists themselves.
                            lock (AppState.MapListLock)
                            {
                                foreach (string mapEntry in mapList)
                                {
                                    separator = new char[1];
                                    separator[0] = ';';

                                    // Map entries are ';'-separated. Field 6 is the hash, and
                                    // fields 0 and 1 are the folder and file, joined after
                                    // GameDirectory to form the path.
                                    string entryHash = mapEntry.Split(separator)[6];
                                    if (entryHash == mapHash)
                                    {
                                        separator = new char[1];
                                        separator[0] = ';';

                                        string folder = mapEntry.Split(separator)[0];
                                        separator = new char[1];
                                        separator[0] = ';';

                                        string file = mapEntry.Split(separator)[1];
                                        // The path is plain concatenation of GameDirectory, folder
                                        // and file, with nothing inserted between them.
                                        result.Value = AppState.GameDirectory + folder + file;
                                        break;
                                    }
                                }
                            }

                            // An empty Value means no entry matched, and no request is started.
                            if (result.Value != string.Empty)
                            {
                                RequestJob job = new RequestJob();
                                job.MapPath = result;

                                string gameKey = string.Empty;

                                // gameKey uses the same StartsWith order as the list choice above,
                                // so it always names the key whose list was searched.
                                if (AppState.GameId.StartsWith(AppState.PrimaryGame))
                                {
                                    gameKey = AppState.PrimaryGame;
                                }
                                else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
                                {
                                    gameKey = AppState.SecondaryGame;
                                }
                                else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
                                {
                                    gameKey = AppState.TertiaryGame;
                                }

                                // The key is sent as the only header, under a fixed table name.
                                job.Headers = new NameValueCollection();
                                job.Headers.Add(StringTable2.GetString(1198064860), gameKey);

                                // The request runs on a background thread, so HandleLine returns
                                // at once and the thread does not keep the process alive.
                                Thread requestThread = new Thread(new ThreadStart(job.Run));
                                requestThread.IsBackground = true;
                                requestThread.Start();
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064440))
                    {
                        FetchJob fetchJob = new FetchJob();
                        // Name is set from the fifth word before the IsHost check; when the check
                        // fails the job is dropped without running.
                        fetchJob.Name = parts[4];

                        if (AppState.IsHost(message.Sender, message.Target))
                        {
                            bool present = false;
                            List<string> lookupList = null;

                            if (AppState.GameId.StartsWith(AppState.PrimaryGame))
                            {
                                lookupList = AppState.PrimaryMapList;
                            }
                            else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
                            {
                                lookupList = AppState.SecondaryMapList;
                            }
                            else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
                            {
                                lookupList = AppState.TertiaryMapList;
                            }

                            lock (AppState.MapListLock)
                            {
                                // When GameId starts with none of the three keys, lookupList is
                                // null and the foreach throws. The outer catch then logs it and
                                // calls OnStopClicked, because IsHost already held for the sender.
                                foreach (string lookupEntry in lookupList)
                                {
                                    separator = new char[1];
                                    separator[0] = ';';

                                    string lookupHash = lookupEntry.Split(separator)[6];
                                    if (lookupHash == fetchJob.Name)
                                    {
                                        present = true;
                                        break;
                                    }
                                }
                            }

                            // The fetch starts only when no local entry carries this hash and it is
                            // not already in RequestedMaps. This keeps a second request for the
                            // same name from starting a second thread.
                            bool pendingFetch = false;

                            lock (AppState.RequestedMaps)
                            {
                                // This method only reads RequestedMaps; nothing here adds the name
                                // to it.
                                pendingFetch = AppState.RequestedMaps.Contains(fetchJob.Name);
                            }

                            if (!present && !pendingFetch)
                            {
                                Thread fetchThread = new Thread(new ThreadStart(fetchJob.Run));
                                fetchThread.IsBackground = true;
                                // Both culture settings come from one table name, so formatting
                                // inside FetchJob.Run uses that culture rather than the thread's
                                // default.
                                fetchThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
                                fetchThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
                                fetchThread.Start();
                            }
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064390))
                    {
                        // Words 4 to 7 are read, so this command needs at least eight words;
                        // ResetTakenColour receives the sixth word and the sender.
                        AppState.MainWindow.ResetTakenColour(parts[5], message.Sender);
                        AppState.SaveComboState(message.Sender, parts[4], parts[5], parts[6], parts[7]);
                        AppState.MainWindow.RefreshChannelState(message.Target);
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064401))
                    {
                        // The launch is accepted only from the sender IsHost names for this
                        // channel, and only while InGame is clear and InLobby is set.
                        if (AppState.IsHost(message.Sender, message.Target) && !AppState.InGame && AppState.InLobby)
                        {
                            separator = new char[1];
                            separator[0] = ':';

                            // parts[4] must hold a colon: the text before it becomes TunnelAddress
                            // and the text after it TunnelPort. Without one, index 1 throws into
                            // the catch.
                            AppState.TunnelAddress = parts[4].Split(separator)[0];
                            separator = new char[1];
                            separator[0] = ':';

                            AppState.TunnelPort = parts[4].Split(separator)[1];
                            // Room is kept for seven other players; further blocks are read but
                            // dropped.
                            RecordTypes.LineRecord[] others = new RecordTypes.LineRecord[7];

                            int position = 5;
                            int otherCount = 0;

                            // Player blocks are seven words long starting at index 5, and a block
                            // is read only when all seven words exist. With 19 words, blocks start
                            // at 5 and 12 (12 + 6 = 18 < 19). With 18 words, 12 + 6 is not below
                            // 18, so only one block is read and the rest is ignored.
                            for (; position + 6 < parts.Length; position += 7)
                            {
                                var playerKey = parts[position];
                                var categoryValue = parts[position + 1];
                                var colorValue = parts[position + 2];
                                var noteValue = parts[position + 3];
                                var remarkValue = parts[position + 4];
                                var extraValue = parts[position + 5];
                                var ownerValue = parts[position + 6];

                                if (playerKey == AppState.PlayerName)
                                {
                                    // Convert.ToInt32 throws on non-numeric fields, which ends the
                                    // launch in the catch; noteValue is not used for the local
                                    // player's own block.
                                    AppState.SideIndex = Convert.ToInt32(categoryValue);
                                    AppState.ColorIndex = Convert.ToInt32(colorValue);
                                    AppState.ServerGameId = Convert.ToInt32(remarkValue);
                                    AppState.MainWindow.StartPositionCombo.SelectedIndex = Convert.ToInt32(extraValue);
                                    AppState.MainWindow.TeamCombo.SelectedIndex = Convert.ToInt32(ownerValue);
                                }
                                else if (otherCount < others.Length)
                                {
                                    others[otherCount].Key = playerKey;
                                    others[otherCount].Category = categoryValue;
                                    others[otherCount].Value = colorValue;
                                    others[otherCount].Note = noteValue;
                                    others[otherCount].Remark = remarkValue;
                                    others[otherCount].Detail = extraValue;
                                    others[otherCount].Owner = ownerValue;
                                    otherCount += 1;
                                }
                            }

                            // All seven entries are passed, including ones never filled because
                            // fewer players were listed.
                            GameLauncher.UpdateAndLaunch(others);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064610))
                    {
                        if (AppState.IsHost(message.Sender, message.Target))
                        {
                            // removedId is the fifth word. Each ExtraPlayers key is split on '_',
                            // and its third piece loses its last character to give the id: a third
                            // piece of 7x yields 7. A key with fewer than three pieces throws into
                            // the catch.
                            string removedId = parts[4];
                            lock (AppState.ExtraPlayers)
                            {
                                for (int slotIndex = 0; slotIndex < AppState.ExtraPlayers.Count; slotIndex++)
                                {
                                    separator = new char[1];
                                    separator[0] = '_';

                                    string slotPart = AppState.ExtraPlayers[slotIndex].Key.Split(separator)[2];

                                    separator = new char[1];
                                    separator[0] = '_';

                                    string slotId = slotPart.Substring(0, AppState.ExtraPlayers[slotIndex].Key.Split(separator)[2].Length - 1);

                                    if (slotId == removedId)
                                    {
                                        // Locks are taken ExtraPlayers first and Participants
                                        // second. Only the first Participants entry with the same
                                        // full key is removed.
                                        lock (AppState.Participants)
                                        {
                                            for (int playerSlot = 0; playerSlot < AppState.Participants.Count; playerSlot++)
                                            {
                                                if (AppState.Participants[playerSlot].Key == AppState.ExtraPlayers[slotIndex].Key)
                                                {
                                                    AppState.Participants.RemoveAt(playerSlot);
                                                    break;
                                                }
                                            }
                                        }

                                        // The break right after RemoveAt ends the loop, so the
                                        // index shift from the removal is never seen by another
                                        // iteration.
                                        AppState.ExtraPlayers.RemoveAt(slotIndex);
                                        AppState.MainWindow.AddComputerPlayers();
                                        break;
                                    }
                                }
                            }

                            // The channel view is refreshed even when no ExtraPlayers entry
                            // matched.
                            AppState.MainWindow.RefreshChannelState(message.Target);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064626))
                    {
                        if (AppState.IsHost(message.Sender, message.Target))
                        {
                            string addedId = parts[4];
                            bool exists = false;
                            lock (AppState.ExtraPlayers)
                            {
                                // The same id extraction as in the removal branch is used, so an
                                // existing id is never added twice.
                                for (int existingIndex = 0; existingIndex < AppState.ExtraPlayers.Count; existingIndex++)
                                {
                                    separator = new char[1];
                                    separator[0] = '_';

                                    string existingPart = AppState.ExtraPlayers[existingIndex].Key.Split(separator)[2];

                                    separator = new char[1];
                                    separator[0] = '_';

                                    string existingId = existingPart.Substring(0, AppState.ExtraPlayers[existingIndex].Key.Split(separator)[2].Length - 1);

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
                                // The sixth word selects one of the first three ListModeCombo
                                // items; anything other than the two table values picks the third.
                                if (parts[5] == StringTable2.GetString(1198071444))
                                {
                                    listMode = AppState.MainWindow.ListModeCombo.Items[0].ToString();
                                }
                                else if (parts[5] == StringTable2.GetString(1198094539))
                                {
                                    listMode = AppState.MainWindow.ListModeCombo.Items[1].ToString();
                                }
                                else
                                {
                                    listMode = AppState.MainWindow.ListModeCombo.Items[2].ToString();
                                }

                                string culture = StringMapper.ResolveCulture(parts[6]);
                                string fallbackCulture = StringMapper.ResolveFallbackCulture(parts[7]);
                                // The ninth and tenth words each have a table value replaced with
                                // RandomText before they are stored.
                                string slotNoteText = parts[8].Replace(StringTable2.GetString(1198071660), Messages.RandomText);
                                string slotRemarkText = parts[9].Replace(StringTable2.GetString(1198094507), Messages.RandomText);

                                lock (AppState.ExtraPlayers)
                                {
                                    // The key is built from table strings around listMode and
                                    // addedId, and it is this key that the id extraction above
                                    // splits on '_' when entries are later looked up.
                                    AppState.ExtraPlayers.Add(new RecordTypes.LineRecord(StringTable2.GetString(1198094883) + listMode + StringTable2.GetString(1198094907) + addedId + StringTable2.GetString(1198094860), culture, fallbackCulture, slotNoteText, slotRemarkText));
                                }

                                AppState.MainWindow.AddComputerPlayers();
                            }

                            AppState.MainWindow.RefreshChannelState(message.Target);
                        }
                    }
                    else if (ctcpCommand == StringTable2.GetString(1198064578))
                    {
                        // The first ValueBox whose text equals the sender decides which preview
                        // box gets the image; the boxes pair in reverse order, ValueBox05 with
                        // PreviewBox7 down to ValueBox35 with PreviewBox1. A sender in none of
                        // them changes no image.
                        if (AppState.MainWindow.ValueBox05.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox7.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.MainWindow.ValueBox10.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox6.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.MainWindow.ValueBox15.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox5.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.MainWindow.ValueBox20.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox4.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.MainWindow.ValueBox25.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox3.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.MainWindow.ValueBox30.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox2.Image = Resources2.GetBitmapResource20();
                        }
                        else if (AppState.MainWindow.ValueBox35.Text == message.Sender)
                        {
                            AppState.MainWindow.PreviewBox1.Image = Resources2.GetBitmapResource20();
                        }

                        // The twelfth word is optional: when absent, indexing throws into the
                        // inner catch and the table default stays.
                        string clientVersion = StringTable2.GetString(1198064595);
                        try
                        {
                            clientVersion = parts[11];
                        }
                        catch { }

                        // Words 5 to 10 are required; a line that ends before index 10 throws here
                        // into the outer catch, after the preview image has already been set.
                        string slotCategory = parts[5];
                        string slotValue = parts[6];
                        string slotNote = parts[7];
                        string slotRemark = parts[8];
                        string slotExtra = parts[9];
                        string slotOwner = parts[10];

                        lock (AppState.sa)
                        {
                            // One entry per sender is kept, overwritten when the sender reports
                            // again.
                            if (AppState.sa.ContainsKey(message.Sender))
                            {
                                AppState.sa[message.Sender] = clientVersion;
                            }
                            else
                            {
                                AppState.sa.Add(message.Sender, clientVersion);
                            }
                        }

                        lock (AppState.Slots)
                        {
                            // Any previous ready entry for this sender is cleared first, and its
                            // value is freed from TakenColors. Without this, a repeated readiness message
                            // would fill a second slot and count twice in ReadyCount.
                            for (int readyIndex = 0; readyIndex < AppState.Slots.Length; readyIndex++)
                            {
                                if (AppState.Slots[readyIndex].Key == message.Sender)
                                {
                                    lock (AppState.TakenColors)
                                    {
                                        if (AppState.TakenColors.Contains(AppState.Slots[readyIndex].Value))
                                        {
                                            AppState.TakenColors.Remove(AppState.Slots[readyIndex].Value);
                                        }
                                    }

                                    // Array.Clear resets the element to its default, leaving a
                                    // null Key that the free-slot search below treats as empty.
                                    Array.Clear(AppState.Slots, readyIndex, 1);
                                    // This decrement pairs with the increment below, so a repeated
                                    // report nets to zero. A first report takes ReadyCount from 0
                                    // to 1; a second clears the old slot (1 to 0) and adds again
                                    // (0 to 1).
                                    AppState.ReadyCount -= 1;
                                    break;
                                }
                            }
                        }

                        lock (AppState.Slots)
                        {
                            // The sender takes the first empty slot. When all slots are full
                            // nothing is stored, yet ReadyCount is still increased below.
                            for (int freeIndex = 0; freeIndex < AppState.Slots.Length; freeIndex++)
                            {
                                if (AppState.Slots[freeIndex].Key == null)
                                {
                                    AppState.Slots[freeIndex].Key = message.Sender;
                                    AppState.Slots[freeIndex].Category = slotCategory;
                                    AppState.Slots[freeIndex].Value = slotValue;
                                    AppState.Slots[freeIndex].Note = slotNote;
                                    AppState.Slots[freeIndex].Remark = slotRemark;
                                    AppState.Slots[freeIndex].Detail = slotExtra;
                                    AppState.Slots[freeIndex].Owner = slotOwner;
                                    break;
                                }
                            }
                        }

                        // ReadyCount grows whether or not a free slot was found.
                        AppState.ReadyCount += 1;

                        lock (AppState.TakenColors)
                        {
                            // slotValue is added to TakenColors at most once; the clearing step
                            // above has already removed the sender's old value.
                            if (!AppState.TakenColors.Contains(slotValue))
                            {
                                AppState.TakenColors.Add(slotValue);
                            }
                        }

                        if (AppState.IsHost(AppState.PlayerName, message.Target))
                        {
                            lock (AppState.qu)
                            {
                                // Each entry of AppState.qu is split on a space into a name and a
                                // value. With an entry a 3 present and sender b reporting 3, the
                                // values match and the names differ, so the clash path runs. If a
                                // repeats 3, nothing matches, because the name is the same.
                                foreach (string readyEntry in AppState.qu)
                                {
                                    separator = new char[1];
                                    separator[0] = ' ';

                                    string readyValue = readyEntry.Split(separator)[1];
                                    separator = new char[1];
                                    separator[0] = ' ';

                                    string readyName = readyEntry.Split(separator)[0];
                                    if (readyValue == slotValue && readyName != message.Sender)
                                    {
                                        // On a clash the whole list is cleared and the notice is
                                        // shown. A table command naming the target and sender is
                                        // written, and the handler returns before the sender is
                                        // added or the ready count is checked. The slot and
                                        // ReadyCount changes above stay in place.
                                        AppState.qu.Clear();
                                        AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + message.Sender + StringTable2.GetString(1198064545), false);
                                        AppState.Connection.WriteLine(StringTable2.GetString(1198070389) + message.Target + StringTable2.GetString(1198128221) + message.Sender);
                                        AppState.MainWindow.RefreshChannelState(message.Target);
                                        AppState.MainWindow.SaveSelection(message.Target);
                                        return;
                                    }
                                }

                                // Without a clash the sender is recorded as name, table string,
                                // value; entries are never removed one by one here, only cleared
                                // together on a clash.
                                AppState.qu.Add(message.Sender + StringTable2.GetString(1198096043) + slotValue);
                            }

                            // Once the ready count reaches PlayerCount, the host can continue. The
                            // button is shown only outside the lobby channel.
                            if (AppState.ReadyCount >= AppState.PlayerCount)
                            {
                                if (AppState.HostName.ToLower() != AppState.MainChannel.ToLower())
                                {
                                    AppState.MainWindow.LaunchButton.Visible = true;
                                }
                                // IsPaused is set whenever the count is reached, even when
                                // HostName is the lobby channel and the button stays hidden.
                                AppState.MainWindow.IsPaused = true;
                            }
                        }
                        else if (AppState.Slots[1].Key == null)
                        {
                            if (AppState.HostName.ToLower() != AppState.MainChannel.ToLower())
                            {
                                AppState.MainWindow.ReadyButton.Visible = true;
                            }

                            AppState.MainWindow.FirstRun = true;

                            // readyGame uses the same StartsWith order as elsewhere and stays
                            // empty when no key matches.
                            string readyGame = string.Empty;

                            if (AppState.GameId.StartsWith(AppState.PrimaryGame))
                            {
                                readyGame = AppState.PrimaryGame;
                            }
                            else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
                            {
                                readyGame = AppState.SecondaryGame;
                            }
                            else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
                            {
                                readyGame = AppState.TertiaryGame;
                            }

                            if (AppState.IsHost(message.Sender, message.Target))
                            {
                                // For any game except SecondaryGame, the last mode index triggers
                                // the Save and Browse clicks automatically. Otherwise the logging
                                // path runs instead.
                                if (readyGame != AppState.SecondaryGame && AppState.MainWindow.SideCombo.SelectedIndex == AppState.MainWindow.SideCombo.Items.Count - 1)
                                {
                                    if (AppState.MainWindow.GameRoomButton.Visible)
                                    {
                                        // GameRoomButton is clicked only while visible, and
                                        // ReadyButton is clicked after it, so the room action
                                        // happens before the ready action.
                                        AppState.MainWindow.GameRoomButton.PerformClick();
                                    }

                                    AppState.MainWindow.ReadyButton.PerformClick();
                                }
                                else
                                {
                                    AppState.PlaySound(StringTable2.GetString(1198067515));

                                    try
                                    {
                                        // StartFlashing is wrapped so a failure does not reach the
                                        // outer catch and call OnStopClicked.
                                        Logger.StartFlashing(AppState.MainWindow);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
                catch (Exception error)
                {
                    // The exception is reported together with a fixed tag. The action stops only
                    // when the failed command came from the sender IsHost names for this channel.
                    AppState.LogException(error, new string[] { StringTable2.GetString(1198128175) });

                    if (AppState.IsHost(message.Sender, message.Target))
                    {
                        AppState.MainWindow.OnStopClicked(null, null);
                    }
                }
            }
            else
            {
                // This condition mirrors the sender check above with a shorter limit of 15.
                if (line.IndexOf(StringTable2.GetString(1198064113)) != -1 && line.IndexOf(StringTable2.GetString(1198064113)) < 15)
                {
                    // Private text, whose target lacks the prefix, is always posted; channel text
                    // is posted only when the sender host is ServicesHost. Both cases return, even
                    // when the host is ignored.
                    if (!message.Target.StartsWith(StringTable2.GetString(1198064145)) || (message.Target.StartsWith(StringTable2.GetString(1198064145)) && message.SenderHost == Messages.ServicesHost))
                    {
                        if (!AppState.IsIgnored(message.SenderHost))
                        {
                            WindowManager.PostMessage(message.Sender, StringTable2.GetString(1198094883) + message.Sender + StringTable2.GetString(1198071396) + Encoder.FilterText(privateText), false, message.SenderHost);
                        }

                        return;
                    }
                }

                // Text from a sender beginning with the table mark is dropped; other text is
                // echoed to both chat lists and plays the message sound.
                if (!message.Sender.StartsWith(StringTable2.GetString(1198070060)))
                {
                    AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + message.Sender + StringTable2.GetString(1198096043) + privateText, false);
                    AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, StringTable2.GetString(1198073574) + message.Sender + StringTable2.GetString(1198096043) + privateText, false);
                    AppState.PlaySound(StringTable2.GetString(1198067563));
                    return;
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128185))
        {
            // partedChannel is the third word. The first test applies IsHost to the sender and
            // excludes the local user's own departure.
            string partedChannel = parts[2];

            // When the sender IsHost names leaves, the action stops unless InGame is set. Other
            // leavers are removed with RemovePlayer and the view is refreshed.
            if (AppState.IsHost(message.Sender, partedChannel) && message.Sender != AppState.PlayerName)
            {
                if (!AppState.InGame)
                {
                    AppState.MainWindow.OnStopClicked(null, null);
                }
            }
            else if (partedChannel.ToLower() != AppState.MainChannel.ToLower())
            {
                AppState.RemovePlayer(message.Sender);
                if (!AppState.InGame && message.Sender != AppState.PlayerName)
                {
                    if (AppState.IsHost(AppState.PlayerName, partedChannel))
                    {
                        // Only when IsHost holds for the local user is the selection saved as well
                        // as refreshed.
                        AppState.MainWindow.RefreshChannelState(partedChannel);
                        AppState.MainWindow.SaveSelection(partedChannel);
                    }
                    else
                    {
                        AppState.MainWindow.RefreshChannelState(partedChannel);
                    }
                }
            }
            else
            {
                if (AppState.ShowLeaveMessages)
                {
                    AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqt, message.Sender), false);
                }

                // TopIndex is captured before the removal and restored afterwards, keeping the
                // list scrolled where the user left it; each step is in its own try so a failure
                // still reaches EndUpdate.
                int partTop = AppState.MainWindow.UserList.TopIndex;
                AppState.MainWindow.UserList.BeginUpdate();
                try
                {
                    // The first matching form is removed: plain, then each of the three
                    // table-marked forms. A user listed under two forms loses only one.
                    if (AppState.MainWindow.UserList.Items.Contains(message.Sender))
                    {
                        AppState.MainWindow.UserList.Items.Remove(message.Sender);
                    }
                    else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198066524) + message.Sender))
                    {
                        AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198066524) + message.Sender);
                    }
                    else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198067229) + message.Sender))
                    {
                        AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198067229) + message.Sender);
                    }
                    else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198064181) + message.Sender))
                    {
                        AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198064181) + message.Sender);
                    }
                }
                catch { }

                try
                {
                    AppState.MainWindow.UserList.TopIndex = partTop;
                }
                catch { }

                AppState.MainWindow.UserList.EndUpdate();
                AppState.MainWindow.Text = Messages.TitleText + StringTable2.GetString(1198064908) + AppState.MainWindow.UserList.Items.Count.ToString() + StringTable2.GetString(1198070028);

                lock (AppState.MarkListOne)
                {
                    if (AppState.MarkListOne.Contains(message.Sender))
                    {
                        AppState.MarkListOne.Remove(message.Sender);
                    }
                }

                // A leaving user is also removed from MarkListOne, MarkListThree and MarkListTwo,
                // so no stale mark is applied if the name joins again.
                lock (AppState.MarkListThree)
                {
                    if (AppState.MarkListThree.Contains(message.Sender))
                    {
                        AppState.MarkListThree.Remove(message.Sender);
                    }
                }

                lock (AppState.MarkListTwo)
                {
                    if (AppState.MarkListTwo.Contains(message.Sender))
                    {
                        AppState.MarkListTwo.Remove(message.Sender);
                    }
                }
            }

            // Every part, from the lobby or a game channel, ends with the same sound and a Reload.
            AppState.PlaySound(StringTable2.GetString(1198067473));
            AppState.Reload();
        }
        else if (message.Kind == StringTable2.GetString(1198128178))
        {
            string joinChannel = parts[2];

            // The local user's own join is ignored.
            if (message.Sender != AppState.PlayerName)
            {
                if (joinChannel.ToLower() == AppState.MainChannel.ToLower())
                {
                    // The host is recorded only when the prefix contains the table marker, the
                    // same test that set SenderHost.
                    if (parts[0].Contains(StringTable2.GetString(1198066524)))
                    {
                        AppState.RecordHost(message.Sender, message.SenderHost);
                    }

                    int joinTop = AppState.MainWindow.UserList.TopIndex;
                    AppState.MainWindow.UserList.BeginUpdate();

                    // Joiners are added without any mark; a later mode change applies one.
                    AppState.MainWindow.UserList.AddSorted(message.Sender);

                    try
                    {
                        AppState.MainWindow.UserList.TopIndex = joinTop;
                    }
                    catch { }

                    AppState.MainWindow.UserList.EndUpdate();

                    try
                    {
                        // RememberDetails and GetIdentField take SenderIdent; each is wrapped so a
                        // failure leaves the join handled.
                        Helpers.RememberDetails(message.SenderIdent, message.Sender);
                    }
                    catch { }

                    if (AppState.ShowJoinMessages)
                    {
                        string joinLocation = string.Empty;
                        try
                        {
                            joinLocation = Helpers.GetIdentField(message.SenderIdent, 3);
                        }
                        catch { }

                        AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqe, message.Sender) + StringTable2.GetString(1198067915) + joinLocation + StringTable2.GetString(1198067825), false);
                    }

                    AppState.PlaySound(StringTable2.GetString(1198067494));
                    AppState.MainWindow.Text = Messages.TitleText + StringTable2.GetString(1198064908) + AppState.MainWindow.UserList.Items.Count.ToString() + StringTable2.GetString(1198070028);
                }
                else
                {
                    // A joiner in a game channel is added to the roster under the name
                    // GetDisplayName returns.
                    lock (AppState.Participants)
                    {
                        // The joiner gets a fresh entry with RandomText in the four extra fields.
                        AppState.Participants.Add(new RecordTypes.LineRecord(AppState.GetDisplayName(message.Sender), Messages.RandomText, Messages.RandomText, Messages.RandomText, Messages.RandomText));
                    }

                    AppState.MainWindow.AddComputerPlayers();

                    if (AppState.IsHost(AppState.PlayerName, joinChannel))
                    {
                        AppState.MainWindow.SaveSelection(joinChannel);
                        AppState.MainWindow.RefreshChannelState(joinChannel);

                        // Every ExtraPlayers entry is passed to AnnounceComputerPlayer while the
                        // ExtraPlayers lock is held.
                        lock (AppState.ExtraPlayers)
                        {
                            foreach (RecordTypes.LineRecord slot in AppState.ExtraPlayers)
                            {
                                AppState.AnnounceComputerPlayer(slot);
                            }
                        }

                        // With items RandomText, a, b and c and b selected, the loop collects a
                        // and c. When only RandomText and the selected item exist, otherLevels
                        // stays empty and no command is written.
                        string otherLevels = string.Empty;
                        ComboBox.ObjectCollection levelItems = AppState.MainWindow.PlayerColorCombo.Items;
                        for (int levelIndex = 0; levelIndex < levelItems.Count; levelIndex++)
                        {
                            if (levelIndex != AppState.MainWindow.PlayerColorCombo.SelectedIndex && levelItems[levelIndex].ToString() != Messages.RandomText)
                            {
                                // Every level other than the selected one and RandomText is
                                // collected, each with a leading separator. That separator is
                                // stripped before the levels are sent to the new joiner.
                                otherLevels = otherLevels + StringTable2.GetString(1198096043) + StringMapper.ToFallbackCode(levelItems[levelIndex].ToString());
                            }
                        }

                        if (otherLevels.Length > 0)
                        {
                            otherLevels = otherLevels.Substring(1, otherLevels.Length - 1);
                            AppState.Connection.WriteLine(StringTable2.GetString(1198070389) + joinChannel + StringTable2.GetString(1198128135) + message.Sender + StringTable2.GetString(1198096043) + otherLevels);
                        }

                        AppState.PlaySound(StringTable2.GetString(1198067515));
                        AppState.Reload();
                    }
                    else
                    {
                        AppState.PlaySound(StringTable2.GetString(1198067494));
                        AppState.MainWindow.SaveSelection(joinChannel);
                        AppState.MainWindow.RefreshChannelState(joinChannel);
                    }

                    // When the joiner's host equals LocalAddress and IsLocalGame is set, the action
                    // stops.
                    if (message.SenderHost == AppState.LocalAddress && AppState.IsLocalGame)
                    {
                        AppState.PlaySound(StringTable2.GetString(1198096087));
                        AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198128364), false);
                        AppState.MainWindow.OnStopClicked(null, null);
                    }

                    string playerLocation = string.Empty;

                    try
                    {
                        playerLocation = Helpers.GetIdentField(message.SenderIdent, 3);
                    }
                    catch { }

                    // playerHash is the Hash of the first PlayerRecords entry with the sender's
                    // exact name, or empty when none exists.
                    string playerHash = string.Empty;
                    try
                    {
                        lock (AppState.PlayerRecords)
                        {
                            for (int pairIndex = 0; pairIndex < AppState.PlayerRecords.Count; pairIndex++)
                            {
                                if (AppState.PlayerRecords[pairIndex].Name == message.Sender)
                                {
                                    playerHash = AppState.PlayerRecords[pairIndex].Hash;
                                    break;
                                }
                            }
                        }
                    }
                    catch { }

                    AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqe, message.Sender) + StringTable2.GetString(1198067915) + playerLocation + StringTable2.GetString(1198128629) + playerHash + StringTable2.GetString(1198070028), false);
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128591))
        {
            // Roster cleanup is skipped while ChannelName holds the fixed default value.
            if (AppState.ChannelName != StringTable2.GetString(1198071366))
            {
                // The stop applies only while not in game, and only when the quitting user is not
                // the local one. It tests ChannelName, since a quit line names no channel.
                if (AppState.IsHost(message.Sender, AppState.ChannelName) && message.Sender != AppState.PlayerName && !AppState.InGame)
                {
                    AppState.MainWindow.OnStopClicked(null, null);
                }

                lock (AppState.Participants)
                {
                    // Refresh and Reload happen once, for the first Participants entry keyed by
                    // the sender; RemovePlayer then runs regardless of whether one was found.
                    for (int quitIndex = 0; quitIndex < AppState.Participants.Count; quitIndex++)
                    {
                        if (AppState.Participants[quitIndex].Key == message.Sender)
                        {
                            if (AppState.IsHost(AppState.PlayerName, AppState.ChannelName))
                            {
                                AppState.MainWindow.SaveSelection(AppState.ChannelName);
                                AppState.MainWindow.RefreshChannelState(AppState.ChannelName);
                            }
                            else
                            {
                                AppState.MainWindow.RefreshChannelState(AppState.ChannelName);
                            }

                            AppState.Reload();
                            break;
                        }
                    }
                }

                AppState.RemovePlayer(message.Sender);
            }

            // When the third word does not start with the table string, every word from index 2 on
            // is shown between two table strings after the leave text; otherwise no reason is
            // shown.
            string quitReason = !parts[2].StartsWith(StringTable2.GetString(1198071172)) ? (StringTable2.GetString(1198067915) + string.Join(StringTable2.GetString(1198096043), parts, 2, parts.Length - 2) + StringTable2.GetString(1198067825)) : string.Empty;
            if (AppState.ShowLeaveMessages)
            {
                AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqt, message.Sender) + quitReason, false);
            }

            int quitTop = AppState.MainWindow.UserList.TopIndex;
            AppState.MainWindow.UserList.BeginUpdate();
            try
            {
                // Unlike the part branch, each form is tested separately, so every form of the
                // name present in the list is removed.
                if (AppState.MainWindow.UserList.Items.Contains(message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(message.Sender);
                }

                if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198066524) + message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198066524) + message.Sender);
                }

                if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198067229) + message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198067229) + message.Sender);
                }

                if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198064181) + message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198064181) + message.Sender);
                }
            }
            catch { }

            try
            {
                AppState.MainWindow.UserList.TopIndex = quitTop;
            }
            catch { }

            AppState.MainWindow.UserList.EndUpdate();

            AppState.PlaySound(StringTable2.GetString(1198067473));
            AppState.MainWindow.Text = Messages.TitleText + StringTable2.GetString(1198064908) + AppState.MainWindow.UserList.Items.Count.ToString() + StringTable2.GetString(1198070028);

            lock (AppState.MarkListOne)
            {
                if (AppState.MarkListOne.Contains(message.Sender))
                {
                    AppState.MarkListOne.Remove(message.Sender);
                }
            }

            lock (AppState.MarkListThree)
            {
                if (AppState.MarkListThree.Contains(message.Sender))
                {
                    AppState.MarkListThree.Remove(message.Sender);
                }
            }

            lock (AppState.MarkListTwo)
            {
                if (AppState.MarkListTwo.Contains(message.Sender))
                {
                    AppState.MarkListTwo.Remove(message.Sender);
                }
            }
        }
        else if (parts[0] == StringTable2.GetString(1198128576))
        {
            // This test uses the first word, not the kind, and runs only when no earlier kind
            // matched. The whole line is written back with every occurrence of the first table
            // string replaced by the second, including any in later words.
            AppState.Connection.WriteLine(line.Replace(StringTable2.GetString(1198128576), StringTable2.GetString(1198128597)));
        }
        else if (message.Kind == StringTable2.GetString(1198128558))
        {
            // These four kinds differ only in the Messages text shown; each plays the same sound
            // and then stops.
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqf, false);
            AppState.MainWindow.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128544))
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.bpw, false);
            AppState.MainWindow.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128570))
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.bxr, false);
            AppState.MainWindow.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128524))
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqh, false);
            AppState.MainWindow.OnStopClicked(null, null);
        }
        else if (message.Kind == StringTable2.GetString(1198128518))
        {
            string inviteChannel = parts[3];

            // OnStopClicked runs before the dialog is shown, whatever the user answers.
            AppState.MainWindow.OnStopClicked(null, null);

            using (InputDialog dialog = new InputDialog())
            {
                if (dialog.ShowDialog(AppState.MainWindow) == DialogResult.OK)
                {
                    // The channel's GetChannelKey value is appended to RoomPassword only when the dialog
                    // returns OK.
                    AppState.RoomPassword += AppState.GetChannelKey(inviteChannel);
                    // JoinChannel receives a null second argument; the dialog's own input is not
                    // read in this method.
                    AppState.MainWindow.JoinChannel(inviteChannel, null);
                }
            }

            // Focus returns to InputBox whether the dialog was accepted or not.
            AppState.MainWindow.InputBox.Select();
        }
        else if (message.Kind == StringTable2.GetString(1198128536))
        {
            string newNick = parts[2];

            // The new nick is recorded with the old prefix's host before any renaming.
            AppState.RecordHost(newNick, message.SenderHost);

            // The local nick follows a rename of the local user, so later checks against PlayerName
            // match the new name.
            if (message.Sender == AppState.PlayerName)
            {
                AppState.PlayerName = newNick;
            }

            lock (AppState.Participants)
            {
                for (int renameIndex = 0; renameIndex < AppState.Participants.Count; renameIndex++)
                {
                    if (AppState.Participants[renameIndex].Key == message.Sender)
                    {
                        // The replacement record resets the four extra fields to RandomText, so
                        // any values held in the old record are lost.
                        AppState.Participants[renameIndex] = new RecordTypes.LineRecord(AppState.GetDisplayName(newNick), Messages.RandomText, Messages.RandomText, Messages.RandomText, Messages.RandomText);
                        AppState.MainWindow.AddComputerPlayers();
                        break;
                    }
                }
            }

            int renameTop = AppState.MainWindow.UserList.TopIndex;
            AppState.MainWindow.UserList.BeginUpdate();
            try
            {
                // The first form found is replaced by the same form with the new name, so a user's
                // mark survives the rename.
                if (AppState.MainWindow.UserList.Items.Contains(message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(message.Sender);
                    AppState.MainWindow.UserList.AddSorted(newNick);
                }
                else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198066524) + message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198066524) + message.Sender);
                    AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198066524) + newNick);
                }
                else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198067229) + message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198067229) + message.Sender);
                    AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198067229) + newNick);
                }
                else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198064181) + message.Sender))
                {
                    AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198064181) + message.Sender);
                    AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198064181) + newNick);
                }
            }
            catch { }

            try
            {
                AppState.MainWindow.UserList.TopIndex = renameTop;
            }
            catch { }

            AppState.MainWindow.UserList.EndUpdate();

            AppState.Reload();

            // Each mark set that held the old name gets the new one, so marks follow the rename.
            lock (AppState.MarkListOne)
            {
                if (AppState.MarkListOne.Contains(message.Sender))
                {
                    AppState.MarkListOne.Remove(message.Sender);
                    AppState.MarkListOne.Add(newNick);
                }
            }

            lock (AppState.MarkListThree)
            {
                if (AppState.MarkListThree.Contains(message.Sender))
                {
                    AppState.MarkListThree.Remove(message.Sender);
                    AppState.MarkListThree.Add(newNick);
                }
            }

            lock (AppState.MarkListTwo)
            {
                if (AppState.MarkListTwo.Contains(message.Sender))
                {
                    AppState.MarkListTwo.Remove(message.Sender);
                    AppState.MarkListTwo.Add(newNick);
                }
            }

            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.brf, message.Sender, newNick), false);
            // RenameWindow is called last, after all lists hold the new name.
            WindowManager.RenameWindow(message.Sender, newNick);
        }
        else if (message.Kind == StringTable2.GetString(1198128749))
        {
            // kickChannel is the third word and kickedNick the fourth.
            string kickChannel = parts[2];
            string kickedNick = parts[3];

            // For a game channel the kicked user is removed from the roster. For the lobby the
            // visible list and mark sets are cleaned, and only the first matching form is removed
            // from the list.
            if (kickChannel.ToLower() != AppState.MainChannel.ToLower())
            {
                if (AppState.IsHost(AppState.PlayerName, kickChannel))
                {
                    AppState.MainWindow.SaveSelection(kickChannel);
                    AppState.MainWindow.RefreshChannelState(kickChannel);
                }
                else
                {
                    AppState.MainWindow.RefreshChannelState(kickChannel);
                }

                AppState.RemovePlayer(kickedNick);
                AppState.Reload();

                // The action stops when the local user, or the user IsHost names, is kicked.
                if (kickedNick == AppState.PlayerName || AppState.IsHost(kickedNick, kickChannel))
                {
                    AppState.MainWindow.OnStopClicked(null, null);
                }
            }
            else
            {
                try
                {
                    if (AppState.MainWindow.UserList.Items.Contains(kickedNick))
                    {
                        AppState.MainWindow.UserList.Items.Remove(kickedNick);
                    }
                    else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198066524) + kickedNick))
                    {
                        AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198066524) + kickedNick);
                    }
                    else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198067229) + kickedNick))
                    {
                        AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198067229) + kickedNick);
                    }
                    else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198064181) + kickedNick))
                    {
                        AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198064181) + kickedNick);
                    }
                }
                catch { }

                AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqi, message.Sender, kickedNick), false);
                AppState.MainWindow.Text = Messages.TitleText + StringTable2.GetString(1198064908) + AppState.MainWindow.UserList.Items.Count.ToString() + StringTable2.GetString(1198070028);

                lock (AppState.MarkListOne)
                {
                    if (AppState.MarkListOne.Contains(kickedNick))
                    {
                        AppState.MarkListOne.Remove(kickedNick);
                    }
                }

                lock (AppState.MarkListThree)
                {
                    if (AppState.MarkListThree.Contains(kickedNick))
                    {
                        AppState.MarkListThree.Remove(kickedNick);
                    }
                }

                lock (AppState.MarkListTwo)
                {
                    if (AppState.MarkListTwo.Contains(kickedNick))
                    {
                        AppState.MarkListTwo.Remove(kickedNick);
                    }
                }
            }
            // The kick sound plays for both channel kinds.
            AppState.PlaySound(StringTable2.GetString(1198067464));
        }
        else if (message.Kind == StringTable2.GetString(1198128742))
        {
            // modeChange is the fourth word and the affected name is the fifth; only the first
            // mode kind uses modeChannel.
            string modeChange = parts[3];
            string modeChannel = parts[2];

            if (modeChange == StringTable2.GetString(1198128763))
            {
                // modeTarget is the part of the fifth word before the table string. When that part
                // equals the other table string or is empty, as when the string sits at index 0,
                // the whole fifth word is used.
                string modeTarget = parts[4].Contains(StringTable2.GetString(1198064113)) ? parts[4].Substring(0, parts[4].IndexOf(StringTable2.GetString(1198064113))) : parts[4];
                if (modeTarget == StringTable2.GetString(1198071847) || modeTarget == string.Empty)
                {
                    modeTarget = parts[4];
                }

                // This mode is reported only outside the lobby, and copied to the lobby list when
                // it names the local user.
                if (modeChannel.ToLower() != AppState.MainChannel.ToLower())
                {
                    AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqj, message.Sender, modeTarget), false);

                    if (modeTarget == AppState.PlayerName)
                    {
                        AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqj, message.Sender, modeTarget), false);
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128754))
            {
                // The four mark modes move a name between four list forms: plain, first mark,
                // second mark and the combined mark. Adding the first mark turns plain into first
                // and second into combined; removing it reverses both. The second mark works the
                // same way with its own forms. The list changes only when set membership changes,
                // so a repeated mode does nothing.
                lock (AppState.MarkListOne)
                {
                    if (!AppState.MarkListOne.Contains(parts[4]))
                    {
                        AppState.MarkListOne.Add(parts[4]);

                        if (AppState.MainWindow.UserList.Items.Contains(parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(parts[4]);
                            AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198066524) + parts[4]);
                        }
                        else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198067229) + parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198067229) + parts[4]);
                            AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198064181) + parts[4]);
                        }
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128709))
            {
                lock (AppState.MarkListOne)
                {
                    if (AppState.MarkListOne.Contains(parts[4]))
                    {
                        AppState.MarkListOne.Remove(parts[4]);

                        if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198066524) + parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198066524) + parts[4]);
                            AppState.MainWindow.UserList.AddSorted(parts[4]);
                        }
                        else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198064181) + parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198064181) + parts[4]);
                            AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198067229) + parts[4]);
                        }
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128732))
            {
                lock (AppState.MarkListTwo)
                {
                    if (!AppState.MarkListTwo.Contains(parts[4]))
                    {
                        AppState.MarkListTwo.Add(parts[4]);

                        if (AppState.MainWindow.UserList.Items.Contains(parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(parts[4]);
                            AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198067229) + parts[4]);
                        }
                        else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198066524) + parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198066524) + parts[4]);
                            AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198064181) + parts[4]);
                        }
                    }
                }
            }
            else if (modeChange == StringTable2.GetString(1198128727))
            {
                lock (AppState.MarkListTwo)
                {
                    if (AppState.MarkListTwo.Contains(parts[4]))
                    {
                        AppState.MarkListTwo.Remove(parts[4]);

                        if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198064181) + parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198064181) + parts[4]);
                            AppState.MainWindow.UserList.AddSorted(StringTable2.GetString(1198066524) + parts[4]);
                        }
                        else if (AppState.MainWindow.UserList.Items.Contains(StringTable2.GetString(1198067229) + parts[4]))
                        {
                            AppState.MainWindow.UserList.Items.Remove(StringTable2.GetString(1198067229) + parts[4]);
                            AppState.MainWindow.UserList.AddSorted(parts[4]);
                        }
                    }
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128686))
        {
            // Only notices aimed at MainChannel are shown; the text is every word from index 4 on.
            string noticeText = string.Join(StringTable2.GetString(1198096043), parts, 4, parts.Length - 4);
            string noticeTarget = parts[3];

            if (noticeTarget.ToLower() == AppState.MainChannel.ToLower())
            {
                AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + noticeText, false);
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128672))
        {
            string whisperText = string.Join(StringTable2.GetString(1198096043), parts, 4, parts.Length - 4);
            string whisperSender = parts[3];
            // The fourth word is the sender and the text starts at index 4; the table marker in it
            // is replaced with WhisperMarkerReplacement before filtering.
            string whisperLine = StringTable2.GetString(1198073574) + string.Format(Messages.bqk, whisperSender) + StringTable2.GetString(1198096043) + Encoder.FilterText(whisperText.Replace(StringTable2.GetString(1198069137), Messages.WhisperMarkerReplacement));

            // The same line goes to the sender's window, flagged true with a table host, and to
            // the lobby list.
            WindowManager.PostMessage(whisperSender, whisperLine, true, StringTable2.GetString(1198071423));
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, whisperLine, false);
        }
        else if (message.Kind == StringTable2.GetString(1198128698))
        {
            // RefreshPending is set only after the end-of-list reply has rebuilt RoomList. The
            // first listing line after that clears AppState.RoomListings, so each refresh starts from an
            // empty list and the previous result stays on screen until the new one arrives.
            if (ChatMessageHandler.RefreshPending)
            {
                lock (AppState.RoomListings)
                {
                    AppState.RoomListings.Clear();
                }
            }

            // This is cleared on every listing line, not only the first. Only the first line of a
            // batch clears RoomListings; later lines append to it.
            ChatMessageHandler.RefreshPending = false;

            // A line of fewer than four words holds no listing and is dropped after RefreshPending
            // has already been cleared.
            if (parts.Length < 4)
            {
                return;
            }

            string listLine = string.Empty;

            listLine = string.Join(StringTable2.GetString(1198096043), parts, 3, parts.Length - 3);
            String[] listWords = listLine.Split(new[] { ' ' });
            if (listWords.Length < 2)
                return;
            // topicOffset skips the first two space-separated words and the two separators after
            // them. For ab 12 xyz the two words have four characters, so the topic starts at index
            // 6 and is xyz. With nothing after them the line is dropped.
            int topicOffset = (listWords[0] + listWords[1]).Length + 2;
            if (topicOffset >= listLine.Length)
                return;
            string topic = listLine.Substring(topicOffset, listLine.Length - topicOffset);

            string listChannel = parts[3];
            string listCount = parts[4];

            int closeIndex = topic.IndexOf(StringTable2.GetString(1198070028));
            // A topic that starts with the table string and contains the closing one loses
            // everything up to two characters past the closing index. listLine is then rebuilt
            // from the table format with the channel, count and trimmed topic; otherwise it keeps
            // its original text.
            if (topic.StartsWith(StringTable2.GetString(1198070020)) && closeIndex != -1)
            {
                try
                {
                    topic = topic.Substring(closeIndex + 2, topic.Length - (closeIndex + 2));
                    listLine = string.Format(StringTable2.GetString(1198128652), listChannel, listCount, topic);
                }
                catch { }
            }

            // Listings need at least eleven ';'-separated fields; with fewer the entry is skipped.
            if (topic.Split(';').Length < 11)
            {
                return;
            }

            // A game channel both contains the table string and starts with the table prefix; its
            // first topic field must also equal AppState.mp.
            bool isGameChannel = listChannel.IndexOf(StringTable2.GetString(1198064223)) != -1 && listChannel.StartsWith(StringTable2.GetString(1198064145));

            string topicGame = topic.Split(';')[0];
            if (isGameChannel && topicGame == AppState.mp)
            {
                string topicMode = topic.Split(';')[1];

                // When AppState.GameForced is set, only listings whose mode equals AppState.GameId are
                // kept. When it is clear, each of the three mode keys is kept only while its own
                // flag is set: PrimaryGame with HasGameOne, TertiaryGame with HasGameThree,
                // SecondaryGame with HasGameTwo.
                if ((AppState.GameForced && topicMode == AppState.GameId) || (!AppState.GameForced && topicMode == AppState.PrimaryGame && AppState.HasGameOne)
                    || (!AppState.GameForced && topicMode == AppState.TertiaryGame && AppState.HasGameThree) || (!AppState.GameForced && topicMode == AppState.SecondaryGame && AppState.HasGameTwo))
                {
                    lock (AppState.RoomListings)
                    {
                        AppState.RoomListings.Add(listLine);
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
                // TopIndex is read first, so a scroll position is kept even when nothing is
                // selected: SelectedIndex -1 makes Items[-1] throw into the catch with
                // selectedExecutable still null.
                entryTop = AppState.MainWindow.RoomList.TopIndex;
                RecordTypes.ConfigEntry selectedEntry = new RecordTypes.ConfigEntry(AppState.MainWindow.RoomList.Items[AppState.MainWindow.RoomList.SelectedIndex].ToString());
                selectedExecutable = selectedEntry.Executable;
            }
            catch { }

            AppState.MainWindow.RoomList.BeginUpdate();
            AppState.MainWindow.RoomList.Items.Clear();

            lock (AppState.RoomListings)
            {
                foreach (String openEntry in AppState.RoomListings)
                {
                    RecordTypes.ConfigEntry openInfo = new RecordTypes.ConfigEntry(openEntry);
                    // Entries without bit 4 in Count are added first, then a second pass over the
                    // same RoomListings adds those with bit 4. The list therefore shows one group before the
                    // other while keeping the arrival order inside each group. Count 5 has bit 4
                    // and goes in the second pass; count 3 goes in the first.
                    if ((openInfo.Count & 4) == 0)
                    {
                        AppState.MainWindow.RoomList.Items.Add(openEntry);
                    }
                }
            }

            lock (AppState.RoomListings)
            {
                foreach (String lockedEntry in AppState.RoomListings)
                {
                    RecordTypes.ConfigEntry lockedInfo = new RecordTypes.ConfigEntry(lockedEntry);
                    if ((lockedInfo.Count & 4) != 0)
                    {
                        AppState.MainWindow.RoomList.Items.Add(lockedEntry);
                    }
                }
            }

            try
            {
                if (selectedExecutable != null)
                {
                    // The previous selection is found again by matching Executable, and the first
                    // match wins; a throw here skips the TopIndex restore but not EndUpdate.
                    for (int entryIndex = 0; entryIndex < AppState.MainWindow.RoomList.Items.Count; entryIndex++)
                    {
                        RecordTypes.ConfigEntry candidate = new RecordTypes.ConfigEntry(AppState.MainWindow.RoomList.Items[entryIndex].ToString());
                        if (selectedExecutable == candidate.Executable)
                        {
                            AppState.MainWindow.RoomList.SelectedIndex = entryIndex;
                            break;
                        }
                    }
                }
                if (entryTop != -1)
                {
                    AppState.MainWindow.RoomList.TopIndex = entryTop;
                }
            }
            catch { }
            AppState.MainWindow.RoomList.EndUpdate();

            ChatMessageHandler.RefreshPending = true;

            try
            {
                // Abort is wrapped so a null or finished thread, or a runtime that does not
                // support Abort, does not stop the restart below.
                AppState.Connection.keepAliveThread.Abort();
            }
            catch { }

            try
            {
                // The start is attempted once more if the first attempt throws. When both attempts
                // fail, keepAliveThread may hold a thread that never started.
                AppState.Connection.keepAliveThread = new Thread(new ThreadStart(AppState.Connection.SendKeepAlive));
                AppState.Connection.keepAliveThread.IsBackground = true;
                AppState.Connection.keepAliveThread.Start();
            }
            catch
            {
                try
                {
                    AppState.Connection.keepAliveThread = new Thread(new ThreadStart(AppState.Connection.SendKeepAlive));
                    AppState.Connection.keepAliveThread.IsBackground = true;
                    AppState.Connection.keepAliveThread.Start();
                }
                catch { }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128656))
        {
            string whoisNick = parts[3];

            // Replies about the local user are not shown.
            if (whoisNick == AppState.PlayerName)
            {
                return;
            }

            // whoisHost is the fifth word with every table marker removed.
            string whoisHost = parts[4].Replace(StringTable2.GetString(1198066508), string.Empty);
            string whoisAddress;
            // A sixth word of three characters or fewer is shown whole. A longer one is split on
            // dots; all pieces but the last are joined with a table string, and a table suffix
            // takes the last piece's place. For a.b.c.d the pieces a, b and c are joined and the
            // suffix follows.
            if (parts[5].Length <= 3)
            {
                whoisAddress = parts[5];
            }
            else
            {
                whoisAddress = string.Join(StringTable2.GetString(1198069939), parts[5].Split(new Char[] { '.' }), 0, parts[5].Split(new Char[] { '.' }).Length - 1) + StringTable2.GetString(1198128874);
            }

            // whoisInfo is every word from index 7 on, with every occurrence of the table mark
            // removed.
            string whoisInfo = string.Join(StringTable2.GetString(1198096043), parts, 7, parts.Length - 7).Replace(StringTable2.GetString(1198070060), string.Empty);
            string whoisHash = Messages.bqx;
            string whoisTime = Messages.bqx;

            try
            {
                // The third word of whoisInfo is read as minutes added to the current UTC time:
                // 120 gives UtcNow plus two hours. A missing or non-numeric value keeps
                // Messages.bqx.
                int offsetMinutes = Convert.ToInt32(whoisInfo.Split(' ')[2]);
                DateTime utcNow = DateTime.UtcNow;
                utcNow = utcNow.AddMinutes(offsetMinutes);

                whoisTime = utcNow.ToString(StringTable2.GetString(1198128893) + AppState.TimeFormat);
            }
            catch { }

            lock (AppState.PlayerRecords)
            {
                // The first record with an exactly matching name supplies the hash; without one
                // Messages.bqx stays.
                foreach (RecordTypes.PairRecord pair in AppState.PlayerRecords)
                {
                    if (pair.Name == whoisNick)
                    {
                        whoisHash = pair.Hash;
                        break;
                    }
                }
            }

            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + whoisNick + StringTable2.GetString(1198128847) + whoisAddress + StringTable2.GetString(1198128861) + Messages.bqa + StringTable2.GetString(1198096043) + whoisInfo + StringTable2.GetString(1198128855) + whoisHost, false);
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + whoisNick + StringTable2.GetString(1198128861) + whoisHash + StringTable2.GetString(1198128861) + whoisTime, false);

            try
            {
                // A third line is shown only when GetIdentField on the host succeeds.
                AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + whoisNick + StringTable2.GetString(1198128861) + Messages.bxa + StringTable2.GetString(1198096043) + Helpers.GetIdentField(whoisHost, 0), false);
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

            lock (AppState.MarkListThree)
            {
                // The fourth word is added to MarkListThree at most once.
                if (!AppState.MarkListThree.Contains(identifiedNick))
                {
                    AppState.MarkListThree.Add(identifiedNick);
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128781))
        {
            string idleNick = parts[3];
            if (idleNick == AppState.PlayerName)
            {
                return;
            }

            // A non-numeric or out-of-range fifth word becomes 0, and then only the seconds part
            // is shown.
            int idleSeconds;
            if (!int.TryParse(parts[4], out idleSeconds))
            {
                idleSeconds = 0;
            }

            // Each nonzero unit is appended with its table suffix, and seconds always are. 93784
            // seconds is 1 day, 2 hours, 3 minutes and 4 seconds, so all four parts appear; 90
            // seconds shows only 1 minute and 30 seconds.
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
                // The sixth word is seconds since the Unix epoch. ToLocalTime treats this
                // unspecified-kind value as UTC, so a count of 86400 lands exactly one day after
                // the epoch in UTC before conversion to local time.
                DateTime signon = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                signon = signon.AddSeconds(signonSeconds);
                signon = signon.ToLocalTime();
                signonText = signon.ToString(StringTable2.GetString(1198128893) + AppState.TimeFormat);
            }
            else
            {
                signonText = Messages.bqx;
            }

            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + idleNick + StringTable2.GetString(1198128861) + string.Format(Messages.brb, idleText) + StringTable2.GetString(1198128861) + string.Format(Messages.brc, signonText), false);
        }
        else if (message.Kind == StringTable2.GetString(1198128974))
        {
            try
            {
                // The thread running AppState.RefreshListLater is replaced on every such reply in the same way
                // as the keep-alive thread. The user entries below are processed even when neither
                // start succeeds.
                AppState.ListRefreshThread.Abort();
            }
            catch { }

            try
            {
                AppState.ListRefreshThread = new Thread(new ThreadStart(AppState.RefreshListLater));
                AppState.ListRefreshThread.IsBackground = true;
                AppState.ListRefreshThread.Start();
            }
            catch
            {
                try
                {
                    AppState.ListRefreshThread = new Thread(new ThreadStart(AppState.RefreshListLater));
                    AppState.ListRefreshThread.IsBackground = true;
                    AppState.ListRefreshThread.Start();
                }
                catch { }
            }

            // The refresh thread is replaced even for a line too short to hold any user entry.
            if (parts.Length < 4)
            {
                return;
            }

            // Entries start at index 3, and only those with an '@' are used. The name is the text
            // before the first '=' and the address is the piece after the first '@'. So a=b@c
            // gives name a and address c, while a@c, lacking '=', gives the whole a@c as the name.
            for (int userIndex = 3; userIndex < parts.Length; userIndex++)
            {
                separator = new char[1];
                separator[0] = '@';
                if (parts[userIndex].Split(separator).Length > 1)
                {
                    separator = new char[1];
                    separator[0] = '=';
                    string userName = parts[userIndex].Split(separator)[0];
                    separator = new char[1];
                    separator[0] = '@';
                    string userAddress = parts[userIndex].Split(separator)[1];

                    // When the name holds the marker string, the marker is stripped and the bare
                    // name is recorded in MarkListThree. RecordHost then receives the stripped
                    // name, so both lookups use the same key.
                    if (userName.Contains(StringTable2.GetString(1198071847)))
                    {
                        userName = userName.Replace(StringTable2.GetString(1198071847), string.Empty);
                        lock (AppState.MarkListThree)
                        {
                            if (!AppState.MarkListThree.Contains(userName))
                            {
                                AppState.MarkListThree.Add(userName);
                            }
                        }
                    }

                    AppState.RecordHost(userName, userAddress);
                }
            }
        }
        else if (message.Kind == StringTable2.GetString(1198128960))
        {
            string awayNick = parts[3];

            // The notice goes to the nick's own window, flagged true with a table host, and a
            // sound plays.
            WindowManager.PostMessage(awayNick, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + string.Format(Messages.brd, awayNick), true, StringTable2.GetString(1198071423));
            AppState.PlaySound(StringTable2.GetString(1198096087));
        }
        else if (parts[0] == StringTable2.GetString(1198128986))
        {
            // A match on either word shows the line in a top-most box and sets SkipExitPrompt
            // before the application exits. Anything else is only logged.
            if (parts[1].ToLower() == StringTable2.GetString(1198128942) || (parts.Length > 4 && parts[4].ToLower() == StringTable2.GetString(1198128957)))
            {
                // Game processes are ended first. A new TopMost owner form keeps the message box
                // above other windows, and the form is disposed once the box closes.
                AppState.KillGameProcesses();

                using (Form owner = new Form())
                {
                    owner.TopMost = true;
                    MessageBox.Show(owner, line, Messages.ErrorTitle);
                }

                // SkipExitPrompt is set before Application.Exit so the exit handling sees it.
                AppState.SkipExitPrompt = true;

                Application.Exit();
            }
            else
            {
                // The line is kept in the lobby list in full, after any decoding.
                AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + line, false);
            }
        }
        else if (message.Kind == StringTable2.GetString(1198065610))
        {
            // This is the last kind tested; a line matching no branch leaves no effect beyond
            // LastReceivedLine.
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.bxc, false);
        }
    }

    /// <summary>
    /// A mutable holder for one string; sharing the same instance lets RequestJob read the path
    /// filled in while searching the map list.
    /// </summary>
    private sealed class NameResult
    {
        public string Value;
    }

    private sealed partial class RequestJob
    {
        /// <summary>
        /// Filled with the matched map path before the job's thread starts.
        /// </summary>
        public NameResult MapPath;
        /// <summary>
        /// Carries a single entry, the game key, added before Run is started.
        /// </summary>
        public NameValueCollection Headers;
    }

    internal sealed partial class FetchJob
    {
        /// <summary>
        /// The fifth word of the fetch command, compared against field 6 of each map entry and
        /// against RequestedMaps.
        /// </summary>
        public string Name;
    }

    /// <summary>
    /// Fields are assigned by position in the constructor.
    /// </summary>
    private struct ParsedMessage
    {
        /// <summary>
        /// Sender comes from the line's first characters when the table string sits before index
        /// 20, otherwise from the whole first word.
        /// </summary>
        public string Sender;
        public string Kind;
        /// <summary>
        /// SenderHost is empty unless the prefix contains the table marker; several branches
        /// compare it to fixed hosts and pass it to IsIgnored.
        /// </summary>
        public string SenderHost;
        /// <summary>
        /// Channel is the fifth word and is read only by the name-listing branch.
        /// </summary>
        public string Channel;
        public string Target;
        /// <summary>
        /// SenderIdent comes from the '~' or '!' split of the prefix; join handling passes it to
        /// RememberDetails and GetIdentField.
        /// </summary>
        public string SenderIdent;

        public ParsedMessage(string sender, string kind, string senderHost, string channel, string target, string senderIdent)
        {
            Sender = sender;
            Kind = kind;
            SenderHost = senderHost;
            Channel = channel;
            Target = target;
            SenderIdent = senderIdent;
        }
    }
}
