/*
 * Compares two ListViewItems for sorting by the SortColumn subitem. When both texts parse as
 * double, they are compared as numbers; otherwise as culture-aware strings. Descending order
 * negates the result. For example, "10" vs "9" compares numerically, so 10 sorts after 9; "10" vs
 * "abc" falls back to string comparison.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ZenmeFen
{
    /// <summary>
    /// 列表按列排序：数值列按数值，其它按文字
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public ListViewColumnSorter()
        {
            SortColumn = 0;
            Order = SortOrder.None;
        }

        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            // 未点列头时保持查找结果的顺序（Mono 的排序不稳定，返回 0 会打乱行）
            if (Order == SortOrder.None) return ((ListViewItem)x).Index.CompareTo(((ListViewItem)y).Index);
            string a = ((ListViewItem)x).SubItems[SortColumn].Text;
            string b = ((ListViewItem)y).SubItems[SortColumn].Text;
            double da, db;
            int result = double.TryParse(a, out da) && double.TryParse(b, out db)
                ? da.CompareTo(db) : string.Compare(a, b, StringComparison.CurrentCulture);
            return Order == SortOrder.Ascending ? result : -result;
        }
    }
}
