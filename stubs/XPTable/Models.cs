// A small replacement for the XPTable table control, written from the program's callers.
// The data side: cells, rows, columns, their collections, the two models and the row selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPTable.Models
{
    /// <summary>One value of a row. A cell's index in its row is the index of its column.</summary>
    public class Cell
    {
        private string myText;

        public Cell()
            : this("")
        {
        }

        public Cell(string theText)
        {
            myText = theText ?? "";
        }

        /// <summary>The text shown. Null is stored as "".</summary>
        public string Text
        {
            get { return myText; }
            set { myText = value ?? ""; Row?.NotifyChanged(); }
        }

        /// <summary>A value of the caller's own, not shown.</summary>
        public object Data { get; set; }

        /// <summary>The row holding this cell, or null.</summary>
        public Row Row { get; internal set; }
    }

    /// <summary>One line of the table.</summary>
    public class Row
    {
        private Color myForeColor = Color.Empty;

        public Row()
        {
            Cells = new CellCollection(this);
        }

        public Row(Cell[] theCells)
            : this()
        {
            foreach (Cell cell in theCells)
            {
                Cells.Add(cell);
            }
        }

        public CellCollection Cells { get; }

        /// <summary>The text color; Color.Empty (the default) draws in the table's ForeColor.</summary>
        public Color ForeColor
        {
            get { return myForeColor; }
            set { myForeColor = value; NotifyChanged(); }
        }

        public object Tag { get; set; }

        internal TableModel TableModel { get; set; }

        internal void NotifyChanged()
        {
            TableModel?.NotifyChanged(false);
        }
    }

    /// <summary>The cells of a row, in column order.</summary>
    public class CellCollection : CollectionBase
    {
        private readonly Row myRow;

        internal CellCollection(Row theRow)
        {
            myRow = theRow;
        }

        public Cell this[int theIndex]
        {
            get { return (Cell)List[theIndex]; }
        }

        public int Add(Cell theCell)
        {
            return List.Add(theCell);
        }

        protected override void OnInsertComplete(int theIndex, object theValue)
        {
            ((Cell)theValue).Row = myRow;
            myRow.NotifyChanged();
        }
    }

    /// <summary>A column: its header text, width, visibility and how it sorts.</summary>
    public abstract class Column : Component
    {
        private string myText = "";
        private int myWidth = 75;
        private bool myVisible = true;
        private bool myEnabled = true;

        /// <summary>The header text.</summary>
        public string Text
        {
            get { return myText; }
            set { myText = value ?? ""; NotifyChanged(); }
        }

        /// <summary>The width in pixels, never below 0.</summary>
        public int Width
        {
            get { return myWidth; }
            set { myWidth = Math.Max(0, value); NotifyChanged(); }
        }

        public bool Visible
        {
            get { return myVisible; }
            set { myVisible = value; NotifyChanged(); }
        }

        /// <summary>Kept only: this table never edits cells.</summary>
        public bool Editable { get; set; }

        /// <summary>A disabled column draws its header text greyed.</summary>
        public bool Enabled
        {
            get { return myEnabled; }
            set { myEnabled = value; NotifyChanged(); }
        }

        /// <summary>
        /// A Sorting.ComparerBase subclass with a constructor (TableModel, int, SortOrder). Null
        /// sorts by cell text.
        /// </summary>
        public Type Comparer { get; set; }

        /// <summary>The order the column is sorted in; None when it is not the sorting column.</summary>
        public SortOrder SortOrder { get; internal set; }

        internal ColumnModel ColumnModel { get; set; }

        private void NotifyChanged()
        {
            ColumnModel?.NotifyChanged();
        }
    }

    /// <summary>A column of text cells.</summary>
    public class TextColumn : Column
    {
    }

    /// <summary>A column meant for images; this replacement draws its cells' text.</summary>
    public class ImageColumn : Column
    {
    }

    /// <summary>The columns of a column model, in order.</summary>
    public class ColumnCollection : CollectionBase
    {
        private readonly ColumnModel myColumnModel;

        internal ColumnCollection(ColumnModel theColumnModel)
        {
            myColumnModel = theColumnModel;
        }

        public Column this[int theIndex]
        {
            get { return (Column)List[theIndex]; }
        }

        public void AddRange(Column[] theColumns)
        {
            foreach (Column column in theColumns)
            {
                List.Add(column);
            }
        }

        protected override void OnInsertComplete(int theIndex, object theValue)
        {
            ((Column)theValue).ColumnModel = myColumnModel;
            myColumnModel.NotifyChanged();
        }
    }

    /// <summary>The columns a table shows.</summary>
    public class ColumnModel : Component
    {
        public ColumnModel()
        {
            Columns = new ColumnCollection(this);
        }

        public ColumnCollection Columns { get; }

        /// <summary>Raised when a column is added or changed; the argument is always false.</summary>
        internal event Action<bool> Changed;

        internal void NotifyChanged()
        {
            Changed?.Invoke(false);
        }
    }

    /// <summary>The rows of a table model, in display order. A removed row leaves the selection.</summary>
    public class RowCollection : CollectionBase
    {
        private readonly TableModel myTableModel;

        internal RowCollection(TableModel theTableModel)
        {
            myTableModel = theTableModel;
        }

        public Row this[int theIndex]
        {
            get { return (Row)List[theIndex]; }
        }

        public int Add(Row theRow)
        {
            return List.Add(theRow);
        }

        public void Remove(Row theRow)
        {
            List.Remove(theRow);
        }

        public void RemoveRange(Row[] theRows)
        {
            foreach (Row row in theRows)
            {
                List.Remove(row);
            }
        }

        /// <summary>Puts the same rows in a new order (used by sorting).</summary>
        internal void Reorder(Row[] theRows)
        {
            InnerList.Clear();
            InnerList.AddRange(theRows);
            myTableModel.NotifyChanged(false);
        }

        protected override void OnInsertComplete(int theIndex, object theValue)
        {
            ((Row)theValue).TableModel = myTableModel;
            myTableModel.NotifyChanged(false);
        }

        protected override void OnRemoveComplete(int theIndex, object theValue)
        {
            myTableModel.Selections.Remove((Row)theValue);
            myTableModel.NotifyChanged(false);
        }

        protected override void OnClearComplete()
        {
            myTableModel.Selections.Clear();
            myTableModel.NotifyChanged(false);
        }
    }

    /// <summary>The rows a table shows, and which of them are selected.</summary>
    public class TableModel : Component
    {
        public TableModel()
        {
            Rows = new RowCollection(this);
            Selections = new Selection(this);
        }

        public RowCollection Rows { get; }

        public Selection Selections { get; }

        /// <summary>Raised when the rows change (false) or the set of selected rows changes (true).</summary>
        internal event Action<bool> Changed;

        internal void NotifyChanged(bool theSelection)
        {
            Changed?.Invoke(theSelection);
        }
    }

    /// <summary>
    /// The selected rows of a table model. Selection is by whole row: the column arguments of
    /// the cell methods are ignored. Every real change is told to the model, whose table then
    /// raises SelectionChanged.
    /// </summary>
    public class Selection
    {
        private readonly TableModel myTableModel;
        private readonly HashSet<Row> myRows = new HashSet<Row>();

        internal Selection(TableModel theTableModel)
        {
            myTableModel = theTableModel;
        }

        /// <summary>The selected rows, in row order.</summary>
        public Row[] SelectedItems
        {
            get { return Array.ConvertAll(SelectedIndices, theIndex => myTableModel.Rows[theIndex]); }
        }

        /// <summary>The indices of the selected rows, in row order.</summary>
        internal int[] SelectedIndices
        {
            get
            {
                List<int> result = new List<int>();
                for (int i = 0; i < myTableModel.Rows.Count; i++)
                {
                    if (myRows.Contains(myTableModel.Rows[i]))
                    {
                        result.Add(i);
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>Adds row theRow to the selection.</summary>
        public void AddCell(int theRow, int theColumn)
        {
            Change(theRow, theRow, false);
        }

        /// <summary>Adds the rows from theRow1 to theRow2 to the selection.</summary>
        public void AddCells(int theRow1, int theColumn1, int theRow2, int theColumn2)
        {
            Change(theRow1, theRow2, false);
        }

        /// <summary>Makes the rows from theRow1 to theRow2 the whole selection.</summary>
        public void SelectCells(int theRow1, int theColumn1, int theRow2, int theColumn2)
        {
            Change(theRow1, theRow2, true);
        }

        public void Clear()
        {
            Change(-1, -1, true);
        }

        internal bool Contains(Row theRow)
        {
            return myRows.Contains(theRow);
        }

        internal void Toggle(Row theRow)
        {
            if (!myRows.Remove(theRow))
            {
                myRows.Add(theRow);
            }
            myTableModel.NotifyChanged(true);
        }

        internal void Remove(Row theRow)
        {
            if (myRows.Remove(theRow))
            {
                myTableModel.NotifyChanged(true);
            }
        }

        /// <summary>
        /// Selects the rows from theRow1 to theRow2 (either way round, clipped to the rows held),
        /// in place of the present selection if theReplace, and tells of a real change.
        /// </summary>
        private void Change(int theRow1, int theRow2, bool theReplace)
        {
            HashSet<Row> rows = theReplace ? new HashSet<Row>() : new HashSet<Row>(myRows);
            int last = Math.Min(myTableModel.Rows.Count - 1, Math.Max(theRow1, theRow2));
            for (int i = Math.Max(0, Math.Min(theRow1, theRow2)); i <= last; i++)
            {
                rows.Add(myTableModel.Rows[i]);
            }
            if (!rows.SetEquals(myRows))
            {
                myRows.Clear();
                myRows.UnionWith(rows);
                myTableModel.NotifyChanged(true);
            }
        }
    }
}
