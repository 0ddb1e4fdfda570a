using System;
using System.Text;

class encryptStringFunctions
{
    //Scrambles the user's strings for users.dat with mixType 1; mixType 2 puts them back
    public static user encryptUser(user theUser, int mixType = 1)
    {
        theUser.userName = mixString(theUser.userName, mixType);
        theUser.password = mixString(theUser.password, mixType);
        theUser.securityQuestion = mixString(theUser.securityQuestion, mixType);
        theUser.securityAnswer = mixString(theUser.securityAnswer, mixType);
        return theUser;
    }

    private static unsafe string mixString(string theString, int mixType)
    {
        // One byte a character, so that every swap moves whole characters, then a terminator.
        Encoding latin1 = Encoding.GetEncoding(28591);
        byte[] theBytes = latin1.GetBytes(theString + "\0");
        fixed (byte* bytePointer = theBytes)
        {
            Module1.mixStringLetters((sbyte*)bytePointer, mixType);
        }
        return latin1.GetString(theBytes, 0, theBytes.Length - 1);
    }
}
