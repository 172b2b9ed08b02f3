// A small replacement for the XPTable table control, written from the program's callers.
// The base of the column comparers that Table.Sort builds by reflection.
using System.Collections;
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Sorting
{
    /// <summary>
    /// Base of a column's Comparer type. Table.Sort creates one through the constructor
    /// (TableModel, int column, SortOrder) and hands Compare the two rows' Cell objects of the
    /// sorted column (null where a row has no cell there). Compare orders ascending; Table
    /// reverses the result for a descending sort.
    /// </summary>
    public abstract class ComparerBase : IComparer
    {
        protected ComparerBase(TableModel theTableModel, int theColumn, SortOrder theSortOrder)
        {
        }

        public abstract int Compare(object theA, object theB);
    }
}
