/*
 * Holds the rows of the Tab4 export-status table as a public list of Tab4Table entries, which
 * ViewController clears and refills. Row-count and cell-value queries are answered from that list.
 * Columns "1", "2" and "3" give the file path, the conversion flag and the export status. Other
 * columns and any failure give an empty string, and a failed count gives 0.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;

namespace HEICConverter
{

	public partial class ViewController : NSViewController
	{
		public class Tab4TableDataSource : NSTableViewDataSource
		{
			public List<Tab4Table> Tab4TableList = new List<Tab4Table>();

			public Tab4TableDataSource()
			{
			}

			public override nint GetRowCount(NSTableView tv)
			{
				try
				{
					return Tab4TableList.Count;
				}
				catch (Exception e)
				{
					string strErr = $"{e} exception caught";
					Log.WriteErrorLog(" " + strErr + " T4TDGet");
					return 0;

				}

			}

			public override NSObject GetObjectValue(NSTableView tableView, NSTableColumn tableColumn, nint row)
			{
				try
				{
					var tab1store = Tab4TableList[(int)row];
					{
						string identifier = tableColumn.Identifier;

						if (identifier == "1")
						{
							return (NSString)tab1store.strFilePath;
						}
						else if (identifier == "2")
						{
							return (NSString)tab1store.strFileConvert;
						}
						else if (identifier == "3")
						{
							return (NSString)tab1store.strExportStatus;
						}

					}
					return NSString.Empty;

				}
				catch (Exception e)
				{
					string strErr = $"{e} exception caught";
					Log.WriteErrorLog(" " + strErr + " T4TDGet");
					return NSString.Empty;

				}


			}
		}

	}
}
