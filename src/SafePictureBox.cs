/*
 * Double-buffered picture box with one retry for background painting and window messages, as in
 * SafePanel. It logs the error, drops double buffering, forces an opaque BackColor and repeats the
 * base call. On a second failure it logs with the size, shows the message and restarts. Image
 * painting in OnPaint has no retry; any exception there is logged and swallowed. WndProc catches
 * only Win32Exception, so other exceptions propagate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Picture box with the same fallback as SafePanel; errors in the image painting itself are only
/// logged, never retried.
/// </summary>
public sealed class SafePictureBox : PictureBox {
	public SafePictureBox() {
		this.DoubleBuffered = true;
	}
	protected override void OnPaintBackground(PaintEventArgs e) {
		try {
			base.OnPaintBackground(e);
		} catch (Exception ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198017633), this.Width.ToString(), this.Height.ToString() });
			try {
				this.DoubleBuffered = false;
				this.BackColor = Color.FromArgb(255, this.BackColor);
				base.OnPaintBackground(e);
			} catch (Exception inner) {
				AppState.LogException(inner, new string[] { StringTable2.GetString(1198017613), this.Width.ToString(), this.Height.ToString() });
				// A throwaway topmost owner keeps the message box above other windows and is
				// disposed when the box closes.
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
	/// <summary>
	/// A failed image paint leaves that area undrawn until the next paint.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e) {
		try {
			base.OnPaint(e);
		} catch (Exception ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198017624) });
		}
	}
	protected override void WndProc(ref Message m) {
		try {
			base.WndProc(ref m);
		} catch (Win32Exception ex) {
			// This first log carries no size, unlike the second one.
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198017578) });
			try {
				this.DoubleBuffered = false;
				this.BackColor = Color.FromArgb(255, this.BackColor);
				base.WndProc(ref m);
			} catch (Win32Exception inner) {
				AppState.LogException(inner, new string[] { StringTable2.GetString(1198017549), this.Width.ToString(), this.Height.ToString() });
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
