using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

class clientSerialiserFunctions
{
    //Writes the client list to a dataset file; returns false when it can't write
    public static bool serialise(string fileName, List<client> clients)
    {
        try
        {
            using (FileStream theFile = File.Create(fileName))
            {
                new DataContractSerializer(typeof(List<client>)).WriteObject(theFile, clients);
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    //Reads the client list of a dataset file; throws when the file is not one
    public static List<client> deserialise(string fileName)
    {
        using (FileStream theFile = File.OpenRead(fileName))
        {
            return (List<client>)new DataContractSerializer(typeof(List<client>)).ReadObject(theFile);
        }
    }
}
