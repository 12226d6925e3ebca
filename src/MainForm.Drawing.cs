/*
 * Owner-draw and event handlers for the main form: they draw and measure combo and list items,
 * colour text boxes to match their combo entries, lay out the form on resize, and carry out the
 * ready, launch, join and detail actions. The drawing handlers share one pattern: they skip
 * invalid indexes, take colours from the form's colour fields or from per-variant RGB tables
 * chosen by the AppState.GameId prefix, and dispose each brush after use. The chat-line measure
 * and draw handlers scan the same 27 codes and strip the first one found. OnReadyClick and
 * OnLaunchClick share the session check and the same rules for choosing AppState.SideIndex and
 * AppState.ColorIndex, and most refusals are reported by a sound plus a line appended to a chat
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// DrawItem handler for the colour combos. Each entry's text is compared with the eight
    /// Messages colour names to choose a background fill, and the name is then drawn in black over
    /// it. Example: when GameId starts with TertiaryGame, the bty entry is filled with RGB (240,
    /// 64, 200).
    /// </summary>
    public void DrawColorComboItem(object sender, DrawItemEventArgs e)
    {
        // The cast assumes the handler is attached only to ComboBox controls.
        ComboBox combo = (ComboBox)sender;
        // e.Index is -1 when there is no item to paint. The count and null checks keep
        // Items[e.Index] from throwing or yielding nothing to draw.
        if (e.Index == -1 || e.Index >= combo.Items.Count || combo.Items[e.Index] == null)
            return;
        // Only the item's ToString text is used, so an item can be a plain string or any object
        // whose text is one of the Messages names.
        string text = combo.Items[e.Index].ToString();
        // The colours default to the form's fields. A matching AppState.GameId prefix replaces
        // some of them: the SecondaryGame branch sets only colours 1 to 6, and the TertiaryGame
        // branch sets all eight.
        Color color1 = BaseColor, color2 = AlertColor, color3 = InfoColor, color4 = SuccessColor, color5 = TierColorOrange, color6 = HighlightColor, color7 = MutedColor, color8 = FallbackColor;
        // The SecondaryGame prefix is tested first, so a GameId that matched both prefixes would
        // get the SecondaryGame table.
        if (AppState.GameId.StartsWith(AppState.SecondaryGame))
        {
            color1 = Color.FromArgb(248, 252, 80);
            color2 = Color.FromArgb(240, 0, 0);
            color3 = Color.FromArgb(0, 122, 122);
            color4 = Color.FromArgb(208, 120, 16);
            color5 = Color.FromArgb(80, 252, 80);
            color6 = Color.FromArgb(160, 164, 184);
        }
        else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
        {
            color1 = Color.FromArgb(240, 192, 80);
            color2 = Color.FromArgb(240, 16, 88);
            color3 = Color.FromArgb(24, 88, 168);
            color4 = Color.FromArgb(56, 140, 0);
            color5 = Color.FromArgb(208, 84, 16);
            color6 = Color.FromArgb(8, 208, 240);
            color7 = Color.FromArgb(136, 16, 240);
            color8 = Color.FromArgb(240, 64, 200);
        }
        // Single-character text and the Messages.RandomText entry are drawn plainly, using
        // ValueBox02's text colour.
        if (text.Length > 1 && text != Messages.RandomText)
        {
            SolidBrush backBrush = null;
            // Every branch assigns a brush. The final else keeps an unmatched name on the combo's
            // own background, but it is still drawn in black.
            if (text == Messages.btr)
                backBrush = new SolidBrush(color1);
            else if (text == Messages.bts)
                backBrush = new SolidBrush(color2);
            else if (text == Messages.btt)
                backBrush = new SolidBrush(color3);
            else if (text == Messages.btu)
                backBrush = new SolidBrush(color4);
            else if (text == Messages.btv)
                backBrush = new SolidBrush(color5);
            else if (text == Messages.btw)
                backBrush = new SolidBrush(color6);
            else if (text == Messages.btx)
                backBrush = new SolidBrush(color7);
            else if (text == Messages.bty)
                backBrush = new SolidBrush(color8);
            else
                backBrush = new SolidBrush(combo.BackColor);
            if (backBrush != null)
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
                backBrush.Dispose();
            }
            // The text is drawn after the fill because FillRectangle covers the whole item bounds
            // and would paint over it.
            SolidBrush textBrush = new SolidBrush(Color.Black);
            e.Graphics.DrawString(text, e.Font, textBrush, e.Bounds);
            textBrush.Dispose();
        }
        else
        {
            // Plain entries get the combo's background and ValueBox02's ForeColor, which matches
            // what ApplyTextColors gives a text box showing the same value.
            SolidBrush plainBackBrush = new SolidBrush(combo.BackColor);
            e.Graphics.FillRectangle(plainBackBrush, e.Bounds);
            plainBackBrush.Dispose();
            SolidBrush plainTextBrush = new SolidBrush(ValueBox02.ForeColor);
            e.Graphics.DrawString(text, e.Font, plainTextBrush, e.Bounds);
            plainTextBrush.Dispose();
        }
    }
    /// <summary>
    /// DrawItem handler for selector combos. The text comes from the item's ToString, except in
    /// MapCombo, where the item string is rebuilt into a summary first. e.State is not read, so an
    /// item is painted with the combo's own BackColor and ForeColor in every state.
    /// </summary>
    public void DrawSelectorItem(object sender, DrawItemEventArgs e)
    {
        ComboBox combo = (ComboBox)sender;
        if (e.Index == -1 || e.Index >= combo.Items.Count || combo.Items[e.Index] == null)
            return;
        string text = combo.Items[e.Index].ToString();
        if (combo == MapCombo)
        {
            // ListingItem parses the raw item text. Its Category, Comment, Author and Created
            // values are then joined with separator strings from StringTable2.
            ListingItem item = new ListingItem(text);
            // For MapCombo, the raw item string is parsed as a ListingItem and shown as a
            // summary. Only the first word of Category is used.
            text = StringTable2.GetString(1198070020) + item.Category.Split(' ')[0] + StringTable2.GetString(1198124120) + item.Comment + StringTable2.GetString(1198071426) + item.Author + StringTable2.GetString(1198096043) + item.Created;
        }
        // Filling e.Bounds first clears whatever was drawn there before, because DrawString does
        // not paint a background.
        SolidBrush backBrush = new SolidBrush(combo.BackColor);
        e.Graphics.FillRectangle(backBrush, e.Bounds);
        backBrush.Dispose();
        SolidBrush textBrush = new SolidBrush(combo.ForeColor);
        e.Graphics.DrawString(text, e.Font, textBrush, e.Bounds);
        textBrush.Dispose();
    }
    /// <summary>
    /// Event handler for text boxes that mirror a colour combo. A colour name sets BackColor from
    /// the eight-colour table and ForeColor to black. Single-character, random or empty text copies
    /// both colours from ValueBox02 instead.
    /// </summary>
    public void ApplyTextColors(object sender, EventArgs e)
    {
        TextBox box = (TextBox)sender;
        string text = box.Text;
        // Must keep the same rules and colour tables as DrawColorComboItem, so a text box looks
        // the same as its combo entry.
        if (text.Length > 1 && text != Messages.RandomText)
        {
            Color color1 = BaseColor, color2 = AlertColor, color3 = InfoColor, color4 = SuccessColor, color5 = TierColorOrange, color6 = HighlightColor, color7 = MutedColor, color8 = FallbackColor;
            if (AppState.GameId.StartsWith(AppState.SecondaryGame))
            {
                color1 = Color.FromArgb(248, 252, 80);
                color2 = Color.FromArgb(240, 0, 0);
                color3 = Color.FromArgb(0, 122, 122);
                color4 = Color.FromArgb(208, 120, 16);
                color5 = Color.FromArgb(80, 252, 80);
                color6 = Color.FromArgb(160, 164, 184);
            }
            else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
            {
                color1 = Color.FromArgb(240, 192, 80);
                color2 = Color.FromArgb(240, 16, 88);
                color3 = Color.FromArgb(24, 88, 168);
                color4 = Color.FromArgb(56, 140, 0);
                color5 = Color.FromArgb(208, 84, 16);
                color6 = Color.FromArgb(8, 208, 240);
                color7 = Color.FromArgb(136, 16, 240);
                color8 = Color.FromArgb(240, 64, 200);
            }
            // Text longer than one character that matches none of the eight names keeps whatever
            // BackColor the box already had, but its ForeColor still becomes black.
            if (text == Messages.btr)
                box.BackColor = color1;
            else if (text == Messages.bts)
                box.BackColor = color2;
            else if (text == Messages.btt)
                box.BackColor = color3;
            else if (text == Messages.btu)
                box.BackColor = color4;
            else if (text == Messages.btv)
                box.BackColor = color5;
            else if (text == Messages.btw)
                box.BackColor = color6;
            else if (text == Messages.btx)
                box.BackColor = color7;
            else if (text == Messages.bty)
                box.BackColor = color8;
            box.ForeColor = Color.Black;
            return;
        }
        // Empty text has Length 0 and ends up here too, so it takes ValueBox02's colours.
        box.ForeColor = ValueBox02.ForeColor;
        box.BackColor = ValueBox02.BackColor;
    }
    /// <summary>
    /// MeasureItem handler for the chat lists. It strips the first colour code found in the item
    /// text, then measures what is left, wrapped to the list's width minus a vertical scroll bar,
    /// and stores the result as the item's height and width.
    /// </summary>
    public void MeasureListItem(object sender, MeasureItemEventArgs e)
    {
        ListBox list = (ListBox)sender;
        if (e.Index == -1 || e.Index >= list.Items.Count || list.Items[e.Index] == null)
            return;
        // A zero-width list would give MeasureString a layout width of zero minus the scroll bar
        // width. Returning here leaves e.ItemHeight and e.ItemWidth unchanged.
        if (list.Width == 0)
            return;
        string text = list.Items[e.Index].ToString();
        // The 27 codes are in the same order as the keys of ChoiceMap.ColorCodeIndex built in
        // DrawChatLine, and as the codes array there. All three lists must change together.
        string[] codes = new string[27] {StringTable2.GetString(1198066368), StringTable2.GetString(1198066395), StringTable2.GetString(1198066386), StringTable2.GetString(1198066341), StringTable2.GetString(1198066364), StringTable2.GetString(1198066359), StringTable2.GetString(1198066318), StringTable2.GetString(1198066305), StringTable2.GetString(1198066328), StringTable2.GetString(1198066323), StringTable2.GetString(1198066538), StringTable2.GetString(1198066557), StringTable2.GetString(1198071713), StringTable2.GetString(1198071736), StringTable2.GetString(1198071731), StringTable2.GetString(1198071690), StringTable2.GetString(1198069862), StringTable2.GetString(1198071444), StringTable2.GetString(1198094539), StringTable2.GetString(1198094531), StringTable2.GetString(1198094555), StringTable2.GetString(1198094547), StringTable2.GetString(1198094507), StringTable2.GetString(1198094499), StringTable2.GetString(1198094523), StringTable2.GetString(1198094515), StringTable2.GetString(1198071660)};
        // Codes are tried in array order and the loop stops at the first one the text contains, so
        // at most one code is removed from each line.
        foreach (string code in codes)
        {
            if (text.Contains(StringTable2.GetString(1198124363) + code))
            {
                text = text.Replace(StringTable2.GetString(1198066548) + code, string.Empty);
                break;
            }
        }
        {
            // MeasureString wraps at the given width and returns the height of all wrapped lines,
            // so a long message gets a taller item.
            SizeF size = e.Graphics.MeasureString(text, list.Font, list.Width - SystemInformation.VerticalScrollBarWidth);
            // Convert.ToInt32 rounds half to even: a measured height of 15.5 becomes 16, and 14.5
            // becomes 14.
            e.ItemHeight = Convert.ToInt32(size.Height);
            e.ItemWidth = Convert.ToInt32(size.Width);
        }
    }
    /// <summary>
    /// MeasureItem handler that gives every valid item the height of one line in the list's font,
    /// whatever its text.
    /// </summary>
    public void MeasureItemHeight(object sender, MeasureItemEventArgs e)
    {
        ListBox list = (ListBox)sender;
        if (e.Index == -1 || e.Index >= list.Items.Count || list.Items[e.Index] == null)
            return;
        e.ItemHeight = list.Font.Height;
    }
    /// <summary>
    /// DrawItem handler for chat lines. It strips the first colour code from the text and, when
    /// colouring is enabled, chooses a text colour from that code's index. Only the text is drawn;
    /// no background fill is made here.
    /// </summary>
    public void DrawChatLine(object sender, DrawItemEventArgs e)
    {
        ListBox list = (ListBox)sender;
        if (e.Index == -1 || e.Index >= list.Items.Count || list.Items[e.Index] == null)
            return;
        // Drawing continues only when e.State includes both Grayed and ComboBoxEdit. In any other
        // state the method returns with nothing painted.
        if ((e.State & DrawItemState.Grayed) != DrawItemState.Grayed || (e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
            return;
        string text = list.Items[e.Index].ToString();
        // Starts as the list's ForeColor and changes only when a matched code is found with
        // colouring enabled.
        Color textColor = list.ForeColor;
        // Same 27 codes, in the same order, as in MeasureListItem. A code's position here equals
        // its value in ChoiceMap.ColorCodeIndex.
        string[] codes = new string[27] {StringTable2.GetString(1198066368), StringTable2.GetString(1198066395), StringTable2.GetString(1198066386), StringTable2.GetString(1198066341), StringTable2.GetString(1198066364), StringTable2.GetString(1198066359), StringTable2.GetString(1198066318), StringTable2.GetString(1198066305), StringTable2.GetString(1198066328), StringTable2.GetString(1198066323), StringTable2.GetString(1198066538), StringTable2.GetString(1198066557), StringTable2.GetString(1198071713), StringTable2.GetString(1198071736), StringTable2.GetString(1198071731), StringTable2.GetString(1198071690), StringTable2.GetString(1198069862), StringTable2.GetString(1198071444), StringTable2.GetString(1198094539), StringTable2.GetString(1198094531), StringTable2.GetString(1198094555), StringTable2.GetString(1198094547), StringTable2.GetString(1198094507), StringTable2.GetString(1198094499), StringTable2.GetString(1198094523), StringTable2.GetString(1198094515), StringTable2.GetString(1198071660)};
        foreach (string code in codes)
        {
            if (text.Contains(StringTable2.GetString(1198124363) + code))
            {
                text = text.Replace(StringTable2.GetString(1198066548) + code, string.Empty);
                // The text colour is only changed when AppState.ColoringEnabled is set. Otherwise the code is
                // still stripped, but the list's ForeColor is kept.
                if (AppState.ColoringEnabled)
                {
                    // The code-to-index map is built lazily on first use and then shared through
                    // ChoiceMap.ColorCodeIndex. Its keys and order must match the codes array above.
                    if (ChoiceMap.ColorCodeIndex == null)
                    {
                        // Each code maps to its position in the codes array, so the first code
                        // maps to 0 and the last to 26.
                        ChoiceMap.ColorCodeIndex = new Dictionary<string, int>(27)
                        {
                            { StringTable2.GetString(1198066368), 0 },
                            { StringTable2.GetString(1198066395), 1 },
                            { StringTable2.GetString(1198066386), 2 },
                            { StringTable2.GetString(1198066341), 3 },
                            { StringTable2.GetString(1198066364), 4 },
                            { StringTable2.GetString(1198066359), 5 },
                            { StringTable2.GetString(1198066318), 6 },
                            { StringTable2.GetString(1198066305), 7 },
                            { StringTable2.GetString(1198066328), 8 },
                            { StringTable2.GetString(1198066323), 9 },
                            { StringTable2.GetString(1198066538), 10 },
                            { StringTable2.GetString(1198066557), 11 },
                            { StringTable2.GetString(1198071713), 12 },
                            { StringTable2.GetString(1198071736), 13 },
                            { StringTable2.GetString(1198071731), 14 },
                            { StringTable2.GetString(1198071690), 15 },
                            { StringTable2.GetString(1198069862), 16 },
                            { StringTable2.GetString(1198071444), 17 },
                            { StringTable2.GetString(1198094539), 18 },
                            { StringTable2.GetString(1198094531), 19 },
                            { StringTable2.GetString(1198094555), 20 },
                            { StringTable2.GetString(1198094547), 21 },
                            { StringTable2.GetString(1198094507), 22 },
                            { StringTable2.GetString(1198094499), 23 },
                            { StringTable2.GetString(1198094523), 24 },
                            { StringTable2.GetString(1198094515), 25 },
                            { StringTable2.GetString(1198071660), 26 }
                        };
                    }
                    int index;
                    if (ChoiceMap.ColorCodeIndex.TryGetValue(code, out index))
                    {
                        // Indices 17 to 26 repeat the colours of 0 to 9 in the same order, and
                        // index 16 alone uses DisabledColor. For example, index 21 gives
                        // InfoColor, as index 4 does.
                        switch (index)
                        {
                            case 0:
                                textColor = Color.White;
                                break;
                            case 1:
                                textColor = Color.Black;
                                break;
                            case 2:
                                textColor = Color.DarkBlue;
                                break;
                            case 3:
                                textColor = Color.DarkGreen;
                                break;
                            case 4:
                                textColor = InfoColor;
                                break;
                            case 5:
                                textColor = FallbackColor;
                                break;
                            case 6:
                                textColor = Color.Purple;
                                break;
                            case 7:
                                textColor = TierColorOrange;
                                break;
                            case 8:
                                textColor = BaseColor;
                                break;
                            case 9:
                                textColor = SuccessColor;
                                break;
                            case 10:
                                textColor = MutedColor;
                                break;
                            case 11:
                                textColor = Color.Cyan;
                                break;
                            case 12:
                                textColor = AlertColor;
                                break;
                            case 13:
                                textColor = Color.Magenta;
                                break;
                            case 14:
                                textColor = HighlightColor;
                                break;
                            case 15:
                                textColor = Color.LightGray;
                                break;
                            case 16:
                                textColor = DisabledColor;
                                break;
                            case 17:
                                textColor = Color.White;
                                break;
                            case 18:
                                textColor = Color.Black;
                                break;
                            case 19:
                                textColor = Color.DarkBlue;
                                break;
                            case 20:
                                textColor = Color.DarkGreen;
                                break;
                            case 21:
                                textColor = InfoColor;
                                break;
                            case 22:
                                textColor = FallbackColor;
                                break;
                            case 23:
                                textColor = Color.Purple;
                                break;
                            case 24:
                                textColor = TierColorOrange;
                                break;
                            case 25:
                                textColor = BaseColor;
                                break;
                            case 26:
                                textColor = SuccessColor;
                                break;
                        }
                    }
                }
                // This break ends the code loop after the first match, whether or not colouring
                // ran, in the same way as the single removal in MeasureListItem.
                break;
            }
        }
        {
            // The text is drawn in e.Font within e.Bounds, and the brush is disposed right after.
            SolidBrush textBrush = new SolidBrush(textColor);
            e.Graphics.DrawString(text, e.Font, textBrush, e.Bounds);
            textBrush.Dispose();
        }
    }
    /// <summary>
    /// Resize handler. When AutoScaleFactor is not 1.0, it scales the combos' item heights once.
    /// Then, if the client size has changed, it reloads the background, sizes and places PreviewBox
    /// and RoomChatList, reloads both chat lists and repaints. LastClientSize holds the size seen
    /// by the previous call.
    /// </summary>
    public void OnResizeLayout(object sender, EventArgs e)
    {
        // Uses the non-short-circuit | so both axes are always read; any scale other than exactly
        // 1.0 on either axis marks the form as scaled and switches it into SafeMode. The item
        // heights are scaled once, on the first resize that finds the form scaled.
        if (!SafeMode && (!(AutoScaleFactor.Height == 1.0F) | !(AutoScaleFactor.Width == 1.0F)))
        {
            // SafeMode is set first, so later resizes skip this block and also the PreviewBox
            // layout below.
            SafeMode = true;
            // The first five combos add 2 to ItemHeight before scaling and the last five add 3.
            // With ItemHeight 16 and a factor of 1.25, (16 + 2) * 1.25 = 22.5, which the int cast
            // truncates to 22.
            MapCombo.ItemHeight = (int)((MapCombo.ItemHeight + 2) * AutoScaleFactor.Height);
            CategoryCombo.ItemHeight = (int)((CategoryCombo.ItemHeight + 2) * AutoScaleFactor.Height);
            ProfileCombo.ItemHeight = (int)((ProfileCombo.ItemHeight + 2) * AutoScaleFactor.Height);
            ScaleCombo.ItemHeight = (int)((ScaleCombo.ItemHeight + 2) * AutoScaleFactor.Height);
            SizeCombo.ItemHeight = (int)((SizeCombo.ItemHeight + 2) * AutoScaleFactor.Height);
            ColorCombo.ItemHeight = (int)((ColorCombo.ItemHeight + 3) * AutoScaleFactor.Height);
            PlayerColorCombo.ItemHeight = (int)((PlayerColorCombo.ItemHeight + 3) * AutoScaleFactor.Height);
            SideCombo.ItemHeight = (int)((SideCombo.ItemHeight + 3) * AutoScaleFactor.Height);
            StartPositionCombo.ItemHeight = (int)((StartPositionCombo.ItemHeight + 3) * AutoScaleFactor.Height);
            TeamCombo.ItemHeight = (int)((TeamCombo.ItemHeight + 3) * AutoScaleFactor.Height);
        }
        // Focus is moved to InputBox before any early return, so a resize never leaves focus on a
        // list or combo.
        InputBox.Select();
        {
            // A zero client width ends the call before any size is stored.
            if (ClientSize.Width == 0)
                return;
            // The first call with a nonzero width only records the size, then still goes on to the
            // full layout below.
            if (LastClientSize.Width == 0)
                LastClientSize = new Size(ClientSize.Width, ClientSize.Height);
            else
            {
                // An unchanged size reloads the chat lists but skips the background and layout
                // work.
                if (LastClientSize == ClientSize)
                {
                    LobbyChatList.ReloadItems();
                    RoomChatList.ReloadItems();
                    return;
                }
                LastClientSize = new Size(ClientSize.Width, ClientSize.Height);
            }
            // The background is reloaded from AppState.BackgroundImagePath on every size change,
            // before the preview and list are sized.
            LoadBackgroundImage(AppState.BackgroundImagePath);
            if (!SafeMode)
            {
                // The preview is square and follows the chat list's client height up to 256. A
                // height of 200 gives a 200 by 200 preview; a height of 300 gives 256 by 256.
                if (RoomChatList.ClientSize.Height < 256)
                {
                    PreviewBox.Width = RoomChatList.ClientSize.Height;
                    PreviewBox.Height = RoomChatList.ClientSize.Height;
                }
                else
                {
                    PreviewBox.Width = 256;
                    PreviewBox.Height = 256;
                }
                {
                    // When the window is wider than 1277, the preview moves up beside RoomSettingsPanel
                    // and the list spans nearly the full width, leaving a 20 pixel margin.
                    if (ClientSize.Width > 1277)
                    {
                        PreviewBox.Location = new Point(PreviewBox.Location.X, RoomSettingsPanel.Location.Y);
                        PreviewBox.Width = 256;
                        PreviewBox.Height = 256;
                        RoomChatList.Width = ClientSize.Width - 20;
                    }
                    else
                    {
                        // For widths from 284 to 1277, the list leaves 282 pixels for the preview;
                        // a width of 1000 gives a list 718 wide. At 283 or less, neither the
                        // preview location nor the list width changes.
                        if (ClientSize.Width > 283)
                        {
                            PreviewBox.Location = new Point(PreviewBox.Location.X, RoomChatList.Location.Y);
                            RoomChatList.Width = ClientSize.Width - 282;
                        }
                    }
                }
            }
            // Both chat lists are reloaded after the layout and before Refresh repaints the form.
            LobbyChatList.ReloadItems();
            RoomChatList.ReloadItems();
            Refresh();
        }
    }
    /// <summary>
    /// Click handler for the ready button. It runs a chain of checks, and any failure ends the
    /// call. The host then sends BuildSettingsString and a ready line. The host, and a joiner with
    /// MapCombo selected, then hide ReadyButton, settle AppState.SideIndex and AppState.ColorIndex,
    /// and write this player's start line to AppState.Connection.
    /// </summary>
    public void OnReadyClick(object sender, EventArgs e)
    {
        try
        {
            // A failed flash call is swallowed so that a click is never blocked by it.
            Logger.StopFlashing(AppState.MainWindow);
        }
        catch
        {
        }
        // Focus returns to InputBox on every click, before any check can end the call.
        InputBox.Select();
        if (!AppState.SessionActive)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            return;
        }
        // On the SecondaryGame variant, starting needs at least two entries in
        // AppState.Participants.
        if (AppState.GameId.StartsWith(AppState.SecondaryGame) && AppState.Participants.Count < 2)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.bst, false);
            return;
        }
        if (AppState.GameId.StartsWith(AppState.PrimaryGame))
        {
            // Three process names are checked, one of them PrimaryExecutableName without its
            // extension. If any of them is running, the bsu error box is shown and nothing is
            // sent.
            if (AppState.IsProcessRunning(StringTable2.GetString(1198124354), false) || AppState.IsProcessRunning(Path.GetFileNameWithoutExtension(AppState.PrimaryExecutableName), false) || AppState.IsProcessRunning(StringTable2.GetString(1198124375), false))
            {
                // The hidden TopMost owner form keeps the message box above other windows, and the
                // using block disposes it once the box closes.
                using (Form owner = new Form { TopMost = true })
                {
                    MessageBox.Show(owner, Messages.bsu, Messages.ErrorTitle);
                }
                return;
            }
            // Only the PrimaryGame variant asks the bxn Yes/No question, and only when MapButton
            // shows the bxo text.
            if (MapButton.Text == Messages.bxo)
            {
                using (Form owner = new Form { TopMost = true })
                {
                    if (MessageBox.Show(owner, Messages.bxn, Messages.bxo, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // When the button shows bxo, confirming only continues when
                        // AppState.HostName equals AppState.ChannelName, ignoring case. Declining
                        // always stops.
                        if (AppState.HostName.ToLower() != AppState.ChannelName.ToLower())
                            return;
                    }
                    else
                        return;
                }
            }
        }
        else if (AppState.GameId.StartsWith(AppState.TertiaryGame) && AppState.IsProcessRunning(Path.GetFileNameWithoutExtension(AppState.TertiaryExecutableName), false))
        {
            // The TertiaryGame variant checks only its own executable's process and shows the same
            // bsu error.
            using (Form owner = new Form { TopMost = true })
            {
                MessageBox.Show(owner, Messages.bsu, Messages.ErrorTitle);
            }
            return;
        }
        // A colour must be chosen explicitly. No selection, or the Random entry, ends the call
        // with a bsv notice.
        if (PlayerColorCombo.SelectedIndex == -1 || PlayerColorCombo.SelectedItem == null || PlayerColorCombo.SelectedItem.ToString() == Messages.RandomText)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.bsv, false);
            return;
        }
        // With nothing in AppState.JoinedChannels, the method returns silently with no message.
        if (AppState.JoinedChannels.Count < 1)
            return;
        // This second sound, different from the refusal sound, plays once every earlier check has
        // passed.
        AppState.PlaySound(StringTable2.GetString(1198096064));
        // AppState.PlayerCount is taken before branching and is compared to AppState.ReadyCount, which is
        // set to 1 below. LaunchButton is shown only when exactly one of AppState.Participants is
        // not in AppState.ExtraPlayers.
        AppState.PlayerCount = AppState.Participants.Count - AppState.ExtraPlayers.Count;
        // AppState.IsHost compares this player's name with the host name. After validating and
        // sending, the host path falls through to the shared code at ReadyButton, just as a joiner
        // with MapCombo selected does.
        if (AppState.IsHost(AppState.PlayerName, AppState.HostName))
        {
            if (MapCombo.SelectedIndex == -1)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.bsw, false);
                return;
            }
            // Both lines are addressed with AppState.HostName. The first carries
            // BuildSettingsString and the second a fixed suffix. Both are written before
            // AppState.ly changes and AppState.Reload runs.
            AppState.Connection.WriteLine(StringTable2.GetString(1198070389) + AppState.HostName + StringTable2.GetString(1198124216) + BuildSettingsString());
            AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.HostName + StringTable2.GetString(1198064043));
            AppState.ly += StringTable2.GetString(1198064927);
            AppState.Reload();
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.bsx, false);
            // The host counts as the first ready player. Example: 3 participants with 2 in
            // ExtraPlayers give PlayerCount 1, which equals ReadyCount, so LaunchButton appears
            // and IsPaused is set.
            AppState.ReadyCount = 1;
            if (AppState.PlayerCount == AppState.ReadyCount)
            {
                LaunchButton.Visible = true;
                IsPaused = true;
            }
            // Under its lock, AppState.qu is reset to one entry: this player's name, a separator
            // and the fallback code of the chosen colour.
            lock (AppState.qu)
            {
                AppState.qu.Clear();
                AppState.qu.Add(AppState.PlayerName + StringTable2.GetString(1198096043) + StringMapper.ToFallbackCode(PlayerColorCombo.SelectedItem.ToString()));
            }
        }
        else if (MapCombo.SelectedIndex == -1)
        {
            // When the AppState.IsHost check fails and no name is selected, the last received
            // settings in AppState.CurrentSettings are applied under the AppState.SettingsLock
            // lock, and nothing is sent.
            lock (AppState.SettingsLock)
            {
                // When AppState.CurrentSettings is null, the lock is taken and released with
                // nothing changed.
                if (AppState.CurrentSettings != null)
                {
                    try
                    {
                        // An exception from ApplySettings is swallowed, and the form keeps
                        // whatever the call had applied by then.
                        ApplySettings(AppState.CurrentSettings);
                    }
                    catch
                    {
                    }
                }
            }
            return;
        }
        // From here the player is committed: ReadyButton is hidden and AutoStartCheck is ticked.
        // Example for the side chosen below: with AppState.SideCount 4, selecting index 4 draws a
        // side from 0 to 3, while index 2 is used as is.
        ReadyButton.Visible = false;
        FirstRun = false;
        AutoStartCheck.Checked = true;
        // Selecting the last mode index (AppState.SideCount) means random. A mode is then drawn
        // from 0 to AppState.SideCount - 1.
        AppState.SideIndex = SideCombo.SelectedIndex != AppState.SideCount ? SideCombo.SelectedIndex : AppState.Rng.Next(0, AppState.SideCount);
        string colorName = PlayerColorCombo.SelectedItem == null ? Messages.RandomText : PlayerColorCombo.SelectedItem.ToString();
        // A colour that maps to AppState.RandomColorIndex means random. A value in 0 to AppState.RandomColorIndex - 1 is
        // redrawn until it is not listed in AppState.TakenColors. If all of those values are in
        // AppState.TakenColors, this loops forever.
        if (StringMapper.ToFallbackCode(colorName) != AppState.RandomColorIndex.ToString())
            AppState.ColorIndex = Convert.ToInt32(StringMapper.ToFallbackCode(colorName));
        else
        {
            AppState.ColorIndex = AppState.Rng.Next(0, AppState.RandomColorIndex);
            // TakenColors stays locked for the whole redraw loop, so its contents cannot change
            // between one test and the next.
            lock (AppState.TakenColors)
            {
                while (AppState.TakenColors.Contains(AppState.ColorIndex.ToString()))
                    AppState.ColorIndex = AppState.Rng.Next(0, AppState.RandomColorIndex);
            }
        }
        // settings starts as a fixed string. Only the PrimaryGame variant replaces it, with values
        // read from the ini file under AppState.GameDirectory.
        string settings = StringTable2.GetString(1198064595);
        if (AppState.GameId.StartsWith(AppState.PrimaryGame))
        {
            try
            {
                IniFile ini = new IniFile(AppState.GameDirectory + StringTable2.GetString(1198124324), false, ConfigFileFormat.Standard, Encoding.Default);
                // Two values are read from one section, each with its own default. Each occurrence
                // of the field separator is removed from them, so they cannot add fields to the
                // separated start line sent below. Any failure while reading keeps the fixed
                // default.
                settings = ini.GetValue(StringTable2.GetString(1198124337), StringTable2.GetString(1198095478), StringTable2.GetString(1198124295)).Replace(StringTable2.GetString(1198096043), string.Empty) + StringTable2.GetString(1198064695) + ini.GetValue(StringTable2.GetString(1198124337), StringTable2.GetString(1198095459), StringTable2.GetString(1198124313)).Replace(StringTable2.GetString(1198096043), string.Empty);
            }
            catch
            {
            }
        }
        // Stores this player's settings under AppState.PlayerName, overwriting any earlier entry.
        lock (AppState.sa)
        {
            if (AppState.sa.ContainsKey(AppState.PlayerName))
                AppState.sa[AppState.PlayerName] = settings;
            else
                AppState.sa.Add(AppState.PlayerName, settings);
        }
        // The start line's fields, in order, are player name, SideIndex, ColorIndex, the local
        // address (or a fixed string when the game is not local), LocalGameId, start position
        // index, team index and settings. They all share one separator, so this order is part of
        // the line's format.
        AppState.Connection.WriteLine(StringTable2.GetString(1198070389) + AppState.HostName + StringTable2.GetString(1198124307) + AppState.PlayerName + StringTable2.GetString(1198096043) + AppState.SideIndex + StringTable2.GetString(1198096043) + AppState.ColorIndex + StringTable2.GetString(1198096043) + (AppState.IsLocalGame ? AppState.LocalAddress : StringTable2.GetString(1198070180)) + StringTable2.GetString(1198096043) + AppState.LocalGameId + StringTable2.GetString(1198096043) + StartPositionCombo.SelectedIndex + StringTable2.GetString(1198096043) + TeamCombo.SelectedIndex + StringTable2.GetString(1198096043) + settings);
        // AppState.InLobby is set only after the start line has been written.
        AppState.InLobby = true;
    }
    /// <summary>
    /// Click handler for the launch button. After the session, executable, selection and
    /// player-count checks, it plays a sound and then either hides LaunchButton or, in offline
    /// mode, settles side and colour itself. It then passes a copy of AppState.Slots to
    /// GameLauncher.UpdateAndLaunch.
    /// </summary>
    public void OnLaunchClick(object sender, EventArgs e)
    {
        InputBox.Select();
        if (!AppState.SessionActive)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            return;
        }
        // Launching needs the file AppState.ExecutableName under AppState.GameDirectory to exist.
        if (!File.Exists(AppState.GameDirectory + AppState.ExecutableName))
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.bql, false);
            return;
        }
        // A launch with nothing selected in MapCombo is refused with the same bsw notice that
        // OnReadyClick gives the host.
        if (MapCombo.SelectedIndex == -1)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.bsw, false);
            return;
        }
        // With fewer than two in AppState.Participants on the PrimaryGame or TertiaryGame
        // variants, the user must confirm before continuing.
        if (AppState.GameId.StartsWith(AppState.PrimaryGame) || AppState.GameId.StartsWith(AppState.TertiaryGame))
        {
            if (AppState.Participants.Count < 2)
            {
                using (Form owner = new Form { TopMost = true })
                {
                    // Only an explicit No cancels; Yes goes on to the launch.
                    if (MessageBox.Show(owner, Messages.bsy, Messages.bsz, MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
            }
        }
        // When online, LaunchButton is hidden and the side and colour already held in AppState are
        // used unchanged.
        AppState.PlaySound(StringTable2.GetString(1198096064));
        // When AppState.OfflineMode is set, mode and level are drawn here using the same rules as
        // OnReadyClick.
        if (!AppState.OfflineMode)
            LaunchButton.Visible = false;
        else
        {
            AppState.SideIndex = SideCombo.SelectedIndex != AppState.SideCount ? SideCombo.SelectedIndex : AppState.Rng.Next(0, AppState.SideCount);
            string colorName = PlayerColorCombo.SelectedItem == null ? Messages.RandomText : PlayerColorCombo.SelectedItem.ToString();
            if (StringMapper.ToFallbackCode(colorName) != AppState.RandomColorIndex.ToString())
                AppState.ColorIndex = Convert.ToInt32(StringMapper.ToFallbackCode(colorName));
            else
            {
                AppState.ColorIndex = AppState.Rng.Next(0, AppState.RandomColorIndex);
                lock (AppState.TakenColors)
                {
                    while (AppState.TakenColors.Contains(AppState.ColorIndex.ToString()))
                        AppState.ColorIndex = AppState.Rng.Next(0, AppState.RandomColorIndex);
                }
            }
        }
        // Copies AppState.Slots into a fixed seven-slot array under its lock. CopyTo throws if
        // AppState.Slots holds more than seven.
        RecordTypes.LineRecord[] records = new RecordTypes.LineRecord[7];
        lock (AppState.Slots)
        {
            // Array elements beyond the copied count stay null, so GameLauncher.UpdateAndLaunch
            // always receives seven elements, with empty trailing ones when fewer are stored.
            AppState.Slots.CopyTo(records, 0);
        }
        // The launcher is called after the lock is released, so AppState.Slots is not held locked
        // during the launch.
        GameLauncher.UpdateAndLaunch(records);
    }
    /// <summary>
    /// Mouse handler for the room list that appends a summary of the clicked entry to the lobby
    /// chat. IndexFromPoint returns -1 when no item is under the point.
    /// </summary>
    public void ShowRoomDetails(object sender, MouseEventArgs e)
    {
        // Without a session the click is ignored silently, unlike OpenPrivateChat, which reports
        // it.
        if (!AppState.SessionActive)
            return;
        ListBox list = (ListBox)sender;
        int index = list.IndexFromPoint(e.Location);
        if (index == -1 || index >= list.Items.Count || list.Items[index] == null)
            return;
        string line = list.Items[index].ToString();
        if (line.Length < 1)
            return;
        // RecordTypes.ConfigEntry parses the line. Owner fills the bqo format string, Tags are
        // joined with the separator, and ModeLabel2's current text and the Flags value follow.
        RecordTypes.ConfigEntry entry = new RecordTypes.ConfigEntry(line);
        AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bqo, entry.Owner) + StringTable2.GetString(1198073593) + string.Join(StringTable2.GetString(1198096043), entry.Tags) + StringTable2.GetString(1198128861) + ModeLabel2.Text + StringTable2.GetString(1198096043) + entry.Flags, false);
    }
    /// <summary>
    /// Mouse handler that opens or restores a private window for the clicked user. The name is the
    /// item's first space-separated word, passed through AppState.GetDisplayName. An empty result,
    /// or the player's own name, does nothing.
    /// </summary>
    public void OpenPrivateChat(object sender, MouseEventArgs e)
    {
        if (!AppState.SessionActive)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            return;
        }
        ListBox list = (ListBox)sender;
        int index = list.IndexFromPoint(e.Location);
        if (index == -1 || index >= list.Items.Count || list.Items[index] == null)
            return;
        // Split(' ')[0] on a line with no space returns the whole line.
        string name = AppState.GetDisplayName(list.Items[index].ToString().Split(' ')[0]);
        if (name.Length < 1)
            return;
        if (name == AppState.PlayerName)
            return;
        WindowManager.ShowOrRestore(name);
    }
    /// <summary>
    /// Click handler that joins the room selected in RoomList. The channel name is the first
    /// space-separated word of the item text, and the full line is passed to JoinChannel with it.
    /// </summary>
    public void OnJoinClick(object sender, EventArgs e)
    {
        InputBox.Select();
        if (!AppState.SessionActive)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            return;
        }
        // SelectedIndex is -1 when nothing is selected; that case gets a bqn notice in the lobby
        // chat.
        if (RoomList.SelectedIndex == -1 || RoomList.SelectedIndex >= RoomList.Items.Count)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqn, false);
            return;
        }
        // The catch block is empty, so any exception from reading the item or from JoinChannel
        // ends the click silently.
        try
        {
            string line = RoomList.Items[RoomList.SelectedIndex].ToString();
            string name = line.Split(' ')[0];
            JoinChannel(name, line);
        }
        catch
        {
        }
    }
    /// <summary>
    /// Mouse handler that joins the clicked room the same way OnJoinClick does, but with no try
    /// block around JoinChannel.
    /// </summary>
    public void JoinClickedRoom(object sender, MouseEventArgs e)
    {
        if (!AppState.SessionActive)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            AppendLine(RoomChatList, StringTable2.GetString(1198073574) + Messages.NoSessionMessage, false);
            return;
        }
        // While GameRoomButton is visible, opening an entry is refused with a bta notice.
        if (GameRoomButton.Visible)
        {
            AppState.PlaySound(StringTable2.GetString(1198096087));
            AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.bta, false);
            return;
        }
        // The entry is found from the mouse position, not from the list's current selection.
        ListBox list = (ListBox)sender;
        int index = list.IndexFromPoint(e.Location);
        if (index == -1 || index >= list.Items.Count || list.Items[index] == null)
            return;
        string line = list.Items[index].ToString();
        if (line.Length < 1)
            return;
        string name = line.Split(' ')[0];
        JoinChannel(name, line);
    }
}
