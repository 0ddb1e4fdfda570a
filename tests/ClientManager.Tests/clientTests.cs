/*
 * Exercises the add and edit client windows, the main window's client lists and the client helper
 * functions, all through the static globalVariables state. Each window test first resets that
 * state with formDriver.clearState. It then sets controls found by name and clicks inside
 * formDriver.run, which returns the captions of the message boxes shown. Finally it checks those
 * captions and the stored clients. newClient passes each built client through updateClientStatus,
 * so its status is already set before the window or list sees it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using testFormsProject001;
using Xunit;

public class clientTests
{
    static readonly DateTime blank = new DateTime(2012, 1, 1);

    /// <summary>
    /// allTasks sets every task flag and gives the peg number "w12", which the status test counts
    /// as complete. Left false, every task is open and the peg number is empty.
    /// </summary>
    static client newClient(int id, string surname, DateTime delivery, bool handover, DateTime handoverDate, bool allTasks = false)
    {
        return clientFunctions.updateClientStatus(new client(id, 0, "Ann", surname, "AB12CDE", "Ford", "Focus", delivery,
            handover, handoverDate, allTasks, allTasks, allTasks, allTasks, allTasks, allTasks ? "w12" : "", allTasks, blank, 0, ""));
    }

    [Fact]
    public void addClientWindowAddsTheNextClientWithItsStatus()
    {
        formDriver.clearState();
        globalVariables.existingClients.Add(newClient(1, "First", DateTime.Today, false, blank));
        addClientWindow form = new addClientWindow();
        form.Show();
        // With one stored client of ID 1, the window offers 2 as the next ID.
        Assert.Equal("2", formDriver.find<TextBox>(form, "clientIDEdit").Text);
        formDriver.find<TextBox>(form, "firstNameEdit").Text = "Maria";
        formDriver.find<TextBox>(form, "surnameEdit").Text = "Lopez";
        // Lower case with a space is accepted here, and the client is stored as "AB12CDE".
        formDriver.find<TextBox>(form, "registrationEdit").Text = "ab12 cde";
        formDriver.find<CheckBox>(form, "arrangedHandoverCheck").Checked = true;
        // Ticking arranged handover recalculates the status while the form is open; an urgent
        // handover gives the text URGENT and the status number 3.
        Assert.Equal("URGENT", formDriver.find<TextBox>(form, "statusEdit").Text);

        Assert.Equal(new[] { "New Client Added" }, formDriver.run(() => formDriver.click(form, "addClientButton")));
        client added = globalVariables.existingClients[1];
        Assert.Equal(new object[] { 2, "Lopez", "AB12CDE", 3 }, new object[] { added.getClientID(), added.getSurname(), added.getRegistration(), added.getClientStatus() });
        // Adding a client marks the data unsaved, and the window closes itself after a successful
        // add.
        Assert.False(globalVariables.isSaved);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void addClientWindowRefusesBadEntries()
    {
        formDriver.clearState();
        addClientWindow form = new addClientWindow();
        form.Show();
        // Each rejected click raises exactly one message box; a surname alone is still refused,
        // because the first name is needed too.
        Assert.Equal(new[] { "Invalid Client Data" }, formDriver.run(() => formDriver.click(form, "addClientButton")));
        formDriver.find<TextBox>(form, "surnameEdit").Text = "Lopez";
        Assert.Equal(new[] { "Invalid Client Data" }, formDriver.run(() => formDriver.click(form, "addClientButton")));
        formDriver.find<TextBox>(form, "firstNameEdit").Text = "Maria";
        formDriver.find<TextBox>(form, "registrationEdit").Text = "AB-12";
        Assert.Equal(new[] { "Invalid Registration" }, formDriver.run(() => formDriver.click(form, "addClientButton")));
        // An empty registration passes that check, so the next click reaches the peg number check,
        // where "W1" fails.
        formDriver.find<TextBox>(form, "registrationEdit").Text = "";
        formDriver.find<CheckBox>(form, "pegNumberCheck").Checked = true;
        formDriver.find<TextBox>(form, "pegNumberEdit").Text = "W1";
        Assert.Equal(new[] { "Invalid Peg Number" }, formDriver.run(() => formDriver.click(form, "addClientButton")));
        // None of the refused attempts stores a client, and the form stays open, so the test
        // disposes of it.
        Assert.Empty(globalVariables.existingClients);
        form.Dispose();
    }

    [Fact]
    public void editClientWindowUpdatesTheClientAndMovesBetweenClients()
    {
        formDriver.clearState();
        globalVariables.existingClients.Add(newClient(1, "First", DateTime.Today, false, blank));
        globalVariables.existingClients.Add(newClient(2, "Second", DateTime.Today, false, blank));
        // The argument 1 opens the first stored client, the one with ID 1.
        editClientWindow form = new editClientWindow(1);
        form.Show();
        Assert.Equal("First", formDriver.find<TextBox>(form, "surnameEdit").Text);
        // The stored "AB12CDE" is shown with a space after the fourth character.
        Assert.Equal("AB12 CDE", formDriver.find<TextBox>(form, "registrationEdit").Text);
        // Previous is disabled on the first client.
        Assert.False(formDriver.find<Button>(form, "previousClientButton").Enabled);

        formDriver.find<TextBox>(form, "firstNameEdit").Text = "";
        Assert.Equal(new[] { "Invalid Client Data" }, formDriver.run(() => formDriver.click(form, "updateClientButton")));
        // A refused update leaves the stored client unchanged.
        Assert.Equal("Ann", globalVariables.existingClients[0].getFirstName());
        formDriver.find<TextBox>(form, "firstNameEdit").Text = "Ann";
        formDriver.find<TextBox>(form, "surnameEdit").Text = "Changed";
        formDriver.find<TextBox>(form, "registrationEdit").Text = "xy51 abc";
        // Ticking arranged handover sets the handover date to today, which puts the client in the
        // urgent window (status 3).
        formDriver.find<CheckBox>(form, "arrangedHandoverCheck").Checked = true;
        Assert.Equal(new[] { "Client Updated" }, formDriver.run(() => formDriver.click(form, "updateClientButton")));
        client edited = globalVariables.existingClients[0];
        Assert.Equal(new object[] { "Changed", "XY51ABC", DateTime.Today, 3 }, new object[] { edited.getSurname(), edited.getRegistration(), edited.getHandoverDate(), edited.getClientStatus() });
        Assert.False(globalVariables.isSaved);

        formDriver.click(form, "nextClientButton");
        Assert.Equal("Second", formDriver.find<TextBox>(form, "surnameEdit").Text);
        // Next moves to the second client, and Next is disabled there because it is the last
        // client.
        Assert.False(formDriver.find<Button>(form, "nextClientButton").Enabled);
        form.Dispose();
    }

    [Fact]
    public void mainWindowShowsViewsSortsAndUrgentClients()
    {
        formDriver.clearState();
        globalVariables.loggedInUser = new user(1, "joanna", "secretpass", "q", "a", true, true, false, 7, "");
        // Young's handover is 30 days away (incomplete), Adams has every task done (complete) and
        // Moore's handover is 2 days away (urgent).
        globalVariables.existingClients.Add(newClient(1, "Young", new DateTime(2026, 3, 5), true, DateTime.Today.AddDays(30)));
        globalVariables.existingClients.Add(newClient(2, "Adams", new DateTime(2026, 1, 9), true, DateTime.Today, true));
        globalVariables.existingClients.Add(newClient(3, "Moore", new DateTime(2026, 2, 1), true, DateTime.Today.AddDays(2)));
        mainWindow main = new mainWindow();
        main.Show();
        ListView clients = formDriver.find<ListView>(main, "clientList");
        Func<string[]> surnames = () => clients.Items.Cast<ListViewItem>().Select(row => row.SubItems[2].Text).ToArray();
        // The default view keeps the order in which the clients were added.
        Assert.Equal(new[] { "Young", "Adams", "Moore" }, surnames());
        // The first seven columns are ID, first name, surname, spaced registration, make, model,
        // and delivery date as day, upper-case month abbreviation and year.
        Assert.Equal(new[] { "1", "Ann", "Young", "AB12 CDE", "Ford", "Focus", "05 MAR 2026" }, clients.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(7).Select(cell => cell.Text));
        Assert.Equal("COMPLETE", clients.Items[1].SubItems[8].Text);
        // Only the client with urgent status appears in the urgent list, named by first name and
        // surname.
        Assert.Equal("Ann Moore", formDriver.find<ListView>(main, "urgentList").Items.Cast<ListViewItem>().Single().Text);

        formDriver.menuItem(main, "Outstanding Clients").PerformClick();
        // Outstanding hides the complete client, and the Surname sort reorders only the clients in
        // the current view.
        Assert.Equal(new[] { "Young", "Moore" }, surnames());
        formDriver.menuItem(main, "Surname").PerformClick();
        Assert.Equal(new[] { "Moore", "Young" }, surnames());
        formDriver.menuItem(main, "All Clients").PerformClick();
        formDriver.menuItem(main, "Delivery Date").PerformClick();
        // Sorting by delivery date is ascending: Adams has the earliest delivery and Young the
        // latest.
        Assert.Equal(new[] { "Adams", "Moore", "Young" }, surnames());
        formDriver.menuItem(main, "Complete Clients").PerformClick();
        Assert.Equal(new[] { "Adams" }, surnames());
        // Edit Client with no row selected shows a message instead of opening a window.
        Assert.Equal(new[] { "No Client Selected" }, formDriver.run(() => formDriver.menuItem(main, "Edit Client").PerformClick()));
        main.Dispose();
    }

    [Fact]
    public void statusIsCompleteUrgentOrIncomplete()
    {
        // Every task done with the handover 30 days away gives 2, complete.
        Assert.Equal(2, newClient(1, "A", DateTime.Today, true, DateTime.Today.AddDays(30), true).getClientStatus());
        // Every task but the peg number itself is not complete.
        client noPeg = newClient(1, "A", DateTime.Today, true, DateTime.Today.AddDays(30), true);
        noPeg.setPegNumber("");
        Assert.Equal("INCOMPLETE", clientFunctions.returnClientStatusString(noPeg));
        // A handover 7 days ahead, or one already past, gives 3 (urgent); 8 days ahead, or no
        // handover arranged, gives 1 (incomplete).
        Assert.Equal(3, newClient(1, "A", DateTime.Today, true, DateTime.Today.AddDays(7)).getClientStatus());
        Assert.Equal(3, newClient(1, "A", DateTime.Today, true, DateTime.Today.AddDays(-3)).getClientStatus());
        Assert.Equal(1, newClient(1, "A", DateTime.Today, true, DateTime.Today.AddDays(8)).getClientStatus());
        Assert.Equal(1, newClient(1, "A", DateTime.Today, false, blank).getClientStatus());
    }

    [Fact]
    public void registrationAndPegNumberChecks()
    {
        // normaliseReg removes spaces and upper-cases. It returns the string "false" for a refused
        // registration, as with one character, a hyphen or eight characters.
        Assert.Equal("AB12CDE", generalFunctions.normaliseReg("ab12 cde"));
        Assert.Equal("AB", generalFunctions.normaliseReg(" a b "));
        Assert.Equal("false", generalFunctions.normaliseReg("A"));
        Assert.Equal("false", generalFunctions.normaliseReg("AB-12"));
        Assert.Equal("false", generalFunctions.normaliseReg("AB12CDEF"));
        // Accepted peg numbers here are digits, a letter followed by two digits, or empty. "W1" is
        // too short, "1234" too long and "1a" has a letter after a digit.
        Assert.True(generalFunctions.validatePegNumber("12"));
        Assert.True(generalFunctions.validatePegNumber("W12"));
        Assert.True(generalFunctions.validatePegNumber(""));
        Assert.False(generalFunctions.validatePegNumber("W1"));
        Assert.False(generalFunctions.validatePegNumber("1234"));
        Assert.False(generalFunctions.validatePegNumber("1a"));
    }

    [Fact]
    public void addNewClientRefusesAnIDThatIsNotTheNext()
    {
        formDriver.clearState();
        // addNewClient accepts only the next ID: with no clients, ID 2 is refused and ID 1 is
        // stored.
        Assert.False(editClients.addNewClient(newClient(2, "A", DateTime.Today, false, blank)));
        Assert.True(editClients.addNewClient(newClient(1, "A", DateTime.Today, false, blank)));
        Assert.Single(globalVariables.existingClients);
    }
}
