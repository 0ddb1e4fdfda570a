namespace testFormsProject001
{
    partial class editClientWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(editClientWindow));
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusEdit = new System.Windows.Forms.TextBox();
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.firstNameEdit = new System.Windows.Forms.TextBox();
            this.surnameLabel = new System.Windows.Forms.Label();
            this.surnameEdit = new System.Windows.Forms.TextBox();
            this.registrationLabel = new System.Windows.Forms.Label();
            this.registrationEdit = new System.Windows.Forms.TextBox();
            this.makeLabel = new System.Windows.Forms.Label();
            this.makeEdit = new System.Windows.Forms.TextBox();
            this.modelLabel = new System.Windows.Forms.Label();
            this.modelEdit = new System.Windows.Forms.TextBox();
            this.deliveryDateLabel = new System.Windows.Forms.Label();
            this.deliveryDatePicker = new System.Windows.Forms.DateTimePicker();
            this.arrangedHandoverCheck = new System.Windows.Forms.CheckBox();
            this.handoverDateLabel = new System.Windows.Forms.Label();
            this.handoverDatePicker = new System.Windows.Forms.DateTimePicker();
            this.taskChecklistGroup = new System.Windows.Forms.GroupBox();
            this.valetDatePicker = new System.Windows.Forms.DateTimePicker();
            this.pegNumberEdit = new System.Windows.Forms.TextBox();
            this.fueledCheck = new System.Windows.Forms.CheckBox();
            this.plateRetentionCheck = new System.Windows.Forms.CheckBox();
            this.sevenDayCheck = new System.Windows.Forms.CheckBox();
            this.workOrderCheck = new System.Windows.Forms.CheckBox();
            this.valetSheetCheck = new System.Windows.Forms.CheckBox();
            this.pegNumberCheck = new System.Windows.Forms.CheckBox();
            this.updateClientButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.clientIDLabel = new System.Windows.Forms.Label();
            this.clientIDEdit = new System.Windows.Forms.TextBox();
            this.carStatusLabel = new System.Windows.Forms.Label();
            this.phoneNumberLabel = new System.Windows.Forms.Label();
            this.carStatusCombo = new System.Windows.Forms.ComboBox();
            this.phoneNumberEdit = new System.Windows.Forms.MaskedTextBox();
            this.previousClientButton = new System.Windows.Forms.Button();
            this.nextClientButton = new System.Windows.Forms.Button();
            this.taskChecklistGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(11, 9);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(79, 19);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Edit Client";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(364, 37);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(82, 15);
            this.statusLabel.TabIndex = 3;
            this.statusLabel.Text = "Client Status :";
            // 
            // statusEdit
            // 
            this.statusEdit.Enabled = false;
            this.statusEdit.Location = new System.Drawing.Point(448, 34);
            this.statusEdit.Name = "statusEdit";
            this.statusEdit.Size = new System.Drawing.Size(83, 23);
            this.statusEdit.TabIndex = 4;
            this.statusEdit.Text = "INCOMPLETE";
            this.statusEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AutoSize = true;
            this.firstNameLabel.Location = new System.Drawing.Point(12, 78);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(66, 15);
            this.firstNameLabel.TabIndex = 5;
            this.firstNameLabel.Text = "First Name";
            // 
            // firstNameEdit
            // 
            this.firstNameEdit.Location = new System.Drawing.Point(15, 96);
            this.firstNameEdit.MaxLength = 30;
            this.firstNameEdit.Name = "firstNameEdit";
            this.firstNameEdit.Size = new System.Drawing.Size(250, 23);
            this.firstNameEdit.TabIndex = 6;
            this.firstNameEdit.Enter += new System.EventHandler(this.firstNameEdit_Enter);
            this.firstNameEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.firstNameEdit_KeyUp);
            this.firstNameEdit.Leave += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // surnameLabel
            // 
            this.surnameLabel.AutoSize = true;
            this.surnameLabel.Location = new System.Drawing.Point(278, 78);
            this.surnameLabel.Name = "surnameLabel";
            this.surnameLabel.Size = new System.Drawing.Size(55, 15);
            this.surnameLabel.TabIndex = 7;
            this.surnameLabel.Text = "Surname";
            // 
            // surnameEdit
            // 
            this.surnameEdit.Location = new System.Drawing.Point(281, 96);
            this.surnameEdit.MaxLength = 30;
            this.surnameEdit.Name = "surnameEdit";
            this.surnameEdit.Size = new System.Drawing.Size(250, 23);
            this.surnameEdit.TabIndex = 8;
            this.surnameEdit.Enter += new System.EventHandler(this.surnameEdit_Enter);
            this.surnameEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.firstNameEdit_KeyUp);
            this.surnameEdit.Leave += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // registrationLabel
            // 
            this.registrationLabel.AutoSize = true;
            this.registrationLabel.Location = new System.Drawing.Point(12, 186);
            this.registrationLabel.Name = "registrationLabel";
            this.registrationLabel.Size = new System.Drawing.Size(73, 15);
            this.registrationLabel.TabIndex = 13;
            this.registrationLabel.Text = "Registration";
            // 
            // registrationEdit
            // 
            this.registrationEdit.Location = new System.Drawing.Point(15, 204);
            this.registrationEdit.MaxLength = 8;
            this.registrationEdit.Name = "registrationEdit";
            this.registrationEdit.Size = new System.Drawing.Size(73, 23);
            this.registrationEdit.TabIndex = 14;
            this.registrationEdit.Enter += new System.EventHandler(this.registrationEdit_Enter);
            this.registrationEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.firstNameEdit_KeyUp);
            this.registrationEdit.Leave += new System.EventHandler(this.registrationEdit_Leave);
            // 
            // makeLabel
            // 
            this.makeLabel.AutoSize = true;
            this.makeLabel.Location = new System.Drawing.Point(107, 186);
            this.makeLabel.Name = "makeLabel";
            this.makeLabel.Size = new System.Drawing.Size(37, 15);
            this.makeLabel.TabIndex = 15;
            this.makeLabel.Text = "Make";
            // 
            // makeEdit
            // 
            this.makeEdit.Location = new System.Drawing.Point(110, 204);
            this.makeEdit.MaxLength = 20;
            this.makeEdit.Name = "makeEdit";
            this.makeEdit.Size = new System.Drawing.Size(155, 23);
            this.makeEdit.TabIndex = 16;
            this.makeEdit.Enter += new System.EventHandler(this.makeEdit_Enter);
            this.makeEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.firstNameEdit_KeyUp);
            this.makeEdit.Leave += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // modelLabel
            // 
            this.modelLabel.AutoSize = true;
            this.modelLabel.Location = new System.Drawing.Point(278, 186);
            this.modelLabel.Name = "modelLabel";
            this.modelLabel.Size = new System.Drawing.Size(42, 15);
            this.modelLabel.TabIndex = 17;
            this.modelLabel.Text = "Model";
            // 
            // modelEdit
            // 
            this.modelEdit.Location = new System.Drawing.Point(281, 204);
            this.modelEdit.MaxLength = 20;
            this.modelEdit.Name = "modelEdit";
            this.modelEdit.Size = new System.Drawing.Size(250, 23);
            this.modelEdit.TabIndex = 18;
            this.modelEdit.Enter += new System.EventHandler(this.modelEdit_Enter);
            this.modelEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.firstNameEdit_KeyUp);
            this.modelEdit.Leave += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // deliveryDateLabel
            // 
            this.deliveryDateLabel.AutoSize = true;
            this.deliveryDateLabel.Location = new System.Drawing.Point(12, 240);
            this.deliveryDateLabel.Name = "deliveryDateLabel";
            this.deliveryDateLabel.Size = new System.Drawing.Size(80, 15);
            this.deliveryDateLabel.TabIndex = 19;
            this.deliveryDateLabel.Text = "Delivery Date";
            // 
            // deliveryDatePicker
            // 
            this.deliveryDatePicker.Location = new System.Drawing.Point(15, 258);
            this.deliveryDatePicker.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.deliveryDatePicker.Name = "deliveryDatePicker";
            this.deliveryDatePicker.Size = new System.Drawing.Size(156, 23);
            this.deliveryDatePicker.TabIndex = 20;
            this.deliveryDatePicker.Value = new System.DateTime(2013, 3, 4, 0, 0, 0, 0);
            this.deliveryDatePicker.ValueChanged += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // arrangedHandoverCheck
            // 
            this.arrangedHandoverCheck.AutoSize = true;
            this.arrangedHandoverCheck.Location = new System.Drawing.Point(238, 262);
            this.arrangedHandoverCheck.Name = "arrangedHandoverCheck";
            this.arrangedHandoverCheck.Size = new System.Drawing.Size(132, 19);
            this.arrangedHandoverCheck.TabIndex = 22;
            this.arrangedHandoverCheck.Text = "Arranged Handover";
            this.arrangedHandoverCheck.UseVisualStyleBackColor = true;
            this.arrangedHandoverCheck.CheckedChanged += new System.EventHandler(this.arrangedHandoverCheck_CheckedChanged);
            // 
            // handoverDateLabel
            // 
            this.handoverDateLabel.AutoSize = true;
            this.handoverDateLabel.Location = new System.Drawing.Point(235, 240);
            this.handoverDateLabel.Name = "handoverDateLabel";
            this.handoverDateLabel.Size = new System.Drawing.Size(88, 15);
            this.handoverDateLabel.TabIndex = 21;
            this.handoverDateLabel.Text = "Handover Date";
            // 
            // handoverDatePicker
            // 
            this.handoverDatePicker.Enabled = false;
            this.handoverDatePicker.Location = new System.Drawing.Point(375, 258);
            this.handoverDatePicker.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.handoverDatePicker.Name = "handoverDatePicker";
            this.handoverDatePicker.Size = new System.Drawing.Size(156, 23);
            this.handoverDatePicker.TabIndex = 23;
            this.handoverDatePicker.Value = new System.DateTime(2013, 3, 4, 0, 0, 0, 0);
            this.handoverDatePicker.ValueChanged += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // taskChecklistGroup
            // 
            this.taskChecklistGroup.Controls.Add(this.valetDatePicker);
            this.taskChecklistGroup.Controls.Add(this.pegNumberEdit);
            this.taskChecklistGroup.Controls.Add(this.fueledCheck);
            this.taskChecklistGroup.Controls.Add(this.plateRetentionCheck);
            this.taskChecklistGroup.Controls.Add(this.sevenDayCheck);
            this.taskChecklistGroup.Controls.Add(this.workOrderCheck);
            this.taskChecklistGroup.Controls.Add(this.valetSheetCheck);
            this.taskChecklistGroup.Controls.Add(this.pegNumberCheck);
            this.taskChecklistGroup.Location = new System.Drawing.Point(15, 297);
            this.taskChecklistGroup.Name = "taskChecklistGroup";
            this.taskChecklistGroup.Size = new System.Drawing.Size(516, 74);
            this.taskChecklistGroup.TabIndex = 24;
            this.taskChecklistGroup.TabStop = false;
            this.taskChecklistGroup.Text = "Task Checklist";
            // 
            // valetDatePicker
            // 
            this.valetDatePicker.Location = new System.Drawing.Point(380, 44);
            this.valetDatePicker.MinDate = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            this.valetDatePicker.Name = "valetDatePicker";
            this.valetDatePicker.Size = new System.Drawing.Size(127, 23);
            this.valetDatePicker.TabIndex = 7;
            this.valetDatePicker.Value = new System.DateTime(2013, 3, 4, 0, 0, 0, 0);
            this.valetDatePicker.ValueChanged += new System.EventHandler(this.firstNameEdit_Leave);
            // 
            // pegNumberEdit
            // 
            this.pegNumberEdit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.pegNumberEdit.Location = new System.Drawing.Point(380, 20);
            this.pegNumberEdit.MaxLength = 3;
            this.pegNumberEdit.Name = "pegNumberEdit";
            this.pegNumberEdit.Size = new System.Drawing.Size(38, 23);
            this.pegNumberEdit.TabIndex = 3;
            this.pegNumberEdit.Enter += new System.EventHandler(this.pegNumberEdit_Enter);
            this.pegNumberEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.firstNameEdit_KeyUp);
            this.pegNumberEdit.Leave += new System.EventHandler(this.pegNumberEdit_Leave);
            // 
            // fueledCheck
            // 
            this.fueledCheck.AutoSize = true;
            this.fueledCheck.Location = new System.Drawing.Point(146, 47);
            this.fueledCheck.Name = "fueledCheck";
            this.fueledCheck.Size = new System.Drawing.Size(62, 19);
            this.fueledCheck.TabIndex = 5;
            this.fueledCheck.Text = "Fueled";
            this.fueledCheck.UseVisualStyleBackColor = true;
            this.fueledCheck.CheckedChanged += new System.EventHandler(this.workOrderCheck_CheckedChanged);
            // 
            // plateRetentionCheck
            // 
            this.plateRetentionCheck.AutoSize = true;
            this.plateRetentionCheck.Location = new System.Drawing.Point(146, 22);
            this.plateRetentionCheck.Name = "plateRetentionCheck";
            this.plateRetentionCheck.Size = new System.Drawing.Size(108, 19);
            this.plateRetentionCheck.TabIndex = 1;
            this.plateRetentionCheck.Text = "Plate Retention";
            this.plateRetentionCheck.UseVisualStyleBackColor = true;
            this.plateRetentionCheck.CheckedChanged += new System.EventHandler(this.workOrderCheck_CheckedChanged);
            // 
            // sevenDayCheck
            // 
            this.sevenDayCheck.AutoSize = true;
            this.sevenDayCheck.Location = new System.Drawing.Point(6, 47);
            this.sevenDayCheck.Name = "sevenDayCheck";
            this.sevenDayCheck.Size = new System.Drawing.Size(139, 19);
            this.sevenDayCheck.TabIndex = 4;
            this.sevenDayCheck.Text = "Seven Day Insurance";
            this.sevenDayCheck.UseVisualStyleBackColor = true;
            this.sevenDayCheck.CheckedChanged += new System.EventHandler(this.workOrderCheck_CheckedChanged);
            // 
            // workOrderCheck
            // 
            this.workOrderCheck.AutoSize = true;
            this.workOrderCheck.Location = new System.Drawing.Point(6, 22);
            this.workOrderCheck.Name = "workOrderCheck";
            this.workOrderCheck.Size = new System.Drawing.Size(90, 19);
            this.workOrderCheck.TabIndex = 0;
            this.workOrderCheck.Text = "Work Order";
            this.workOrderCheck.UseVisualStyleBackColor = true;
            this.workOrderCheck.CheckedChanged += new System.EventHandler(this.workOrderCheck_CheckedChanged);
            // 
            // valetSheetCheck
            // 
            this.valetSheetCheck.AutoSize = true;
            this.valetSheetCheck.Location = new System.Drawing.Point(286, 47);
            this.valetSheetCheck.Name = "valetSheetCheck";
            this.valetSheetCheck.Size = new System.Drawing.Size(85, 19);
            this.valetSheetCheck.TabIndex = 6;
            this.valetSheetCheck.Text = "Valet Sheet";
            this.valetSheetCheck.UseVisualStyleBackColor = true;
            this.valetSheetCheck.CheckedChanged += new System.EventHandler(this.valetSheetCheck_CheckedChanged);
            // 
            // pegNumberCheck
            // 
            this.pegNumberCheck.AutoSize = true;
            this.pegNumberCheck.Location = new System.Drawing.Point(286, 22);
            this.pegNumberCheck.Name = "pegNumberCheck";
            this.pegNumberCheck.Size = new System.Drawing.Size(91, 19);
            this.pegNumberCheck.TabIndex = 2;
            this.pegNumberCheck.Text = "Peg Number";
            this.pegNumberCheck.UseVisualStyleBackColor = true;
            this.pegNumberCheck.CheckedChanged += new System.EventHandler(this.pegNumberCheck_CheckedChanged);
            // 
            // updateClientButton
            // 
            this.updateClientButton.Location = new System.Drawing.Point(277, 377);
            this.updateClientButton.Name = "updateClientButton";
            this.updateClientButton.Size = new System.Drawing.Size(120, 23);
            this.updateClientButton.TabIndex = 27;
            this.updateClientButton.Text = "Update Client";
            this.updateClientButton.UseVisualStyleBackColor = true;
            this.updateClientButton.Click += new System.EventHandler(this.updateClientButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(411, 377);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(120, 23);
            this.closeButton.TabIndex = 28;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // clientIDLabel
            // 
            this.clientIDLabel.AutoSize = true;
            this.clientIDLabel.Location = new System.Drawing.Point(12, 37);
            this.clientIDLabel.Name = "clientIDLabel";
            this.clientIDLabel.Size = new System.Drawing.Size(60, 15);
            this.clientIDLabel.TabIndex = 1;
            this.clientIDLabel.Text = "Client ID :";
            // 
            // clientIDEdit
            // 
            this.clientIDEdit.Enabled = false;
            this.clientIDEdit.Location = new System.Drawing.Point(74, 34);
            this.clientIDEdit.Name = "clientIDEdit";
            this.clientIDEdit.Size = new System.Drawing.Size(55, 23);
            this.clientIDEdit.TabIndex = 2;
            this.clientIDEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // carStatusLabel
            // 
            this.carStatusLabel.AutoSize = true;
            this.carStatusLabel.Location = new System.Drawing.Point(12, 153);
            this.carStatusLabel.Name = "carStatusLabel";
            this.carStatusLabel.Size = new System.Drawing.Size(83, 15);
            this.carStatusLabel.TabIndex = 9;
            this.carStatusLabel.Text = "Vehicle Status";
            // 
            // phoneNumberLabel
            // 
            this.phoneNumberLabel.AutoSize = true;
            this.phoneNumberLabel.Location = new System.Drawing.Point(278, 132);
            this.phoneNumberLabel.Name = "phoneNumberLabel";
            this.phoneNumberLabel.Size = new System.Drawing.Size(87, 15);
            this.phoneNumberLabel.TabIndex = 11;
            this.phoneNumberLabel.Text = "Phone Number";
            // 
            // carStatusCombo
            // 
            this.carStatusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.carStatusCombo.FormattingEnabled = true;
            this.carStatusCombo.Items.AddRange(new object[] {
            "New",
            "Used",
            "Pre-reg",
            "Demo"});
            this.carStatusCombo.Location = new System.Drawing.Point(110, 150);
            this.carStatusCombo.Name = "carStatusCombo";
            this.carStatusCombo.Size = new System.Drawing.Size(155, 23);
            this.carStatusCombo.TabIndex = 10;
            // 
            // phoneNumberEdit
            // 
            this.phoneNumberEdit.Location = new System.Drawing.Point(281, 150);
            this.phoneNumberEdit.Mask = "00000 000000";
            this.phoneNumberEdit.Name = "phoneNumberEdit";
            this.phoneNumberEdit.PromptChar = ' ';
            this.phoneNumberEdit.Size = new System.Drawing.Size(250, 23);
            this.phoneNumberEdit.TabIndex = 12;
            // 
            // previousClientButton
            // 
            this.previousClientButton.Location = new System.Drawing.Point(15, 377);
            this.previousClientButton.Name = "previousClientButton";
            this.previousClientButton.Size = new System.Drawing.Size(120, 23);
            this.previousClientButton.TabIndex = 25;
            this.previousClientButton.Text = "<<  Previous";
            this.previousClientButton.UseVisualStyleBackColor = true;
            this.previousClientButton.Click += new System.EventHandler(this.previousClientButton_Click);
            // 
            // nextClientButton
            // 
            this.nextClientButton.Location = new System.Drawing.Point(145, 377);
            this.nextClientButton.Name = "nextClientButton";
            this.nextClientButton.Size = new System.Drawing.Size(120, 23);
            this.nextClientButton.TabIndex = 26;
            this.nextClientButton.Text = "Next  >>";
            this.nextClientButton.UseVisualStyleBackColor = true;
            this.nextClientButton.Click += new System.EventHandler(this.nextClientButton_Click);
            // 
            // editClientWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 416);
            this.Controls.Add(this.nextClientButton);
            this.Controls.Add(this.previousClientButton);
            this.Controls.Add(this.phoneNumberEdit);
            this.Controls.Add(this.carStatusCombo);
            this.Controls.Add(this.phoneNumberLabel);
            this.Controls.Add(this.carStatusLabel);
            this.Controls.Add(this.clientIDEdit);
            this.Controls.Add(this.clientIDLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.updateClientButton);
            this.Controls.Add(this.taskChecklistGroup);
            this.Controls.Add(this.handoverDatePicker);
            this.Controls.Add(this.handoverDateLabel);
            this.Controls.Add(this.arrangedHandoverCheck);
            this.Controls.Add(this.deliveryDatePicker);
            this.Controls.Add(this.deliveryDateLabel);
            this.Controls.Add(this.modelEdit);
            this.Controls.Add(this.modelLabel);
            this.Controls.Add(this.makeEdit);
            this.Controls.Add(this.makeLabel);
            this.Controls.Add(this.registrationEdit);
            this.Controls.Add(this.registrationLabel);
            this.Controls.Add(this.surnameEdit);
            this.Controls.Add(this.surnameLabel);
            this.Controls.Add(this.firstNameEdit);
            this.Controls.Add(this.firstNameLabel);
            this.Controls.Add(this.statusEdit);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.titleLabel);
            this.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "editClientWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Client Manager";
            this.Load += new System.EventHandler(this.editClientWindow_Load);
            this.taskChecklistGroup.ResumeLayout(false);
            this.taskChecklistGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.TextBox statusEdit;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.TextBox firstNameEdit;
        private System.Windows.Forms.Label surnameLabel;
        private System.Windows.Forms.TextBox surnameEdit;
        private System.Windows.Forms.Label registrationLabel;
        private System.Windows.Forms.TextBox registrationEdit;
        private System.Windows.Forms.Label makeLabel;
        private System.Windows.Forms.TextBox makeEdit;
        private System.Windows.Forms.Label modelLabel;
        private System.Windows.Forms.TextBox modelEdit;
        private System.Windows.Forms.Label deliveryDateLabel;
        private System.Windows.Forms.DateTimePicker deliveryDatePicker;
        private System.Windows.Forms.CheckBox arrangedHandoverCheck;
        private System.Windows.Forms.Label handoverDateLabel;
        private System.Windows.Forms.DateTimePicker handoverDatePicker;
        private System.Windows.Forms.GroupBox taskChecklistGroup;
        private System.Windows.Forms.CheckBox sevenDayCheck;
        private System.Windows.Forms.CheckBox workOrderCheck;
        private System.Windows.Forms.CheckBox valetSheetCheck;
        private System.Windows.Forms.CheckBox pegNumberCheck;
        private System.Windows.Forms.CheckBox fueledCheck;
        private System.Windows.Forms.CheckBox plateRetentionCheck;
        private System.Windows.Forms.Button updateClientButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label clientIDLabel;
        private System.Windows.Forms.TextBox clientIDEdit;
        private System.Windows.Forms.DateTimePicker valetDatePicker;
        private System.Windows.Forms.TextBox pegNumberEdit;
        private System.Windows.Forms.Label carStatusLabel;
        private System.Windows.Forms.Label phoneNumberLabel;
        private System.Windows.Forms.ComboBox carStatusCombo;
        private System.Windows.Forms.MaskedTextBox phoneNumberEdit;
        private System.Windows.Forms.Button previousClientButton;
        private System.Windows.Forms.Button nextClientButton;
    }
}
