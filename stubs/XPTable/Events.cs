// A small replacement for the XPTable table control, written from the program's callers.
// The event arguments and handlers that Table raises.
using System;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Events
{
    public delegate void CellMouseEventHandler(object theSender, CellMouseEventArgs theArgs);

    public delegate void HeaderMouseEventHandler(object theSender, HeaderMouseEventArgs theArgs);

    public delegate void SelectionEventHandler(object theSender, SelectionEventArgs theArgs);

    /// <summary>Raised with CellDoubleClick: the mouse position of a double click on a row.</summary>
    public class CellMouseEventArgs : MouseEventArgs
    {
        internal CellMouseEventArgs(MouseEventArgs theArgs)
            : base(theArgs.Button, theArgs.Clicks, theArgs.X, theArgs.Y, theArgs.Delta)
        {
        }
    }

    /// <summary>Raised with HeaderClick: the mouse position of a click on a column header.</summary>
    public class HeaderMouseEventArgs : MouseEventArgs
    {
        internal HeaderMouseEventArgs(MouseEventArgs theArgs)
            : base(theArgs.Button, theArgs.Clicks, theArgs.X, theArgs.Y, theArgs.Delta)
        {
        }
    }

    /// <summary>Raised with SelectionChanged: the selected row indices, in row order, after the change.</summary>
    public class SelectionEventArgs : EventArgs
    {
        internal SelectionEventArgs(TableModel theTableModel)
        {
            TableModel = theTableModel;
            NewSelectedIndicies = theTableModel.Selections.SelectedIndices;
        }

        public int[] NewSelectedIndicies { get; }

        public TableModel TableModel { get; }
    }
}
