/*
 * Tree node for an outline view. It derives from NSObject so it can be passed as an outline item,
 * and it holds names, ids, flags and its child nodes.
 */
using Foundation;
using System;
using System.Collections.Generic;

namespace HEICConverter
{
    public class Node : NSObject
    {
        public Node Parent;
        public string Name { get; set; }
        public string FullName { get; set; }
        public int itemFlag { get; set; }
        public long Fid { get; set; }
        public long Pid { get; set; }
        public int State { get; set; }
        public int FileIndex { get; set; }
        public String RootName { get; set; }

        /// <summary>
        /// Child list. NodeList returns and replaces this same list, and HasChildren checks its
        /// count.
        /// </summary>
        public IList<Node> leaf = new List<Node>();
        public Node()
        {

        }

        public IList<Node> NodeList
        {
            get { return this.leaf; }
            set { this.leaf = value; }
        }
        public bool HasChildren
        {
            get { return this.leaf.Count > 0; }
        }

        /// <summary>
        /// Parent and State are not set here and keep their defaults until a caller assigns them.
        /// </summary>
        public Node(String fldname, String FullAddr, String root, long fldid, long fldpid, int flag, int index)
        {
            Name = fldname;
            Fid = fldid;
            Pid = fldpid;
            FullName = FullAddr;
            itemFlag = flag;
            FileIndex = index;
            RootName = root;

        }

        /// <summary>
        /// Throws if Name is null, as it is after the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return Name.ToString();
        }

    }
}
