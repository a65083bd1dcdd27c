/*
 * Backs an NSTableView that lists file and folder titles. Tab1Table holds one title, the data
 * source reports how many are in its list, and the delegate builds or reuses a text cell for each
 * row and fills it from that same list.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;

namespace HEICConverter
{
    public class Tab1Table
    {
        public Tab1Table()
        {

        }
        public Tab1Table(string title)
        {
            Title = title;
        }
        public string Title { get; set; } = "";

    }

    /// <summary>
    /// Callers add to Tab1TableList directly, and the table picks up changes when it reloads and
    /// asks GetRowCount again.
    /// </summary>
    public class Tab1TableDataSource : NSTableViewDataSource
    {
        public List<Tab1Table> Tab1TableList = new List<Tab1Table>();

        public Tab1TableDataSource()
        {

		}

        public override nint GetRowCount(NSTableView tableView)
        {
            return Tab1TableList.Count;
        }
    }

    public class Tab1TableDelegate : NSTableViewDelegate
    {
        const string CellIdentifier = "ProdCell";
        /// <summary>
        /// Must be supplied through the second constructor, because GetViewForItem reads it for
        /// every row.
        /// </summary>
        Tab1TableDataSource DataSource;

        public Tab1TableDelegate()
        {
        }

		public Tab1TableDelegate(Tab1TableDataSource datasource)
		{
			DataSource = datasource;
		}

		public override bool ShouldSelectRow(NSTableView tableView, nint row)
		{
            return true;
		}

        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // Reuses a cell with the "ProdCell" identifier when the table has one; otherwise it
            // builds a borderless, non-editable label that truncates long paths at the end.
            var view = (NSTextField)tableView.MakeView(CellIdentifier, this);

            if (view == null)
            {
                view = new NSTextField();
                view.Identifier = CellIdentifier;
				view.BackgroundColor = NSColor.Clear;
				view.Bordered = false;
                view.Selectable = false;
				view.Editable = false;
                view.Cell.LineBreakMode = NSLineBreakMode.TruncatingTail;
            }


            // Only the column titled "Files/ Folders" gets the row's title. The title is also used
            // as the tooltip, so truncated text can be read in full.
            if (tableColumn.Title == "Files/ Folders")
            {
                view.StringValue = DataSource.Tab1TableList[(int)row].Title;
                view.ToolTip = DataSource.Tab1TableList[(int)row].Title;
            }

            return view;
        }

    }
}
