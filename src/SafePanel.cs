/*
 * Double-buffered panel whose background painting and window messages each get one retry after an
 * exception. The first failure is logged, double buffering is switched off and BackColor forced
 * opaque, then the same base call is repeated. A second failure is logged with the panel size,
 * shown to the user, and the application is restarted. The changed buffering and color stay for
 * the rest of the panel's life.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Double-buffered panel that retries painting unbuffered and opaque after an error, restarting the
/// application if the retry fails too.
/// </summary>
public sealed class SafePanel : Panel {
	public SafePanel() {
		this.DoubleBuffered = true;
	}
	protected override void OnPaintBackground(PaintEventArgs e) {
		try {
			base.OnPaintBackground(e);
		} catch (Exception ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198019497), this.Width.ToString(), this.Height.ToString() });
			try {
				this.DoubleBuffered = false;
				// Keeps the RGB and sets alpha to 255, so a color with alpha 128 becomes fully
				// opaque.
				this.BackColor = Color.FromArgb(255, this.BackColor);
				base.OnPaintBackground(e);
			} catch (Exception inner) {
				AppState.LogException(inner, new string[] { StringTable2.GetString(1198019518), this.Width.ToString(), this.Height.ToString() });
				Form owner = new Form();
				owner.TopMost = true;
				using (owner) {
					MessageBox.Show(owner, inner.Message);
				}
				// Set before Restart, so the flag is already in place while this instance shuts
				// down.
				AppState.SkipExitPrompt = true;
				Application.Restart();
			}
		}
	}
	/// <summary>
	/// Only Win32 errors are retried; other exceptions from message handling propagate.
	/// </summary>
	protected override void WndProc(ref Message m) {
		try {
			base.WndProc(ref m);
		} catch (Win32Exception ex) {
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198019470) });
			try {
				this.DoubleBuffered = false;
				this.BackColor = Color.FromArgb(255, this.BackColor);
				base.WndProc(ref m);
			} catch (Win32Exception inner) {
				AppState.LogException(inner, new string[] { StringTable2.GetString(1198019482), this.Width.ToString(), this.Height.ToString() });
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
