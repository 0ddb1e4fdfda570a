using System;

class clientFunctions
{
    //Works out the status of a client: 1 INCOMPLETE, 2 COMPLETE, 3 URGENT
    public static int calculateClientStatus(client theClient)
    {
        // Complete needs every task box ticked, a peg number with its box, and a handover arranged.
        if (theClient.getWorkOrder() && theClient.getSevenDayInsurance() && theClient.getPlateRetention() &&
            theClient.getFueled() && theClient.getValetSheet() && theClient.getIsPegNumber() &&
            theClient.getPegNumber() != "" && theClient.getArrangedHandover())
        {
            return 2;
        }
        // An unfinished client whose handover is due within seven days, or overdue, is urgent.
        if (theClient.getArrangedHandover() && theClient.getHandoverDate().Date <= DateTime.Today.AddDays(7))
        {
            return 3;
        }
        return 1;
    }

    public static string returnClientStatusString(client theClient)
    {
        switch (calculateClientStatus(theClient))
        {
            case 2:
                return "COMPLETE";
            case 3:
                return "URGENT";
            default:
                return "INCOMPLETE";
        }
    }

    //Stores the calculated status in the client
    public static client updateClientStatus(client theClient)
    {
        theClient.setClientStatus(calculateClientStatus(theClient));
        return theClient;
    }
}
