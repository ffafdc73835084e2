using System;
using System.Collections;
using System.Windows.Forms;

namespace FridgeLog
{
	/// <summary>
	/// Orders ListViewItems by the text of one column (the alarm list sorts on a column click).
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int column;

		public ListViewItemComparer(int column)
		{
			this.column = column;
		}

		public int Compare(object x, object y)
		{
			return String.Compare(((ListViewItem)x).SubItems[column].Text, ((ListViewItem)y).SubItems[column].Text);
		}
	}
}
