/*
 * Builds the text cells for the Tab22 table, reusing cells by identifier and filling the "Files1"
 * column from the data source's row list at the matching index.
 */
using System;
using Foundation;
using AppKit;

namespace HEICConverter
{
    public class Tab22TableDelegate : NSTableViewDelegate
    {
        private const string CellIdentifier = "ProdCell";

        private Tab22TableDataSource DataSource;
        public Tab22TableDelegate()
        {

        }
        public Tab22TableDelegate(Tab22TableDataSource datasource)
        {
            DataSource = datasource;
        }
        public override bool ShouldSelectRow(NSTableView tableView, nint row)
        {
            return true;

        }
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // MakeView hands back a recycled cell with this identifier when one is free, so the
            // setup below runs only for newly created fields.
            NSTextField view = (NSTextField)tableView.MakeView(CellIdentifier, this);
            if (view == null)
            {
                view = new NSTextField();
                view.Identifier = CellIdentifier;
                view.BackgroundColor = NSColor.Clear;
                view.Bordered = false;
                view.Selectable = false;
                view.Editable = false;
            }
            // Only a column titled exactly "Files1" gets text; the row is used directly as a list
            // index, so it must stay below the list count.
            if (tableColumn.Title == "Files1")
            {
                view.StringValue = DataSource.Tab22TableList[(int)row].Title;

            }



            // Return the view
            return view;
        }


    }
}
