/*
 * Tree item with a checkbox-like State flag and a list of child items. SetStateToChildren sets the
 * flag on an item and, recursively, on every item below it.
 */
using System.Collections.Generic;
using AppKit;
using Foundation;
namespace HEICConverter
{
    public class Tab2Table : NSObject
    {
        public List<Tab2Table> Tab2TableList = new List<Tab2Table>();
        public Tab2Table()
        {
        }

        public string Files { get; set; } = "";
        /// <summary>
        /// Read-only, and set only by the constructor that takes a parent.
        /// </summary>
        public Tab2Table Parent { get; }
        public bool IsItemGroup { get { return Tab2TableList.Count > 0; } }
        public bool State { get; set; } = true;


        public Tab2Table(Tab2Table parent)
        {
            Parent = parent;
        }

        public Tab2Table(string title)
        {
            Files = title;
        }

        public void SetStateToChildren(bool state)
        {
            State = state;
            if (IsItemGroup)
            {
                foreach (var tmp in Tab2TableList)
                    tmp.SetStateToChildren(state);
            }
        }

    }
}
