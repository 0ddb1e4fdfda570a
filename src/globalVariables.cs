using System;
using System.Collections.Generic;

class globalVariables
{
    public static List<client> existingClients = new List<client>();
    public static List<client> allDisplayedClients = new List<client>();
    public static List<client> urgentClients = new List<client>();
    public static List<user> existingUsers = new List<user>();
    public static bool areExistingClientsLoaded = false;
    public static bool areExistingUsersLoaded = false;
    // Nothing is unsaved and no dataset file is open until the user adds clients or opens one.
    public static bool isSaved = true;
    public static string thisDataFilePath = "";
    public static user loggedInUser = null;
}
