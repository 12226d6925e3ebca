using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Post-game results: one grid row per line of the results file the game wrote.
/// </summary>
public sealed partial class GridForm : Form
{
    private IContainer components;
    private Button ys;
    private DataGridView yt;
    private DataGridViewTextBoxColumn yu;
    private DataGridViewTextBoxColumn yv;
    private DataGridViewTextBoxColumn yw;
    private DataGridViewTextBoxColumn yx;
    private DataGridViewTextBoxColumn yy;
    private DataGridViewTextBoxColumn yz;
    private DataGridViewTextBoxColumn za;
    private DataGridViewTextBoxColumn zb;
    private CheckBox zc;
    private Button zd;

    public GridForm()
    {
        this.Icon = Resources2.GetIconResource();
        aul();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Fills the grid from the results file: each line is one row, its first ';' field the row
    /// header and the next fields the cells of the columns in order.
    /// </summary>
    private void auj(object sender, EventArgs e)
    {
        yt.Rows.Clear();
        foreach (string line in File.ReadAllLines(AppState.GameDirectory + StringTable2.GetString(1198073504)))
        {
            if (line.Length < 1)
            {
                continue;
            }
            string[] fields = line.Split(';');
            DataGridViewRow row = yt.Rows[yt.Rows.Add()];
            row.HeaderCell.Value = fields[0];
            for (int i = 1; i < fields.Length && i <= yt.Columns.Count; i++)
            {
                row.Cells[i - 1].Value = fields[i];
            }
        }
    }

    private void auk(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Focusing the grid on hover lets the mouse wheel scroll it without a click.
    /// </summary>
    private void aum(object sender, EventArgs e)
    {
        yt.Select();
    }

    private void aul()
    {
        DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
        ys = new Button();
        yt = new DataGridView();
        yu = new DataGridViewTextBoxColumn();
        yv = new DataGridViewTextBoxColumn();
        yw = new DataGridViewTextBoxColumn();
        yx = new DataGridViewTextBoxColumn();
        yy = new DataGridViewTextBoxColumn();
        yz = new DataGridViewTextBoxColumn();
        za = new DataGridViewTextBoxColumn();
        zb = new DataGridViewTextBoxColumn();
        zc = new CheckBox();
        zd = new Button();
        ((ISupportInitialize)yt).BeginInit();
        this.SuspendLayout();

        // Anchoring to the bottom and right keeps this button in the lower-right corner as the
        // window is resized. It stays 6 px right of the second button, which ends at 727 + 104 =
        // 831.
        ys.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        // When the form is shown with ShowDialog, clicking this button closes it and returns OK,
        // with no extra handler code needed.
        ys.DialogResult = DialogResult.OK;
        ys.Location = new Point(837, 509);
        ys.Name = StringTable2.GetString(1198111241);
        ys.Size = new Size(75, 23);
        ys.TabIndex = 1;
        ys.Text = StringTable2.GetString(1198095905);
        ys.UseVisualStyleBackColor = true;
        ys.Click += new EventHandler(this.auk);

        // With all four edges anchored, the grid grows and shrinks with the window.
        yt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        // Row heights fit only the rows on screen, and row header text is ignored when sizing,
        // which keeps long lists cheap to lay out.
        yt.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
        yt.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        DataGridViewColumnCollection gridColumns = yt.Columns;
        // The array order sets the column display order left to right, so reordering it moves the
        // columns.
        DataGridViewColumn[] columnArray = new DataGridViewColumn[8];
        columnArray[0] = yu;
        columnArray[1] = yv;
        columnArray[2] = yw;
        columnArray[3] = yx;
        columnArray[4] = yy;
        columnArray[5] = yz;
        columnArray[6] = za;
        columnArray[7] = zb;
        gridColumns.AddRange(columnArray);
        yt.Location = new Point(3, 12);
        yt.Name = StringTable2.GetString(1198111262);
        yt.ReadOnly = true;
        rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        rowHeaderStyle.BackColor = SystemColors.Control;
        rowHeaderStyle.Font = new Font(StringTable2.GetString(1198096030), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        rowHeaderStyle.ForeColor = SystemColors.WindowText;
        rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeaderStyle.WrapMode = DataGridViewTriState.False;
        yt.RowHeadersDefaultCellStyle = rowHeaderStyle;
        // The fixed 150 px header plus the columns (96 × 5 + 95 × 3 = 765) totals 915 px. This
        // fits the 917 px grid without a horizontal scrollbar at default scaling.
        yt.RowHeadersWidth = 150;
        // Users cannot drag the row header width, so the 150 px width is kept.
        yt.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        yt.SelectionMode = DataGridViewSelectionMode.CellSelect;
        yt.Size = new Size(917, 486);
        yt.TabIndex = 2;
        yt.MouseEnter += new EventHandler(this.aum);

        yu.HeaderText = StringTable2.GetString(1198111466);
        // Each column's Name matches its header text, so code can look a column up by that same
        // value.
        yu.Name = StringTable2.GetString(1198111466);
        yu.ReadOnly = true;
        yu.Width = 96;

        yv.HeaderText = StringTable2.GetString(1198111480);
        yv.Name = StringTable2.GetString(1198111480);
        yv.ReadOnly = true;
        yv.Width = 95;

        yw.HeaderText = StringTable2.GetString(1198111438);
        yw.Name = StringTable2.GetString(1198111438);
        yw.ReadOnly = true;
        yw.Width = 96;

        yx.HeaderText = StringTable2.GetString(1198111452);
        yx.Name = StringTable2.GetString(1198111452);
        yx.ReadOnly = true;
        yx.Width = 96;

        yy.HeaderText = StringTable2.GetString(1198111442);
        yy.Name = StringTable2.GetString(1198111442);
        yy.ReadOnly = true;
        yy.Width = 95;

        yz.HeaderText = StringTable2.GetString(1198111392);
        yz.Name = StringTable2.GetString(1198111392);
        yz.ReadOnly = true;
        yz.Width = 96;

        za.HeaderText = StringTable2.GetString(1198111414);
        za.Name = StringTable2.GetString(1198111414);
        za.ReadOnly = true;
        za.Width = 95;

        zb.HeaderText = StringTable2.GetString(1198111364);
        zb.Name = StringTable2.GetString(1198111364);
        zb.ReadOnly = true;
        zb.Width = 96;

        zc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        zc.AutoSize = true;
        zc.Location = new Point(13, 514);
        zc.Name = StringTable2.GetString(1198111386);
        zc.Size = new Size(165, 17);
        zc.TabIndex = 3;
        zc.Text = StringTable2.GetString(1198111609);
        zc.UseVisualStyleBackColor = true;

        zd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        zd.Location = new Point(727, 509);
        zd.Name = StringTable2.GetString(1198111573);
        zd.Size = new Size(104, 23);
        zd.TabIndex = 4;
        zd.Text = StringTable2.GetString(1198111549);
        zd.UseVisualStyleBackColor = true;
        // Reads the results file again into the grid.
        zd.Click += new EventHandler(this.auj);

        // All sizes and positions here are in units of a 6×13 font. At other fonts or DPI the form
        // scales them proportionally.
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(924, 544);
        // Controls added later sit lower in the z-order, so the grid is drawn beneath both buttons
        // and the checkbox where they overlap.
        this.Controls.Add(zd);
        this.Controls.Add(zc);
        this.Controls.Add(yt);
        this.Controls.Add(ys);
        this.Name = StringTable2.GetString(1198111502);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable2.GetString(1198111510);
        this.Load += new EventHandler(this.auj);
        ((ISupportInitialize)yt).EndInit();
        // Layout is resumed without an immediate pass, and the following PerformLayout then
        // applies all the changes above in a single pass.
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
