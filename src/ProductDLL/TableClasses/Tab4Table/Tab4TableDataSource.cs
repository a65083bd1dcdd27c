/*
 * Reports the Tab4 table's row count from a public list of Tab4Table rows, which the delegate
 * indexes by row.
 */
using System;
using System.Collections.Generic;
using Foundation;
using AppKit;

namespace HEICConverter
{
    public class Tab4TableDataSource : NSTableViewDataSource
    {
        public List<Tab4Table> Tab4TableList = new List<Tab4Table>();
        public Tab4TableDataSource()
        {

        }
        public override nint GetRowCount(NSTableView tableView)
        {
            return Tab4TableList.Count;
        }
    }
}
