/*
 * Shows the login form that Program runs as the application's main form. On Login it reloads the
 * user list from users.dat under the common application data folder into globalVariables. It looks
 * for the first user whose stored name and password equal the two boxes exactly, stores that user
 * as loggedInUser and shows the main window modally. The New User and Forgotten Password buttons
 * open their own dialogs and copy their results back into the boxes.
 */
namespace testFormsProject001 {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Checks a user name and password against users.dat and opens the main window for that user.
    /// New User and Forgotten Password hand their results back into the two boxes.
    /// </summary>
    public class loginWindow : Form {
        private Label titleCaption;
        private Label usernameLabel;
        private TextBox usernameEdit;
        private Label passwordLabel;
        private TextBox passwordEdit;
        private Button loginButton;
        private Button newUserButton;
        private Button forgottenPasswordButton;

        public loginWindow() {
            this.InitializeComponent();
        }

        private void InitializeComponent() {
            this.titleCaption = new Label();
            this.usernameLabel = new Label();
            this.usernameEdit = new TextBox();
            this.passwordLabel = new Label();
            this.passwordEdit = new TextBox();
            this.loginButton = new Button();
            this.newUserButton = new Button();
            this.forgottenPasswordButton = new Button();
            this.SuspendLayout();
            this.titleCaption.AutoSize = true;
            this.titleCaption.Font = new Font("Calibri", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.titleCaption.Location = new Point(13, 13);
            this.titleCaption.Name = "titleCaption";
            this.titleCaption.Text = "Login";
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new Point(50, 50);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Text = "Username";
            this.usernameEdit.Location = new Point(53, 69);
            this.usernameEdit.MaxLength = 30;
            this.usernameEdit.Name = "usernameEdit";
            this.usernameEdit.Size = new Size(313, 23);
            this.usernameEdit.TabIndex = 0;
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new Point(50, 95);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = "Password";
            this.passwordEdit.Location = new Point(53, 113);
            this.passwordEdit.MaxLength = 30;
            this.passwordEdit.Name = "passwordEdit";
            this.passwordEdit.Size = new Size(313, 23);
            this.passwordEdit.TabIndex = 1;
            this.passwordEdit.UseSystemPasswordChar = true;
            this.loginButton.Location = new Point(53, 155);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new Size(80, 23);
            this.loginButton.TabIndex = 2;
            this.loginButton.Text = "Login";
            this.loginButton.Click += new EventHandler(this.loginButton_Click);
            this.newUserButton.Location = new Point(141, 155);
            this.newUserButton.Name = "newUserButton";
            this.newUserButton.Size = new Size(80, 23);
            this.newUserButton.TabIndex = 3;
            this.newUserButton.Text = "New User";
            this.newUserButton.Click += new EventHandler(this.newUserButton_Click);
            this.forgottenPasswordButton.Location = new Point(229, 155);
            this.forgottenPasswordButton.Name = "forgottenPasswordButton";
            this.forgottenPasswordButton.Size = new Size(137, 23);
            this.forgottenPasswordButton.TabIndex = 4;
            this.forgottenPasswordButton.Text = "Forgotten Password";
            this.forgottenPasswordButton.Click += new EventHandler(this.forgottenPasswordButton_Click);
            this.AcceptButton = this.loginButton;
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(424, 205);
            this.Controls.Add(this.forgottenPasswordButton);
            this.Controls.Add(this.newUserButton);
            this.Controls.Add(this.loginButton);
            this.Controls.Add(this.passwordEdit);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.usernameEdit);
            this.Controls.Add(this.usernameLabel);
            this.Controls.Add(this.titleCaption);
            this.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "loginWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Client Manager";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void loginButton_Click(object sender, EventArgs e) {
            // If either box is empty, the method stops here, before the file is read.
            if (this.usernameEdit.Text == "" || this.passwordEdit.Text == "") {
                MessageBox.Show("Please enter both a username and a password to login.", "Login Details Required", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Read again on each click, replacing whatever globalVariables.existingUsers held
            // before.
            globalVariables.existingUsers = userSerialiserFunctions.deserialise(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "\\BelteVo\\Client Manager\\users.dat"));
            globalVariables.areExistingUsersLoaded = true;
            foreach (user nextUser in globalVariables.existingUsers) {
                // String == is an ordinal, case-sensitive match, so "Admin" and "admin" are
                // different names.
                if (nextUser.getUserName() == this.usernameEdit.Text && nextUser.getPassword() == this.passwordEdit.Text) {
                    globalVariables.loggedInUser = nextUser;
                    // The program ends when the main window closes.
                    this.Hide();
                    // ShowDialog blocks here until the main window closes, and using disposes it
                    // afterwards. loggedInUser must be set before this line because the main
                    // window reads it on load.
                    using (mainWindow main = new mainWindow()) {
                        main.ShowDialog();
                    }
                    this.Close();
                    return;
                }
            }
            MessageBox.Show("The username or password is incorrect. Please try again.", "Login Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Keeps the user name and selects the password, so the next attempt overwrites it.
            formFunctions.selectAllText(this.passwordEdit);
        }

        private void newUserButton_Click(object sender, EventArgs e) {
            using (newUser newUserForm = new newUser()) {
                newUserForm.ShowDialog();
                // newUser keeps the username only when the user was added.
                if (newUserForm.usernameEdit.Text != "") {
                    this.usernameEdit.Text = newUserForm.usernameEdit.Text;
                }
            }
        }

        private void forgottenPasswordButton_Click(object sender, EventArgs e) {
            using (forgottenPassword forgottenPasswordForm = new forgottenPassword()) {
                forgottenPasswordForm.ShowDialog();
                // After a right answer the disabled answer box holds the password.
                if (!forgottenPasswordForm.answerEdit.Enabled && forgottenPasswordForm.answerEdit.Text != "") {
                    this.usernameEdit.Text = forgottenPasswordForm.usernameEdit.Text;
                    this.passwordEdit.Text = forgottenPasswordForm.answerEdit.Text;
                }
            }
        }
    }
}
