/*
 * Checks the help files that ship beside the program and the help window's topic tree. The first
 * test reads the help index and each page from a Help folder next to the assembly and looks for
 * every expected anchor id. The second opens help from the main window's menu and selects each
 * topic in turn.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using testFormsProject001;
using Xunit;

public class helpTests
{
    [Fact]
    public void everyHelpPageAndAnchorShipsBesideTheProgram()
    {
        // CodeBase, not Location: the test runner runs a shadow copy of the program.
        string folder = Path.GetDirectoryName(new System.Uri(typeof(helpWindow).Assembly.CodeBase).LocalPath);
        // The index page must link to the users page under Pages.
        Assert.Contains("Pages/users.html", File.ReadAllText(Path.Combine(folder, "Help", "clientManager.html")));
        // The first entry of each row is the page file; the rest are anchor ids that page must
        // contain.
        string[][] pages = {
            new[] { "users.html", "addUser", "accessLevel", "passwordSecurity", "recoverPassword" },
            new[] { "clients.html", "addClient", "editClient", "deleteClient", "clientStatus" },
            new[] { "datasets.html", "datasetFormat", "saving", "opening" },
            new[] { "views.html", "urgentClients", "allClients", "clientQuickView", "defaultView" },
            new[] { "tools.html", "exportCSV", "exportHTML" },
            new[] { "settings.html", "view", "calculations", "file" } };
        foreach (string[] page in pages)
        {
            string text = File.ReadAllText(Path.Combine(folder, "Help", "Pages", page[0]));
            foreach (string anchor in page.Skip(1))
            {
                // Anchors are matched as the literal text id="name" with double quotes.
                Assert.Contains("id=\"" + anchor + "\"", text);
            }
        }
    }

    [Fact]
    public void theHelpWindowOpensFromTheMainWindowAndEveryTopicCanBeChosen()
    {
        formDriver.clearState();
        globalVariables.loggedInUser = new user(1, "joanna", "secretpass", "q", "a", false, true, false, 7, "");
        mainWindow main = new mainWindow();
        main.Show();
        formDriver.menuItem(main, "Client Manager Help").PerformClick();
        helpWindow help = Application.OpenForms.OfType<helpWindow>().Single();
        TreeView tree = formDriver.find<TreeView>(help, "helpNavigator");
        // Flattens two levels under the root: each group node followed by its own child topics.
        TreeNode[] topics = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(group => new[] { group }.Concat(group.Nodes.Cast<TreeNode>())).ToArray();
        // 26 counts the groups and their topics together, not the root.
        Assert.Equal(26, topics.Length);
        // The root node is selected too, after every topic.
        foreach (TreeNode topic in topics.Concat(new[] { tree.Nodes[0] }))
        {
            tree.SelectedNode = topic;
            // The window opens the topic's page and clears the choice, so the same topic can be chosen again.
            Assert.Null(tree.SelectedNode);
        }
        help.Dispose();
        main.Dispose();
    }
}
