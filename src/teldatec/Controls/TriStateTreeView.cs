using System.Drawing;
using System.Windows.Forms;

namespace teldatec.Controls
{
    /// <summary>
    /// A tree with check boxes whose nodes hold a CheckState. A node whose check box is hidden
    /// cannot be checked. Only a check made from outside raises the check events: one made
    /// while they are handled, or through SetCheckedState, does not.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        internal bool checking;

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
            if (!checking)
            {
                base.OnBeforeCheck(e);
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (checking)
            {
                return;
            }
            checking = true;
            try
            {
                base.OnAfterCheck(e);
            }
            finally
            {
                checking = false;
            }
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
                BackColor = value ? Color.LightGray : Color.Empty;
            }
        }

        public CheckState CheckState
        {
            get { return isGrey ? CheckState.Indeterminate : (Checked ? CheckState.Checked : CheckState.Unchecked); }
        }

        public void SetCheckedState(CheckState state)
        {
            isGrey = state == CheckState.Indeterminate;
            TriStateTreeView view = TreeView as TriStateTreeView;
            bool checking = view != null && view.checking;
            if (view != null)
            {
                view.checking = true;
            }
            Checked = state == CheckState.Checked;
            if (view != null)
            {
                view.checking = checking;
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
