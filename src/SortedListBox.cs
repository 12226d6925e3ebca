/*
 * A list box that paints its own items and places new ones in a rough order on insert. OnPaint
 * passes each visible item to OnDrawItem. Failed background painting or window messages are
 * retried once with double buffering off and an opaque back colour. If the retry fails, the error
 * is logged and shown, SkipExitPrompt is set and the application restarts. An access violation in
 * OnPaint goes straight to that path; other paint errors are only logged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SortedListBox : ListBox {
	public SortedListBox() {
		this.DoubleBuffered = true;
		this.SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
	}
	protected override void OnPaintBackground(PaintEventArgs e) {
		try {
			base.OnPaintBackground(e);
		} catch (Exception) {
			try {
				this.DoubleBuffered = false;
				// This makes the back colour fully opaque, since the constructor enables
				// transparent back colours.
				this.BackColor = Color.FromArgb(255, this.BackColor);
				base.OnPaintBackground(e);
			} catch (Exception ex) {
				AppState.LogException(ex, new string[] { StringTable2.GetString(1198019337), this.Width.ToString(), this.Height.ToString() });
				Form owner = new Form();
				owner.TopMost = true;
				using (owner) {
					MessageBox.Show(owner, ex.Message);
				}
				AppState.SkipExitPrompt = true;
				Application.Restart();
			}
		}
	}
	protected override void OnPaint(PaintEventArgs e) {
		try {
			for(int i = 0; i < Items.Count; i++) {
				Rectangle bounds = GetItemRectangle(i);
				// Only items inside the invalidated area are redrawn.
				if(!e.ClipRectangle.IntersectsWith(bounds)) {
					continue;
				}
				DrawItemState state = DrawItemState.ComboBoxEdit | DrawItemState.Grayed;
				if(this.SelectedIndex == i) {
					state |= DrawItemState.Selected;
				}
				OnDrawItem(new DrawItemEventArgs(e.Graphics, this.Font, bounds, i, state, this.ForeColor, this.BackColor));
			}
		} catch (AccessViolationException ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198019355), this.Width.ToString(), this.Height.ToString() });
			Form owner = new Form();
			owner.TopMost = true;
			using (owner) {
				MessageBox.Show(owner, ex.Message);
			}
			AppState.SkipExitPrompt = true;
			Application.Restart();
		} catch (Exception ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198019563), this.Width.ToString(), this.Height.ToString() });
		}
	}
	/// <summary>
	/// Inserts an item at its sorted place in the list.
	/// </summary>
	public void AddSorted(object item) {
		bool inserted = false;
		try {
			string text = item.ToString().ToLower();
			// Items starting with this prefix go to the top; the loop below skips past them.
			if(text.StartsWith(StringTable2.GetString(1198066524))) {
				Items.Insert(0, item);
				inserted = true;
			} else {
				for(int i = 0; i < Items.Count; i++) {
					string current = Items[i].ToString().ToLower();
					if(current.StartsWith(StringTable2.GetString(1198066524))) {
						continue;
					}
					// An item with this second prefix goes before the first item that lacks the
					// first prefix.
					if(text.StartsWith(StringTable2.GetString(1198067229))) {
						Items.Insert(i, item);
						inserted = true;
						break;
					}
					// Only the first code point is compared: with "apple" and "cherry" listed,
					// "banana" goes to index 1. An item that ties on its first letter lands after
					// the existing ones.
					if(char.ConvertToUtf32(current, 0) > char.ConvertToUtf32(text, 0)) {
						Items.Insert(i, item);
						inserted = true;
						break;
					}
				}
			}
		} catch {
		}
		// An empty list, no greater item, or any exception above (for example, empty text) leaves
		// the item appended at the end.
		if(!inserted) {
			Items.Add(item);
		}
	}
	public void ReloadItems() {
		BeginUpdate();
		this.RefreshItems();
		// BeginUpdate suppresses redraw while the selection briefly moves to the last item and is
		// then cleared.
		this.SelectedIndex = Items.Count - 1;
		this.SelectedIndex = -1;
		EndUpdate();
	}
	protected override void WndProc(ref Message m) {
		try {
			base.WndProc(ref m);
		} catch (Win32Exception ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198019578) });
			try {
				this.DoubleBuffered = false;
				this.BackColor = Color.FromArgb(255, this.BackColor);
				base.WndProc(ref m);
			} catch (Win32Exception inner) {
				AppState.LogException(inner, new string[] { StringTable2.GetString(1198019520), this.Width.ToString(), this.Height.ToString() });
				Form owner = new Form();
				owner.TopMost = true;
				using (owner) {
					MessageBox.Show(owner, inner.Message);
				}
				AppState.SkipExitPrompt = true;
				Application.Restart();
			}
		}
	}
}
