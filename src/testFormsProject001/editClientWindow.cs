/*
 * Shows one client from the shared globalVariables.existingClients list in an edit form, lets the
 * user step to neighbouring clients, and writes edits back into that same client object. The
 * window is built with a 1-based client ID, which the Load handler passes to populateForm to fill
 * every control, and then formUpdateClientStatus fills the read-only status box. Most field and
 * checkbox handlers add a trailing "*" to the window title and recompute the status from a
 * throwaway client built from the controls. Saving checks the inputs, copies them into the stored
 * client, reloads the form and sets globalVariables.isSaved to false. Closing asks for
 * confirmation only while the title carries the "*".
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace testFormsProject001
{
    public partial class editClientWindow : Form
    {
        /// <summary>
        /// The ID is only stored here; the controls are filled later, in the Load handler. The
        /// field is static, so every instance shares it, and Load reads whatever value it holds
        /// when that window loads.
        /// </summary>
        public editClientWindow(int clientID)
        {
            clientToShowID = clientID;
            InitializeComponent();            
        }

        /// <summary>
        /// Works out the status from what the controls hold now, not from the stored client, so
        /// unsaved edits show at once. It runs after populating, after most field changes and after
        /// a save.
        /// </summary>
        private void formUpdateClientStatus()
        {
            client tmpClient;
            
            string firstName = this.firstNameEdit.Text;
            string surname = this.surnameEdit.Text;
            // normaliseReg's result goes into the temporary client unchanged;
            // registrationEdit_Leave shows that it returns the string "false" for input it
            // rejects.
            string registration = generalFunctions.normaliseReg(this.registrationEdit.Text);
            string make = this.makeEdit.Text;
            string model = this.modelEdit.Text;
            DateTime deliveryDate = this.deliveryDatePicker.Value;
            bool arrangedHandover = this.arrangedHandoverCheck.Checked;
            DateTime handoverDate = this.handoverDatePicker.Value;
            bool workOrder = this.workOrderCheck.Checked;
            bool plateRetention = this.plateRetentionCheck.Checked;
            bool isPegNumber = this.pegNumberCheck.Checked;
            // A peg number that fails validatePegNumber is passed on as an empty string, so a
            // half-typed value does not feed the status.
            string pegNumber = "";
            if (generalFunctions.validatePegNumber(this.pegNumberEdit.Text))
            {
                pegNumber = generalFunctions.normalisePegNumber(this.pegNumberEdit.Text);
            }
            bool sevenDayInsurance = this.sevenDayCheck.Checked;
            bool fueled = this.fueledCheck.Checked;
            bool valetSheet = this.valetSheetCheck.Checked;
            DateTime valetDate = this.valetDatePicker.Value;
            

            // SelectedIndex is the position in the New/Used/Pre-reg/Demo list set in the designer,
            // or -1 when nothing is selected.
            int carStatus = this.carStatusCombo.SelectedIndex;
            string phoneNumber = this.phoneNumberEdit.Text;


            // The two leading zeros fill the ID arguments. This copy exists only to be measured
            // and is never added to existingClients.
            tmpClient = new client(0, 0, firstName, surname, registration, make, model, deliveryDate, arrangedHandover,
                                      handoverDate, workOrder, sevenDayInsurance, plateRetention, fueled, isPegNumber,
                                      pegNumber, valetSheet, valetDate, carStatus, phoneNumber);

            statusEdit.Text = clientFunctions.returnClientStatusString(tmpClient);

            tmpClient.Dispose();
        }

        /// <summary>
        /// clientID is 1-based: ID n is read from existingClients[n - 1]. With 3 clients the valid
        /// IDs are 1 to 3, and any other ID goes to errorHandler(125, 99) with the controls left as
        /// they were.
        /// </summary>
        private void populateForm(int clientID)
        {
            if (clientID >= 1 && clientID <= globalVariables.existingClients.Count)
            {
                client tmpClient = globalVariables.existingClients[clientID - 1];

                clientIDEdit.Text = Convert.ToString(tmpClient.getClientID());
                firstNameEdit.Text = tmpClient.getFirstName();
                surnameEdit.Text = tmpClient.getSurname();
                registrationEdit.Text = generalFunctions.addRegSpace(tmpClient.getRegistration());
                makeEdit.Text = tmpClient.getMake();
                modelEdit.Text = tmpClient.getModel();
                // Assigning Value raises ValueChanged, which the designer wires to
                // firstNameEdit_Leave, so the status is also recomputed while the form loads.
                deliveryDatePicker.Value = tmpClient.getDeliveryDate();

                // Checked is set before the date because a change fires
                // arrangedHandoverCheck_CheckedChanged, which sets the picker to today; assigning
                // the stored date afterwards overwrites that.
                arrangedHandoverCheck.Checked = tmpClient.getArrangedHandover();
                if (tmpClient.getArrangedHandover())
                {
                    handoverDatePicker.Value = tmpClient.getHandoverDate();
                    handoverDatePicker.Enabled = true;
                }
                else
                {
                    // The placeholder 2012-01-01 equals the pickers' MinDate from the designer.
                    // DateTimePicker throws for a value below MinDate, so an earlier stored date
                    // would fail here.
                    handoverDatePicker.Value = new DateTime(2012, 1, 1);
                    handoverDatePicker.Enabled = false;
                }

                workOrderCheck.Checked = tmpClient.getWorkOrder();
                plateRetentionCheck.Checked = tmpClient.getPlateRetention();
                // Same order as the handover box: pegNumberCheck_CheckedChanged clears the text
                // when unchecked, so the stored peg number is written after Checked.
                pegNumberCheck.Checked = tmpClient.getIsPegNumber();
                if (tmpClient.getIsPegNumber())
                {
                    pegNumberEdit.Text = tmpClient.getPegNumber();
                    pegNumberEdit.Enabled = true;
                }
                else
                {
                    pegNumberEdit.Text = "";
                    pegNumberEdit.Enabled = false;
                }

                sevenDayCheck.Checked = tmpClient.getSevenDayInsurance();
                fueledCheck.Checked = tmpClient.getFueled();
                valetSheetCheck.Checked = tmpClient.getValetSheet();
                if (tmpClient.getValetSheet())
                {
                    valetDatePicker.Value = tmpClient.getValetSheetDate();
                    valetDatePicker.Enabled = true;
                }
                else
                {
                    valetDatePicker.Value = new DateTime(2012, 1, 1);
                    valetDatePicker.Enabled = false;
                }
                

                // Setting SelectedIndex accepts only -1 or 0 to 3 here; any other stored value
                // throws ArgumentOutOfRangeException.
                carStatusCombo.SelectedIndex = tmpClient.getCarStatus();
                phoneNumberEdit.Text = tmpClient.getPhoneNumber();

                // control buttons
                if (clientID == 1)
                {
                    // With one client, ID 1 is both first and last, so both buttons are off. With
                    // 3 clients, ID 1 enables only Next, ID 3 only Previous, and ID 2 both.
                    if (1 == globalVariables.existingClients.Count)
                    {
                        previousClientButton.Enabled = false;
                        nextClientButton.Enabled = false;
                    }
                    else
                    {
                        previousClientButton.Enabled = false;
                        nextClientButton.Enabled = true;
                    }
                    
                }
                else if (clientID == globalVariables.existingClients.Count)
                {
                    // Reached only for the last of at least two clients, since a single client is
                    // caught by the ID 1 branch.
                    previousClientButton.Enabled = true;
                    nextClientButton.Enabled = false;
                }
                else
                {
                    previousClientButton.Enabled = true;
                    nextClientButton.Enabled = true;
                }

                // Setting the check boxes above fires handlers that add the "*"; the client as
                // loaded has no unsaved edits.
                this.Text = "Client Manager";
            }
            else
            {
                generalFunctions.errorHandler(125, 99);
            }
        }

        /// <summary>
        /// The designer wires this to the Leave events of several text boxes and to the
        /// ValueChanged events of all three date pickers; it only recomputes the status.
        /// </summary>
        private void firstNameEdit_Leave(object sender, EventArgs e)
        {
            formUpdateClientStatus();
        }

        /// <summary>
        /// populateForm has to run first, because the status is built from the control values it
        /// fills in.
        /// </summary>
        private void editClientWindow_Load(object sender, EventArgs e)
        {
            // first populate the form
            populateForm(clientToShowID);

            // now update the status box
            formUpdateClientStatus();
        }

        private void pegNumberCheck_CheckedChanged(object sender, EventArgs e)
        {
            // A trailing "*" in the title marks unsaved edits. closeButton_Click looks for it,
            // and a successful update removes it.
            this.Text = "Client Manager" + "*";
            if (pegNumberCheck.Checked)
            {
                pegNumberEdit.Enabled = true;
            }
            else
            {
                // Clearing the text when unchecked means formUpdateClientStatus and a later save
                // both see an empty peg number.
                pegNumberEdit.Text = "";
                pegNumberEdit.Enabled = false;
            }
            // update client status
            formUpdateClientStatus();
        }

        private void valetSheetCheck_CheckedChanged(object sender, EventArgs e)
        {
            this.Text = "Client Manager" + "*";
            if (valetSheetCheck.Checked)
            {
                // Ticking starts the valet date at today, and unticking resets it to the
                // 2012-01-01 placeholder. A real change of Value also fires the picker's
                // ValueChanged handler, so the status can be recomputed twice for one click.
                valetDatePicker.Value = DateTime.Today;
                valetDatePicker.Enabled = true;
            }
            else
            {
                valetDatePicker.Value = new DateTime(2012, 1, 1);
                valetDatePicker.Enabled = false;
            }
            // update client status
            formUpdateClientStatus();
        }

        /// <summary>
        /// Follows the same pattern as the valet box, applied to the handover date picker.
        /// </summary>
        private void arrangedHandoverCheck_CheckedChanged(object sender, EventArgs e)
        {
            this.Text = "Client Manager" + "*";
            if (arrangedHandoverCheck.Checked)
            {
                handoverDatePicker.Value = DateTime.Today;
                handoverDatePicker.Enabled = true;
            }
            else
            {
                handoverDatePicker.Value = new DateTime(2012, 1, 1);
                handoverDatePicker.Enabled = false;
            }
            // update client status
            formUpdateClientStatus();
        }

        /// <summary>
        /// Wired to KeyUp of the name, registration, make, model and peg boxes, so any key release,
        /// even an arrow key, marks the form as edited. The phone number and car status controls
        /// have no handler, so edits there do not add the mark.
        /// </summary>
        private void firstNameEdit_KeyUp(object sender, KeyEventArgs e)
        {
            this.Text = "Client Manager" + "*";
        }

        /// <summary>
        /// The designer points the work order, plate retention, seven day insurance and fueled
        /// boxes at this one handler.
        /// </summary>
        private void workOrderCheck_CheckedChanged(object sender, EventArgs e)
        {
            this.Text = "Client Manager" + "*";
            formUpdateClientStatus();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Any "*" in the title counts. The base title "Client Manager" has none, so only the
            // edit handlers above set the mark.
            if (this.Text.IndexOf("*") != -1)
            {
                if (MessageBox.Show("Are you sure you want to cancel ? All changes will be lost.",
                    "Cancel ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Red text is only a hint; the peg number is checked again on save whatever its colour.
        /// </summary>
        private void pegNumberEdit_Leave(object sender, EventArgs e)
        {
            if (generalFunctions.validatePegNumber(pegNumberEdit.Text))
            {
                pegNumberEdit.ForeColor = SystemColors.WindowText;
            }
            else
            {
                pegNumberEdit.ForeColor = Color.Red;
            }
            formUpdateClientStatus();
        }

        private void registrationEdit_Leave(object sender, EventArgs e)
        {
            string newReg = registrationEdit.Text;
            newReg = generalFunctions.normaliseReg(newReg);
            // normaliseReg reports a rejected registration by returning the string "false", not by
            // throwing.
            if (newReg == "false")
            {
                registrationEdit.ForeColor = Color.Red;
            }
            else
            {
                registrationEdit.ForeColor = SystemColors.WindowText;
            }
            formUpdateClientStatus();
        }

        private void firstNameEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(firstNameEdit);
        }


        private void surnameEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(surnameEdit);
        }

        private void registrationEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(registrationEdit);
        }

        private void makeEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(makeEdit);
        }

        private void modelEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(modelEdit);
        }

        private void pegNumberEdit_Enter(object sender, EventArgs e)
        {
            formFunctions.selectAllText(pegNumberEdit);
        }

        /// <summary>
        /// Checks run in the order names, registration, phone, peg number. The first failure shows
        /// a message and leaves the stored client untouched.
        /// </summary>
        private void updateClientButton_Click(object sender, EventArgs e)
        {
            // validate entries first
            // first name and surname must have something inserted
            if (firstNameEdit.Text == "" || surnameEdit.Text == "")
            {
                MessageBox.Show("The First Name and Surname of the client must be populated before adding" +
                                " a client.", "Invalid Client Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                client tmpClient;

                // registration can be empty or have correct format validation
                string registration = registrationEdit.Text;
                // An empty registration is allowed and stored as the empty string without
                // normalising; non-empty text is stored in its normalised form.
                if (registration.Length > 0)
                {
                    registration = generalFunctions.normaliseReg(registration);
                    if (registration == "false")
                    {
                        MessageBox.Show("Registration format is invalid. Registration should be between 2 & 7 characters " +
                                        "and only contain letters and numbers.", "Invalid Registration", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }


                // phone number can be empty or have correct phone number format
                string phoneNumber = phoneNumberEdit.Text;
                if (phoneNumber.Length > 0)
                {
                    if (!generalFunctions.isPhoneNumberValid(phoneNumber))
                    {
                        MessageBox.Show("Phone number should be digits 0-9 and should be no longer than 12 digits.",
                                        "Invalid Phone Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                // The peg check runs on the box text whether or not pegNumberCheck is ticked. When
                // it is unticked the text has been cleared, so the save then rests on whether
                // validatePegNumber accepts an empty string.
                if (generalFunctions.validatePegNumber(pegNumberEdit.Text))
                {
                    // normalise peg number
                    string pegNumber = generalFunctions.normalisePegNumber(pegNumberEdit.Text);

                    // no more validation required - save to client object
                    int clientID;
                    // The ID is read back from the disabled clientIDEdit that populateForm filled,
                    // so it names the client on screen; for example "4" selects
                    // existingClients[3].
                    clientID = generalFunctions.stringToInt(clientIDEdit.Text);
                    // This is the object held in the shared list, so the setters below change it
                    // in place with no separate commit step.
                    tmpClient = globalVariables.existingClients[clientID - 1];

                    tmpClient.setFirstName(firstNameEdit.Text);
                    tmpClient.setSurname(surnameEdit.Text);
                    tmpClient.setRegistration(registration);
                    tmpClient.setMake(makeEdit.Text);
                    tmpClient.setModel(modelEdit.Text);
                    tmpClient.setDeliveryDate(deliveryDatePicker.Value);
                    tmpClient.setArrangedHandover(arrangedHandoverCheck.Checked);
                    // The date is reset to the placeholder first and only overwritten when the box
                    // is ticked, so an unticked box never keeps an old date.
                    tmpClient.setHandoverDate(new DateTime(2012, 1, 1));
                    if (arrangedHandoverCheck.Checked)
                    {
                        tmpClient.setHandoverDate(handoverDatePicker.Value);
                    }
                    tmpClient.setWorkOrder(workOrderCheck.Checked);
                    tmpClient.setPlateRetention(plateRetentionCheck.Checked);
                    tmpClient.setSevenDayInsurance(sevenDayCheck.Checked);
                    tmpClient.setFueled(fueledCheck.Checked);

                    tmpClient.setIsPegNumber(pegNumberCheck.Checked);
                    tmpClient.setPegNumber(pegNumber);

                    tmpClient.setValetSheet(valetSheetCheck.Checked);
                    tmpClient.setValetDate(new DateTime(2012, 1, 1));
                    if (valetSheetCheck.Checked)
                    {
                        tmpClient.setValetDate(valetDatePicker.Value);
                    }
                    
                    tmpClient.setCarStatus(carStatusCombo.SelectedIndex);
                    tmpClient.setPhoneNumber(phoneNumberEdit.Text);
                    // The stored status is worked out after every setter has run, so it reflects
                    // the new values.
                    tmpClient.setClientStatus(clientFunctions.calculateClientStatus(tmpClient));
                   
                    
                    // Reloading resets the title without the "*" and sets the navigation buttons
                    // again from the stored data.
                    populateForm(clientID);
                    this.formUpdateClientStatus();

                    MessageBox.Show("The client has been updated.", "Client Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Marks the shared client list as changed since it was last saved; this form
                    // writes nothing to storage itself.
                    globalVariables.isSaved = false;

                }
                else
                {
                    MessageBox.Show("Peg number should be 2 digits, 3 digits or a letter 'w' followed by 2 digits.",
                                        "Invalid Peg Number", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void nextClientButton_Click(object sender, EventArgs e)
        {
            // first increment client ID to next client
            int clientID = generalFunctions.stringToInt(clientIDEdit.Text) + 1;
            
            // check new client ID against number of clients
            if (globalVariables.existingClients.Count < clientID)
            {
                generalFunctions.errorHandler(126, 99);
            }
            else
            {
                populateForm(clientID);
                // client status needs function as changes will not be calculated unless recalculated
                formUpdateClientStatus();
            }
        }

        private void previousClientButton_Click(object sender, EventArgs e)
        {
            // first decrement client ID to previous client
            int clientID = generalFunctions.stringToInt(clientIDEdit.Text) - 1;

            // check new client ID is not before the first client
            if (clientID < 1)
            {
                generalFunctions.errorHandler(127, 99);
            }
            else
            {
                
                populateForm(clientID);
                // client status needs function as changes will not be calculated unless recalculated
                formUpdateClientStatus();
            }
        }

        /// <summary>
        /// Read once by the Load handler. The default 0 is outside the valid range and would reach
        /// populateForm's error branch.
        /// </summary>
        private static int clientToShowID = 0;
    }
}
