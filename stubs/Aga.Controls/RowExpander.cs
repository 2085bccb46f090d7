// Stand-in for Aga.Controls' RowExpander, written from MainWindow.xaml: its template's ToggleButton "ToggleButton" opens and closes the row's node.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Aga.Controls.Tree
{
    /// <summary>
    /// Joins the template's ToggleButton to its row's TreeNode: IsChecked two-way with IsExpanded, hidden where the node can't expand.
    /// The ToggleButton's Checked and Unchecked events bubble up through this control.
    /// </summary>
    public class RowExpander : Control
    {
        private ToggleButton m_toggleButton;

        /// <summary>
        /// Joined once loaded, when the row's other cells (the RAID handlers read its name) are bound too.
        /// </summary>
        public RowExpander()
        {
            Loaded += delegate { JoinNode(); };
            DataContextChanged += delegate { JoinNode(); };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_toggleButton = GetTemplateChild("ToggleButton") as ToggleButton;
        }

        private void JoinNode()
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (parent != null && !(parent is TreeList))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            TreeList tree = parent as TreeList;
            TreeNode node = tree != null ? tree.GetNode(DataContext) : null;
            if (m_toggleButton == null || node == null)
            {
                return;
            }

            m_toggleButton.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsExpanded") { Source = node, Mode = BindingMode.TwoWay });
            m_toggleButton.Visibility = node.IsExpandable ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
