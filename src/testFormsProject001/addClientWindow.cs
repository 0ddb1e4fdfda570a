using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace testFormsProject001
{
    public partial class addClientWindow : Form
    {
        public addClientWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        
        /// <summary>
        /// Rebuilds a throwaway client from the current field values only to compute the status
        /// text; the ID and second constructor argument are passed as 0 because the client is never
        /// saved from here.
        /// </summary>
        void formUpdateClientStatus()
        {
            // This method is triggered whenever the client form content is changed.
            // It's purpose is to update the client status indicator on the 
            // form, which is situated at the top of the form.
            
            string firstname = firstNameEdit.Text;
            string surname = surnameEdit.Text;
            string registration = registrationEdit.Text;
            // normaliseReg returns the literal string "false" for an invalid registration, and
            // that value is passed on into the status check as it stands.
            registration = generalFunctions.normaliseReg(registration);
            string make = makeEdit.Text;
            string model = modelEdit.Text;
            DateTime deliveryDate = deliveryDatePicker.Value;
            bool arrangedHandover = arrangedHandoverCheck.Checked;
            DateTime handoverDate = handoverDatePicker.Value;
            bool workOrder = workOrderCheck.Checked;
            bool plateRet = plateRetentionCheck.Checked;
            bool pegNumb = pegNumberCheck.Checked;
            string pegNumberString = "";
            
            // An invalid peg number is left as an empty string here, so a bad entry counts the
            // same as no entry when the status is worked out.
            if (generalFunctions.validatePegNumber(pegNumberEdit.Text))
            {
                pegNumberString = generalFunctions.normalisePegNumber(pegNumberEdit.Text);
            }
            bool sevenDay = sevenDayCheck.Checked;
            bool fueled = fueledCheck.Checked;
            bool valetSheet = valetSheetCheck.Checked;
            DateTime valetDate = valetDatePicker.Value;
            // SelectedIndex follows the combo's item order, so New=0, Used=1, Pre-reg=2, Demo=3;
            // reordering the designer items changes the stored meaning.
            int carStatus = carStatusCombo.SelectedIndex;
            string phoneNumberString = phoneNumberEdit.Text;

            //
            // Create a temporary client structure to hold test data to be used to determine the
            // overall status of a potential client
            //
            client tempClient = new client(0, 0, firstname, surname, registration, make, model, deliveryDate, 
                arrangedHandover, handoverDate, workOrder, sevenDay, plateRet, fueled, pegNumb, pegNumberString, 
                valetSheet, valetDate, carStatus, phoneNumberString);

            //
            // Determine the temporary client status.
            // 
            statusEdit.Text = clientFunctions.returnClientStatusString(tempClient);
        }
        //--------------------------------------------------------------------------------------------
        // The following methods control the behaviour of the form as each of the fields
        // are completed.
        //
        // When leaving a field, the client status on the form is recalculated and the registration
        // and peg number fields are shown in red if their format is invalid.
        //
        // Any change to the form adds an asterisk to the window title. Cancelling asks for
        // confirmation while the title shows unsaved changes.
        //
        // When the add button is clicked, the names, registration, phone number and peg number are
        // validated. If all checks pass, the new client is added to the client list and the form
        // is closed; otherwise an error message is shown and the form stays open.
        //---------------------------------------------------------------------------------------------
        
        private void firstNameEdit_Leave(object sender, EventArgs e)
        {
            // This handler is shared: the surname, make and model Leave events and the
            // ValueChanged events of all three date pickers are wired to it, so every one of them
            // recalculates the status.
            formUpdateClientStatus();
        }

        private void addClientWindow_Load(object sender, EventArgs e)
        {
            // Disable handoverDatePicker to set the colour to read only gray
            handoverDatePicker.Enabled = false;
            // The peg number box and valet date picker start disabled and only become editable
            // when their checkbox is ticked.
            pegNumberEdit.Enabled = false;
            valetDatePicker.Enabled = false;

            // Set Default Dates to 7 days from today
            deliveryDatePicker.Value = DateTime.Today.AddDays(7);
            // The valet and handover values set here are overwritten by the 2012-01-01 defaults
            // below, so only the delivery date keeps the seven-days-ahead value.
            valetDatePicker.Value = DateTime.Today.AddDays(7);
            handoverDatePicker.Value = DateTime.Today.AddDays(7);

            //
            //  Set the client ID to the next free ID
            //
            int clientID = globalVariables.existingClients.Count + 1;
            // The next ID is the current client count plus one, so it assumes existing IDs run
            // 1..Count with no gaps; for example, 12 clients gives ID 13.
            clientIDEdit.Text = Convert.ToString(clientID);

            //
            // Set the selected index to 0 which will default to New
            //
            carStatusCombo.SelectedIndex = 0;
            
            // Set Default DateTimePicker values to 01/01/2012 (which is treated as blank)
            valetDatePicker.Value = new DateTime(2012,01,01);
            // 2012-01-01 is also the pickers' MinDate, and this form treats it as "no date"; any
            // code reading these dates has to treat that value as blank.
            handoverDatePicker.Value = new DateTime(2012,01,01);
           
        }

        private void pegNumberCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Add indicator that the form has changed
            this.Text = "Client Manager" + "*";
            if (pegNumberCheck.Checked)
            {
                pegNumberEdit.Enabled = true;
            }
            //
            // else clear and disable pegNumber edit box
            //
            else
            {
                // Clearing the text when unticking means no peg number from an earlier entry is
                // kept with an unticked box.
                pegNumberEdit.Text = "";
                pegNumberEdit.Enabled = false;
            }
            formUpdateClientStatus();
        }

        private void valetSheetCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Add indicator that the form has changed
            this.Text = "Client Manager" + "*";

            if (valetSheetCheck.Checked)
            {
                // Ticking sets the valet date to today, and unticking puts back the 2012-01-01
                // blank value.
                valetDatePicker.Value = DateTime.Today;
                valetDatePicker.Enabled = true;
            }
            //
            // else reset and disable the valet date picker
            //
            else
            {
                valetDatePicker.Value = new DateTime(2012, 1, 1);
                valetDatePicker.Enabled = false;
            }
            formUpdateClientStatus();
        }

        private void arrangedHandoverCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Add indicator that the form has changed
            this.Text = "Client Manager" + "*";
            if (arrangedHandoverCheck.Checked)
            {
                handoverDatePicker.Value = DateTime.Today;
                handoverDatePicker.Enabled = true;
            }
            //
            // else reset and disable the handover date picker
            //
            else
            {
                handoverDatePicker.Value = new DateTime(2012, 1, 1);
                handoverDatePicker.Enabled = false;
            }
            formUpdateClientStatus();
        }

        /// <summary>
        /// Shared by every text box's KeyUp event, including navigation keys, so any key released
        /// in those boxes marks the form as changed.
        /// </summary>
        private void firstNameEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // Add indicator that the form has changed
            this.Text = "Client Manager" + "*";

        }

        private void workOrderCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Add indicator that the form has changed
            this.Text = "Client Manager" + "*";
            // Shared by the work order, plate retention, seven day and fueled checkboxes.
            formUpdateClientStatus();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // If the form has been changed.........
            if (this.Text.IndexOf("*") != -1)
            {
                //
                // Ask the user if they are sure they want to cancel and close the form.  All changes will
                // be lost.
                //
                if (System.Windows.Forms.MessageBox.Show("Are you sure you want to cancel ? All changes will be lost.",
                    "Cancel ?", System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Answering No leaves the form open with its changes kept.
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        private void pegNumberEdit_Leave(object sender, EventArgs e)
        {
            //
            //  Change to red colour if the peg Number is invalid
            //
            if (generalFunctions.validatePegNumber(pegNumberEdit.Text) == false)
            {
                // The colour only signals the problem; the value is still rejected later in
                // addClientButton_Click.
                this.pegNumberEdit.ForeColor = System.Drawing.Color.Red;
            }

            else
            {
                // Set text colour back to the default
                this.pegNumberEdit.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            formUpdateClientStatus();
        }

        private void registrationEdit_Leave(object sender, EventArgs e)
        {
            string registration = registrationEdit.Text;
            registration = generalFunctions.normaliseReg(registration);

            //
            // Check if registration is invalid
            //
            if (registration == "false")
            {
                this.registrationEdit.ForeColor = System.Drawing.Color.Red;
            }

            else
            {
                this.registrationEdit.ForeColor = System.Drawing.SystemColors.WindowText;
            }
            formUpdateClientStatus();
        }

        private void firstNameEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(this.firstNameEdit);
        }

        private void surnameEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(this.surnameEdit);
        }

        private void registrationEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(this.registrationEdit);
        }

        private void makeEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(this.makeEdit);
        }

        private void modelEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(this.modelEdit);
        }

        private void pegNumberEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(this.pegNumberEdit);
        }
        

        private void addClientButton_Click(object sender, EventArgs e)
        {
            // Both names must be filled in; the message appears when either is empty.
            if (firstNameEdit.Text == "" || surnameEdit.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("The First Name and Surname of the client must be " +
                    "populated before adding a client.",
                    "Invalid Client Data",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

            else
            {

                //
                // Normalise the registration before checking
                //
                string registration = registrationEdit.Text;

                //
                // Check to ensure they haven't left registration blank
                //
                if (registration.Length > 0)
                {
                    // After this line the normalised registration, not the raw text, is what gets
                    // stored in the new client.
                    registration = generalFunctions.normaliseReg(registration);

                    //
                    // Check if registration is invalid
                    //
                    if (registration == "false")
                    {
                        System.Windows.Forms.MessageBox.Show("Registration format is invalid. Registration should be " +
                            "between 2 & 7 characters and only contain letters and numbers.",
                            "Invalid Registration",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                }
            
                //
                //  Test to ensure that if the user has entered a phone number, that it is valid
                //
                string phoneNumber = phoneNumberEdit.Text;

                // The masked box uses a space as its prompt character, so what Text returns for an
                // empty mask depends on the mask settings; whatever comes back is checked by
                // isPhoneNumberValid.
                if (phoneNumber.Length > 0)
                {
                    if (generalFunctions.isPhoneNumberValid(phoneNumber) == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Phone number should be digits 0-9 and should be no " +
                            "longer than 12 digits.",
                            "Invalid Phone Number",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                }
                
                // An empty peg number has to pass validatePegNumber for a client with no peg
                // number to be saved at all; if it fails, the peg number message is shown and
                // nothing is added.
                if (generalFunctions.validatePegNumber(pegNumberEdit.Text))
                {
                    //
                    // Normalise peg number before saving client. This is to ensure changes to the peg number 
                    // are saved.
                    //
                    string pegNumber = generalFunctions.normalisePegNumber(pegNumberEdit.Text);

                    //
                    // Determine the client id 
                    // 
                    int clientID = generalFunctions.stringToInt(clientIDEdit.Text);
                
                    //
                    // Save all the other fields on the form into a 'tempClient' object and calculate the status 
                    // of the new potential client.
                    //
                    string firstname = firstNameEdit.Text;
                    string surname = surnameEdit.Text;
                    string make = makeEdit.Text;
                    string model = modelEdit.Text;
                    DateTime deliveryDate = deliveryDatePicker.Value;
                    bool arrangedHandover = arrangedHandoverCheck.Checked;
                    // Saved dates fall back to the 2012-01-01 blank unless their checkbox is
                    // ticked, whatever value the picker holds.
                    DateTime handoverDate = new DateTime(2012,1,1);
                    if (arrangedHandoverCheck.Checked)
                    {
                        handoverDate = handoverDatePicker.Value;
                    }
                    bool workOrder = workOrderCheck.Checked;
                    bool plateRet = plateRetentionCheck.Checked;
                    bool pegNumbCheck = pegNumberCheck.Checked;
                    bool sevenDay = sevenDayCheck.Checked;
                    bool fueled = fueledCheck.Checked;
                    bool valetSheet = valetSheetCheck.Checked;
                    DateTime valetDate = new DateTime(2012,1,1);
                    if (valetSheetCheck.Checked)
                    {
                        valetDate = valetDatePicker.Value;
                    }
                    int carStatus = carStatusCombo.SelectedIndex;

                    client tempClient = new client(clientID, 0, firstname, surname, registration, 
                        make, model, deliveryDate, arrangedHandover, handoverDate, workOrder, 
                        sevenDay, plateRet, fueled, pegNumbCheck, pegNumber, valetSheet, valetDate, 
                        carStatus, phoneNumber);

                    // Status is computed here and stored on the client, unlike the display-only
                    // status on the form.
                    tempClient = clientFunctions.updateClientStatus(tempClient);

                    if (editClients.addNewClient(tempClient))
                    {
                        // Display confirmation message indicating success
                        System.Windows.Forms.MessageBox.Show("The new client has been added successfully.", "New Client Added",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);

                        //
                        // Flag that there are unsaved changes so that the new client doesn't get lost
                        //
                        globalVariables.isSaved = false;
                        Close();
                    }

                    //
                    // If saving the new client failed 
                    //
                    else
                    {
                        // On failure the form stays open with the entered data kept.
                        generalFunctions.errorHandler(100, 99);
                    }
                }

                else
                {
                    System.Windows.Forms.MessageBox.Show("Peg number should be 2 digits, 3 digits or a letter 'w' " +
                        "followed by 2 digits.",
                        "Invalid Peg Number",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
            
            }
        
        }
    }
}
