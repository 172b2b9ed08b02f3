/*
 * Holds one column's display state (its name, whether it is shown and its width) as a plain
 * serializable record that puts no checks on the values.
 */
using System;

namespace VirtualCamera.Data
{
    [Serializable]
    public class ColumnSettings
    {
        private string myColumnName;
        private bool myVisible;
        private int myWidth;

        public string ColumnName
        {
            get { return myColumnName; }
            set { myColumnName = value; }
        }

        public bool Visible
        {
            get { return myVisible; }
            set { myVisible = value; }
        }

        public int Width
        {
            get { return myWidth; }
            set { myWidth = value; }
        }
    }
}
