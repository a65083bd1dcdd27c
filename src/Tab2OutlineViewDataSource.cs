/*
 * Feeds an outline view from a Node tree held in _thisnode. A null item stands for the outline's
 * top level, whose children are the root's leaf list; any other item is itself a Node, and its
 * leaf list gives its children. Child lookup, child counts and expandability all follow that rule.
 * Each failure is logged and answered with null, 0 or false.
 */
using System;
using AppKit;
using Foundation;

namespace HEICConverter
{
	public class Tab2TableDataSource : NSOutlineViewDataSource
	{
		internal Node _thisnode;


		public Tab2TableDataSource(Node ThisNode)
		{
			try
			{
				this._thisnode = ThisNode;
			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2 OutlineTableData");
			}



		}

		public override NSObject GetChild(NSOutlineView outlineView, nint childIndex, NSObject item)
		{
			try
			{
				if ((item == null) && (_thisnode.HasChildren))
				{
					return _thisnode.leaf[(int)childIndex];
				}

				if ((item != null))
					return ((Node)item).leaf[(int)childIndex];
				else
					return null;

			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2GChils");
				return null;

			}

		}

		public override nint GetChildrenCount(NSOutlineView outlineView, NSObject item)
		{
			try
			{
				if (_thisnode == null)
				{
					return 0;
				}
				if (item == null && _thisnode.HasChildren)
				{
					return _thisnode.leaf.Count;
				}

				if (item != null && ((Node)item).HasChildren)
				{
					// A node in State 3 reports no children, so the outline shows nothing under
					// it, while ItemExpandable still answers from HasChildren alone.
					if ((((Node)item).State == 3))
					{
						return 0;
					}

					return ((Node)item).leaf.Count;
				}
				else
				{
					return 0;
				}

			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2 GChilsC");
				return 0;

			}


		}

		public override bool ItemExpandable(NSOutlineView outlineView, NSObject item)
		{
			try
			{
				if (item == null && _thisnode.HasChildren)
				{
					return true;
				}
				if (item != null)
				{
					return ((Node)item).HasChildren;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2EEpand");
				return false;

			}
		}

	}
}
