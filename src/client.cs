/*
 * Holds the record of one client and their car, the unit that the lists in globalVariables keep,
 * that the main window shows as one row, and that clientSerialiserFunctions writes and reads as
 * part of a List<client> in a dataset file. Values go in once through the constructor and then
 * change one at a time through the setters. clientFunctions reads the task flags, peg number and
 * handover date to work out a status code, and writes it back with setClientStatus.
 */
using System;
using System.Runtime.Serialization;

/// <summary>
/// One client waiting for a car. The 2012-01-01 date stands for "no date" in the handover and
/// valet dates. The fields are data members so that a dataset file can hold the client list.
/// </summary>
[DataContract]
class client
{
    /// <summary>
    /// The row key: mainWindow tags each list row with it and opens the edit window by it. No
    /// setter exists, so it stays fixed once the client is built.
    /// </summary>
    [DataMember] private int clientID;
    /// <summary>
    /// Holds 1, 2 or 3 (incomplete, complete, urgent) as last stored by
    /// clientFunctions.updateClientStatus. Nothing here recomputes it when other fields change;
    /// mainWindow's Open recomputes it for each client it reads.
    /// </summary>
    [DataMember] private int clientStatus;
    [DataMember] private string firstName;
    [DataMember] private string surname;
    [DataMember] private string registration;
    [DataMember] private string make;
    [DataMember] private string model;
    [DataMember] private DateTime deliveryDate;
    [DataMember] private bool arrangedHandover;
    [DataMember] private DateTime handoverDate;
    [DataMember] private bool workOrder;
    [DataMember] private bool sevenDayInsurance;
    [DataMember] private bool plateRetention;
    [DataMember] private bool fueled;
    [DataMember] private bool isPegNumber;
    /// <summary>
    /// Counts toward a complete status only when isPegNumber is also true and this is not the empty
    /// string.
    /// </summary>
    [DataMember] private string pegNumber;
    [DataMember] private bool valetSheet;
    [DataMember] private DateTime valetDate;
    [DataMember] private int carStatus;
    [DataMember] private string phoneNumber;

    /// <summary>
    /// Sets all twenty fields from the arguments, in the order they are declared. When
    /// DataContractSerializer reads a dataset it fills the data members without running any
    /// constructor, so nothing here runs for loaded clients.
    /// </summary>
    public client(int clientID, int clientStatus, string firstName, string surname, string registration,
        string make, string model, DateTime deliveryDate, bool arrangedHandover, DateTime handoverDate,
        bool workOrder, bool sevenDayInsurance, bool plateRetention, bool fueled, bool isPegNumber,
        string pegNumber, bool valetSheet, DateTime valetDate, int carStatus, string phoneNumber)
    {
        this.clientID = clientID;
        this.clientStatus = clientStatus;
        this.firstName = firstName;
        this.surname = surname;
        this.registration = registration;
        this.make = make;
        this.model = model;
        this.deliveryDate = deliveryDate;
        this.arrangedHandover = arrangedHandover;
        this.handoverDate = handoverDate;
        this.workOrder = workOrder;
        this.sevenDayInsurance = sevenDayInsurance;
        this.plateRetention = plateRetention;
        this.fueled = fueled;
        this.isPegNumber = isPegNumber;
        this.pegNumber = pegNumber;
        this.valetSheet = valetSheet;
        this.valetDate = valetDate;
        this.carStatus = carStatus;
        this.phoneNumber = phoneNumber;
    }

    /// <summary>
    /// Each getter returns its field as it stands, with no null check.
    /// </summary>
    public int getClientID() { return clientID; }
    public int getClientStatus() { return clientStatus; }
    public string getFirstName() { return firstName; }
    public string getSurname() { return surname; }
    public string getRegistration() { return registration; }
    public string getMake() { return make; }
    public string getModel() { return model; }
    public DateTime getDeliveryDate() { return deliveryDate; }
    public bool getArrangedHandover() { return arrangedHandover; }
    public DateTime getHandoverDate() { return handoverDate; }
    public bool getWorkOrder() { return workOrder; }
    public bool getSevenDayInsurance() { return sevenDayInsurance; }
    public bool getPlateRetention() { return plateRetention; }
    public bool getFueled() { return fueled; }
    public bool getIsPegNumber() { return isPegNumber; }
    public string getPegNumber() { return pegNumber; }
    public bool getValetSheet() { return valetSheet; }
    /// <summary>
    /// Returns valetDate, although the matching setter is named setValetDate, so search for both
    /// names when changing this field.
    /// </summary>
    public DateTime getValetSheetDate() { return valetDate; }
    public int getCarStatus() { return carStatus; }
    public string getPhoneNumber() { return phoneNumber; }

    /// <summary>
    /// Setters assign without checks, and none of them touches clientStatus. After changing a task
    /// flag or the handover date, the stored status stays as it was until
    /// clientFunctions.updateClientStatus runs again.
    /// </summary>
    public void setClientStatus(int clientStatus) { this.clientStatus = clientStatus; }
    public void setFirstName(string firstName) { this.firstName = firstName; }
    public void setSurname(string surname) { this.surname = surname; }
    public void setRegistration(string registration) { this.registration = registration; }
    public void setMake(string make) { this.make = make; }
    public void setModel(string model) { this.model = model; }
    public void setDeliveryDate(DateTime deliveryDate) { this.deliveryDate = deliveryDate; }
    public void setArrangedHandover(bool arrangedHandover) { this.arrangedHandover = arrangedHandover; }
    public void setHandoverDate(DateTime handoverDate) { this.handoverDate = handoverDate; }
    public void setWorkOrder(bool workOrder) { this.workOrder = workOrder; }
    public void setSevenDayInsurance(bool sevenDayInsurance) { this.sevenDayInsurance = sevenDayInsurance; }
    public void setPlateRetention(bool plateRetention) { this.plateRetention = plateRetention; }
    public void setFueled(bool fueled) { this.fueled = fueled; }
    public void setIsPegNumber(bool isPegNumber) { this.isPegNumber = isPegNumber; }
    public void setPegNumber(string pegNumber) { this.pegNumber = pegNumber; }
    public void setValetSheet(bool valetSheet) { this.valetSheet = valetSheet; }
    public void setValetDate(DateTime valetDate) { this.valetDate = valetDate; }
    public void setCarStatus(int carStatus) { this.carStatus = carStatus; }
    public void setPhoneNumber(string phoneNumber) { this.phoneNumber = phoneNumber; }

    // The client holds no unmanaged resources, so there is nothing to release.
    public void Dispose() { }
}
