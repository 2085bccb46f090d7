// Stand-in for Aga.Controls' TreeNode, written from MainWindow's use of it (Update_StatusInfo, TreeNodeCheck, NodeExpand).
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// One item of the model in a TreeList. Setting IsExpanded shows or hides its descendants' rows.
    /// </summary>
    public class TreeNode : INotifyPropertyChanged
    {
        private readonly TreeList m_tree;
        private readonly TreeNode m_parent;
        private readonly ReadOnlyCollection<TreeNode> m_nodes;
        private readonly bool m_bExpandable;
        private bool m_bExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        internal TreeNode(TreeList tree, ITreeModel model, TreeNode parent, object tag)
        {
            m_tree = tree;
            m_parent = parent;
            Tag = tag;
            if (parent != null)
            {
                tree.m_nodeOfItem[tag] = this;
            }

            List<TreeNode> nodes = new List<TreeNode>();
            if (model != null)
            {
                m_bExpandable = model.HasChildren(tag);
                IEnumerable children = model.GetChildren(tag);
                if (children != null)
                {
                    foreach (object child in children)
                    {
                        nodes.Add(new TreeNode(tree, model, this, child));
                    }
                }
            }
            m_nodes = nodes.AsReadOnly();

            // the invisible root is always open: its children are the top rows
            m_bExpanded = parent == null;
        }

        /// <summary>The model item: the DataContext of this node's row.</summary>
        public object Tag { get; private set; }

        public ReadOnlyCollection<TreeNode> Nodes
        {
            get { return m_nodes; }
        }

        public bool HasChildren
        {
            get { return m_nodes.Count > 0; }
        }

        public bool IsExpandable
        {
            get { return m_bExpandable; }
        }

        public bool IsExpanded
        {
            get
            {
                return m_bExpanded;
            }
            set
            {
                if (m_bExpanded == value)
                {
                    return;
                }

                m_bExpanded = value;
                if (IsShown)
                {
                    m_tree.ShowChildRows(this, value);
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }

        /// <summary>Its row is in the list: every ancestor below the root is expanded.</summary>
        internal bool IsShown
        {
            get { return m_parent != null && (m_parent.m_parent == null || (m_parent.m_bExpanded && m_parent.IsShown)); }
        }

        /// <summary>The rows below this node when it is expanded, depth first.</summary>
        internal void CollectChildRows(List<TreeNode> rows)
        {
            foreach (TreeNode node in m_nodes)
            {
                rows.Add(node);
                if (node.m_bExpanded)
                {
                    node.CollectChildRows(rows);
                }
            }
        }
    }
}
