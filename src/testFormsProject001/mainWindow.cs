/*
 * Runs the main form: a menu bar, a list of the clients picked by the current view and sort, and a
 * side list of urgent clients. Every change of view, sort, file or client ends in refreshLists,
 * which passes displayGroup and sortType to editClients and then redraws both lists from the
 * shared lists in globalVariables. File handling keeps globalVariables.isSaved and
 * thisDataFilePath in step. New, Open and closing the form all go through confirmUnsavedChanges
 * first, and Save falls back to Save As while no file path is set.
 */
namespace testFormsProject001 {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Lists the clients of the chosen view and sort, with the urgent clients beside them. Add
    /// Client and Edit Client need a user with full access.
    /// </summary>
    public class mainWindow : Form {
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem clientsMenu;
        private ToolStripMenuItem addClientMenu;
        private ToolStripMenuItem editClientMenu;
        private ToolStripMenuItem viewMenu;
        private ToolStripMenuItem sortByMenu;
        private ToolStripMenuItem helpMenu;
        private ListView clientList;
        private ListView urgentList;
        // Group 1 is all clients and sort 0 keeps the list order.
        private int displayGroup = 1;
        private int sortType = 0;
        /// <summary>
        /// Filter pairs for the open and save dialogs. The dataset pair comes first, so *.xml is
        /// the default choice, then all files.
        /// </summary>
        private const string datasetFilter = "Client Manager Datasets (*.xml)|*.xml|All Files (*.*)|*.*";

        public mainWindow() {
            this.InitializeComponent();
        }

        private void InitializeComponent() {
            this.mainMenu = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem("File");
            this.clientsMenu = new ToolStripMenuItem("Clients");
            this.addClientMenu = new ToolStripMenuItem("Add Client", null, new EventHandler(this.addClientMenu_Click), "addClientMenu");
            this.editClientMenu = new ToolStripMenuItem("Edit Client", null, new EventHandler(this.editClientMenu_Click), "editClientMenu");
            this.viewMenu = new ToolStripMenuItem("View");
            this.sortByMenu = new ToolStripMenuItem("Sort By");
            this.helpMenu = new ToolStripMenuItem("Help");
            this.clientList = new ListView();
            this.urgentList = new ListView();
            this.SuspendLayout();
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("New", null, new EventHandler(this.newMenu_Click)),
                new ToolStripMenuItem("Open", null, new EventHandler(this.openMenu_Click)),
                new ToolStripMenuItem("Save", null, new EventHandler(this.saveMenu_Click)),
                new ToolStripMenuItem("Save As", null, new EventHandler(this.saveAsMenu_Click)),
                new ToolStripSeparator(),
                new ToolStripMenuItem("Exit", null, new EventHandler(this.exitMenu_Click)) });
            this.clientsMenu.DropDownItems.AddRange(new ToolStripItem[] { this.addClientMenu, this.editClientMenu });
            // The Tag of each view item is its display group, and of each sort item its sort type.
            string[] viewNames = new string[] { "All Clients", "Complete Clients", "Outstanding Clients" };
            for (int counter = 0; counter < viewNames.Length; counter++) {
                ToolStripMenuItem viewItem = new ToolStripMenuItem(viewNames[counter], null, new EventHandler(this.viewItem_Click));
                viewItem.Tag = counter + 1;
                this.viewMenu.DropDownItems.Add(viewItem);
            }
            string[] sortNames = new string[] { "None", "Surname", "Delivery Date", "Handover Date" };
            for (int counter = 0; counter < sortNames.Length; counter++) {
                ToolStripMenuItem sortItem = new ToolStripMenuItem(sortNames[counter], null, new EventHandler(this.sortItem_Click));
                sortItem.Tag = counter;
                this.sortByMenu.DropDownItems.Add(sortItem);
            }
            this.viewMenu.DropDownItems.Add(new ToolStripSeparator());
            this.viewMenu.DropDownItems.Add(this.sortByMenu);
            this.helpMenu.DropDownItems.Add(new ToolStripMenuItem("Client Manager Help", null, new EventHandler(this.helpMenu_Click)));
            this.mainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.clientsMenu, this.viewMenu, this.helpMenu });
            this.mainMenu.Name = "mainMenu";
            this.clientList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clientList.Columns.Add("ID", 40);
            this.clientList.Columns.Add("First Name", 90);
            this.clientList.Columns.Add("Surname", 90);
            this.clientList.Columns.Add("Registration", 85);
            this.clientList.Columns.Add("Make", 80);
            this.clientList.Columns.Add("Model", 80);
            this.clientList.Columns.Add("Delivery Date", 105);
            this.clientList.Columns.Add("Handover Date", 105);
            this.clientList.Columns.Add("Status", 95);
            this.clientList.FullRowSelect = true;
            this.clientList.HideSelection = false;
            this.clientList.Location = new Point(12, 36);
            this.clientList.MultiSelect = false;
            this.clientList.Name = "clientList";
            this.clientList.Size = new Size(760, 480);
            this.clientList.View = View.Details;
            this.clientList.DoubleClick += new EventHandler(this.clientList_DoubleClick);
            this.urgentList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.urgentList.Columns.Add("Urgent Clients", 100);
            this.urgentList.Columns.Add("Handover Date", 105);
            this.urgentList.FullRowSelect = true;
            this.urgentList.Location = new Point(782, 36);
            this.urgentList.Name = "urgentList";
            this.urgentList.Size = new Size(210, 480);
            this.urgentList.View = View.Details;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1004, 528);
            this.Controls.Add(this.urgentList);
            this.Controls.Add(this.clientList);
            this.Controls.Add(this.mainMenu);
            this.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "mainWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Client Manager";
            this.FormClosing += new FormClosingEventHandler(this.mainWindow_FormClosing);
            this.Load += new EventHandler(this.mainWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs before the form is first shown and needs globalVariables.loggedInUser to be set, as
        /// loginWindow does; a null user would throw here.
        /// </summary>
        private void mainWindow_Load(object sender, EventArgs e) {
            // A read only user can look at the clients but not add or edit them.
            this.addClientMenu.Enabled = globalVariables.loggedInUser.getFullAccess();
            this.editClientMenu.Enabled = globalVariables.loggedInUser.getFullAccess();
            this.refreshLists();
        }

        //Rebuilds the displayed and urgent clients and fills both lists
        private void refreshLists() {
            // The loops below read globalVariables.allDisplayedClients and urgentClients, so these
            // three calls, given the current group and sort, must run first.
            editClients.filterByDsiplayGroup(this.displayGroup);
            editClients.sortDisplayItems(this.sortType);
            editClients.generatUrgentClients();
            this.clientList.Items.Clear();
            foreach (client nextClient in globalVariables.allDisplayedClients) {
                // The status column is worked out afresh from the client's fields, not read from
                // the stored clientStatus, so it follows today's date.
                ListViewItem clientRow = new ListViewItem(new string[] {
                    Convert.ToString(nextClient.getClientID()), nextClient.getFirstName(), nextClient.getSurname(),
                    generalFunctions.addRegSpace(nextClient.getRegistration()), nextClient.getMake(), nextClient.getModel(),
                    dateToText(nextClient.getDeliveryDate()), dateToText(nextClient.getHandoverDate()),
                    clientFunctions.returnClientStatusString(nextClient) });
                // Edit Client passes on the client ID held in the Tag, not the row index, so
                // sorting and filtering do not change which client opens.
                clientRow.Tag = nextClient.getClientID();
                this.clientList.Items.Add(clientRow);
            }
            this.urgentList.Items.Clear();
            foreach (client nextClient in globalVariables.urgentClients) {
                this.urgentList.Items.Add(new ListViewItem(new string[] {
                    nextClient.getFirstName() + " " + nextClient.getSurname(), dateToText(nextClient.getHandoverDate()) }));
            }
        }

        //Shows a date as "dd MON yyyy", and the 2012-01-01 blank as nothing
        private static string dateToText(DateTime theDate) {
            // Only the date part is compared, so 2012-01-01 at any time of day shows as blank.
            if (theDate.Date == new DateTime(2012, 1, 1)) {
                return "";
            }
            // Example: 5 March 2024 gives "05", then the text monthNumToText returns for 3, then
            // "2024", joined by spaces.
            return theDate.Day.ToString("00") + " " + generalFunctions.monthNumToText(theDate.Month) + " " + theDate.Year;
        }

        //Asks whether to save unsaved changes; returns false when the user stays
        private bool confirmUnsavedChanges() {
            if (globalVariables.isSaved) {
                return true;
            }
            // Yes returns whatever the save returns, so a cancelled Save As or a failed write
            // keeps the caller where it is. Cancel, or closing the box, also returns false.
            switch (MessageBox.Show("The client list has changes that have not been saved. Do you want to save them?", "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
                case DialogResult.Yes:
                    return this.saveDataset();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        //Saves to the open dataset file, or asks for one; returns true when the list was saved
        private bool saveDataset() {
            // An empty path means no file has been opened or saved yet, so the user is asked for
            // one.
            if (globalVariables.thisDataFilePath == "") {
                return this.saveDatasetAs();
            }
            // serialise reports failure by returning false rather than throwing. isSaved stays
            // false then, so the unsaved-changes prompt still appears later.
            if (!clientSerialiserFunctions.serialise(globalVariables.thisDataFilePath, globalVariables.existingClients)) {
                MessageBox.Show("The dataset could not be saved to \"" + globalVariables.thisDataFilePath + "\". Please choose another file and try again.", "Dataset Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            globalVariables.isSaved = true;
            return true;
        }

        private bool saveDatasetAs() {
            using (SaveFileDialog saveDialog = new SaveFileDialog()) {
                saveDialog.Filter = datasetFilter;
                if (saveDialog.ShowDialog() != DialogResult.OK) {
                    return false;
                }
                // The chosen path is stored before saving, so a later Save writes to it without
                // asking.
                globalVariables.thisDataFilePath = saveDialog.FileName;
            }
            // The path is now set, so saveDataset writes straight away and does not come back
            // here.
            return this.saveDataset();
        }

        private void newMenu_Click(object sender, EventArgs e) {
            if (this.confirmUnsavedChanges()) {
                generalFunctions.clearGlobalVariables();
                this.refreshLists();
            }
        }

        private void openMenu_Click(object sender, EventArgs e) {
            if (!this.confirmUnsavedChanges()) {
                return;
            }
            string fileName;
            using (OpenFileDialog openDialog = new OpenFileDialog()) {
                openDialog.Filter = datasetFilter;
                if (openDialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                fileName = openDialog.FileName;
            }
            System.Collections.Generic.List<client> openedClients;
            try {
                // A missing file, or one that is not a dataset, throws here. The current clients
                // are left untouched because the list is cleared only after a good read.
                openedClients = clientSerialiserFunctions.deserialise(fileName);
            } catch (Exception) {
                MessageBox.Show("The file \"" + fileName + "\" could not be read as a Client Manager dataset.", "Invalid Dataset", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            globalVariables.existingClients.Clear();
            // Urgency moves with today's date, so every status is worked out again.
            foreach (client nextClient in openedClients) {
                globalVariables.existingClients.Add(clientFunctions.updateClientStatus(nextClient));
            }
            // Marked as saved because the clients in memory now match the file just read, even
            // though their statuses were recomputed.
            globalVariables.thisDataFilePath = fileName;
            globalVariables.areExistingClientsLoaded = true;
            globalVariables.isSaved = true;
            this.refreshLists();
        }

        private void saveMenu_Click(object sender, EventArgs e) {
            this.saveDataset();
        }

        private void saveAsMenu_Click(object sender, EventArgs e) {
            this.saveDatasetAs();
        }

        private void exitMenu_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void mainWindow_FormClosing(object sender, FormClosingEventArgs e) {
            // Runs for Exit, the close box and any other close. Cancelling keeps the window open
            // and, because loginWindow waits on ShowDialog, keeps the program running.
            e.Cancel = !this.confirmUnsavedChanges();
        }

        private void viewItem_Click(object sender, EventArgs e) {
            // The Tag set in InitializeComponent is 1 for All Clients, 2 for Complete Clients and
            // 3 for Outstanding Clients.
            this.displayGroup = (int)((ToolStripMenuItem)sender).Tag;
            this.refreshLists();
        }

        private void sortItem_Click(object sender, EventArgs e) {
            // Tags run from 0 to 3 for None, Surname, Delivery Date and Handover Date.
            this.sortType = (int)((ToolStripMenuItem)sender).Tag;
            this.refreshLists();
        }

        private void addClientMenu_Click(object sender, EventArgs e) {
            using (addClientWindow addForm = new addClientWindow()) {
                // The lists are rebuilt after the dialog closes, whether or not anything was
                // added.
                addForm.ShowDialog();
            }
            this.refreshLists();
        }

        private void editClientMenu_Click(object sender, EventArgs e) {
            // MultiSelect is off, so at most one row is selected, and item 0 is that row.
            if (this.clientList.SelectedItems.Count == 0) {
                MessageBox.Show("No client has been selected. Please choose a client from the list and try again.", "No Client Selected", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            using (editClientWindow editForm = new editClientWindow((int)this.clientList.SelectedItems[0].Tag)) {
                editForm.ShowDialog();
            }
            this.refreshLists();
        }

        private void clientList_DoubleClick(object sender, EventArgs e) {
            // Checking the menu item's Enabled state limits double-click editing to users with
            // full access.
            if (this.editClientMenu.Enabled) {
                this.editClientMenu_Click(sender, e);
            }
        }

        private void helpMenu_Click(object sender, EventArgs e) {
            // Shown modeless and not disposed here, so help can stay open beside the main window.
            new helpWindow().Show();
        }
    }
}
