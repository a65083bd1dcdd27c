/*
 * Provides the cell views for the Tab4 export-status table; it is nested inside ViewController.
 * Each cell is a reused or newly made text field whose text depends on the column identifier: "1"
 * gives the file path, "2" the conversion flag and "3" the export status. Any other identifier
 * leaves whatever text a reused view already held. On the normal path the tooltip is the file
 * path.
 */
using System;
using AppKit;
using Foundation;


namespace HEICConverter
{

	public partial class ViewController : NSViewController
	{

		public class Tab4TableDelegate : NSTableViewDelegate
		{

			Tab4TableDataSource ThisTab4TableDataSource;
			static readonly NSString TableIdentifierTab4 = new NSString("TableViewTab4");

			public Tab4TableDelegate(Tab4TableDataSource _thisTab4TableDataSource)
			{
				ThisTab4TableDataSource = _thisTab4TableDataSource;
			}

			public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
			{

				try
				{
					var view1 = (NSTextField)tableView.MakeView(TableIdentifierTab4, this);


					if (view1 == null)
					{

						view1 = new NSTextField(new CoreGraphics.CGRect(0, 0, tableColumn.Width, tableView.RowHeight));
						view1.Identifier = TableIdentifierTab4;
					}
					string identifier = tableColumn.Identifier;

					if (identifier == "1")
					{

						view1.StringValue = ThisTab4TableDataSource.Tab4TableList[(int)row].strFilePath;
					}
					else if (identifier == "2")
					{
						view1.StringValue = ThisTab4TableDataSource.Tab4TableList[(int)row].strFileConvert;
					}
					else if (identifier == "3")
					{
						view1.StringValue = ThisTab4TableDataSource.Tab4TableList[(int)row].strExportStatus;
					}
					// A row index past the end of the list throws; the catch logs it and returns
					// null.
					view1.ToolTip = ThisTab4TableDataSource.Tab4TableList[(int)row].strFilePath;

					view1.Tag = row;

					return view1;

				}
				catch (Exception exception)
				{
					string strErr = $"{exception} exception caught";
					Log.WriteErrorLog(" " + strErr + " Tab4 T4TableD");
					return null;

				}
			}

		}
	}
}
