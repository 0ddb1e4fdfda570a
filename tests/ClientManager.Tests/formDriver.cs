using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The tests share the program's static state and its users.dat, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives modal windows from a test: while an action runs, a timer answers each message box
/// (keeping its caption) and another hands each new modal window to the test.
/// </summary>
static class formDriver
{
    public static List<string> run(Action action, string button = null, Action<Form> onDialog = null)
    {
        List<string> captions = new List<string>();
        HashSet<Form> seen = new HashSet<Form>();
        Timer boxTimer = new Timer { Interval = 50 };
        Timer dialogTimer = new Timer { Interval = 50 };
        boxTimer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                captions.Add(box.Text);
                Button answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
                if (answer != null) answer.PerformClick(); else box.Close();
            }
        };
        dialogTimer.Tick += (sender, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name != "MessageBoxForm" && !seen.Contains(f));
            if (dialog != null && onDialog != null)
            {
                seen.Add(dialog);
                onDialog(dialog);
            }
        };
        boxTimer.Start();
        dialogTimer.Start();
        try { action(); }
        finally { boxTimer.Dispose(); dialogTimer.Dispose(); }
        return captions;
    }

    public static T find<T>(Control form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    public static void click(Control form, string buttonName)
    {
        find<Button>(form, buttonName).PerformClick();
    }

    // The main window's menu item with this text, at any depth.
    public static ToolStripMenuItem menuItem(Form form, string text)
    {
        Stack<ToolStripItem> items = new Stack<ToolStripItem>(find<MenuStrip>(form, "mainMenu").Items.Cast<ToolStripItem>());
        while (items.Count > 0)
        {
            ToolStripMenuItem item = items.Pop() as ToolStripMenuItem;
            if (item == null) continue;
            if (item.Text == text) return item;
            foreach (ToolStripItem child in item.DropDownItems) items.Push(child);
        }
        throw new ArgumentException(text);
    }

    public static void clearState()
    {
        generalFunctions.clearGlobalVariables();
        globalVariables.existingUsers.Clear();
        globalVariables.areExistingUsersLoaded = false;
        globalVariables.loggedInUser = null;
    }
}

/// <summary>Sets any users.dat already there aside for the test, and puts it back afterwards.</summary>
class usersFile : IDisposable
{
    public static readonly string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\BelteVo\\Client Manager\\users.dat";
    private readonly string kept;

    public usersFile()
    {
        formDriver.clearState();
        if (File.Exists(path))
        {
            kept = File.ReadAllText(path);
            File.Delete(path);
        }
    }

    public void Dispose()
    {
        if (File.Exists(path)) File.Delete(path);
        if (kept != null) File.WriteAllText(path, kept);
    }
}
