// Stand-in for Aga.Controls' TreeList, written from MainWindow.xaml and MainWindow.xaml.cs: a ListView whose rows are a tree model's items.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// Shows the nodes whose ancestors are all expanded, depth first; each row's item (its DataContext) is the node's Tag.
    /// </summary>
    public class TreeList : ListView
    {
        private readonly ObservableCollection<object> m_rows = new ObservableCollection<object>();
        // filled by each TreeNode as it is built
        internal readonly Dictionary<object, TreeNode> m_nodeOfItem = new Dictionary<object, TreeNode>();
        private ITreeModel m_model;
        private TreeNode m_root;

        public TreeList()
        {
            ItemsSource = m_rows;
            Model = null;
        }

        /// <summary>Setting it (null clears) rebuilds the rows at once: one collapsed node per top-level item.</summary>
        public ITreeModel Model
        {
            get
            {
                return m_model;
            }
            set
            {
                m_model = value;
                m_rows.Clear();
                m_nodeOfItem.Clear();
                m_root = new TreeNode(this, value, null, null);
                foreach (TreeNode node in m_root.Nodes)
                {
                    m_rows.Add(node.Tag);
                }
            }
        }

        /// <summary>The top-level nodes.</summary>
        public ReadOnlyCollection<TreeNode> Nodes
        {
            get { return m_root.Nodes; }
        }

        /// <summary>The node whose row shows item, or null.</summary>
        internal TreeNode GetNode(object item)
        {
            TreeNode node;
            return item != null && m_nodeOfItem.TryGetValue(item, out node) ? node : null;
        }

        /// <summary>Inserts or removes the rows below node, after its own row.</summary>
        internal void ShowChildRows(TreeNode node, bool bShow)
        {
            List<TreeNode> rows = new List<TreeNode>();
            node.CollectChildRows(rows);
            int nIndex = m_rows.IndexOf(node.Tag) + 1;
            for (int i = 0; i < rows.Count; i++)
            {
                if (bShow)
                {
                    m_rows.Insert(nIndex + i, rows[i].Tag);
                }
                else
                {
                    m_rows.RemoveAt(nIndex);
                }
            }
        }
    }
}
