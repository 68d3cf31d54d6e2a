using System;
using System.Collections;
using System.Windows.Forms;

namespace TorraTec
{
    /// <summary>
    /// Compares two ListViewItems by their text in SortColumn, in the direction Order gives
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }

        /// <summary>
        /// None, the start value, leaves the items unsorted
        /// </summary>
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
            {
                return 0;
            }
            int result = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text,
                ((ListViewItem)y).SubItems[SortColumn].Text, StringComparison.CurrentCultureIgnoreCase);
            return Order == SortOrder.Ascending ? result : -result;
        }
    }
}
