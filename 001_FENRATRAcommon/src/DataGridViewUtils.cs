/*
 * Selects a grid row by an integer id read from its bound record and makes it the first displayed
 * row.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FENRATRA.common
{
	public static class DataGridViewUtils
	{
		/// <summary>
		/// Every row must be bound to a DataRowView whose fieldName value converts to int; with no
		/// match row 0 is selected, and earlier selections stay.
		/// </summary>
		public static void SelectRow(DataGridView dataGridView1,int modifiedID,string fieldName)
		{
			int rowToSelect = 0;
			int ind = 0;
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				var k = (DataRowView)row.DataBoundItem;
				if (Convert.ToInt32(k.Row[fieldName]) == modifiedID)
				{
					rowToSelect = ind;
					break;
				}
				ind++;
			}

			dataGridView1.Rows[rowToSelect].Selected = true;
			dataGridView1.FirstDisplayedScrollingRowIndex = rowToSelect;
		}
	}
}
