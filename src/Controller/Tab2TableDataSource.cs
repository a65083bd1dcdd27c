/*
 * Feeds a Node tree to an NSOutlineView, showing the node passed to the constructor as the single
 * top-level row. The outline view asks about its hidden root with a null item. Each method answers
 * that case from the stored node and every other case from the Node it is given. Exceptions are
 * logged and replaced by a fallback answer.
 */
using System;
using AppKit;
using Foundation;
namespace HEICConverter
{
    public class Tab2TableDataSource : NSOutlineViewDataSource
    {
        /// <summary>
        /// Top-level node. The parameterless constructor leaves it null, and the null-item cases
        /// then throw into the catch blocks.
        /// </summary>
        protected Node tdsNode = null;

        #region Constructors
        public Tab2TableDataSource()
        {
        }

        public Tab2TableDataSource(Node tmpNode)
        {
            tdsNode = tmpNode;
        }
        #endregion


        public override nint GetChildrenCount(NSOutlineView outlineView, NSObject item)
        {
            nint count;
            try
            {
                if (item == null)
                {
                    // A null item is the outline's hidden root, which has exactly one child,
                    // tdsNode.
                    count = 1;
                }
                else
                {
                    var tmpitem = item as Node;
                    if (tmpitem != null)
                    {
                        count = tmpitem.NodeList.Count;
                    }
                    else
                        count = 0;
                }
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in T2TDS.GetChildrenCount");
                count = 0;
            }
            return count;
        }

        public override bool ItemExpandable(NSOutlineView outlineView, NSObject item)
        {
            try
            {
                if (item == null)
                {
                    return tdsNode.HasChildren;
                }
                else
                {
                    var tmpitem = item as Node;
                    if (tmpitem != null)
                    {
                        return tmpitem.HasChildren;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in T2TDS.ItemExpandable");
                return false;
            }
        }

        public override NSObject GetObjectValue(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
        {
            NSObject retval;
            try
            {
                if (item == null)
                {
                    // Every column shows the node's Name, because tableColumn is not consulted.
                    retval = (NSString)tdsNode.Name;
                }
                else
                {
                    var tmpitem = item as Node;
                    if (tmpitem != null)
                    {
                        retval = (NSString)tmpitem.Name;
                    }
                    else
                        retval = new NSString();
                }
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in T2TDS.GetObjectValue");
                retval = (NSString)tdsNode.Name;
            }
            return retval;
        }


        public override NSObject GetChild(NSOutlineView outlineView, nint childIndex, NSObject item)
        {
            try
            {
                if (item == null)
                {
                    // childIndex is ignored for the root, which has only the one child that
                    // GetChildrenCount reports.
                    return tdsNode;
                }
                else
                {
                    var tmpitem = item as Node;
                    // A non-Node item leaves tmpitem null, and an out-of-range index throws. Both
                    // cases are caught below, and tdsNode is returned instead.
                    return tmpitem.NodeList[(int)childIndex];
                }
            }
            catch (Exception ex)
            {
                string strError = String.Format("{0} exception caught", ex);
                Log.WriteErrorLog(" " + strError + " in T2TDS.GetChild");
                return tdsNode;
            }
        }
    }
}
