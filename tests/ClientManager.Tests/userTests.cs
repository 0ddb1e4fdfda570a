/*
 * Tests adding users, logging in and recovering a password, each inside a usersFile scope that
 * sets the real users file aside and restores it when disposed. Users reach the file either
 * through the newUser window or through encryptUser and serialise directly, and deserialise reads
 * them back readable. The last test calls the native mixStringLetters routine on a byte buffer,
 * checking that mode 1 scrambles and mode 2 restores.
 */
using System.IO;
using System.Windows.Forms;
using testFormsProject001;
using Xunit;

public class userTests
{
    // Fills newUser as a person would and clicks Add User; returns the message box captions.
    static System.Collections.Generic.List<string> addUser(newUser form, string name, string password, int access = 0, string admin = "")
    {
        formDriver.find<TextBox>(form, "usernameEdit").Text = name;
        formDriver.find<TextBox>(form, "passwordEdit").Text = password;
        formDriver.find<TextBox>(form, "questionEdit").Text = "First car?";
        formDriver.find<TextBox>(form, "answerEdit").Text = "Mini Cooper";
        // Index 1 asks for more access, which is refused unless the admin text matches.
        formDriver.find<ComboBox>(form, "accessCombo").SelectedIndex = access;
        formDriver.find<TextBox>(form, "adminEdit").Text = admin;
        return formDriver.run(() => formDriver.click(form, "addButton"));
    }

    [Fact]
    public void newUserStoresTheUserScrambledAndRefusesDuplicates()
    {
        using (new usersFile())
        {
            newUser form = new newUser();
            form.Show();
            Assert.Equal(new[] { "New User Added" }, addUser(form, "joanna", "secretpass"));
            // The raw file must not hold the password as typed, while deserialise returns it
            // readable.
            Assert.DoesNotContain("secretpass", File.ReadAllText(usersFile.path));
            user stored = Assert.Single(userSerialiserFunctions.deserialise(usersFile.path));
            // The first user gets ID 1, and access index 0 gives no full access.
            Assert.Equal(new object[] { 1, "joanna", "secretpass", "First car?", "Mini Cooper", false },
                new object[] { stored.getUserID(), stored.getUserName(), stored.getPassword(), stored.getSecurityQuestion(), stored.getSecurityAnswer(), stored.getFullAccess() });

            newUser second = new newUser();
            second.Show();
            // A name already stored is refused even with a different password. A three-letter
            // password and a name with a non-ASCII letter are each refused with their own caption.
            Assert.Equal(new[] { "Duplicate Username" }, addUser(second, "joanna", "otherpass"));
            Assert.Equal(new[] { "Incorrect Password" }, addUser(second, "martin", "otherpass", 1, "wrong"));
            Assert.Equal(new[] { "Invalid Password" }, addUser(second, "martin", "abc"));
            Assert.Equal(new[] { "Invalid Username" }, addUser(second, "mart\u0100n", "otherpass"));
            second.Close();
            // None of the refused attempts added a user to the file.
            Assert.Single(userSerialiserFunctions.deserialise(usersFile.path));
        }
    }

    // Stores the user in users.dat as newUser does and shows the login window.
    static loginWindow showLogin(bool fullAccess)
    {
        // The one-argument encryptUser scrambles the user before serialise stores it.
        userSerialiserFunctions.serialise(usersFile.path, encryptStringFunctions.encryptUser(new user(1, "joanna", "secretpass", "First car?", "Mini Cooper", fullAccess, true, false, 7, "")));
        loginWindow login = new loginWindow();
        login.Show();
        return login;
    }

    [Fact]
    public void loginAcceptsTheRightPasswordOnlyAndAReadOnlyUserCannotEdit()
    {
        using (new usersFile())
        {
            loginWindow login = showLogin(false);
            formDriver.find<TextBox>(login, "usernameEdit").Text = "joanna";
            // The password differs only in one letter's case and still fails, so the comparison is
            // case-sensitive.
            formDriver.find<TextBox>(login, "passwordEdit").Text = "secretPass";
            Assert.Equal(new[] { "Login Failed" }, formDriver.run(() => formDriver.click(login, "loginButton")));
            Assert.Null(globalVariables.loggedInUser);

            formDriver.find<TextBox>(login, "passwordEdit").Text = "secretpass";
            bool addEnabled = true;
            // A successful login opens the main window modally; the callback reads the Add Client
            // item's state and closes the window.
            formDriver.run(() => formDriver.click(login, "loginButton"), onDialog: main =>
            {
                addEnabled = formDriver.menuItem(main, "Add Client").Enabled;
                main.Close();
            });
            Assert.Equal("joanna", globalVariables.loggedInUser.getUserName());
            // A user built without full access cannot add clients.
            Assert.False(addEnabled);
            Assert.True(login.IsDisposed);
        }
    }

    [Fact]
    public void forgottenPasswordShowsThePasswordAndHandsItToTheLogin()
    {
        using (new usersFile())
        {
            loginWindow login = showLogin(true);
            string question = null;
            // The recovery dialog first refuses a partial answer, then accepts the exact one.
            System.Collections.Generic.List<string> captions = formDriver.run(() => formDriver.click(login, "forgottenPasswordButton"), onDialog: recover =>
            {
                formDriver.find<TextBox>(recover, "usernameEdit").Text = "joanna";
                formDriver.click(recover, "retrieveQuestionButton");
                question = formDriver.find<TextBox>(recover, "questionEdit").Text;
                formDriver.find<TextBox>(recover, "answerEdit").Text = "Mini";
                formDriver.click(recover, "verifyButton");
                formDriver.find<TextBox>(recover, "answerEdit").Text = "Mini Cooper";
                formDriver.click(recover, "verifyButton");
            });
            Assert.Equal("First car?", question);
            Assert.Equal(new[] { "Invalid Security Details", "Security Details Verified" }, captions);
            Assert.Equal("joanna", formDriver.find<TextBox>(login, "usernameEdit").Text);
            // After verification the username and readable password are copied into the login
            // window.
            Assert.Equal("secretpass", formDriver.find<TextBox>(login, "passwordEdit").Text);
            login.Close();
        }
    }

    [Fact]
    public unsafe void scramblingMovesLettersAndIsUndoneByMode2()
    {
        // Only the pairs that fit move: "abcdef" becomes "acfdeb".
        Assert.Equal("acfdeb", mix("abcdef", 1));
        string longText = "The quick brown fox jumps over the lazy dog";
        string scrambled = mix(longText, 1);
        Assert.NotEqual(longText, scrambled);
        Assert.Equal(longText, mix(scrambled, 2));
        // An empty string gives a buffer holding only the zero element and comes back empty.
        Assert.Equal("", mix("", 1));
    }

    static unsafe string mix(string text, int mixType)
    {
        // The routine is passed no length; the extra element stays zero after the last character.
        sbyte[] bytes = new sbyte[text.Length + 1];
        // Casting each char to sbyte keeps only its low byte, so the helper round-trips only
        // single-byte characters.
        for (int i = 0; i < text.Length; i++) bytes[i] = (sbyte)text[i];
        // fixed pins the array, so the pointer stays valid while the native routine changes the
        // bytes in place.
        fixed (sbyte* p = bytes) Module1.mixStringLetters(p, mixType);
        char[] chars = new char[text.Length];
        for (int i = 0; i < text.Length; i++) chars[i] = (char)bytes[i];
        return new string(chars);
    }
}
