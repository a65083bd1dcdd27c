/*
 * Shows each node of the Tab2 outline as a checkbox titled with the node's Name and tooltipped
 * with its FullName, and writes checkbox clicks back into the Node tree. Each checkbox keeps the
 * item's hash code in its Tag. The click handler and the view setup both find the node again
 * through GetNodeByHashCode on the data source's root, so state passes between the view and the
 * tree through that code. After an item expands or collapses, a pass runs over the whole tree from
 * the root, and then the whole outline reloads.
 */
using System;
using AppKit;
using Foundation;

namespace HEICConverter
{
	public class Tab2TableDelegate : NSOutlineViewDelegate
	{
		Tab2TableDataSource dataSource;

		public Tab2TableDelegate(Tab2TableDataSource _thisTab2TableDataSource)
		{
			try
			{
				dataSource = _thisTab2TableDataSource;
			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2GetView");
			}
		}

		public override NSView GetView(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
		{
			try
			{
				var node = (Node)item;


				NSButton checkBox = (NSButton)outlineView.MakeView("ColumnCheckBox", this);
				if (checkBox == null)
				{
					checkBox = new NSButton();
					checkBox.SetButtonType(NSButtonType.Switch);
					checkBox.Identifier = "ColumnCheckBox";
					// The handler is attached only when a checkbox is first created; a reused
					// checkbox keeps it. It reads Tag at click time, so the node it changes is the
					// one the view shows now.
					checkBox.Activated += (object sender, EventArgs e) =>
					{
						try
						{
							int tag = (int)checkBox.Tag;
							var node1 = dataSource._thisnode.GetNodeByHashCode(tag);


							node1.ChangeState((int)checkBox.State);


						}
						catch (Exception exception)
						{
							string strErr = $"{exception} exception caught";
							Log.WriteErrorLog(" " + strErr + " Tab2ActiveOve");
							new NSAlert()
							{
								AlertStyle = NSAlertStyle.Critical,
								Icon = NSImage.ImageNamed(NSImageName.Caution),
								MessageText = strErr
							}.RunModal();

						}


					};
				}
				checkBox.ToolTip = node.FullName;
				checkBox.StringValue = node.Name;
				checkBox.Title = node.Name;
				checkBox.Tag = item.GetHashCode();

				// The checked state comes from the tree, not from the view: the node's integer
				// State is cast directly to NSCellStateValue.
				checkBox.State = (NSCellStateValue)dataSource._thisnode.GetNodeByHashCode((int)checkBox.Tag).State;

				return checkBox;

			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2GView");
				return null;

			}



		}

		public override void ItemWillExpand(NSNotification notification)
		{
			try
			{ }
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2 EXXpa");
			}

		}

		public override void ItemExpanded(NSNotification notification)
		{
			try
			{
				NSOutlineView itm = (NSOutlineView)notification.Object;
				// The whole tree from the root is passed to ImplementParentState, not only the
				// expanded item, before a full reload.
				dataSource._thisnode.ImplementParentState(dataSource._thisnode);
				itm.ReloadData();
			}
			catch (Exception x)
			{
				string strErr = $"{x} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2 ItemExpaX");
			}
		}

		public override void ItemDidCollapse(NSNotification notification)
		{
			try
			{
				NSOutlineView itm = (NSOutlineView)notification.Object;
				dataSource._thisnode.ExpandAllNodes(dataSource._thisnode);
				itm.ReloadData();
			}
			catch (Exception exception)
			{
				String strErr = $"{exception} exception caught";
				Log.WriteErrorLog(" " + strErr + " Tab2 ItemDid");
			}
		}
	}
}
