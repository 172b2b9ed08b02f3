/*
 * Runs the camera configuration dialog: a tree of nodes on the left picks which settings page
 * fills the panel. Each page is created once, hung on its tree node's Tag and kept in a list, and
 * all pages share one DialogState. ShowDialog(owner, camera) loads every page from the camera
 * before the dialog opens. After OK, GetConfiguration has every page write back to the camera.
 * Leaving a page or pressing OK calls that page's BeforeHide, and a false result blocks the move.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using VirtualCamera.Data;

namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// User Interface for the configuration dialog.
    /// </summary>
    public partial class ConfigureForm : Form
    {
        /// <summary>
        /// Every page in creation order, including those not currently shown; loading and saving
        /// walk this list.
        /// </summary>
        List<IConfigPage> myConfigPages;
        /// <summary>
        /// State shared across pages, passed to each page's BeforeShow, BeforeHide and GetState.
        /// </summary>
        DialogState myState;
        /// <summary>
        /// Node to restore when a page refuses to be hidden.
        /// </summary>
        TreeNode myLastSelectedNode;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigureForm()
        {
            InitializeComponent();

            // Nodes[0] is the "Basic Settings" branch, opened so its child pages are visible.
            TreeNode root = treeViewPages.Nodes[0];
            root.Expand();

            AddConfigPages();
            myState = new DialogState();
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void AddConfigPages()
        {
            myConfigPages = new List<IConfigPage>();
            // The order here sets the order of the UpdateUI, GetState and ConfigureCamera calls.
            AddConfigPage("NodeBasicNetwork", new NetworkControl());
            AddConfigPage("NodeBasicRealCamera", new RealCameraControl());
            AddConfigPage("NodeBasicPlayback", new PlaybackControl());
            AddConfigPage("NodeAdvancedPlayback", new AdvancedPlaybackControl());
            AddConfigPage("NodeAdvancedRTP", new AdvancedRTPControl());
            AddConfigPage("NodeBasicParameters", new ParametersControl());
        }

        private void AddConfigPage(string theNodeName, IConfigPage thePage)
        {
            // Find searches all tree levels. The name must match a node built in the designer,
            // since only nodes[0] is used.
            TreeNode[] nodes = treeViewPages.Nodes.Find(theNodeName, true);
            nodes[0].Tag = thePage;
            myConfigPages.Add(thePage);
        }

        private void treeViewPages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UserControl page = e.Node.Tag as UserControl;

            // Branch nodes carry no page, so they show their first child's page; for example
            // "Advanced Settings" shows the advanced playback page.
            if (page == null && e.Node.Nodes.Count > 0)
            {
                page = e.Node.Nodes[0].Tag as UserControl;
            }
            if (DisplayPage(page))
            {
                myLastSelectedNode = e.Node;
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.Configuration_CorrectErrors, FindForm().Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Reselecting raises AfterSelect again, and DisplayPage then returns true at once
                // because the old page is still in the panel.
                treeViewPages.SelectedNode = myLastSelectedNode;
            }
        }

        private bool DisplayPage(UserControl thePage)
        {
            // Reselecting the visible page skips the hide and show hooks.
            if (thePage != null && panelPage.Controls.Contains(thePage)) return true;
            if (panelPage.Controls.Count > 0)
            {
                // The panel holds at most one page, at index 0.
                if (!((IConfigPage)panelPage.Controls[0]).BeforeHide(myState))
                    return false;

                // Clear detaches the page without disposing it, so the instance in myConfigPages
                // is reused later.
                panelPage.Controls.Clear();
            }
            // A node with no page and no children leaves the panel empty.
            if (thePage != null)
            {
                thePage.Dock = DockStyle.Fill;
                ((IConfigPage)thePage).BeforeShow(myState);
                panelPage.Controls.Add(thePage);
            }
            return true;
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Only the visible page is checked here; any page left earlier already passed
            // BeforeHide.
            if (panelPage.Controls.Count > 0 && !((IConfigPage)panelPage.Controls[0]).BeforeHide(myState))
            {
                MessageBox.Show(this, Properties.Resources.Configuration_CorrectErrors, FindForm().Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        internal DialogResult ShowDialog(IWin32Window theOwner, IGenericVirtualCamera theCamera)
        {
            SetDialogTitle(theCamera);
            foreach (IConfigPage page in myConfigPages)
            {
                page.UpdateUI(theCamera);
                // GetState runs after UpdateUI, so the shared state reflects the camera before any
                // page is shown.
                page.GetState(myState);
            }
            return ShowDialog(theOwner);
        }

        private void SetDialogTitle(IGenericVirtualCamera theCamera)
        {
            CameraEngine.Config.VirtualParameter param = theCamera.Parameters.LookupParameter(@"Network.UPnP.FriendlyName");
            string name = Properties.Resources.VirtualCameraFactory_BlankModel;
            if (param != null)
            {
                name = param.Value;
            }
            // The designer title "{0} Properties" becomes, for example, "Cam1 Properties". Once
            // formatted, the title has no placeholder left, so later calls leave it unchanged.
            Text = string.Format(Text, name);
        }

        internal void GetConfiguration(IGenericVirtualCamera theCamera)
        {
            foreach (IConfigPage page in myConfigPages)
            {
                // Every page writes its settings, including pages the user never opened; those
                // write back what UpdateUI loaded.
                page.ConfigureCamera(theCamera);
            }
            // Both change notifications are raised after all pages have written their settings.
            theCamera.TriggerChange(Process.ConfigChangeType.BasicChanged);
            theCamera.TriggerChange(Process.ConfigChangeType.ParametersChanged);
        }
    }
}
