// A small replacement for the XPTable table control, written from the program's callers.
// The control: draws the headers and rows, selects rows by mouse, scrolls, sorts, resizes columns and
// raises the events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Events;

namespace XPTable.Models
{
    /// <summary>
    /// Shows the visible columns of ColumnModel as headers and, below them, one line per row of
    /// TableModel. A click on a header sorts by that column (again: the other way round); dragging
    /// a header's right border sets that column's width.
    /// </summary>
    public class Table : Control, ISupportInitialize
    {
        /// <summary>How far from a header's right border, in pixels, a drag still resizes.</summary>
        private const int ResizeMargin = 3;

        private const TextFormatFlags TextFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
            TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

        private readonly VScrollBar myScrollBar = new VScrollBar();
        private ColumnModel myColumnModel;
        private TableModel myTableModel;
        private string myNoItemsText = "";
        private int myUpdateCount;
        private int myTopIndex;
        private Row myAnchorRow;
        private int myResizingColumn = -1;
        private int myResizeOffset;

        public event CellMouseEventHandler CellDoubleClick;

        public event HeaderMouseEventHandler HeaderClick;

        public event SelectionEventHandler SelectionChanged;

        public Table()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
            myScrollBar.Dock = DockStyle.Right;
            myScrollBar.Visible = false;
            myScrollBar.ValueChanged += delegate { myTopIndex = myScrollBar.Value; Invalidate(); };
            Controls.Add(myScrollBar);
            ColumnModel = new ColumnModel();
            TableModel = new TableModel();
        }

        public ColumnModel ColumnModel
        {
            get { return myColumnModel; }
            set
            {
                if (myColumnModel != null)
                {
                    myColumnModel.Changed -= HandleChanged;
                }
                myColumnModel = value;
                myColumnModel.Changed += HandleChanged;
                SortingColumn = -1;
                HandleChanged(false);
            }
        }

        public TableModel TableModel
        {
            get { return myTableModel; }
            set
            {
                if (myTableModel != null)
                {
                    myTableModel.Changed -= HandleChanged;
                }
                myTableModel = value;
                myTableModel.Changed += HandleChanged;
                myAnchorRow = null;
                HandleChanged(false);
            }
        }

        /// <summary>The number of columns, hidden ones included, so one cell per column can be made.</summary>
        public int ColumnCount
        {
            get { return myColumnModel.Columns.Count; }
        }

        public int RowCount
        {
            get { return myTableModel.Rows.Count; }
        }

        /// <summary>The selected rows, in row order.</summary>
        public Row[] SelectedItems
        {
            get { return myTableModel.Selections.SelectedItems; }
        }

        /// <summary>The column last sorted by, or -1.</summary>
        public int SortingColumn { get; private set; } = -1;

        /// <summary>Selection is always by row; this only says whether the highlight spans the whole width.</summary>
        public bool FullRowSelect { get; set; }

        /// <summary>Kept only: this table has no header context menu.</summary>
        public bool EnableHeaderContextMenu { get; set; }

        /// <summary>Whether Ctrl and Shift clicks select more than one row.</summary>
        public bool MultiSelect { get; set; }

        /// <summary>Shown in place of the rows when there are none.</summary>
        public string NoItemsText
        {
            get { return myNoItemsText; }
            set { myNoItemsText = value ?? ""; Invalidate(); }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 6; }
        }

        private int RowHeight
        {
            get { return Font.Height + 4; }
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight); }
        }

        /// <summary>Holds back redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            myUpdateCount++;
        }

        public void EndUpdate()
        {
            myUpdateCount = Math.Max(0, myUpdateCount - 1);
            HandleChanged(false);
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        /// <summary>Redraws unless updates are held back, and raises SelectionChanged if theSelection.</summary>
        private void HandleChanged(bool theSelection)
        {
            if (myUpdateCount == 0 && myTableModel != null)
            {
                ScrollTo(myTopIndex);
            }
            if (theSelection)
            {
                SelectionChanged?.Invoke(this, new SelectionEventArgs(myTableModel));
            }
        }

        /// <summary>Scrolls row theRow into view.</summary>
        public void EnsureVisible(int theRow, int theColumn)
        {
            if (theRow < myTopIndex)
            {
                ScrollTo(theRow);
            }
            else if (theRow >= myTopIndex + VisibleRowCount)
            {
                ScrollTo(theRow - VisibleRowCount + 1);
            }
        }

        /// <summary>Makes theTopIndex, kept within the rows, the first row shown, and redraws.</summary>
        private void ScrollTo(int theTopIndex)
        {
            int page = VisibleRowCount;
            int top = Math.Max(0, Math.Min(theTopIndex, RowCount - page));
            bool scrolling = RowCount > page;
            myScrollBar.Visible = scrolling;
            if (scrolling)
            {
                myScrollBar.Maximum = RowCount - 1;
                myScrollBar.LargeChange = page;
                myScrollBar.Value = top;
            }
            myTopIndex = top;
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollTo(myTopIndex - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ScrollTo(myTopIndex);
        }

        /// <summary>
        /// Orders the rows by column theColumn, keeping equal rows in their present order: with
        /// the column's Comparer type when it has one, else by cell text ignoring case.
        /// Descending reverses the order; None sorts ascending. A column out of range does
        /// nothing. The rows keep their order if the comparer throws.
        /// </summary>
        public void Sort(int theColumn, SortOrder theOrder, bool theStable)
        {
            if (theColumn < 0 || theColumn >= ColumnCount)
            {
                return;
            }
            if (SortingColumn >= 0)
            {
                myColumnModel.Columns[SortingColumn].SortOrder = SortOrder.None;
            }
            Column column = myColumnModel.Columns[theColumn];
            column.SortOrder = theOrder == SortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
            SortingColumn = theColumn;

            IComparer comparer = column.Comparer == null ? null
                : (IComparer)Activator.CreateInstance(column.Comparer, myTableModel, theColumn, column.SortOrder);
            IComparer<Cell> cellComparer = Comparer<Cell>.Create(delegate(Cell theA, Cell theB)
            {
                return comparer != null ? comparer.Compare(theA, theB)
                    : string.Compare(theA?.Text ?? "", theB?.Text ?? "", StringComparison.CurrentCultureIgnoreCase);
            });
            Func<Row, Cell> key = theRow => theColumn < theRow.Cells.Count ? theRow.Cells[theColumn] : null;
            IEnumerable<Row> rows = myTableModel.Rows.Cast<Row>();
            rows = column.SortOrder == SortOrder.Descending ? rows.OrderByDescending(key, cellComparer) : rows.OrderBy(key, cellComparer);
            myTableModel.Rows.Reorder(rows.ToArray());
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int width = ClientSize.Width;
            int headerHeight = HeaderHeight;
            int rowHeight = RowHeight;
            g.FillRectangle(SystemBrushes.Control, 0, 0, width, headerHeight);
            int x = 0;
            foreach (int index in VisibleColumns())
            {
                Column column = myColumnModel.Columns[index];
                DrawText(g, column.Text, x, 0, column.Width, headerHeight, column.Enabled ? SystemColors.ControlText : SystemColors.GrayText);
                x += column.Width;
                g.DrawLine(SystemPens.ControlDark, x - 1, 2, x - 1, headerHeight - 3);
            }
            g.DrawLine(SystemPens.ControlDark, 0, headerHeight - 1, width, headerHeight - 1);
            if (RowCount == 0)
            {
                TextRenderer.DrawText(g, myNoItemsText, Font, new Rectangle(0, headerHeight + rowHeight / 2, width, rowHeight * 2),
                    SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
            }
            int columnsWidth = x;
            for (int i = myTopIndex, y = headerHeight; i < RowCount && y < ClientSize.Height; i++, y += rowHeight)
            {
                Row row = myTableModel.Rows[i];
                Color color = row.ForeColor.IsEmpty ? ForeColor : row.ForeColor;
                if (myTableModel.Selections.Contains(row))
                {
                    g.FillRectangle(SystemBrushes.Highlight, 0, y, FullRowSelect ? width : columnsWidth, rowHeight);
                    color = SystemColors.HighlightText;
                }
                x = 0;
                foreach (int index in VisibleColumns())
                {
                    int columnWidth = myColumnModel.Columns[index].Width;
                    if (index < row.Cells.Count)
                    {
                        DrawText(g, row.Cells[index].Text, x, y, columnWidth, rowHeight, color);
                    }
                    x += columnWidth;
                }
            }
        }

        private void DrawText(Graphics theGraphics, string theText, int theX, int theY, int theWidth, int theHeight, Color theColor)
        {
            TextRenderer.DrawText(theGraphics, theText, Font, new Rectangle(theX + 3, theY, theWidth - 6, theHeight), theColor, TextFlags);
        }

        /// <summary>
        /// A left press on a header's right border starts resizing that column. Elsewhere, a left
        /// click on a header sorts by its column and raises HeaderClick. A click on a row
        /// selects it; with MultiSelect, Ctrl toggles it and Shift selects from the last clicked
        /// row. A right click on a selected row keeps the selection.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int border = e.Y < HeaderHeight ? BorderAt(e.X) : -1;
            if (border >= 0 && e.Button == MouseButtons.Left)
            {
                myResizingColumn = border;
                myResizeOffset = myColumnModel.Columns[border].Width - e.X;
                return;
            }
            int column = e.Y < HeaderHeight ? ColumnAt(e.X) : -1;
            if (column >= 0 && e.Button == MouseButtons.Left)
            {
                bool reverse = column == SortingColumn && myColumnModel.Columns[column].SortOrder == SortOrder.Ascending;
                Sort(column, reverse ? SortOrder.Descending : SortOrder.Ascending, true);
                HeaderClick?.Invoke(this, new HeaderMouseEventArgs(e));
            }
            int index = RowAt(e.Y);
            if (index < 0 || (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right))
            {
                return;
            }
            Row row = myTableModel.Rows[index];
            Selection selection = myTableModel.Selections;
            int anchor = ((IList)myTableModel.Rows).IndexOf(myAnchorRow);
            if (e.Button == MouseButtons.Right && selection.Contains(row))
            {
                return;
            }
            if (MultiSelect && e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != 0)
            {
                selection.Toggle(row);
                myAnchorRow = row;
            }
            else if (MultiSelect && (ModifierKeys & Keys.Shift) != 0 && anchor >= 0)
            {
                selection.SelectCells(anchor, 0, index, 0);
            }
            else
            {
                selection.SelectCells(index, 0, index, 0);
                myAnchorRow = row;
            }
        }

        /// <summary>While resizing, the column's right border follows the mouse; otherwise the cursor
        /// shows where a header border can be dragged.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (myResizingColumn >= 0)
            {
                myColumnModel.Columns[myResizingColumn].Width = e.X + myResizeOffset;
            }
            else
            {
                Cursor = e.Y < HeaderHeight && BorderAt(e.X) >= 0 ? Cursors.VSplit : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            myResizingColumn = -1;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left && RowAt(e.Y) >= 0)
            {
                CellDoubleClick?.Invoke(this, new CellMouseEventArgs(e));
            }
        }

        /// <summary>The indices of the visible columns, left to right.</summary>
        private IEnumerable<int> VisibleColumns()
        {
            return Enumerable.Range(0, ColumnCount).Where(theIndex => myColumnModel.Columns[theIndex].Visible);
        }

        /// <summary>The column whose header holds theX, or -1.</summary>
        private int ColumnAt(int theX)
        {
            int x = 0;
            foreach (int index in VisibleColumns())
            {
                x += myColumnModel.Columns[index].Width;
                if (theX < x)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>The visible column whose header's right border lies within ResizeMargin of theX, or -1.</summary>
        private int BorderAt(int theX)
        {
            int x = 0;
            foreach (int index in VisibleColumns())
            {
                x += myColumnModel.Columns[index].Width;
                if (Math.Abs(theX - x) <= ResizeMargin)
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>The row shown at theY, or -1.</summary>
        private int RowAt(int theY)
        {
            int index = myTopIndex + (theY - HeaderHeight) / RowHeight;
            return theY >= HeaderHeight && index < RowCount ? index : -1;
        }
    }
}
