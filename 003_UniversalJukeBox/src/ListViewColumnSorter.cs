/*
 * Compares two ListView items by the text in one sub-item column, ignoring case, then keeps, flips
 * or drops that result according to the sort order.
 */
using System.Collections;
using System.Windows.Forms;

namespace Universal_JukeBox
{
    /// <summary>
    /// Sorts ListView items by the text of the sub-item in SortColumn, ignoring case. With Order
    /// None every pair compares equal.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int m_SortColumn = 0;
        private SortOrder m_Order = SortOrder.None;
        private CaseInsensitiveComparer m_Comparer = new CaseInsensitiveComparer();

        public int SortColumn
        {
            get { return m_SortColumn; }
            set { m_SortColumn = value; }
        }

        public SortOrder Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }

        public int Compare(object x, object y)
        {
            ListViewItem ItemX = (ListViewItem)x;
            ListViewItem ItemY = (ListViewItem)y;

            // Both items need a sub-item at SortColumn, and an index past either item's SubItems
            // count throws.
            int Result = m_Comparer.Compare(ItemX.SubItems[m_SortColumn].Text, ItemY.SubItems[m_SortColumn].Text);

            if (m_Order == SortOrder.Ascending)
            {
                return Result;
            }
            else if (m_Order == SortOrder.Descending)
            {
                // Negating reverses the order, so a Result of -1 (x before y) becomes 1.
                return -Result;
            }
            else
            {
                return 0;
            }
        }
    }
}
