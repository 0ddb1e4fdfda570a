/*
 * Tests Save As, New and Open from the main window's File menu against one temporary dataset file.
 * choose fills a file dialog's name box and presses its Open or Save button. formDriver.run hands
 * it each modal dialog that appears while also answering message boxes. Each test deletes the file
 * at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using testFormsProject001;
using Xunit;

public class datasetTests
{
    /// <summary>
    /// Both tests share this path; the assembly attribute in formDriver stops them from running at
    /// the same time.
    /// </summary>
    static readonly string datasetPath = Path.Combine(Path.GetTempPath(), "clientManagerDatasetTest.xml");

    // Types a file name into the file chooser and clicks its Open or Save button.
    static void choose(Form dialog, string fileName)
    {
        // Matching the exact ComboBox type with DropDown style picks the editable file name box
        // and skips the dialog's other combo boxes.
        dialog.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
        dialog.Controls.OfType<Button>().First(button => button.Text == "Open" || button.Text == "Save").PerformClick();
    }

    static mainWindow openMainWindow()
    {
        // mainWindow needs a logged-in user before it is built.
        globalVariables.loggedInUser = new user(1, "joanna", "secretpass", "q", "a", true, true, false, 7, "");
        mainWindow main = new mainWindow();
        main.Show();
        return main;
    }

    [Fact]
    public void savedClientsComeBackWhenTheFileIsOpened()
    {
        formDriver.clearState();
        // Any file left from an earlier run is removed, so its existence later proves that Save As
        // wrote it.
        File.Delete(datasetPath);
        // Stored as incomplete, but the handover is today: opening works the status out again.
        editClients.addNewClient(new client(1, 1, "Ann", "Young", "AB12CDE", "Ford", "Focus", DateTime.Today, true, DateTime.Today,
            false, false, false, false, false, "", false, new DateTime(2012, 1, 1), 0, ""));
        // This client has a peg number, a car status, a phone number and plate retention set, so
        // each of them must survive the save and reopen.
        editClients.addNewClient(new client(2, 1, "Ben", "Adams", "XY51ABC", "Fiat", "Panda", DateTime.Today, false, new DateTime(2012, 1, 1),
            true, false, true, false, true, "w12", false, new DateTime(2012, 1, 1), 2, "01234 567890"));
        // Marking the data unsaved first shows that Save As, not the setup, sets isSaved.
        globalVariables.isSaved = false;
        mainWindow main = openMainWindow();

        formDriver.run(() => formDriver.menuItem(main, "Save As").PerformClick(), onDialog: dialog => choose(dialog, datasetPath));
        Assert.True(File.Exists(datasetPath));
        Assert.Equal(datasetPath, globalVariables.thisDataFilePath);
        Assert.True(globalVariables.isSaved);

        // With the data just saved, New asks nothing; it empties the list and forgets the file
        // path.
        Assert.Empty(formDriver.run(() => formDriver.menuItem(main, "New").PerformClick()));
        Assert.Empty(globalVariables.existingClients);
        Assert.Equal("", globalVariables.thisDataFilePath);

        formDriver.run(() => formDriver.menuItem(main, "Open").PerformClick(), onDialog: dialog => choose(dialog, datasetPath));
        Assert.Equal(new[] { "Young", "Adams" }, globalVariables.existingClients.Select(c => c.getSurname()));
        client second = globalVariables.existingClients[1];
        Assert.Equal(new object[] { 2, "XY51ABC", "w12", 2, "01234 567890", true }, new object[] { second.getClientID(), second.getRegistration(), second.getPegNumber(), second.getCarStatus(), second.getPhoneNumber(), second.getPlateRetention() });
        Assert.Equal(3, globalVariables.existingClients[0].getClientStatus());
        // The client list view is refilled from the loaded clients.
        Assert.Equal(2, formDriver.find<ListView>(main, "clientList").Items.Count);
        Assert.True(globalVariables.areExistingClientsLoaded);
        main.Dispose();
        File.Delete(datasetPath);
    }

    [Fact]
    public void aFileThatIsNotADatasetLeavesTheListAsItWas()
    {
        formDriver.clearState();
        // Plain text cannot be read as a dataset.
        File.WriteAllText(datasetPath, "not a dataset");
        editClients.addNewClient(new client(1, 1, "Ann", "Young", "", "", "", DateTime.Today, false, new DateTime(2012, 1, 1),
            false, false, false, false, false, "", false, new DateTime(2012, 1, 1), 0, ""));
        mainWindow main = openMainWindow();
        // The failed Open shows one message, keeps the current client and leaves the file path
        // empty.
        Assert.Equal(new[] { "Invalid Dataset" }, formDriver.run(() => formDriver.menuItem(main, "Open").PerformClick(), onDialog: dialog => choose(dialog, datasetPath)));
        Assert.Equal("Young", globalVariables.existingClients.Single().getSurname());
        Assert.Equal("", globalVariables.thisDataFilePath);
        main.Dispose();
        File.Delete(datasetPath);
    }

    [Fact]
    public void closingWithUnsavedChangesAsksFirst()
    {
        formDriver.clearState();
        globalVariables.isSaved = false;
        mainWindow main = openMainWindow();
        // Cancel on the unsaved-changes prompt keeps the window open; No closes it without saving,
        // so isSaved stays false.
        Assert.Equal(new[] { "Unsaved Changes" }, formDriver.run(() => main.Close(), "Cancel"));
        Assert.False(main.IsDisposed);
        Assert.Equal(new[] { "Unsaved Changes" }, formDriver.run(() => main.Close(), "No"));
        Assert.True(main.IsDisposed);
        Assert.False(globalVariables.isSaved);
    }
}
