/*
 * Shows the program's help as a topic tree beside an embedded browser that displays HTML pages
 * from a Help folder next to the running assembly. On load the browser opens the main help page.
 * Choosing a tree node turns its depth and position into a page, or a page plus anchor, and
 * navigates there, after which focus moves into the browser. The selection handler relies on the
 * exact order in which InitializeComponent builds the tree, because a topic is picked by its index
 * among its siblings, not by its name or text.
 */
namespace testFormsProject001
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;

    public class helpWindow : Form
    {
        private SplitContainer splitterContainer;
        private TreeView helpNavigator;
        private WebBrowser helpBrowser;
        private System.ComponentModel.Container components;

        public helpWindow()
        {
            // If building the controls fails, the half-built form is disposed before the exception
            // is passed on.
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void disposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Leaf nodes are created first and passed to their parents' constructors, giving one root
        /// with six sections holding four, four, three, four, two and three topics; the later Text
        /// assignments repeat the constructor text. The splitter fixes Panel1, so resizing the
        /// window changes only the browser's width, and the panels cannot shrink below 100 and 200
        /// pixels.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode addingUsersNode = new TreeNode("Adding Users");
            TreeNode accessLevelNode = new TreeNode("Access Level");
            TreeNode passwordNode = new TreeNode("Password & Security");
            TreeNode recoveringPasswordNode = new TreeNode("Recovering Password");
            TreeNode managingUsersNode = new TreeNode("Managing Users", new TreeNode[] { addingUsersNode, accessLevelNode, passwordNode, recoveringPasswordNode });
            TreeNode addingClientsNode = new TreeNode("Adding Clients");
            TreeNode editingClientsNode = new TreeNode("Editing Clients");
            TreeNode deletingClientsNode = new TreeNode("Deleting Clients");
            TreeNode clientStatusNode = new TreeNode("Client Status");
            TreeNode managingClientsNode = new TreeNode("Managing Clients", new TreeNode[] { addingClientsNode, editingClientsNode, deletingClientsNode, clientStatusNode });
            TreeNode datasetFormatNode = new TreeNode("Dataset Format");
            TreeNode savingNode = new TreeNode("Saving");
            TreeNode openingNode = new TreeNode("Opening");
            TreeNode datasetsNode = new TreeNode("Datasets", new TreeNode[] { datasetFormatNode, savingNode, openingNode });
            TreeNode urgentClientsNode = new TreeNode("Urgent Clients");
            TreeNode allClientsNode = new TreeNode("All Clients");
            TreeNode quickViewNode = new TreeNode("Client Quick View");
            TreeNode defaultViewNode = new TreeNode("Default View");
            TreeNode viewsNode = new TreeNode("Views", new TreeNode[] { urgentClientsNode, allClientsNode, quickViewNode, defaultViewNode });
            TreeNode exportCSVNode = new TreeNode("Export As CSV");
            TreeNode exportHTMLNode = new TreeNode("Export As HTML");
            TreeNode toolsNode = new TreeNode("Tools", new TreeNode[] { exportCSVNode, exportHTMLNode });
            TreeNode viewSettingNode = new TreeNode("View");
            TreeNode calculationsNode = new TreeNode("Calculations");
            TreeNode fileSettingsNode = new TreeNode("File");
            TreeNode settingsNode = new TreeNode("Settings", new TreeNode[] { viewSettingNode, calculationsNode, fileSettingsNode });
            TreeNode clientManagerNode = new TreeNode("Client Manager", new TreeNode[] { managingUsersNode, managingClientsNode, datasetsNode, viewsNode, toolsNode, settingsNode });
            this.splitterContainer = new SplitContainer();
            this.helpNavigator = new TreeView();
            this.helpBrowser = new WebBrowser();
            ((System.ComponentModel.ISupportInitialize)this.splitterContainer).BeginInit();
            this.splitterContainer.Panel1.SuspendLayout();
            this.splitterContainer.Panel2.SuspendLayout();
            this.splitterContainer.SuspendLayout();
            base.SuspendLayout();
            this.splitterContainer.Dock = DockStyle.Fill;
            this.splitterContainer.FixedPanel = FixedPanel.Panel1;
            this.splitterContainer.Location = new Point(0, 0);
            this.splitterContainer.Name = "splitterContainer";
            this.splitterContainer.Panel1.Controls.Add(this.helpNavigator);
            this.splitterContainer.Panel1MinSize = 100;
            this.splitterContainer.Panel2.Controls.Add(this.helpBrowser);
            this.splitterContainer.Panel2MinSize = 200;
            this.splitterContainer.Size = new Size(984, 662);
            this.splitterContainer.SplitterDistance = 200;
            this.splitterContainer.SplitterWidth = 5;
            this.splitterContainer.TabIndex = 0;
            this.helpNavigator.Dock = DockStyle.Fill;
            this.helpNavigator.Location = new Point(0, 0);
            this.helpNavigator.Name = "helpNavigator";
            addingUsersNode.Name = "addingUsersNode";
            addingUsersNode.Text = "Adding Users";
            accessLevelNode.Name = "accessLevelNode";
            accessLevelNode.Text = "Access Level";
            passwordNode.Name = "passwordNode";
            passwordNode.Text = "Password & Security";
            recoveringPasswordNode.Name = "recoveringPasswordNode";
            recoveringPasswordNode.Text = "Recovering Password";
            managingUsersNode.Name = "managingUsersNode";
            managingUsersNode.Text = "Managing Users";
            addingClientsNode.Name = "addingClientsNode";
            addingClientsNode.Text = "Adding Clients";
            editingClientsNode.Name = "editingClientsNode";
            editingClientsNode.Text = "Editing Clients";
            deletingClientsNode.Name = "deletingClientsNode";
            deletingClientsNode.Text = "Deleting Clients";
            clientStatusNode.Name = "clientStatusNode";
            clientStatusNode.Text = "Client Status";
            managingClientsNode.Name = "managingClientsNode";
            managingClientsNode.Text = "Managing Clients";
            datasetFormatNode.Name = "datasetFormatNode";
            datasetFormatNode.Text = "Dataset Format";
            savingNode.Name = "savingNode";
            savingNode.Text = "Saving";
            openingNode.Name = "openingNode";
            openingNode.Text = "Opening";
            datasetsNode.Name = "datasetsNode";
            datasetsNode.Text = "Datasets";
            urgentClientsNode.Name = "urgentClientsNode";
            urgentClientsNode.Text = "Urgent Clients";
            allClientsNode.Name = "allClientsNode";
            allClientsNode.Text = "All Clients";
            quickViewNode.Name = "quickViewNode";
            quickViewNode.Text = "Client Quick View";
            defaultViewNode.Name = "defaultViewNode";
            defaultViewNode.Text = "Default View";
            viewsNode.Name = "viewsNode";
            viewsNode.Text = "Views";
            exportCSVNode.Name = "exportCSVNode";
            exportCSVNode.Text = "Export As CSV";
            exportHTMLNode.Name = "exportHTMLNode";
            exportHTMLNode.Text = "Export As HTML";
            toolsNode.Name = "toolsNode";
            toolsNode.Text = "Tools";
            viewSettingNode.Name = "viewSettingNode";
            viewSettingNode.Text = "View";
            calculationsNode.Name = "calculationsNode";
            calculationsNode.Text = "Calculations";
            fileSettingsNode.Name = "fileSettingsNode";
            fileSettingsNode.Text = "File";
            settingsNode.Name = "settingsNode";
            settingsNode.Text = "Settings";
            clientManagerNode.Name = "clientManagerNode";
            clientManagerNode.Text = "Client Manager";
            this.helpNavigator.Nodes.AddRange(new TreeNode[] { clientManagerNode });
            this.helpNavigator.ShowLines = false;
            this.helpNavigator.Size = new Size(200, 662);
            this.helpNavigator.TabIndex = 0;
            this.helpNavigator.AfterSelect += new TreeViewEventHandler(this.helpNavigator_AfterSelect);
            this.helpBrowser.Dock = DockStyle.Fill;
            this.helpBrowser.Location = new Point(0, 0);
            this.helpBrowser.MinimumSize = new Size(20, 20);
            this.helpBrowser.Name = "helpBrowser";
            this.helpBrowser.Size = new Size(779, 662);
            this.helpBrowser.TabIndex = 0;
            this.helpBrowser.Url = new Uri("", UriKind.Relative);
            this.helpBrowser.Navigated += new WebBrowserNavigatedEventHandler(this.helpBrowser_Navigated);
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(984, 662);
            base.Controls.Add(this.splitterContainer);
            this.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(typeof(helpWindow))).GetObject("$this.Icon");
            base.MinimumSize = new Size(600, 400);
            base.Name = "helpWindow";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Client Manager Help";
            base.Load += new EventHandler(this.helpWindow_Load);
            this.splitterContainer.Panel1.ResumeLayout(false);
            this.splitterContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.splitterContainer).EndInit();
            this.splitterContainer.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Opens the top-level page at start-up, replacing the empty relative Url set during
        /// initialisation.
        /// </summary>
        private void helpWindow_Load(object sender, EventArgs e)
        {
            this.helpBrowser.Navigate(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Help\clientManager.html");
        }

        /// <summary>
        /// Reads the tree's SelectedNode rather than the event argument; Level is the node's depth
        /// (0 for the root) and Index is its position among its siblings.
        /// </summary>
        private void helpNavigator_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            path = System.IO.Path.GetDirectoryName(path);
            // Worked example: selecting Saving gives Level 2, parent Datasets at index 2 and its
            // own index 1, so the path ends in Help\Pages\datasets.html#saving.
            switch (this.helpNavigator.SelectedNode.Level)
            {
                case 0:
                    path = path + @"\Help\clientManager.html";
                    break;

                // Section pages are chosen in the order the sections were added to the root node.
                case 1:
                    {
                        switch (this.helpNavigator.SelectedNode.Index)
                        {
                            case 0:
                                path = path + @"\Help\Pages\users.html";
                                break;

                            case 1:
                                path = path + @"\Help\Pages\clients.html";
                                break;

                            case 2:
                                path = path + @"\Help\Pages\datasets.html";
                                break;

                            case 3:
                                path = path + @"\Help\Pages\views.html";
                                break;

                            case 4:
                                path = path + @"\Help\Pages\tools.html";
                                break;

                            case 5:
                                path = path + @"\Help\Pages\settings.html";
                                break;
                        }
                        break;
                    }

                // Topics are chosen first by their section's index and then by their own, so both
                // switches must follow the tree's child order. An index with no case leaves path
                // as just the assembly directory.
                case 2:
                    switch (this.helpNavigator.SelectedNode.Parent.Index)
                    {
                        case 0:
                            switch (this.helpNavigator.SelectedNode.Index)
                            {
                                case 0:
                                    path = path + @"\Help\Pages\users.html#addUser";
                                    break;

                                case 1:
                                    path = path + @"\Help\Pages\users.html#accessLevel";
                                    break;

                                case 2:
                                    path = path + @"\Help\Pages\users.html#passwordSecurity";
                                    break;

                                case 3:
                                    path = path + @"\Help\Pages\users.html#recoverPassword";
                                    break;
                            }
                            break;

                        case 1:
                            switch (this.helpNavigator.SelectedNode.Index)
                            {
                                case 0:
                                    path = path + @"\Help\Pages\clients.html#addClient";
                                    break;

                                case 1:
                                    path = path + @"\Help\Pages\clients.html#editClient";
                                    break;

                                case 2:
                                    path = path + @"\Help\Pages\clients.html#deleteClient";
                                    break;

                                case 3:
                                    path = path + @"\Help\Pages\clients.html#clientStatus";
                                    break;
                            }
                            break;

                        case 2:
                            switch (this.helpNavigator.SelectedNode.Index)
                            {
                                case 0:
                                    path = path + @"\Help\Pages\datasets.html#datasetFormat";
                                    break;

                                case 1:
                                    path = path + @"\Help\Pages\datasets.html#saving";
                                    break;

                                case 2:
                                    path = path + @"\Help\Pages\datasets.html#opening";
                                    break;
                            }
                            break;

                        case 3:
                            switch (this.helpNavigator.SelectedNode.Index)
                            {
                                case 0:
                                    path = path + @"\Help\Pages\views.html#urgentClients";
                                    break;

                                case 1:
                                    path = path + @"\Help\Pages\views.html#allClients";
                                    break;

                                case 2:
                                    path = path + @"\Help\Pages\views.html#clientQuickView";
                                    break;

                                case 3:
                                    path = path + @"\Help\Pages\views.html#defaultView";
                                    break;
                            }
                            break;

                        case 4:
                            switch (this.helpNavigator.SelectedNode.Index)
                            {
                                case 0:
                                    path = path + @"\Help\Pages\tools.html#exportCSV";
                                    break;

                                case 1:
                                    path = path + @"\Help\Pages\tools.html#exportHTML";
                                    break;
                            }
                            break;

                        case 5:
                            switch (this.helpNavigator.SelectedNode.Index)
                            {
                                case 0:
                                    path = path + @"\Help\Pages\settings.html#view";
                                    break;

                                case 1:
                                    path = path + @"\Help\Pages\settings.html#calculations";
                                    break;

                                case 2:
                                    path = path + @"\Help\Pages\settings.html#file";
                                    break;
                            }
                            break;
                    }
                    break;
            }
            // Clearing the selection lets a later click on the same node count as a new selection,
            // raising AfterSelect again and reloading its page.
            this.helpNavigator.SelectedNode = null;
            this.helpBrowser.Navigate(path);
        }

        private void helpBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // After each finished navigation, focus moves from the tree into the browser, so keys
            // act on the new page.
            this.helpBrowser.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally makes the base form dispose even if releasing the components throws.
                try
                {
                    this.disposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }

        }

    }
}
