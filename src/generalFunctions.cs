/*
 * Provides shared helpers for reading and checking typed-in values: digit strings, vehicle
 * registrations, peg numbers, phone numbers and month names. It also resets the global client
 * state and shows a generic error box. The helpers keep no state of their own, and only
 * clearGlobalVariables changes globalVariables. Failures come back as values rather than
 * exceptions: normaliseReg returns the text "false", and monthNumToText returns an empty string
 * after showing the error box.
 */
using System;
using System.Windows.Forms;

class generalFunctions
{
    //Converts numeric string to integer
    public static int stringToInt(string theString)
    {
        int counter;
        int theInteger = 0;

        // Each character's code minus 48 (the code of '0') is scaled by ten to the power of its
        // place from the right. For "472" this gives 2*1 + 7*10 + 4*100 = 472. An empty string
        // gives 0, and the input is expected to be digits only, with no sign.
        if (theString.Length > 0)
        {
            for (counter = theString.Length - 1; counter >= 0; counter--)
            {
                theInteger = (theString[counter] - 48) * ((int)Math.Pow(10, theString.Length - counter - 1)) + theInteger;
            }
        }
        return theInteger;
    }
    //Adds a space between registration number and last 3 letters of text
    public static string addRegSpace(string theRegistration)
    {
        int counter;
        char[] theNums = "0123456789".ToCharArray();
        // The space goes just after the last digit. For "AB12CDE" the last digit is at index 3, so
        // the result is "AB12 CDE". Strings with no digit or longer than seven characters are
        // returned unchanged.
        counter = theRegistration.LastIndexOfAny(theNums);
        if (counter != (-1) && theRegistration.Length <= 7)
        {
            theRegistration = theRegistration.Insert(counter + 1, " ");
        }
        return theRegistration;
    }
    //Removes spaces and upper-cases a registration; returns "false" unless 2 to 7 letters and digits remain
    public static string normaliseReg(string theRegistration)
    {
        // Spaces are removed before the length check, so "ab12 cde" counts as seven characters.
        // After upper-casing, only A to Z and 0 to 9 pass, and callers must compare the result
        // against the text "false".
        theRegistration = theRegistration.Replace(" ", "").ToUpper();
        if (theRegistration.Length < 2 || theRegistration.Length > 7)
        {
            return "false";
        }
        foreach (char nextChar in theRegistration)
        {
            if ((nextChar < 'A' || nextChar > 'Z') && (nextChar < '0' || nextChar > '9'))
            {
                return "false";
            }
        }
        return theRegistration;
    }
    //Checks peg number consists of all numbers
    public static bool isPegNumberValid(string thePegNumber)
    {
        int counter;
        bool isValid = true;
        // An empty peg number counts as valid because the loop is skipped.
        if (thePegNumber.Length > 0)
           {
               for (counter = 0; counter <= thePegNumber.Length - 1; counter++)
               {
                   if (thePegNumber[counter] < 48 || thePegNumber[counter] > 57)
                   {
                       isValid = false;
                       break;
                   }
               }
           }
        return isValid;
    }
    //Clears global variables
    public static void clearGlobalVariables()
    {
        // The reset marks the session as saved, with no data file path and no clients loaded.
        globalVariables.areExistingClientsLoaded = false;
        globalVariables.existingClients.Clear();
        globalVariables.allDisplayedClients.Clear();
        globalVariables.urgentClients.Clear();
        globalVariables.isSaved = true;
        globalVariables.thisDataFilePath = "";
    }
    //Checks phone number consists of only valid characters
    public static bool isPhoneNumberValid(string thePhoneNumber)
    {
        int counter;
        bool isValid = true;
        // Only digits and spaces are allowed, and an empty string counts as valid.
        if (thePhoneNumber.Length > 0)
        {
            for (counter = 0; counter <= thePhoneNumber.Length - 1; counter++)
            {
                if ((thePhoneNumber[counter] < 48 || thePhoneNumber[counter] > 57) && thePhoneNumber[counter] != ' ')
                {
                    isValid = false;
                    break;
                }
            }
        }
        return isValid;
    }
    //Generates error messages
    public static void errorHandler(int errorLocation, int errorSeverity)
    {
        // The title puts severity before location, so errorHandler(113, 90) shows "Exception
        // 90-113".
        MessageBox.Show("An unexpected exception has occured. Please contact support.", "Exception " + Convert.ToString(errorSeverity) + "-" + Convert.ToString(errorLocation), MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static string monthNumToText(int monthNumber)
    {
        // An out-of-range month shows error 123 and returns this empty string.
        string monthText = "";
        switch (monthNumber)
        {
            case 1:
                monthText = "JAN";
                break;
            case 2:
                monthText = "FEB";
                break;
            case 3:
                monthText = "MAR";
                break;
            case 4:
                monthText = "APR";
                break;
            case 5:
                monthText = "MAY";
                break;
            case 6:
                monthText = "JUN";
                break;
            case 7:
                monthText = "JUL";
                break;
            case 8:
                monthText = "AUG";
                break;
            case 9:
                monthText = "SEP";
                break;
            case 10:
                monthText = "OCT";
                break;
            case 11:
                monthText = "NOV";
                break;
            case 12:
                monthText = "DEC";
                break;
            default:
                errorHandler(123, 90);
                break;
        }
        return monthText;
    }

    public static bool validatePegNumber(string thePegNumber)
    {
        int counter;
        bool isPegNumberValid = true;

        // An empty peg passes. Otherwise it must be two or three characters, and a leading w or W
        // is allowed only in the three-character form. For example, "W12" and "123" pass, while
        // "W1" and "1W2" fail.
        if (thePegNumber.Length > 0)
        {
            if (thePegNumber.Length != 2 && thePegNumber.Length != 3)
            {
                isPegNumberValid = false;
            }
            else
            {
                for (counter = 0; counter <= thePegNumber.Length - 1; counter++)
                {

                    if (counter == 0)
                    {
                        if ((thePegNumber[0] < 48 || thePegNumber[0] > 57) && (thePegNumber[0] != 'w' && thePegNumber[0] != 'W'))
                        {
                            isPegNumberValid = false;
                            break;
                        }
                        else
                        {
                            if (thePegNumber.Length == 2 && (thePegNumber[0] < 48 || thePegNumber[0] > 57))
                            {
                                isPegNumberValid = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (thePegNumber[counter] < 48 || thePegNumber[counter] > 57)
                        {
                            isPegNumberValid = false;
                            break;
                        }
                    }
                }
            }

        }
        return isPegNumberValid;
    }

    public static string normalisePegNumber(string pegNumber)
    {
        // Only an upper-case W is rewritten, to lower case, keeping the next two characters, so
        // "W12" becomes "w12". This relies on a W peg being three characters long, as
        // validatePegNumber requires.
        if (pegNumber.Length > 0)
        {
            if (pegNumber[0] == 'W')
            {
                pegNumber = "w" + pegNumber.Substring(1, 2);
            }
        }
        else
        {
            pegNumber = "";
        }

        return pegNumber;
    }

}
