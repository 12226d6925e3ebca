/*
 * Shows a results file as a read-only table in a Windows Forms dialog. LoadResults runs when the
 * form loads and again on each Reload click, rebuilding every row from the file's
 * semicolon-separated lines. The Close button closes the dialog with an OK result.
 */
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
    private Button closeButton;
    private DataGridView resultsGrid;
    private DataGridViewTextBoxColumn column1;
    private DataGridViewTextBoxColumn column2;
    private DataGridViewTextBoxColumn column3;
    private DataGridViewTextBoxColumn column4;
    private DataGridViewTextBoxColumn column5;
    private DataGridViewTextBoxColumn column6;
    private DataGridViewTextBoxColumn column7;
    private DataGridViewTextBoxColumn column8;
    private CheckBox zc;
    private Button reloadButton;

    public GridForm()
    {
        this.Icon = Resources2.GetIconResource();
        InitializeComponent();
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
    private void LoadResults(object sender, EventArgs e)
    {
        // Clearing first keeps a reload from appending a second copy of every row.
        resultsGrid.Rows.Clear();
        foreach (string line in File.ReadAllLines(AppState.GameDirectory + StringTable2.GetString(1198073504)))
        {
            // Blank lines, such as one left by a trailing newline, add no empty row.
            if (line.Length < 1)
            {
                continue;
            }
            string[] fields = line.Split(';');
            // Rows.Add() returns the new row's index, which is used to fetch that row.
            DataGridViewRow row = resultsGrid.Rows[resultsGrid.Rows.Add()];
            row.HeaderCell.Value = fields[0];
            // Fields past the eighth column are dropped, and short lines leave later cells empty;
            // for example, "Ann;3;5" gives header Ann, 3 in column1 and 5 in column2.
            for (int i = 1; i < fields.Length && i <= resultsGrid.Columns.Count; i++)
            {
                row.Cells[i - 1].Value = fields[i];
            }
        }
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Focusing the grid on hover lets the mouse wheel scroll it without a click.
    /// </summary>
    private void OnGridMouseEnter(object sender, EventArgs e)
    {
        resultsGrid.Select();
    }

    private void InitializeComponent()
    {
        DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
        closeButton = new Button();
        resultsGrid = new DataGridView();
        column1 = new DataGridViewTextBoxColumn();
        column2 = new DataGridViewTextBoxColumn();
        column3 = new DataGridViewTextBoxColumn();
        column4 = new DataGridViewTextBoxColumn();
        column5 = new DataGridViewTextBoxColumn();
        column6 = new DataGridViewTextBoxColumn();
        column7 = new DataGridViewTextBoxColumn();
        column8 = new DataGridViewTextBoxColumn();
        zc = new CheckBox();
        reloadButton = new Button();
        ((ISupportInitialize)resultsGrid).BeginInit();
        this.SuspendLayout();

        closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        closeButton.DialogResult = DialogResult.OK;
        closeButton.Location = new Point(837, 509);
        closeButton.Name = StringTable2.GetString(1198111241);
        closeButton.Size = new Size(75, 23);
        closeButton.TabIndex = 1;
        closeButton.Text = StringTable2.GetString(1198095905);
        closeButton.UseVisualStyleBackColor = true;
        closeButton.Click += new EventHandler(this.OnCloseClick);

        resultsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        resultsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
        resultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        DataGridViewColumnCollection gridColumns = resultsGrid.Columns;
        DataGridViewColumn[] columnArray = new DataGridViewColumn[8];
        columnArray[0] = column1;
        columnArray[1] = column2;
        columnArray[2] = column3;
        columnArray[3] = column4;
        columnArray[4] = column5;
        columnArray[5] = column6;
        columnArray[6] = column7;
        columnArray[7] = column8;
        gridColumns.AddRange(columnArray);
        resultsGrid.Location = new Point(3, 12);
        resultsGrid.Name = StringTable2.GetString(1198111262);
        resultsGrid.ReadOnly = true;
        rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        rowHeaderStyle.BackColor = SystemColors.Control;
        rowHeaderStyle.Font = new Font(StringTable2.GetString(1198096030), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        rowHeaderStyle.ForeColor = SystemColors.WindowText;
        rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
        rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
        rowHeaderStyle.WrapMode = DataGridViewTriState.False;
        resultsGrid.RowHeadersDefaultCellStyle = rowHeaderStyle;
        resultsGrid.RowHeadersWidth = 150;
        resultsGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        resultsGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        resultsGrid.Size = new Size(917, 486);
        resultsGrid.TabIndex = 2;
        resultsGrid.MouseEnter += new EventHandler(this.OnGridMouseEnter);

        column1.HeaderText = StringTable2.GetString(1198111466);
        column1.Name = StringTable2.GetString(1198111466);
        column1.ReadOnly = true;
        column1.Width = 96;

        column2.HeaderText = StringTable2.GetString(1198111480);
        column2.Name = StringTable2.GetString(1198111480);
        column2.ReadOnly = true;
        column2.Width = 95;

        column3.HeaderText = StringTable2.GetString(1198111438);
        column3.Name = StringTable2.GetString(1198111438);
        column3.ReadOnly = true;
        column3.Width = 96;

        column4.HeaderText = StringTable2.GetString(1198111452);
        column4.Name = StringTable2.GetString(1198111452);
        column4.ReadOnly = true;
        column4.Width = 96;

        column5.HeaderText = StringTable2.GetString(1198111442);
        column5.Name = StringTable2.GetString(1198111442);
        column5.ReadOnly = true;
        column5.Width = 95;

        column6.HeaderText = StringTable2.GetString(1198111392);
        column6.Name = StringTable2.GetString(1198111392);
        column6.ReadOnly = true;
        column6.Width = 96;

        column7.HeaderText = StringTable2.GetString(1198111414);
        column7.Name = StringTable2.GetString(1198111414);
        column7.ReadOnly = true;
        column7.Width = 95;

        column8.HeaderText = StringTable2.GetString(1198111364);
        column8.Name = StringTable2.GetString(1198111364);
        column8.ReadOnly = true;
        column8.Width = 96;

        zc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        zc.AutoSize = true;
        zc.Location = new Point(13, 514);
        zc.Name = StringTable2.GetString(1198111386);
        zc.Size = new Size(165, 17);
        zc.TabIndex = 3;
        zc.Text = StringTable2.GetString(1198111609);
        zc.UseVisualStyleBackColor = true;

        reloadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        reloadButton.Location = new Point(727, 509);
        reloadButton.Name = StringTable2.GetString(1198111573);
        reloadButton.Size = new Size(104, 23);
        reloadButton.TabIndex = 4;
        reloadButton.Text = StringTable2.GetString(1198111549);
        reloadButton.UseVisualStyleBackColor = true;
        // Reads the results file again into the grid.
        reloadButton.Click += new EventHandler(this.LoadResults);

        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(924, 544);
        this.Controls.Add(reloadButton);
        this.Controls.Add(zc);
        this.Controls.Add(resultsGrid);
        this.Controls.Add(closeButton);
        this.Name = StringTable2.GetString(1198111502);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable2.GetString(1198111510);
        this.Load += new EventHandler(this.LoadResults);
        ((ISupportInitialize)resultsGrid).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
