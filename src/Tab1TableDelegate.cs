/*
 * Builds a cell view for each Tab1 row: a text field showing the row's FolderName from the list
 * held by the shared data source, with the same text as its tooltip. A free view is reused through
 * MakeView under one fixed identifier. When none is free, a new field is made at the column's
 * width and the table's row height.
 */
using System;
using AppKit;
using Foundation;


namespace HEICConverter
{
	public class Tab1TableDelegate : NSTableViewDelegate
	{
		Tab1TableDataSource thisTab1TableDataSource;
		static readonly NSString TableIdentifier = new NSString("TableView");


		public Tab1TableDelegate(Tab1TableDataSource _thisTab1TableDataSource)
		{
			thisTab1TableDataSource = _thisTab1TableDataSource;
		}

		public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			try
			{
				// A failed cast or a row past the end of the list lands in the catch, which logs
				// the error and returns null.
				var view = (NSTextField)tableView.MakeView(TableIdentifier, this);

				if (view == null)
				{
					view = new NSTextField(new CoreGraphics.CGRect(0, 0, tableColumn.Width, tableView.RowHeight));
					view.Identifier = TableIdentifier;
				}

				view.StringValue = thisTab1TableDataSource.Tab1TableList[(int)row].FolderName;
				view.ToolTip = thisTab1TableDataSource.Tab1TableList[(int)row].FolderName;

				view.Tag = row;

				return view;

			}
			catch (Exception exception)
			{
				string strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab1 TableDelePO");
				return null;

			}
		}

	}
}
