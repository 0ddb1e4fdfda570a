/*
 * Builds and orders the client lists kept in globalVariables. addNewClient appends to
 * existingClients. filterByDsiplayGroup rebuilds allDisplayedClients from existingClients by
 * status group, and sortDisplayItems then reorders that list in place. generatUrgentClients
 * rebuilds urgentClients separately from the same source list. Filtering empties the display list
 * before refilling it, so any sort must be run after filtering.
 */
using System;

class editClients
{
    public static void filterByDsiplayGroup(int displayGroup)
    {
        
        // Clearing first means each call replaces the display list rather than adding to it, and
        // an unrecognised group leaves the list empty after the error box.
        globalVariables.allDisplayedClients.Clear();
        switch (displayGroup)
        {
            case 1:
                foreach (client nextClient in globalVariables.existingClients)
                {
                    globalVariables.allDisplayedClients.Add(nextClient);
                }
                break;
            case 2:
                foreach (client nextClient in globalVariables.existingClients)
                {
                    // Group 2 keeps only status 2, and group 3 keeps every other status, so
                    // together they split all clients between them.
                    if (nextClient.getClientStatus() == 2)
                    {
                        globalVariables.allDisplayedClients.Add(nextClient);
                    }
                }
                break;
            case 3:
                foreach (client nextClient in globalVariables.existingClients)
                {
                    if (nextClient.getClientStatus() != 2)
                    {
                        globalVariables.allDisplayedClients.Add(nextClient);
                    }
                }
                break;
            default:
                generalFunctions.errorHandler(113, 90);
                break;
        }
    }

    //Adds a client whose ID is the next one, since client N is found at index N - 1
    public static bool addNewClient(client newClient)
    {
        // With four clients already stored, only ID 5 is accepted; a repeated or skipped ID
        // returns false and the list is left unchanged.
        if (newClient.getClientID() != globalVariables.existingClients.Count + 1)
        {
            return false;
        }
        globalVariables.existingClients.Add(newClient);
        return true;
    }

    public static void sortDisplayItems(int sortType)
    {
        // The sort is in place, so the order lasts only until the next filter rebuilds the list; 0
        // and unknown values keep the current order.
        switch (sortType)
        {
            case 0:
                //No sorting necessary
                break;
            case 1:
                globalVariables.allDisplayedClients.Sort(Module1.compareSurnames);
                break;
            case 2:
                globalVariables.allDisplayedClients.Sort(Module1.compareDeliveryDates);
                break;
            case 3:
                    globalVariables.allDisplayedClients.Sort(Module1.compareHandoverDates);
                    break;
            default:
                break;
        }

    }
    //Adds clients with an urgent status to a variable anbd sorts by date
    public static void generatUrgentClients()
    {
        // Only status 3 counts as urgent, and the list is emptied each time so repeated calls do
        // not duplicate entries.
        globalVariables.urgentClients.Clear();

        foreach (client nextClient in globalVariables.existingClients)
        {
            if (nextClient.getClientStatus() == 3)
            {
                globalVariables.urgentClients.Add(nextClient);
            }
        }

        globalVariables.urgentClients.Sort(Module1.compareHandoverDates);
    }


}
