/*
 * A RichTextBox that builds its own context menu of undo, cut, copy, paste, delete and select-all
 * items: five call the matching RichTextBox method and Delete clears the selection. When its
 * window is created, it tries to load a library named in the string table. If that works, it asks
 * for a different window class with a transparent extended style; otherwise the default
 * RichTextBox window is kept.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class ClipboardRichTextBox : System.Windows.Forms.RichTextBox
{
    /// <summary>
    /// The menu exists from construction, so it is in place before the control's window is created.
    /// </summary>
    public ClipboardRichTextBox() {
        BuildContextMenu();
    }
    /**
     * Init
     */ 
    public void BuildContextMenu() {
        // A new menu is built on each call and replaces the old one, so calling this again never
        // stacks handlers on one menu.
        System.Windows.Forms.ContextMenu menu = new System.Windows.Forms.ContextMenu();

        System.Windows.Forms.MenuItem item = new System.Windows.Forms.MenuItem(Messages.bwx);
        item.Click += new System.EventHandler(OnUndo);
        menu.MenuItems.Add(item);

        // The same string-table entry is added here and again after Delete, splitting the items
        // into three groups; it has no click handler.
        menu.MenuItems.Add(StringTable2.GetString(1198069178));

        item = new System.Windows.Forms.MenuItem(Messages.bwu);
        item.Click += new System.EventHandler(OnCut);
        menu.MenuItems.Add(item);

        item = new System.Windows.Forms.MenuItem(Messages.bwt);
        item.Click += new System.EventHandler(OnCopy);
        menu.MenuItems.Add(item);

        item = new System.Windows.Forms.MenuItem(Messages.bwv);
        item.Click += new System.EventHandler(OnPaste);
        menu.MenuItems.Add(item);

        item = new System.Windows.Forms.MenuItem(Messages.bwy);
        item.Click += new System.EventHandler(OnDelete);
        menu.MenuItems.Add(item);

        menu.MenuItems.Add(StringTable2.GetString(1198069178));

        item = new System.Windows.Forms.MenuItem(Messages.bww);
        item.Click += new System.EventHandler(OnSelectAll);
        menu.MenuItems.Add(item);

        ContextMenu = menu;
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            // Any failure while loading is swallowed and the unchanged base parameters are
            // returned, so a missing library only costs the changed window class.
            try
            {
                // Try to load it - if possible, enable full RichTextBox support
                if (LoadLibrary(StringTable2.GetString(1198017559)) != IntPtr.Zero)
                {
                    createParams.ExStyle |= 0x00000020;	// WS_EX_TRANSPARENT
                    // The class name changes only when the load returned a non-zero handle.
                    createParams.ClassName = StringTable2.GetString(1198017760);
                }
            }
            catch { }
            return createParams;
        }
    }

    /// <summary>
    /// CharSet.Auto selects the Unicode LoadLibrary entry point on current Windows versions.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
    static extern IntPtr LoadLibrary(string fileName);

    private void OnCut(object sender, EventArgs e) {
        Cut();
    }
    private void OnCopy(object sender, EventArgs e) {
        Copy();
    }
    private void OnPaste(object sender, EventArgs e) {
        // Pastes only in the clipboard format named by the string table, not whatever format the
        // parameterless Paste would choose.
        Paste(System.Windows.Forms.DataFormats.GetFormat(StringTable2.GetString(1198126019)));
    }
    private void OnSelectAll(object sender, EventArgs e) {
        SelectAll();
    }
    private void OnUndo(object sender, EventArgs e) {
        Undo();
    }
    private void OnDelete(object sender, EventArgs e) {
        // Clearing the selection removes the text without touching the clipboard, which sets
        // Delete apart from Cut.
        SelectedText = string.Empty;
    }
}
