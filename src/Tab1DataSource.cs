/*
 * Supplies the Tab1 table with its rows from a public list of Tab1Table entries. The row count is
 * that list's length. A cell shows the entry's FolderName when the column identifier is "1" and an
 * empty string for any other column. A failure is logged and answered with 0 rows or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;

namespace HEICConverter
{
	public class Tab1TableDataSource : NSTableViewDataSource
	{
		public List<Tab1Table> Tab1TableList = new List<Tab1Table>();

		public Tab1TableDataSource()
		{
		}

		public override nint GetRowCount(NSTableView tv)
		{
			try
			{
				return Tab1TableList.Count;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab1 THelper");
				return 0;

			}
		}

		public override NSObject GetObjectValue(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			try
			{
				var tab1store = Tab1TableList[(int)row];
				{
					string identifier = tableColumn.Identifier;

					if (identifier == "1")
					{
						return (NSString)tab1store.FolderName;
					}

				}
				return NSString.Empty;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab1GOvj");
				return NSString.Empty;

			}
		}


	}


}
