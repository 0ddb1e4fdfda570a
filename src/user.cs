/*
 * Holds one login account, as part of the list that loginWindow reads into
 * globalVariables.existingUsers. mainWindow reads getFullAccess to turn Add Client and Edit Client
 * on or off.
 */
using System;
using System.Runtime.Serialization;

/// <summary>
/// One login account of users.dat. The last four values are stored with the user; newUser gives
/// every new user true, false, 7 and the My Documents folder.
/// </summary>
[DataContract]
class user
{
    /// <summary>
    /// The fields are internal, not private, so encryptStringFunctions can rewrite the four strings
    /// in place. DataMember still includes them in the file.
    /// </summary>
    [DataMember] internal int userID;
    [DataMember] internal string userName;
    [DataMember] internal string password;
    [DataMember] internal string securityQuestion;
    [DataMember] internal string securityAnswer;
    [DataMember] internal bool fullAccess;
    /// <summary>
    /// The four settings have no getters here and are set only through the constructor.
    /// </summary>
    [DataMember] internal bool firstSetting;
    [DataMember] internal bool secondSetting;
    [DataMember] internal int thirdSetting;
    [DataMember] internal string fourthSetting;

    public user(int userID, string userName, string password, string securityQuestion, string securityAnswer,
        bool fullAccess, bool firstSetting, bool secondSetting, int thirdSetting, string fourthSetting)
    {
        this.userID = userID;
        this.userName = userName;
        this.password = password;
        this.securityQuestion = securityQuestion;
        this.securityAnswer = securityAnswer;
        this.fullAccess = fullAccess;
        this.firstSetting = firstSetting;
        this.secondSetting = secondSetting;
        this.thirdSetting = thirdSetting;
        this.fourthSetting = fourthSetting;
    }

    public int getUserID() { return userID; }
    public string getUserName() { return userName; }
    public string getPassword() { return password; }
    public string getSecurityQuestion() { return securityQuestion; }
    public string getSecurityAnswer() { return securityAnswer; }
    public bool getFullAccess() { return fullAccess; }
}
