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
        private object myData;
        private Row myRow;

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
            set { myText = value ?? ""; if (myRow != null) { myRow.NotifyChanged(); } }
        }

        /// <summary>A value of the caller's own, not shown.</summary>
        public object Data
        {
            get { return myData; }
            set { myData = value; }
        }

        /// <summary>The row holding this cell, or null.</summary>
        public Row Row
        {
            get { return myRow; }
            internal set { myRow = value; }
        }
    }

    /// <summary>One line of the table.</summary>
    public class Row
    {
        private readonly CellCollection myCells;
        private Color myForeColor = Color.Empty;
        private object myTag;
        private TableModel myTableModel;

        public Row()
        {
            myCells = new CellCollection(this);
        }

        public Row(Cell[] theCells)
            : this()
        {
            foreach (Cell cell in theCells)
            {
                myCells.Add(cell);
            }
        }

        public CellCollection Cells
        {
            get { return myCells; }
        }

        /// <summary>The text color; Color.Empty (the default) draws in the table's ForeColor.</summary>
        public Color ForeColor
        {
            get { return myForeColor; }
            set { myForeColor = value; NotifyChanged(); }
        }

        public object Tag
        {
            get { return myTag; }
            set { myTag = value; }
        }

        internal TableModel TableModel
        {
            get { return myTableModel; }
            set { myTableModel = value; }
        }

        internal void NotifyChanged()
        {
            if (myTableModel != null)
            {
                myTableModel.NotifyChanged();
            }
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
        private bool myEditable = true;
        private bool myEnabled = true;
        private Type myComparer;
        private SortOrder mySortOrder = SortOrder.None;
        private ColumnModel myColumnModel;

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
        public bool Editable
        {
            get { return myEditable; }
            set { myEditable = value; }
        }

        /// <summary>A disabled column draws its header text greyed.</summary>
        public bool Enabled
        {
            get { return myEnabled; }
            set { myEnabled = value; NotifyChanged(); }
        }

        /// <summary>
        /// A type implementing IComparer (normally a subclass of Sorting.ComparerBase) with a
        /// constructor (TableModel, int, SortOrder). Null sorts by cell text.
        /// </summary>
        public Type Comparer
        {
            get { return myComparer; }
            set { myComparer = value; }
        }

        /// <summary>The order the column is sorted in; None when it is not the sorting column.</summary>
        public SortOrder SortOrder
        {
            get { return mySortOrder; }
            internal set { mySortOrder = value; NotifyChanged(); }
        }

        internal ColumnModel ColumnModel
        {
            get { return myColumnModel; }
            set { myColumnModel = value; }
        }

        private void NotifyChanged()
        {
            if (myColumnModel != null)
            {
                myColumnModel.NotifyChanged();
            }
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
        private readonly ColumnCollection myColumns;

        public ColumnModel()
        {
            myColumns = new ColumnCollection(this);
        }

        public ColumnCollection Columns
        {
            get { return myColumns; }
        }

        /// <summary>Raised when a column is added or changed.</summary>
        internal event EventHandler Changed;

        internal void NotifyChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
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

        /// <summary>Removes the row; a row not held is ignored.</summary>
        public void Remove(Row theRow)
        {
            if (InnerList.Contains(theRow))
            {
                List.Remove(theRow);
            }
        }

        /// <summary>Removes the rows (those not held are ignored), then tells of one change.</summary>
        public void RemoveRange(Row[] theRows)
        {
            List<Row> removed = new List<Row>();
            foreach (Row row in theRows)
            {
                if (row != null && InnerList.Contains(row))
                {
                    InnerList.Remove(row);
                    row.TableModel = null;
                    removed.Add(row);
                }
            }
            if (removed.Count > 0)
            {
                myTableModel.Selections.Remove(removed);
                myTableModel.NotifyChanged();
            }
        }

        internal int IndexOf(Row theRow)
        {
            return InnerList.IndexOf(theRow);
        }

        /// <summary>Puts the same rows in a new order (used by sorting).</summary>
        internal void Reorder(Row[] theRows)
        {
            InnerList.Clear();
            InnerList.AddRange(theRows);
            myTableModel.NotifyChanged();
        }

        protected override void OnInsertComplete(int theIndex, object theValue)
        {
            ((Row)theValue).TableModel = myTableModel;
            myTableModel.NotifyChanged();
        }

        protected override void OnRemoveComplete(int theIndex, object theValue)
        {
            Row row = (Row)theValue;
            row.TableModel = null;
            myTableModel.Selections.Remove(new Row[] { row });
            myTableModel.NotifyChanged();
        }

        protected override void OnClear()
        {
            foreach (Row row in InnerList)
            {
                row.TableModel = null;
            }
        }

        protected override void OnClearComplete()
        {
            myTableModel.Selections.Clear();
            myTableModel.NotifyChanged();
        }
    }

    /// <summary>The rows a table shows, and which of them are selected.</summary>
    public class TableModel : Component
    {
        private readonly RowCollection myRows;
        private readonly Selection mySelections;

        public TableModel()
        {
            myRows = new RowCollection(this);
            mySelections = new Selection(this);
        }

        public RowCollection Rows
        {
            get { return myRows; }
        }

        public Selection Selections
        {
            get { return mySelections; }
        }

        /// <summary>Raised when a row is added, removed, reordered or changed.</summary>
        internal event EventHandler Changed;

        /// <summary>Raised when the set of selected rows changes.</summary>
        internal event EventHandler SelectionChanged;

        internal void NotifyChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void NotifySelectionChanged()
        {
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// The selected rows of a table model. Selection is by whole row: the column arguments of
    /// the cell methods are ignored. Every change is told to the model, whose table then raises
    /// SelectionChanged.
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
            get
            {
                int[] indices = SelectedIndicies;
                Row[] result = new Row[indices.Length];
                for (int i = 0; i < indices.Length; i++)
                {
                    result[i] = myTableModel.Rows[indices[i]];
                }
                return result;
            }
        }

        /// <summary>The indices of the selected rows, in row order.</summary>
        internal int[] SelectedIndicies
        {
            get
            {
                List<int> result = new List<int>();
                for (int i = 0; i < myTableModel.Rows.Count && result.Count < myRows.Count; i++)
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
            Change(RowsBetween(theRow, theRow), false);
        }

        /// <summary>Adds the rows from theRow1 to theRow2 to the selection.</summary>
        public void AddCells(int theRow1, int theColumn1, int theRow2, int theColumn2)
        {
            Change(RowsBetween(theRow1, theRow2), false);
        }

        /// <summary>Makes the rows from theRow1 to theRow2 the whole selection.</summary>
        public void SelectCells(int theRow1, int theColumn1, int theRow2, int theColumn2)
        {
            Change(RowsBetween(theRow1, theRow2), true);
        }

        public void Clear()
        {
            Change(new List<Row>(), true);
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
            myTableModel.NotifySelectionChanged();
        }

        internal void Remove(IEnumerable<Row> theRows)
        {
            bool changed = false;
            foreach (Row row in theRows)
            {
                changed |= myRows.Remove(row);
            }
            if (changed)
            {
                myTableModel.NotifySelectionChanged();
            }
        }

        private List<Row> RowsBetween(int theRow1, int theRow2)
        {
            List<Row> result = new List<Row>();
            int last = Math.Min(myTableModel.Rows.Count - 1, Math.Max(theRow1, theRow2));
            for (int i = Math.Max(0, Math.Min(theRow1, theRow2)); i <= last; i++)
            {
                result.Add(myTableModel.Rows[i]);
            }
            return result;
        }

        private void Change(List<Row> theRows, bool theReplace)
        {
            bool changed = false;
            if (theReplace && !myRows.SetEquals(theRows))
            {
                myRows.Clear();
                changed = true;
            }
            foreach (Row row in theRows)
            {
                changed |= myRows.Add(row);
            }
            if (changed)
            {
                myTableModel.NotifySelectionChanged();
            }
        }
    }
}
