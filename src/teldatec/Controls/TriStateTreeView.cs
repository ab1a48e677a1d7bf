using System.Drawing;
using System.Windows.Forms;

namespace teldatec.Controls
{
    /// <summary>
    /// A tree with check boxes whose nodes hold a CheckState. A node whose check box is hidden
    /// cannot be checked.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public TriStateTreeView()
        {
            CheckBoxes = true;
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            TriStateTreeNode node = e.Node as TriStateTreeNode;
            if (node != null && !node.CheckboxVisible)
            {
                e.Cancel = true;
            }
            base.OnBeforeCheck(e);
        }
    }

    /// <summary>
    /// A node with a check state. Indeterminate is the grey state of a parent whose children
    /// differ; it shows as a grey background, and the node itself is not checked.
    /// </summary>
    public class TriStateTreeNode : TreeNode
    {
        private bool grey;
        public bool CheckboxVisible = true;

        public TriStateTreeNode(string text) : base(text)
        {
        }

        public bool isGrey
        {
            get { return grey; }
            set
            {
                grey = value;
                BackColor = value ? Color.Gainsboro : Color.Empty;
            }
        }

        public CheckState CheckState
        {
            get { return isGrey ? CheckState.Indeterminate : (Checked ? CheckState.Checked : CheckState.Unchecked); }
        }

        public void SetCheckedState(CheckState state)
        {
            isGrey = state == CheckState.Indeterminate;
            if (Checked != (state == CheckState.Checked))
            {
                Checked = state == CheckState.Checked;
            }
        }

        /// <summary>
        /// Sets the state on every descendant.
        /// </summary>
        public void ChangeChildState(CheckState state)
        {
            foreach (TriStateTreeNode child in Nodes)
            {
                child.SetCheckedState(state);
                child.ChangeChildState(state);
            }
        }
    }
}
