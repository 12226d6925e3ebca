/*
 * Keeps one private chat window per nick in a dictionary, opening windows on demand up to
 * MaxWindows and removing each entry when its window closes. Incoming lines reach the windows
 * through PostMessage, and lines the user types go out through AppState.Connection. Renames move
 * an entry to a new key, so later lookups find the window under its new nick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Private chat windows, one per nick, at most MaxWindows open at a time.
/// </summary>
public static class WindowManager
{
    public static int MaxWindows = 4;

    /// <summary>
    /// Keys use the default case-sensitive comparer, so nicks that differ only in case get separate
    /// windows.
    /// </summary>
    private static Dictionary<string, ChatWindow> windows = new Dictionary<string, ChatWindow>();

    /// <summary>
    /// Shows a line in the nick's window. A window is opened for it unless the line is a server
    /// notice; when no window may be opened the line goes to the main log.
    /// </summary>
    public static void PostMessage(string nick, string text, bool serverNotice, string host)
    {
        ChatWindow window;
        if (!windows.TryGetValue(nick, out window))
        {
            if (serverNotice)
            {
                // A server notice from a nick with no open window is dropped entirely and never
                // reaches the main log.
                return;
            }

            window = Open(nick);
            if (window == null)
            {
                AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, text, false);
                return;
            }
        }

        // Host is overwritten by every posted line, so it always holds the host of the latest one.
        window.Host = host;
        window.AddLine(text);
    }

    public static void RenameWindow(string oldNick, string newNick)
    {
        ChatWindow window;
        if (windows.TryGetValue(oldNick, out window))
        {
            windows.Remove(oldNick);
            // The indexer overwrites any entry already stored under newNick instead of throwing.
            windows[newNick] = window;
            window.Nick = newNick;
            window.Text = newNick;
        }
    }

    public static void ShowOrRestore(string nick)
    {
        ChatWindow window;
        if (!windows.TryGetValue(nick, out window))
        {
            window = Open(nick);
            if (window == null)
            {
                return;
            }
        }

        if (window.WindowState == FormWindowState.Minimized)
        {
            window.WindowState = FormWindowState.Normal;
        }
        window.Activate();
    }

    public static void RestoreAll()
    {
        foreach (ChatWindow window in new List<ChatWindow>(windows.Values))
        {
            if (window.WindowState == FormWindowState.Minimized)
            {
                window.WindowState = FormWindowState.Normal;
            }
            window.Show();
        }
    }

    private static ChatWindow Open(string nick)
    {
        // Full means the count has reached MaxWindows; with the default of 4, a fifth nick gets
        // null, and callers then log the line or do nothing.
        if (windows.Count >= MaxWindows)
        {
            return null;
        }

        ChatWindow window = new ChatWindow(nick);
        windows[nick] = window;
        window.FormClosed += delegate
        {
            // Reads window.Nick when the window closes, so a renamed window is removed under its
            // current key.
            windows.Remove(window.Nick);
        };
        window.Show();
        return window;
    }

    private sealed class ChatWindow : Form
    {
        public string Nick;
        public string Host;

        private ClipboardRichTextBox view;
        private TextBox input;

        public ChatWindow(string nick)
        {
            Nick = nick;
            InitializeComponent();
            Text = nick;
        }

        private void InitializeComponent()
        {
            this.view = new ClipboardRichTextBox();
            this.input = new TextBox();
            this.SuspendLayout();
            this.view.Dock = DockStyle.Fill;
            this.view.ReadOnly = true;
            this.input.Dock = DockStyle.Bottom;
            this.input.KeyPress += new KeyPressEventHandler(this.OnInputKeyPress);
            this.ClientSize = new Size(400, 250);
            this.Controls.Add(this.view);
            this.Controls.Add(this.input);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void AddLine(string text)
        {
            // A newline is added only between lines, so the box never starts with a blank line.
            if (view.TextLength > 0)
            {
                view.AppendText(Environment.NewLine);
            }
            view.AppendText(text);
            view.ScrollToCaret();
        }

        /// <summary>
        /// Enter sends the box's text to the nick as a private line and shows it here.
        /// </summary>
        private void OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                return;
            }

            // Enter is marked handled even when the box is empty, which keeps the single-line box
            // from handling the key itself.
            e.Handled = true;
            if (input.Text.Length < 1)
            {
                return;
            }

            AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + Nick + StringTable2.GetString(1198073562) + input.Text);
            AddLine(StringTable2.GetString(1198094883) + AppState.PlayerName + StringTable2.GetString(1198094860) + StringTable2.GetString(1198096043) + input.Text);
            input.Text = string.Empty;
        }
    }
}
