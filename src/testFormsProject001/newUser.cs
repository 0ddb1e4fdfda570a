/*
 * Collects a new user's name, password, security question, answer and access level in a fixed
 * dialog. Each filled field is checked for length and character range, and the user is then added
 * to the shared users file. Choosing Full Access enables the administrator password box, which the
 * add handler checks before saving. The add handler reads globalVariables.existingUsers, loading
 * it from the file if it is not yet loaded, to reject a duplicate name and pick the next user ID,
 * and it reloads the list after a successful save. Closing while the add button is still enabled
 * clears the public username box.
 */
namespace testFormsProject001 {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class newUser : Form {
        private Label titleCaption;
        private Label usernameLabel;
        /// <summary>
        /// This field is public so a caller can read the chosen name after the dialog closes. It is
        /// blank unless a user was added (see newUser_FormClosing).
        /// </summary>
        public TextBox usernameEdit;
        private Label passwordLabel;
        private TextBox passwordEdit;
        private Label questionLabel;
        private TextBox questionEdit;
        private Label answerLabel;
        private TextBox answerEdit;
        private Label accessLabel;
        private ComboBox accessCombo;
        private Label adminLabel;
        private TextBox adminEdit;
        private Button addButton;
        private Button cancelButton;
        private Container components;

        /// <summary>
        /// If InitializeComponent throws, the partly built form is disposed before the exception is
        /// rethrown.
        /// </summary>
        public newUser() {
            try {
                this.InitializeComponent();
            } catch {
                this.Dispose(true);
                throw;
            }
        }

        private void disposeComponents() {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// The finally ensures the base form is disposed even when disposing the components
        /// container throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.disposeComponents();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Every control gets a fixed position and size. Both edit boxes for secrets mask their
        /// input, the admin controls start disabled, and the window icon is loaded from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(newUser));
            this.titleCaption = new Label();
            this.usernameLabel = new Label();
            this.usernameEdit = new TextBox();
            this.passwordLabel = new Label();
            this.passwordEdit = new TextBox();
            this.questionLabel = new Label();
            this.questionEdit = new TextBox();
            this.answerLabel = new Label();
            this.answerEdit = new TextBox();
            this.accessLabel = new Label();
            this.accessCombo = new ComboBox();
            this.adminLabel = new Label();
            this.adminEdit = new TextBox();
            this.addButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.titleCaption.AutoSize = true;
            this.titleCaption.Font = new Font("Calibri", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.titleCaption.Location = new Point(13, 13);
            this.titleCaption.Name = "titleCaption";
            this.titleCaption.Size = new Size(106, 19);
            this.titleCaption.TabIndex = 0;
            this.titleCaption.Text = "Add New User";
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new Point(50, 50);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new Size(62, 15);
            this.usernameLabel.TabIndex = 1;
            this.usernameLabel.Text = "Username";
            this.usernameEdit.Location = new Point(53, 69);
            this.usernameEdit.MaxLength = 30;
            this.usernameEdit.Name = "usernameEdit";
            this.usernameEdit.Size = new Size(313, 23);
            this.usernameEdit.TabIndex = 2;
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new Point(50, 95);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new Size(61, 15);
            this.passwordLabel.TabIndex = 3;
            this.passwordLabel.Text = "Password";
            this.passwordEdit.Location = new Point(53, 113);
            this.passwordEdit.MaxLength = 30;
            this.passwordEdit.Name = "passwordEdit";
            this.passwordEdit.Size = new Size(313, 23);
            this.passwordEdit.TabIndex = 4;
            this.passwordEdit.UseSystemPasswordChar = true;
            this.questionLabel.AutoSize = true;
            this.questionLabel.Location = new Point(50, 139);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new Size(103, 15);
            this.questionLabel.TabIndex = 5;
            this.questionLabel.Text = "Security Question";
            this.questionEdit.Location = new Point(53, 157);
            this.questionEdit.MaxLength = 30;
            this.questionEdit.Name = "questionEdit";
            this.questionEdit.Size = new Size(313, 23);
            this.questionEdit.TabIndex = 6;
            this.answerLabel.AutoSize = true;
            this.answerLabel.Location = new Point(50, 183);
            this.answerLabel.Name = "answerLabel";
            this.answerLabel.Size = new Size(94, 15);
            this.answerLabel.TabIndex = 7;
            this.answerLabel.Text = "Security Answer";
            this.answerEdit.Location = new Point(53, 201);
            this.answerEdit.MaxLength = 30;
            this.answerEdit.Name = "answerEdit";
            this.answerEdit.Size = new Size(313, 23);
            this.answerEdit.TabIndex = 8;
            this.accessLabel.AutoSize = true;
            this.accessLabel.Location = new Point(50, 251);
            this.accessLabel.Name = "accessLabel";
            this.accessLabel.Size = new Size(74, 15);
            this.accessLabel.TabIndex = 9;
            this.accessLabel.Text = "Access Level";
            this.accessCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.accessCombo.FormattingEnabled = true;
            this.accessCombo.Items.AddRange(new object[] { "Read Only", "Full Access" });
            this.accessCombo.Location = new Point(53, 269);
            this.accessCombo.Name = "accessCombo";
            this.accessCombo.Size = new Size(313, 23);
            this.accessCombo.TabIndex = 10;
            this.accessCombo.SelectedIndexChanged += new EventHandler(this.accessCombo_SelectedIndexChanged);
            this.adminLabel.AutoSize = true;
            this.adminLabel.Enabled = false;
            this.adminLabel.Location = new Point(50, 295);
            this.adminLabel.Name = "adminLabel";
            this.adminLabel.Size = new Size(141, 15);
            this.adminLabel.TabIndex = 11;
            this.adminLabel.Text = "Administrator Password";
            this.adminEdit.Enabled = false;
            this.adminEdit.Location = new Point(53, 313);
            this.adminEdit.MaxLength = 30;
            this.adminEdit.Name = "adminEdit";
            this.adminEdit.Size = new Size(313, 23);
            this.adminEdit.TabIndex = 12;
            this.adminEdit.UseSystemPasswordChar = true;
            this.addButton.Location = new Point(253, 380);
            this.addButton.Name = "addButton";
            this.addButton.Size = new Size(75, 23);
            this.addButton.TabIndex = 13;
            this.addButton.Text = "Add User";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new EventHandler(this.addButton_Click);
            this.cancelButton.Location = new Point(337, 380);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 415);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.adminEdit);
            this.Controls.Add(this.adminLabel);
            this.Controls.Add(this.accessCombo);
            this.Controls.Add(this.accessLabel);
            this.Controls.Add(this.answerEdit);
            this.Controls.Add(this.answerLabel);
            this.Controls.Add(this.questionEdit);
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.passwordEdit);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.usernameEdit);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.titleCaption);
            this.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "newUser";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Client Manager";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.newUser_FormClosing);
            this.Load += new EventHandler(this.newUser_Load);
            this.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Length counts UTF-16 chars, so "abcd" (4) passes and "abc" (3) fails. The messages in
        /// addButton_Click quote the same minimum of 4 separately.
        /// </summary>
        private bool isLongEnough(string testString) {
            return testString.Length >= 4;
        }

        /// <summary>
        /// Only non-empty strings whose every char is at most 255 pass. For example, "café" passes,
        /// while a string containing '€' (8364) fails.
        /// </summary>
        private bool areCharactersCorrect(string testString) {
            bool areCorrect;
            // This length guard is needed because All returns true for an empty sequence, which
            // would otherwise accept "".
            if (0 < testString.Length) {
                areCorrect = testString.All(chr => chr <= 255);
            } else {
                areCorrect = false;
            }
            return areCorrect;
        }

        private void cancelButton_Click(object sender, EventArgs e) {
            base.Close();
        }

        /// <summary>
        /// Index 0 (Read Only) clears and disables the admin password, so an entry typed earlier
        /// does not survive a switch back. Index 1 (Full Access) enables it without clearing it.
        /// Any other index goes to the shared error handler.
        /// </summary>
        private void accessCombo_SelectedIndexChanged(object sender, EventArgs e) {
            int selectedIndex = this.accessCombo.SelectedIndex;
            switch (selectedIndex) {
                case 0:
                    this.adminLabel.Enabled = false;
                    this.adminEdit.Text = "";
                    this.adminEdit.Enabled = false;
                    break;
                case 1:
                    this.adminLabel.Enabled = true;
                    this.adminEdit.Enabled = true;
                    break;
                default:
                    generalFunctions.errorHandler(110, 90);
                    break;
            }
        }

        /// <summary>
        /// Validates the four text fields, then the admin password for Full Access, then the
        /// username against existing users, and finally builds and saves the new user. Any failure
        /// shows a message and leaves the form open.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e) {
            bool areFieldsComplete;
            string userName = this.usernameEdit.Text;
            string password = this.passwordEdit.Text;
            string securityQuestion = this.questionEdit.Text;
            string securityAnswer = this.answerEdit.Text;
            // areFieldsComplete stays true only while every field is non-empty. An empty field does
            // not stop the checks on the other fields. Filled fields are checked in order, and the
            // first failure returns with that field's text selected.
            areFieldsComplete = true;
            if (this.usernameEdit.Text == "") {
                areFieldsComplete = false;
            } else {
                if (!this.isLongEnough(userName)) {
                    // The minimum in this message is a separate literal 4, which has to match
                    // isLongEnough.
                    MessageBox.Show(string.Concat("The username is not long enough. Username must be at least ", 4, " characters."), "Invalid Username", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.usernameEdit);
                    return;
                }
                if (!this.areCharactersCorrect(userName)) {
                    MessageBox.Show("The username contains invalid characters. Please choose another username.", "Invalid Username", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.usernameEdit);
                    return;
                }
            }
            if (this.passwordEdit.Text == "") {
                areFieldsComplete = false;
            } else {
                if (!this.isLongEnough(password)) {
                    MessageBox.Show(string.Concat("The password is not long enough. Password must be at least ", 4, " characters."), "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.passwordEdit);
                    return;
                }
                if (!this.areCharactersCorrect(password)) {
                    MessageBox.Show("The password contains invalid characters. Please choose another password.", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.passwordEdit);
                    return;
                }
            }
            if (this.questionEdit.Text == "") {
                areFieldsComplete = false;
            } else {
                if (!this.isLongEnough(securityQuestion)) {
                    MessageBox.Show(string.Concat("The security question is not long enough. Security question must be at least ", 4, " characters."), "Invalid Security Question", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.questionEdit);
                    return;
                }
                if (!this.areCharactersCorrect(securityQuestion)) {
                    MessageBox.Show("The security question contains invalid characters. Please choose another security question.", "Invalid Security Question", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.questionEdit);
                    return;
                }
            }
            if (this.answerEdit.Text == "") {
                areFieldsComplete = false;
            } else {
                if (!this.isLongEnough(securityAnswer)) {
                    MessageBox.Show(string.Concat("The security answer is not long enough. Security answer must be at least ", 4, " characters."), "Invalid Security Answer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.answerEdit);
                    return;
                }
                if (!this.areCharactersCorrect(securityAnswer)) {
                    MessageBox.Show("The security answer contains invalid characters. Please choose another security answer.", "Invalid Security Answer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.answerEdit);
                    return;
                }
            }
            // fullAccess becomes the access value of the new user. Full Access (index 1) must pass
            // the administrator password check before anything is saved.
            bool fullAccess = false;
            if (this.accessCombo.SelectedIndex == 1) {
                // This check runs before the completeness check, so a wrong admin password is
                // reported even when some field is still empty.
                if (this.adminEdit.Text != "ADMIN_PASSWORD_PLACEHOLDER") {
                    MessageBox.Show("The Administrator Password is incorrect. The new user will not be added.", "Incorrect Password", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    formFunctions.selectAllText(this.adminEdit);
                    return;
                }
                fullAccess = true;
            }
            // Empty fields are reported only here, after every filled field and the access level
            // have passed their checks.
            if (areFieldsComplete) {
                bool isUserNameFree = true;
                // highestUserID ends as the highest existing user ID, or 0 with no file or no users.
                // The new user gets highestUserID + 1, so existing IDs 1, 3 and 7 give 8.
                int highestUserID = 0;
                // With no users file, no list is consulted, the name counts as free and the new ID
                // is 1.
                if (System.IO.File.Exists(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "\\BelteVo\\Client Manager\\users.dat"))) {
                    // The list is read from disk only while it has not yet been loaded. Later adds
                    // use the list reloaded after each successful save.
                    if (!globalVariables.areExistingUsersLoaded) {
                        globalVariables.existingUsers = userSerialiserFunctions.deserialise(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "\\BelteVo\\Client Manager\\users.dat"));
                    }
                    // An empty list skips both the loop and the duplicate check, which leaves
                    // highestUserID at 0 and gives ID 1.
                    List<user>.Enumerator enumerator = globalVariables.existingUsers.GetEnumerator();
                    // The loop visits every user even after a match, so highestUserID is the true
                    // maximum. The name comparison is exact and case-sensitive.
                    if (enumerator.MoveNext()) {
                        do {
                            user nextUser = enumerator.Current;
                            if (nextUser.getUserName() == userName) {
                                isUserNameFree = false;
                            }
                            int userID = nextUser.getUserID();
                            if (userID <= highestUserID) {
                                continue;
                            }
                            highestUserID = userID;
                        }
                        while (enumerator.MoveNext());
                        // On a duplicate, the username box is cleared and focused rather than
                        // selected, and nothing is saved.
                        if (!isUserNameFree) {
                            MessageBox.Show("The username you have chosen already exists. Please choose another username and try again.", "Duplicate Username", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.usernameEdit.Text = "";
                            this.usernameEdit.Focus();
                            return;
                        }
                    }
                }
                int newUserID = highestUserID + 1;
                // Falls back to the C drive root when the Documents folder does not exist. The
                // folder is passed to the user constructor.
                string documentsFolder = "C:\\";
                if (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments))) {
                    documentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                }
                // The record is built from the plain field values and passed through encryptUser
                // before being handed to serialise.
                user theUser = encryptStringFunctions.encryptUser(new user(newUserID, userName, password, securityQuestion, securityAnswer, fullAccess, true, false, 7, documentsFolder));
                // serialise reports success as a bool. On failure, the form stays open with its
                // fields intact and the shared error handler is called.
                if (userSerialiserFunctions.serialise(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "\\BelteVo\\Client Manager\\users.dat"), theUser)) {
                    MessageBox.Show(string.Concat("A new user with username \"", userName, "\" has been added. You can now login using this username."), "New User Added", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Reloading keeps existingUsers in step with the file, since the new user went
                    // through serialise rather than being added to the list.
                    globalVariables.existingUsers = userSerialiserFunctions.deserialise(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "\\BelteVo\\Client Manager\\users.dat"));
                    // Disabling the button before Close tells newUser_FormClosing to keep
                    // usernameEdit, so the caller can read the new name.
                    this.addButton.Enabled = false;
                    base.Close();
                } else {
                    generalFunctions.errorHandler(111, 90);
                }
            } else {
                MessageBox.Show("A field has not been completed. Please complete all fields and try again.", "Fields Required", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// An enabled add button means no user was added, whether by Cancel or by the window's
        /// close box. In that case the name is blanked so a caller reading usernameEdit finds
        /// nothing.
        /// </summary>
        private void newUser_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.addButton.Enabled) {
                this.usernameEdit.Text = "";
            }
        }

        /// <summary>
        /// Changing the index from none to 0 fires accessCombo_SelectedIndexChanged, which keeps
        /// the admin controls disabled and empty at start.
        /// </summary>
        private void newUser_Load(object sender, EventArgs e) {
            this.accessCombo.SelectedIndex = 0;
        }
    }
}
