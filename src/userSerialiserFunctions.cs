/*
 * Keeps users as one DataContract-serialised List<user> in a single file. serialise reads the
 * whole list through readUsers, appends one user and rewrites the file. deserialise reads the same
 * list and passes each user through encryptUser in mode 2 before returning it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

class userSerialiserFunctions
{
    //Adds a user, already scrambled, to the users file
    public static bool serialise(string fileName, user theUser)
    {
        try
        {
            List<user> users = readUsers(fileName);
            users.Add(theUser);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // File.Create truncates, so the whole list, with the new user added, replaces the old
            // contents. Any read or write failure is caught and gives false.
            using (FileStream theFile = File.Create(fileName))
            {
                new DataContractSerializer(typeof(List<user>)).WriteObject(theFile, users);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    //Returns every user of the file, readable
    public static List<user> deserialise(string fileName)
    {
        List<user> users = readUsers(fileName);
        foreach (user nextUser in users)
        {
            encryptStringFunctions.encryptUser(nextUser, 2);
        }
        return users;
    }

    private static List<user> readUsers(string fileName)
    {
        // A missing file counts as no users, so the first serialise creates the file holding one
        // user. A corrupt file throws here; serialise catches that, but deserialise lets it
        // through.
        if (!File.Exists(fileName))
        {
            return new List<user>();
        }
        using (FileStream theFile = File.OpenRead(fileName))
        {
            return (List<user>)new DataContractSerializer(typeof(List<user>)).ReadObject(theFile);
        }
    }
}
