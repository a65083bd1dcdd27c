/*
 * Renders a checkable file and folder tree in an NSOutlineView and keeps its tri-state checkboxes
 * consistent across the Node tree. Node.State uses 1 for off, 2 for on and 3 for mixed, and
 * GetNodeObjState and GetCheckboxState convert between these codes and checkbox states. Clicking a
 * checkbox in a cell built by GetView flips its node, pushes the new state down through
 * ShowAllNodes, recomputes the ancestors through ShowAllParent, then reloads the outline so every
 * checkbox re-reads its node. Most methods catch errors and write them through Log.WriteErrorLog.
 */
using System;
using System.IO;
using Foundation;
using AppKit;
using CoreGraphics;

namespace HEICConverter
{
    public class Tab2TableDelegate : NSOutlineViewDelegate
    {
        #region constructor
        public Tab2TableDelegate()
        {

        }
        public Tab2TableDelegate(Tab2TableDataSource datasource)
        {

        }

        #endregion

        #region Public Function

        /// <summary>
        /// Walks from the given node up to the root, which ends the recursion at its null Parent.
        /// Each node takes the target state when none of its direct children differ from it, else
        /// 3. Ancestors are compared against the clicked state, not their own: for children 2, 2, 1
        /// after a click to 2, the parent becomes 3, and its parent, now holding a 3 child, becomes
        /// 3 too.
        /// </summary>
        public void ShowAllParent(Node node, int state)
        {
            try
            {
                #region Logic
                if (node == null)
                {
                    return;
                }

                if (node != null)
                {
                    // A node without children yields 0 here, so it takes the target state
                    // directly.
                    if (CheckChildCheckBoxState(node, state) == 0)
                    {
                        node.State = state;
                    }
                    else
                    {
                        node.State = 3;
                    }
                    ShowAllParent(node.Parent, state);

                }

                return;
                #endregion

            }
            catch (Exception ex)
            {
                string strEx = $"{ex} exception caught";
                Log.WriteErrorLog($" {strEx} in T2TD.ShowAllParent");
            }

        }

        /// <summary>
        /// Returns 1 as soon as any direct child's State differs from the given state, and 0 when
        /// all match or there are no children; grandchildren are not inspected. An exception also
        /// yields 0, which ShowAllParent reads as all matching.
        /// </summary>
        public int CheckChildCheckBoxState(Node node, int state)
        {
            try
            {
                #region Logic
                var TargetState = state;
                int isChanged = 0;

                if (node.HasChildren)
                {
                    foreach (var item in node.leaf)
                    {
                        if (TargetState != item.State)
                        {
                            isChanged = 1;
                            break;

                        }
                    }
                }
                return isChanged;
                #endregion
            }
            catch (Exception ex)
            {
                string strEx = $"{ex} exception caught";
                Log.WriteErrorLog($" {strEx} in T2TD.CheckChildCheckBoxState");
                return 0;
            }
        }


        /// <summary>
        /// Sets every descendant to the state, depth first; the node's own State is not touched
        /// here.
        /// </summary>
        public void ShowAllNodes(Node node, int state)
        {
            try
            {
                #region Parameters

                #endregion

                #region Logic

                if (node.HasChildren)
                {
                    foreach (var item in node.leaf)
                    {
                        item.State = state;
                        ShowAllNodes(item, state);

                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                string strEx = $"{ex} exception caught";
                Log.WriteErrorLog($" {strEx} in T2TD.ShowAllNodes");

            }


        }

        /// <summary>
        /// Builds a fresh cell on every call: a text field at x 42, a checkbox at x 5 and an icon
        /// at x 22, each 16 points high, with the name also used as tooltip.
        /// </summary>
        public override NSView GetView(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
        {
            try
            {

                #region Logic

                Node NodeObj = (Node)item;
                //setup cell
                var view = new NSTableCellView();


                //setup textfield
                view.TextField = new NSTextField(new CGRect(42, 0, 800, 16));
                view.AddSubview(view.TextField);
                view.TextField.BackgroundColor = NSColor.Clear;
                view.TextField.Bordered = false;
                view.TextField.Editable = false;
                view.TextField.Selectable = false;
                view.TextField.StringValue = NodeObj.Name;
                view.TextField.ToolTip = NodeObj.Name;

                //checkbox

                NSButton checkbox = new NSButton(new CGRect(5, 0, 16, 16));
                view.AddSubview(checkbox);
                checkbox.SetButtonType(NSButtonType.Switch);
                checkbox.AllowsMixedState = true;

                checkbox.State = GetNodeObjState(NodeObj);
                try
                {
                    // Click cycle: 1 becomes 2, 2 becomes 1, and 3 or any other code becomes 1, so
                    // clicking a mixed box clears it. The lambda captures NodeObj, so it changes
                    // the node this cell was built for.
                    checkbox.Activated += (sender, e) =>
                    {
                        if (NodeObj.State == 1)
                        {
                            NodeObj.State = 2;
                        }
                        else if (NodeObj.State == 2)
                        {
                            NodeObj.State = 1;
                        }
                        else
                        {
                            NodeObj.State = 1;
                        }

                        // NodeObj already holds its new state, so ShowAllParent, starting at its
                        // parent, counts it among the matching children; ReloadData then rebuilds
                        // every cell from the changed nodes.
                        ShowAllNodes(NodeObj, NodeObj.State);
                        ShowAllParent(NodeObj.Parent, NodeObj.State);
                        outlineView.ReloadData();
                    };

                }
                catch (Exception ex)
                {
                    string strEx = $"{ex} exception caught";
                    Log.WriteErrorLog($" {strEx} in T2TD.GetView1");

                }

                //setup icon

                view.ImageView = new NSImageView(new CGRect(22, 0, 16, 16));
                view.AddSubview(view.ImageView);
                string path = "Folder.png";
                // Icon and text are set only for the column titled "Files"; itemFlag 2 picks the
                // file image, any other value the folder image.
                if (tableColumn.Title == "Files")
                {
                    if (NodeObj.itemFlag == 2)
                    {
                        path = "File.png";
                    }

                    view.ImageView.Image = NSImage.ImageNamed(path);
                    view.TextField.StringValue = NodeObj.Name;

                }

                return view;


                #endregion
            }
            catch (Exception ex)
            {
                // On any error the method logs and returns an empty NSOutlineView as the cell
                // view.
                string strEx = $"{ex} exception caught";
                Log.WriteErrorLog($" {strEx} in T2TD.GetView2");
                return new NSOutlineView();

            }
        }


        #endregion

        #region Private Function

        /// <summary>
        /// Inverse of GetNodeObjState: off maps to 1, on to 2, mixed to 3, anything else to 1.
        /// </summary>
        private int GetCheckboxState(NSButton checkbox)
        {
            try
            {
                switch (checkbox.State)
                {
                    case NSCellStateValue.Off:
                        return 1;
                    case NSCellStateValue.Mixed:
                        return 3;
                    case NSCellStateValue.On:
                        return 2;
                    default:
                        return 1;
                }


            }
            catch (Exception ex)
            {
                string strEx = $"{ex} exception caught";
                Log.WriteErrorLog($" {strEx} in T2TD.GetCheckboxState");
                return 1;
            }
        }


        /// <summary>
        /// Maps node codes to checkbox states: 2 on, 3 mixed, and 1 or any unknown code off.
        /// </summary>
        private NSCellStateValue GetNodeObjState(Node NodeObj)
        {
            try
            {
                switch (NodeObj.State)
                {
                    case 2:
                        return NSCellStateValue.On;

                    case 1:
                        return NSCellStateValue.Off;

                    case 3:
                        return NSCellStateValue.Mixed;

                    default:
                        return NSCellStateValue.Off;
                }

            }
            catch (Exception ex)
            {
                string strEx = $"{ex} exception caught";
                Log.WriteErrorLog($" {strEx} in T2TD.GetNodeObjState");
                return NSCellStateValue.Off;
            }
        }




        /// <summary>
        /// Appends one line to DirInfo.txt in the Desktop folder, creating the file if absent, and
        /// returns false instead of throwing when opening or writing fails.
        /// </summary>
        public bool WriteLog(string strMessage)
        {
            try
            {
                FileStream objFilestream = new FileStream(string.Format("{0}{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "/DirInfo.txt"), FileMode.Append, FileAccess.Write);
                StreamWriter objStreamWriter = new StreamWriter(objFilestream);
                objStreamWriter.WriteLine(strMessage);
                objStreamWriter.Close();
                objFilestream.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        #endregion
    }
}
