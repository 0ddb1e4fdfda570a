/*
 * Walks a user through recovering a forgotten password in two stages, using the user list read
 * from users.dat in the common application data folder. The retrieve button finds the typed
 * username, shows that user's security question, and unlocks the answer box and verify button.
 * Verify reads the list again and compares the typed answer with the stored one. On a match it
 * shows the password and closes. The closing handler then leaves the public usernameEdit and
 * answerEdit holding nothing, the username alone, or the username and recovered password,
 * depending on how far the user got.
 */
namespace testFormsProject001
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;

    public class forgottenPassword : Form
    {
        private Label titleLabel;
        private Label usernameLabel;
        public TextBox usernameEdit;
        private Button retrieveQuestionButton;
        private Label questionLabel;
        private TextBox questionEdit;
        private Label answerLabel;
        /// <summary>
        /// After a successful verification this holds the password rather than an answer. It is
        /// also disabled so the closing handler keeps its text.
        /// </summary>
        public TextBox answerEdit;
        private Button verifyButton;
        private Button cancelButton;
        private System.ComponentModel.Container components;

        public forgottenPassword()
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
        /// Only the username box, retrieve button and cancel button start enabled; the question,
        /// answer and verify controls stay disabled until retrieveQuestionButton_Click finds a
        /// user.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleLabel = new Label();
            this.usernameLabel = new Label();
            this.usernameEdit = new TextBox();
            this.retrieveQuestionButton = new Button();
            this.questionLabel = new Label();
            this.questionEdit = new TextBox();
            this.answerLabel = new Label();
            this.answerEdit = new TextBox();
            this.verifyButton = new Button();
            this.cancelButton = new Button();
            base.SuspendLayout();
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new Font("Calibri", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.titleLabel.Location = new Point(13, 13);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(158, 19);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Verify Security Details";
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new Point(12, 44);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new Size(62, 15);
            this.usernameLabel.TabIndex = 1;
            this.usernameLabel.Text = "Username";
            this.usernameEdit.Location = new Point(12, 62);
            this.usernameEdit.Name = "usernameEdit";
            this.usernameEdit.Size = new Size(307, 23);
            this.usernameEdit.TabIndex = 2;
            this.retrieveQuestionButton.Location = new Point(12, 91);
            this.retrieveQuestionButton.Name = "retrieveQuestionButton";
            this.retrieveQuestionButton.Size = new Size(307, 23);
            this.retrieveQuestionButton.TabIndex = 3;
            this.retrieveQuestionButton.Text = "Retrieve Security Question";
            this.retrieveQuestionButton.UseVisualStyleBackColor = true;
            this.retrieveQuestionButton.Click += new EventHandler(this.retrieveQuestionButton_Click);
            this.questionLabel.AutoSize = true;
            this.questionLabel.Enabled = false;
            this.questionLabel.Location = new Point(12, 146);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new Size(103, 15);
            this.questionLabel.TabIndex = 4;
            this.questionLabel.Text = "Security Question";
            this.questionEdit.Enabled = false;
            this.questionEdit.Location = new Point(12, 164);
            this.questionEdit.Name = "questionEdit";
            this.questionEdit.Size = new Size(307, 23);
            this.questionEdit.TabIndex = 5;
            this.answerLabel.AutoSize = true;
            this.answerLabel.Enabled = false;
            this.answerLabel.Location = new Point(12, 202);
            this.answerLabel.Name = "answerLabel";
            this.answerLabel.Size = new Size(94, 15);
            this.answerLabel.TabIndex = 6;
            this.answerLabel.Text = "Security Answer";
            this.answerEdit.Enabled = false;
            this.answerEdit.Location = new Point(12, 220);
            this.answerEdit.Name = "answerEdit";
            this.answerEdit.Size = new Size(307, 23);
            this.answerEdit.TabIndex = 7;
            this.verifyButton.Enabled = false;
            this.verifyButton.Location = new Point(12, 249);
            this.verifyButton.Name = "verifyButton";
            this.verifyButton.Size = new Size(148, 23);
            this.verifyButton.TabIndex = 8;
            this.verifyButton.Text = "Verify Security Details";
            this.verifyButton.UseVisualStyleBackColor = true;
            this.verifyButton.Click += new EventHandler(this.verifyButton_Click);
            this.cancelButton.Location = new Point(171, 249);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(148, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(327, 296);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.verifyButton);
            base.Controls.Add(this.answerEdit);
            base.Controls.Add(this.answerLabel);
            base.Controls.Add(this.questionEdit);
            base.Controls.Add(this.questionLabel);
            base.Controls.Add(this.retrieveQuestionButton);
            base.Controls.Add(this.usernameEdit);
            base.Controls.Add(this.usernameLabel);
            base.Controls.Add(this.titleLabel);
            this.Font = new Font("Calibri", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(typeof(forgottenPassword))).GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "forgottenPassword";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Client Manager";
            base.FormClosing += new FormClosingEventHandler(this.forgottenPassword_FormClosing);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void retrieveQuestionButton_Click(object sender, EventArgs e)
        {
            string userName = this.usernameEdit.Text;
            // An empty box is rejected before the file is read.
            if (userName.Length > 0)
            {
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BelteVo\Client Manager\users.dat";
                // The list is loaded afresh on every click, usernames are compared with exact
                // case-sensitive equality, and the first match wins.
                foreach (user nextUser in userSerialiserFunctions.deserialise(fileName))
                {
                    if (nextUser.getUserName() != userName) continue;
                    // Locking the username keeps verifyButton_Click looking up the same user that
                    // supplied the question, and disabling the retrieve button stops a second
                    // lookup.
                    this.usernameEdit.ReadOnly = true;
                    this.questionLabel.Enabled = true;
                    this.questionEdit.Enabled = true;
                    this.questionEdit.ReadOnly = true;
                    this.answerLabel.Enabled = true;
                    this.answerEdit.Enabled = true;
                    this.verifyButton.Enabled = true;
                    this.retrieveQuestionButton.Enabled = false;
                    this.answerEdit.Focus();
                    this.questionEdit.Text = nextUser.getSecurityQuestion();
                    return;
                }
                // Reached only when the loop finds no match; selecting the text lets the user
                // retype it at once.
                MessageBox.Show("No user with that username exists.", "Invalid Username", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                formFunctions.selectAllText(this.usernameEdit);
            }
            else
            {
                MessageBox.Show("No username was entered to retireve security details.", "Invalid Username", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                formFunctions.selectAllText(this.usernameEdit);
            }
        }

        private void forgottenPassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            // verifyButton is enabled only after a user was found, so a username that was never
            // matched is cleared here.
            if (!this.verifyButton.Enabled)
            {
                this.usernameEdit.Text = "";
            }
            // A successful verification disables answerEdit, so only an unverified answer is wiped
            // and the recovered password survives the close.
            if (this.answerEdit.Enabled && (this.answerEdit.Text != ""))
            {
                this.answerEdit.Text = "";
            }
        }

        private void verifyButton_Click(object sender, EventArgs e)
        {
            string fileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\BelteVo\Client Manager\users.dat";
            string userName = this.usernameEdit.Text;
            // The list is read again rather than kept from the retrieve step, so a user removed in
            // between lands in the not-found branch.
            List<user> users = userSerialiserFunctions.deserialise(fileName);
            string securityAnswer = "";
            string password = "";
            bool found = false;
            foreach (user nextUser in users)
            {
                if (nextUser.getUserName() != userName) continue;
                securityAnswer = nextUser.getSecurityAnswer();
                password = nextUser.getPassword();
                found = true;
                break;
            }
            if (!found)
            {
                generalFunctions.errorHandler(109, 99);
                return;
            }
            
            // The comparison is exact and case-sensitive; for example, a stored answer "Rex"
            // rejects "rex".
            if (this.answerEdit.Text == securityAnswer)
            {
                MessageBox.Show("Security answer was correct. The password for username \"" + userName + "\" is \"" + password + "\".", "Security Details Verified", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.answerEdit.Text = password;
                this.answerEdit.Enabled = false;
                base.Close();
            }
            else
            {
                MessageBox.Show("The security answer provided does not match the one stored for user \"" + userName + "\"\nPlease try again.", "Invalid Security Details", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                formFunctions.selectAllText(this.answerEdit);
            }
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
            { base.Dispose(false); }
        }


    }
}
