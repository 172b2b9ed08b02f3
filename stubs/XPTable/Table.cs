// A small replacement for the XPTable table control, written from the program's callers.
// The control: draws the headers and rows, selects rows by mouse, scrolls, sorts and raises the events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using XPTable.Events;

namespace XPTable.Models
{
    /// <summary>
    /// Shows the visible columns of ColumnModel as headers and, below them, one line per row of
    /// TableModel. A click on a header sorts by that column (again: the other way round), and
    /// dragging a header's right edge resizes the column.
    /// </summary>
    public class Table : Control, ISupportInitialize
    {
        private const int ResizeMargin = 3;
        private const int CellPadding = 3;

        private const TextFormatFlags TextFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter |
            TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

        private readonly VScrollBar myScrollBar;
        private bool myScrolling;
        private ColumnModel myColumnModel;
        private TableModel myTableModel;
        private bool myFullRowSelect;
        private bool myEnableHeaderContextMenu = true;
        private bool myMultiSelect;
        private string myNoItemsText = "";
        private int mySortingColumn = -1;
        private int myUpdateCount;
        private int myTopIndex;
        private Row myAnchorRow;
        private int myPressedHeader = -1;
        private int myResizeColumn = -1;
        private int myResizeStartX;
        private int myResizeStartWidth;
        private Row myLastClickRow;
        private DateTime myLastClickTime;
        private Point myLastClickPoint;

        public event CellMouseEventHandler CellDoubleClick;

        public event HeaderMouseEventHandler HeaderClick;

        public event SelectionEventHandler SelectionChanged;

        public Table()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            myScrollBar = new VScrollBar();
            myScrollBar.Dock = DockStyle.Right;
            myScrollBar.Visible = false;
            myScrollBar.ValueChanged += HandleScroll;
            Controls.Add(myScrollBar);
        }

        #region Properties

        public ColumnModel ColumnModel
        {
            get { return myColumnModel; }
            set
            {
                if (myColumnModel != null)
                {
                    myColumnModel.Changed -= HandleModelChanged;
                }
                myColumnModel = value;
                mySortingColumn = -1;
                if (myColumnModel != null)
                {
                    myColumnModel.Changed += HandleModelChanged;
                }
                ModelChanged();
            }
        }

        public TableModel TableModel
        {
            get { return myTableModel; }
            set
            {
                if (myTableModel != null)
                {
                    myTableModel.Changed -= HandleModelChanged;
                    myTableModel.SelectionChanged -= HandleSelectionChanged;
                }
                myTableModel = value;
                myAnchorRow = null;
                myTopIndex = 0;
                if (myTableModel != null)
                {
                    myTableModel.Changed += HandleModelChanged;
                    myTableModel.SelectionChanged += HandleSelectionChanged;
                }
                ModelChanged();
            }
        }

        /// <summary>The number of columns, hidden ones included, so one cell per column can be made.</summary>
        public int ColumnCount
        {
            get { return myColumnModel == null ? 0 : myColumnModel.Columns.Count; }
        }

        public int RowCount
        {
            get { return myTableModel == null ? 0 : myTableModel.Rows.Count; }
        }

        /// <summary>The selected rows, in row order.</summary>
        public Row[] SelectedItems
        {
            get { return myTableModel == null ? new Row[0] : myTableModel.Selections.SelectedItems; }
        }

        /// <summary>The column last sorted by, or -1.</summary>
        public int SortingColumn
        {
            get { return mySortingColumn; }
        }

        /// <summary>Selection is always by row; this only says whether the highlight spans the whole width.</summary>
        public bool FullRowSelect
        {
            get { return myFullRowSelect; }
            set { myFullRowSelect = value; Invalidate(); }
        }

        /// <summary>Kept only: this table has no header context menu.</summary>
        public bool EnableHeaderContextMenu
        {
            get { return myEnableHeaderContextMenu; }
            set { myEnableHeaderContextMenu = value; }
        }

        /// <summary>Whether Ctrl and Shift clicks select more than one row.</summary>
        public bool MultiSelect
        {
            get { return myMultiSelect; }
            set { myMultiSelect = value; }
        }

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

        private int DataWidth
        {
            get { return ClientSize.Width - (myScrolling ? myScrollBar.Width : 0); }
        }

        #endregion

        #region Updates

        /// <summary>Holds back redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            myUpdateCount++;
        }

        public void EndUpdate()
        {
            if (myUpdateCount > 0)
            {
                myUpdateCount--;
            }
            ModelChanged();
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        private void HandleModelChanged(object theSender, EventArgs theArgs)
        {
            ModelChanged();
        }

        private void ModelChanged()
        {
            if (myUpdateCount == 0)
            {
                UpdateScrollBar();
                Invalidate();
            }
        }

        private void HandleSelectionChanged(object theSender, EventArgs theArgs)
        {
            if (myUpdateCount == 0)
            {
                Invalidate();
            }
            SelectionEventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, new SelectionEventArgs(myTableModel, myTableModel.Selections.SelectedIndicies));
            }
        }

        #endregion

        #region Scrolling

        /// <summary>Scrolls row theRow into view. False when there is no such row.</summary>
        public bool EnsureVisible(int theRow, int theColumn)
        {
            if (theRow < 0 || theRow >= RowCount)
            {
                return false;
            }
            if (theRow < myTopIndex)
            {
                ScrollTo(theRow);
            }
            else if (theRow >= myTopIndex + VisibleRowCount)
            {
                ScrollTo(theRow - VisibleRowCount + 1);
            }
            return true;
        }

        private void ScrollTo(int theTopIndex)
        {
            myTopIndex = theTopIndex;
            UpdateScrollBar();
            Invalidate();
        }

        private void UpdateScrollBar()
        {
            int count = RowCount;
            int page = VisibleRowCount;
            int top = Math.Max(0, Math.Min(myTopIndex, count - page));
            myScrolling = count > page;
            if (myScrolling)
            {
                myScrollBar.Maximum = count - 1;
                myScrollBar.LargeChange = page;
                myScrollBar.SmallChange = 1;
                myScrollBar.Value = top;
                myScrollBar.Visible = true;
            }
            else
            {
                myScrollBar.Visible = false;
            }
            myTopIndex = top;
        }

        private void HandleScroll(object theSender, EventArgs theArgs)
        {
            if (myScrolling && myTopIndex != myScrollBar.Value)
            {
                myTopIndex = myScrollBar.Value;
                Invalidate();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int lines = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            if (lines == 0)
            {
                lines = Math.Sign(e.Delta);
            }
            ScrollTo(myTopIndex - lines);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateScrollBar();
            Invalidate();
        }

        #endregion

        #region Sorting

        /// <summary>
        /// Orders the rows by column theColumn: with the column's Comparer type when it has one,
        /// else by cell text. Descending reverses the order; a stable sort keeps equal rows in
        /// their present order. SortOrder.None sorts ascending. A column out of range does
        /// nothing. The rows keep their order if the comparer throws.
        /// </summary>
        public void Sort(int theColumn, SortOrder theOrder, bool theStable)
        {
            if (theColumn < 0 || theColumn >= ColumnCount)
            {
                return;
            }
            if (theOrder == SortOrder.None)
            {
                theOrder = SortOrder.Ascending;
            }
            if (mySortingColumn >= 0 && mySortingColumn < ColumnCount && mySortingColumn != theColumn)
            {
                myColumnModel.Columns[mySortingColumn].SortOrder = SortOrder.None;
            }
            Column column = myColumnModel.Columns[theColumn];
            mySortingColumn = theColumn;
            column.SortOrder = theOrder;
            if (myTableModel == null)
            {
                return;
            }

            IComparer comparer = new TextComparer();
            if (column.Comparer != null)
            {
                comparer = (IComparer)Activator.CreateInstance(column.Comparer,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                    new object[] { myTableModel, theColumn, theOrder }, null);
            }

            int count = myTableModel.Rows.Count;
            Row[] rows = new Row[count];
            Cell[] keys = new Cell[count];
            int[] order = new int[count];
            for (int i = 0; i < count; i++)
            {
                rows[i] = myTableModel.Rows[i];
                keys[i] = theColumn < rows[i].Cells.Count ? rows[i].Cells[theColumn] : null;
                order[i] = i;
            }
            bool descending = (theOrder == SortOrder.Descending);
            Array.Sort(order, delegate(int theA, int theB)
            {
                int result = Math.Sign(comparer.Compare(keys[theA], keys[theB]));
                if (descending)
                {
                    result = -result;
                }
                if (result == 0 && theStable)
                {
                    result = theA.CompareTo(theB);
                }
                return result;
            });

            Row[] sorted = new Row[count];
            for (int i = 0; i < count; i++)
            {
                sorted[i] = rows[order[i]];
            }
            myTableModel.Rows.Reorder(sorted);
        }

        /// <summary>The default comparer: by cell text, ignoring case; a missing cell counts as "".</summary>
        private class TextComparer : IComparer
        {
            public int Compare(object theA, object theB)
            {
                Cell a = theA as Cell;
                Cell b = theB as Cell;
                return string.Compare(a == null ? "" : a.Text, b == null ? "" : b.Text,
                    StringComparison.CurrentCultureIgnoreCase);
            }
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (myColumnModel == null)
            {
                return;
            }
            int width = DataWidth;
            int headerHeight = HeaderHeight;
            int rowHeight = RowHeight;
            List<int> columns = VisibleColumns();

            // Headers
            g.FillRectangle(SystemBrushes.Control, 0, 0, width, headerHeight);
            int x = 0;
            foreach (int index in columns)
            {
                Column column = myColumnModel.Columns[index];
                Rectangle bounds = new Rectangle(x, 0, column.Width, headerHeight);
                g.DrawLine(SystemPens.ControlDark, bounds.Right - 1, 2, bounds.Right - 1, headerHeight - 3);
                int arrowSpace = (index == mySortingColumn && column.SortOrder != SortOrder.None) ? 12 : 0;
                Rectangle textBounds = new Rectangle(x + CellPadding, 0, column.Width - 2 * CellPadding - arrowSpace, headerHeight);
                TextRenderer.DrawText(g, column.Text, Font, textBounds,
                    column.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFlags);
                if (arrowSpace > 0)
                {
                    DrawSortArrow(g, bounds.Right - arrowSpace, headerHeight / 2, column.SortOrder);
                }
                x += column.Width;
            }
            g.DrawLine(SystemPens.ControlDark, 0, headerHeight - 1, width, headerHeight - 1);
            int columnsWidth = x;

            // Rows
            if (RowCount == 0)
            {
                Rectangle bounds = new Rectangle(0, headerHeight + rowHeight / 2, width, rowHeight * 2);
                TextRenderer.DrawText(g, myNoItemsText, Font, bounds, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
                return;
            }
            Selection selection = myTableModel.Selections;
            int y = headerHeight;
            for (int i = myTopIndex; i < myTableModel.Rows.Count && y < ClientSize.Height; i++)
            {
                Row row = myTableModel.Rows[i];
                Color foreColor = row.ForeColor.IsEmpty ? ForeColor : row.ForeColor;
                if (selection.Contains(row))
                {
                    g.FillRectangle(SystemBrushes.Highlight, 0, y, myFullRowSelect ? width : columnsWidth, rowHeight);
                    foreColor = SystemColors.HighlightText;
                }
                x = 0;
                foreach (int index in columns)
                {
                    Column column = myColumnModel.Columns[index];
                    if (index < row.Cells.Count)
                    {
                        Rectangle bounds = new Rectangle(x + CellPadding, y, column.Width - 2 * CellPadding, rowHeight);
                        TextRenderer.DrawText(g, row.Cells[index].Text, Font, bounds, foreColor, TextFlags);
                    }
                    x += column.Width;
                }
                y += rowHeight;
            }
        }

        private static void DrawSortArrow(Graphics theGraphics, int theX, int theMiddleY, SortOrder theOrder)
        {
            Point[] points = theOrder == SortOrder.Ascending
                ? new Point[] { new Point(theX, theMiddleY + 2), new Point(theX + 8, theMiddleY + 2), new Point(theX + 4, theMiddleY - 2) }
                : new Point[] { new Point(theX, theMiddleY - 2), new Point(theX + 8, theMiddleY - 2), new Point(theX + 4, theMiddleY + 2) };
            theGraphics.FillPolygon(SystemBrushes.ControlDark, points);
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (myColumnModel == null || myTableModel == null)
            {
                return;
            }
            if (e.Y < HeaderHeight)
            {
                if (e.Button == MouseButtons.Left)
                {
                    myResizeColumn = HeaderEdgeAt(e.X);
                    if (myResizeColumn >= 0)
                    {
                        myResizeStartX = e.X;
                        myResizeStartWidth = myColumnModel.Columns[myResizeColumn].Width;
                    }
                    else
                    {
                        myPressedHeader = HeaderAt(e.X);
                    }
                }
                return;
            }

            int index = RowAt(e.Y);
            Row row = index >= 0 ? myTableModel.Rows[index] : null;
            if (e.Button == MouseButtons.Left && IsDoubleClick(row, e.Location))
            {
                CellMouseEventHandler handler = CellDoubleClick;
                if (handler != null)
                {
                    handler(this, new CellMouseEventArgs(e));
                }
                return;
            }
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
            {
                return;
            }
            Selection selection = myTableModel.Selections;
            if (row == null)
            {
                if (e.Button == MouseButtons.Left && ModifierKeys == Keys.None)
                {
                    selection.Clear();
                }
                return;
            }
            if (e.Button == MouseButtons.Right && selection.Contains(row))
            {
                return;
            }
            bool control = (ModifierKeys & Keys.Control) != 0;
            bool shift = (ModifierKeys & Keys.Shift) != 0;
            int anchor = myAnchorRow == null ? -1 : myTableModel.Rows.IndexOf(myAnchorRow);
            if (myMultiSelect && control && e.Button == MouseButtons.Left)
            {
                selection.Toggle(row);
                myAnchorRow = row;
            }
            else if (myMultiSelect && shift && anchor >= 0)
            {
                selection.SelectCells(anchor, 0, index, 0);
            }
            else
            {
                selection.SelectCells(index, 0, index, 0);
                myAnchorRow = row;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (myResizeColumn >= 0)
            {
                myColumnModel.Columns[myResizeColumn].Width = Math.Max(10, myResizeStartWidth + e.X - myResizeStartX);
                return;
            }
            bool onEdge = myColumnModel != null && e.Y < HeaderHeight && HeaderEdgeAt(e.X) >= 0;
            Cursor = onEdge ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int pressed = myPressedHeader;
            myPressedHeader = -1;
            myResizeColumn = -1;
            if (pressed >= 0 && e.Y >= 0 && e.Y < HeaderHeight && HeaderAt(e.X) == pressed)
            {
                Column column = myColumnModel.Columns[pressed];
                bool reverse = (pressed == mySortingColumn && column.SortOrder == SortOrder.Ascending);
                Sort(pressed, reverse ? SortOrder.Descending : SortOrder.Ascending, true);
                HeaderMouseEventHandler handler = HeaderClick;
                if (handler != null)
                {
                    handler(this, new HeaderMouseEventArgs(e));
                }
            }
        }

        private bool IsDoubleClick(Row theRow, Point thePoint)
        {
            DateTime now = DateTime.Now;
            Size area = SystemInformation.DoubleClickSize;
            bool result = theRow != null && theRow == myLastClickRow &&
                (now - myLastClickTime).TotalMilliseconds <= SystemInformation.DoubleClickTime &&
                Math.Abs(thePoint.X - myLastClickPoint.X) <= area.Width &&
                Math.Abs(thePoint.Y - myLastClickPoint.Y) <= area.Height;
            myLastClickRow = result ? null : theRow;
            myLastClickTime = now;
            myLastClickPoint = thePoint;
            return result;
        }

        #endregion

        #region Hit testing

        private List<int> VisibleColumns()
        {
            List<int> result = new List<int>();
            for (int i = 0; i < ColumnCount; i++)
            {
                if (myColumnModel.Columns[i].Visible)
                {
                    result.Add(i);
                }
            }
            return result;
        }

        /// <summary>The column whose header holds theX, or -1.</summary>
        private int HeaderAt(int theX)
        {
            int x = 0;
            foreach (int index in VisibleColumns())
            {
                x += myColumnModel.Columns[index].Width;
                if (theX < x)
                {
                    return theX >= 0 ? index : -1;
                }
            }
            return -1;
        }

        /// <summary>The column whose right edge is at theX, or -1.</summary>
        private int HeaderEdgeAt(int theX)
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

        /// <summary>The row at theY, or -1.</summary>
        private int RowAt(int theY)
        {
            if (theY < HeaderHeight)
            {
                return -1;
            }
            int index = myTopIndex + (theY - HeaderHeight) / RowHeight;
            return index < RowCount ? index : -1;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myTableModel != null)
                {
                    myTableModel.Changed -= HandleModelChanged;
                    myTableModel.SelectionChanged -= HandleSelectionChanged;
                }
                if (myColumnModel != null)
                {
                    myColumnModel.Changed -= HandleModelChanged;
                }
            }
            base.Dispose(disposing);
        }
    }
}
