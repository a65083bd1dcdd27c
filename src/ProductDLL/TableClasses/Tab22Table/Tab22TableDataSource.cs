/*
 * Supplies an NSTableView with its row count, taken from the public list of Tab22Table rows that
 * callers fill and the delegate reads by index.
 */
using System;
using System.Collections.Generic;
using Foundation;
using AppKit;

namespace HEICConverter
{
    public class Tab22TableDataSource : NSTableViewDataSource
    {
        public List<Tab22Table> Tab22TableList = new List<Tab22Table>();

        public Tab22TableDataSource()
        {

        }

        public override nint GetRowCount(NSTableView tableView)
        {
            return Tab22TableList.Count;
        }
    }
}
