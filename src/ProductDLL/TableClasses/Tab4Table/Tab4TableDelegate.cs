/*
 * Fills the Tab4 results table with text cells, choosing which of a row's three strings to show
 * from the column's title.
 */
using System;
using Foundation;
using AppKit;

namespace HEICConverter
{
    public class Tab4TableDelegate : NSTableViewDelegate
    {
        private const string CellIdentifier = "ProdCell";

        private Tab4TableDataSource DataSource;
        public Tab4TableDelegate()
        {

        }
        public Tab4TableDelegate(Tab4TableDataSource datasource)
        {
            DataSource = datasource;
        }
        public override bool ShouldSelectRow(NSTableView tableView, nint row)
        {
            return true;

        }
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // Recycled cells keep their earlier setup, so the block below runs only for fields
            // made here; long text is cut at the end with an ellipsis.
            NSTextField view = (NSTextField)tableView.MakeView(CellIdentifier, this);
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


            // "Files" shows FirstColumn and repeats it as tooltip, since truncation can hide part
            // of it; "Converted (Yes/ No)" shows SecondColumn and "Status" ThirdColumn. Titles
            // must match exactly, and a column with any other title leaves the cell's text
            // unchanged.
            switch (tableColumn.Title)
            {
                case "Files":
                    view.StringValue = DataSource.Tab4TableList[(int)row].FirstColumn;
                    view.ToolTip= DataSource.Tab4TableList[(int)row].FirstColumn;
                    break;
                case "Converted (Yes/ No)":
                    view.StringValue = DataSource.Tab4TableList[(int)row].SecondColumn;
                    break;
                case "Status":
                    view.StringValue = DataSource.Tab4TableList[(int)row].ThirdColumn;
                    break;
            }



            // Return the view
            return view;
        }


    }
}
