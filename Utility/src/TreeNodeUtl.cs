/*
 * Helpers for WinForms trees: recursive walks, check-state queries, bulk checking, and conversions
 * between a tree and flat forms. The flat forms are TreeNodeData records keyed by
 * backslash-separated full path, a tab-indented "tag:name" text, and a tab-and-comma indented
 * text. Builders fill the Nodes of a hidden unnamed root TreeNode and return that collection,
 * which setTreeNodeCollectionToTreeView can load into a view. Lists built by recursion come out in
 * depth-first pre-order, which is the top-to-bottom order a view shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utility
{
    public static class TreeNodeUtl
    {
        #region TreeNode
        /// <summary>
        /// FullPath needs a TreeView, so a detached node gives empty text. Otherwise the path uses
        /// slashes and is passed through HTMLParser.replaceBracket with the pattern below and an
        /// empty replacement.
        /// </summary>
        static public String toConditionString(this TreeNode tn)
        {
            if (tn == null || tn.TreeView == null)
            {
                return "";
            }
            String conditionString = tn.FullPath.Replace("\\", "/");
            conditionString = HTMLParser.replaceBracket(conditionString, ".*?件", "");
            return conditionString;
        }
        /// <summary>
        /// Lazily yields each node before its descendants. The nested iterators make the cost per
        /// item grow with depth.
        /// </summary>
        static public IEnumerable<TreeNode> getAllNode(TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                yield return tn;
                foreach (TreeNode item in getAllNode(tn.Nodes))
                {
                    yield return item;
                }
            }
        }
        /// <summary>
        /// Starts at tn itself and walks upward, so tn matches if it is already at that level.
        /// Example: for a node at Level 3 and level 1, it returns the grandparent. A level deeper
        /// than tn gives null.
        /// </summary>
        static public TreeNode getParentNode(TreeNode tn, int level)
        {
            for (; tn != null; tn = tn.Parent)
            {
                if (tn.Level == level)
                {
                    return tn;
                }
            }
            return null;
        }
        /// <summary>
        /// Yields parents nearest first, excluding tn itself. A top-level node yields nothing.
        /// </summary>
        static public IEnumerable<TreeNode> getAncestorNode(TreeNode tn)
        {
            TreeNode parent = tn.Parent;
            while (parent != null)
            {
                yield return parent;
                parent = parent.Parent;
            }
        }
        static public TreeNode getRandomBottomNode(TreeNodeCollection targetNodes)
        {
            List<TreeNode> bottomNodes = getBottomNodes(targetNodes);
            Random rand = new Random();
            // For an empty collection Next(0) returns 0, and indexing the empty list throws
            // ArgumentOutOfRangeException.
            return bottomNodes[rand.Next(bottomNodes.Count)];
        }
        /// <summary>
        /// A node with no children counts as a bottom node. Any other node is replaced by the
        /// bottom nodes beneath it.
        /// </summary>
        static public List<TreeNode> getBottomNodes(TreeNodeCollection targetNodes)
        {
            List<TreeNode> ret = new List<TreeNode>();
            foreach (TreeNode node in targetNodes)
            {
                if (node.Nodes.Count == 0)
                {
                    ret.Add(node);
                }
                else
                {
                    ret.AddRange(getBottomNodes(node.Nodes));
                }
            }
            return ret;
        }
        /// <summary>
        /// True if node or any descendant is checked. The search stops at the first hit.
        /// </summary>
        static public bool existCheckedNode(TreeNode node)
        {
            if (node.Checked)
            {
                return true;
            }
            foreach (TreeNode tn in node.Nodes)
            {
                if (existCheckedNode(tn))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The mirror of existCheckedNode: true as soon as node or any descendant is unchecked.
        /// </summary>
        static public bool existUncheckedNode(TreeNode node)
        {
            if (!node.Checked)
            {
                return true;
            }
            foreach (TreeNode tn in node.Nodes)
            {
                if (existUncheckedNode(tn))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Tests the whole view by running the subtree check on each top-level node.
        /// </summary>
        static public bool existCheckedNode(TreeView nodeView)
        {
            foreach (TreeNode tn in nodeView.Nodes)
            {
                if (existCheckedNode(tn))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Adds checked inner nodes as well as leaves. It also recurses under unchecked nodes, so a
        /// checked child of an unchecked parent is still found.
        /// </summary>
        static public List<TreeNode> getCheckedNode(this TreeNodeCollection targetNodes)
        {
            List<TreeNode> ret = new List<TreeNode>();
            foreach (TreeNode tn in targetNodes)
            {
                if (tn.Checked)
                {
                    ret.Add(tn);
                }
                ret.AddRange(getCheckedNode(tn.Nodes));
            }
            return ret;
        }
        /// <summary>
        /// Same walk as getCheckedNode, but it collects Text. Duplicate texts are all kept.
        /// </summary>
        static public List<String> getCheckedNodeText(TreeNodeCollection targetNodes)
        {
            List<String> ret = new List<String>();
            foreach (TreeNode tn in targetNodes)
            {
                if (tn.Checked)
                {
                    ret.Add(tn.Text);
                }
                ret.AddRange(getCheckedNodeText(tn.Nodes));
            }
            return ret;
        }
        /// <summary>
        /// Only leaves are tested. A checked parent that has children is never listed itself, while
        /// the checked leaves of an unchecked parent are.
        /// </summary>
        static public List<String> getCheckedBottomNodeText(TreeNodeCollection targetNodes)
        {
            List<String> ret = new List<String>();
            foreach (TreeNode node in targetNodes)
            {
                if (node.Nodes.Count == 0)
                {
                    if (node.Checked)
                    {
                        ret.Add(node.Text);
                    }
                }
                else
                {
                    ret.AddRange(getCheckedBottomNodeText(node.Nodes));
                }
            }
            return ret;
        }
        /// <summary>
        /// The node-returning twin of getCheckedBottomNodeText, with the same leaf-only rule.
        /// </summary>
        static public List<TreeNode> getCheckedBottomNode(this TreeNodeCollection targetNodes)
        {
            List<TreeNode> ret = new List<TreeNode>();
            foreach (TreeNode node in targetNodes)
            {
                if (node.Nodes.Count == 0)
                {
                    if (node.Checked)
                    {
                        ret.Add(node);
                    }
                }
                else
                {
                    ret.AddRange(getCheckedBottomNode(node.Nodes));
                }
            }
            return ret;
        }
        static public void checkAllNodes(this TreeNodeCollection nodes, bool check)
        {
            foreach (TreeNode tn in nodes)
            {
                checkSubNodes(tn, check);
            }
        }
        /// <summary>
        /// The setter is skipped for nodes already in the target state. Children are visited either
        /// way, so a checked parent with unchecked children still has them updated.
        /// </summary>
        static public void checkSubNodes(TreeNode targetNode, bool check)
        {
            if (targetNode.Checked != check)
            {
                targetNode.Checked = check;
            }
            foreach (TreeNode tn in targetNode.Nodes)
            {
                checkSubNodes(tn, check);
            }
        }

        /// <summary>
        /// Both branches add the node itself, so every node is listed, each parent before its
        /// children. convertFromTreeNodeDatas relies on that order to keep parent tags. FullPath
        /// requires the nodes to be in a TreeView.
        /// </summary>
        static public List<TreeNodeData> convertToTreeNodeDataList(TreeNodeCollection nodes)
        {
            List<TreeNodeData> ret = new List<TreeNodeData>();
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count == 0)
                {
                    ret.Add(new TreeNodeData(node.FullPath, node.Tag));
                }
                else
                {
                    ret.Add(new TreeNodeData(node.FullPath, node.Tag));
                    ret.AddRange(convertToTreeNodeDataList(node.Nodes));
                }
            }
            return ret;
        }
        /// <summary>
        /// Splits each path on backslash and walks down from a hidden root. A missing node is
        /// created with the segment as both name and text, and siblings with the same text merge
        /// into one node. A tag is set only on a node newly created for the last segment. Example:
        /// "A" then "A\B" gives A its tag and B its tag. If "A\B" came first, A would be created
        /// untagged, and the later "A" record, finding A present, would leave it untagged. For
        /// duplicate paths the first tag wins.
        /// </summary>
        static public TreeNodeCollection convertFromTreeNodeDatas(List<TreeNodeData> nodeDataList)
        {

            TreeNode root = new TreeNode();
            foreach(TreeNodeData nodeData in nodeDataList){
                String path = nodeData.fullPath;
                String[] nodeNames = Regex.Split(path, @"\\");
                TreeNode curNode = root;
                for (int i = 0; i < nodeNames.Length; ++i)
                {
                    String nodeName = nodeNames[i];
                    if (!curNode.Nodes.ContainsKey(nodeName))
                    {
                        TreeNode node = curNode.Nodes.Add(nodeName, nodeName);
                        if (i == nodeNames.Length-1)
                        {
                            node.Tag = nodeData.tag;
                        }
                    }
                    curNode = curNode.Nodes[nodeName];
                }
            }
            return root.Nodes;
        }



        /// <summary>
        /// Returns the deepest leaf Level found, and through nodepath the FullPath of the first
        /// leaf at that depth, because the strict &lt; keeps the earliest. Example: leaves at
        /// levels 1, 2 and 2 give 2 and the first level-2 path. If all leaves are at Level 0, or
        /// the collection is empty, the result is 0 with an empty path.
        /// </summary>
        static public int maxLevel(TreeNodeCollection nodes, out String nodepath)
        {
            int maxlevel = 0;
            nodepath = "";
            foreach (TreeNode node in nodes)
            {
                int level = 0;
                if (node == null) { continue; }
                String path;
                if (node.Nodes.Count == 0)
                {
                    level = node.Level;
                    path = node.FullPath;
                }
                else
                {
                    level = maxLevel(node.Nodes, out path);
                }
                if (maxlevel < level)
                {
                    maxlevel = level;
                    nodepath = path;
                }
            }
            return maxlevel;
        }
        /// <summary>
        /// Each non-empty line is "tag:name". Lines with no ':' or more than one are ignored. The
        /// tag is the text before ':' with all whitespace removed. The depth is the number of tabs
        /// in that part. The name is kept as is. Example: "a:Root" then "\tb:Child" builds Root
        /// with tag "a" and a child Child with tag "b".
        /// </summary>
        static public TreeNodeCollection createNodeFromSimpleText(String text)
        {
            TreeNode root = new TreeNode();
            TreeNode curNode = root;
            int curLevel = 0;

            using (System.IO.StringReader reader = new System.IO.StringReader(text))
            {
                String line = null;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!String.IsNullOrEmpty(line))
                    {
                        String[] splits = Regex.Split(line, ":");
                        if (splits.Length == 2)
                        {
                            String tag = Regex.Replace(splits[0], "\\s", "");
                            String name = splits[1];
                            int level = Regex.Matches(splits[0], "\t").Count;
                            createNodeFromSimpleText_oneLine(ref curNode, ref curLevel, level, name, tag);
                        }
                    }
                }
                return root.Nodes;
            }
        }
        /// <summary>
        /// curLevel is the depth a new child of curNode would have. An equal level adds a child and
        /// descends into it. A smaller level climbs one parent per recursive call until the levels
        /// match. A larger level skips a depth and throws ArgumentException, so a first line that
        /// starts with a tab also throws.
        /// </summary>
        static void createNodeFromSimpleText_oneLine(ref TreeNode curNode, ref int curLevel, int level, String name, String tag)
        {
            if (level == curLevel)
            {
                TreeNode newNode = curNode.Nodes.Add(name);
                newNode.Tag = tag;
                curNode = newNode;
                ++curLevel;
            }
            else if (level < curLevel)
            {
                curNode = curNode.Parent;
                --curLevel;
                createNodeFromSimpleText_oneLine(ref curNode, ref curLevel, level, name, tag);
            }
            else
            {
                throw (new ArgumentException("テキストデータが異常"));
            }
        }

        delegate void dlgSetTreeNodeCollectionToTreeView(TreeNodeCollection tc, TreeView tv);
        /// <summary>
        /// When called off the UI thread, it calls itself again through Invoke and blocks until
        /// that finishes. The view's existing nodes are cleared before the source nodes are added.
        /// </summary>
        static public void setTreeNodeCollectionToTreeView(TreeNodeCollection srcNodes, TreeView destTreeView)
        {
            // ついでにInvoke対応
            if (destTreeView.InvokeRequired)
            {
                destTreeView.Invoke(new dlgSetTreeNodeCollectionToTreeView(setTreeNodeCollectionToTreeView), new object[] { srcNodes, destTreeView });
                return;
            }

            destTreeView.Nodes.Clear();
            foreach (TreeNode node in srcNodes)
            {
                destTreeView.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Each node becomes one CRLF-ended line in pre-order: its Text preceded by one
        /// tab-and-comma pair per Level. Example: a Level 2 node X gives "\t,\t,X". Text is written
        /// as is.
        /// </summary>
        static public String createCSVTextFromTreeNodeCollection(TreeNodeCollection srcNodes)
        {
            String ret = "";
            foreach (TreeNode tn in srcNodes)
            {
                ret += createCSVTextFromTreeNodeCollection_helper(tn);
            }
            return ret;
        }
        static String createCSVTextFromTreeNodeCollection_helper(TreeNode tn)
        {
            String ret = "";
            for (int i = 0; i < tn.Level; ++i)
            {
                ret += "\t" + ",";
            }
            ret += tn.Text + "\r\n";
            foreach (TreeNode ctn in tn.Nodes)
            {
                ret += createCSVTextFromTreeNodeCollection_helper(ctn);
            }
            return ret;
        }

        /// <summary>
        /// FullPath needs a TreeView, so a node that is not in one gives only its own Text.
        /// </summary>
        static public String getTreeNodeFullPath(TreeNode tn)
        {
            if (tn.TreeView == null)
            {
                // TreeView未登録
                return tn.Text;
            }
            else
            {
                return tn.FullPath;
            }
        }

        /// <summary>
        /// Writes the "tag:name" format that createNodeFromSimpleText reads, with one tab per
        /// Level. For nodes in a view, top-level nodes get no tab.
        /// </summary>
        static public String convertSimpleTextFromTreeNodeCollection(TreeNodeCollection srcNodes)
        {
            String ret = "";
            foreach (TreeNode node in srcNodes)
            {
                ret += convertSimpleTextFromTreeNodeCollection_helper(node);
            }
            return ret;
        }
        static String convertSimpleTextFromTreeNodeCollection_helper(TreeNode tn)
        {
            String ret = "";
            for (int i = 0; i < tn.Level; ++i)
            {
                ret += "\t";
            }
            // ToString is called on every node's Tag, so each node needs a non-null Tag.
            ret += tn.Tag.ToString() + ":" + tn.Text + "\r\n";
            foreach (TreeNode ctn in tn.Nodes)
            {
                ret += convertSimpleTextFromTreeNodeCollection_helper(ctn);
            }
            return ret;
        }
        #endregion
    }


    /// <summary>
    /// A serializable flat record of one node: its full path, plus its tag when that tag is a
    /// String.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public struct TreeNodeData
    {
        [System.Runtime.Serialization.DataMember]
        public String fullPath { get; set; }
        [System.Runtime.Serialization.DataMember]
        public String tag { get; set; }
        public TreeNodeData(String path, Object tagObj)
            : this()
        {
            fullPath = path;
            // Tags of any other type are dropped, which leaves tag null.
            if (tagObj is String)
            {
                tag = (String)tagObj;
            }
        }
    }
}
