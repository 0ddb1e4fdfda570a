/*
 * Stores one client computer's local state in a SQLite file: a single credentials pair, a single
 * key pair, identifying hardware values, network addresses, hardware snapshots keyed by a hash
 * with their device lists, a history of which snapshot was current, and an event log. Open must
 * run first: it creates the schema only for a new file, and every other method then works through
 * the inherited connection and the ExecuteNonQuery/GetDataTable helpers. For hardware, a caller
 * registers a hash with CreateHardwareSnapshot, binds devices to it with
 * AddDeviceToHardwareSnapshot, and records it as current with SetHardwareSnapshot. Unsynced
 * history rows are read by GetUnsyncedHardwareProfiles or GetUnsyncedHardwareSnapshots, and
 * MarkSyncedHardwareProfiles flags them as synced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Xml;
using System.IO;
using System.Data.SQLite;
using System.Data;
using ZALLAFEN.WebApp.ClientManager.CloudServices;
using System.Linq;

namespace ZALLAFEN.WebApp.ClientManager.Data
{
    /// <summary>
    /// Each method builds its own command on the connection opened by Open. Credentials and
    /// Encryption are kept to at most one row by their setters, and their getters read only row 0.
    /// </summary>
    public class SQLiteComputerDatabase : SQLiteBase, IComputerDatabase
    {
        /// <summary>
        /// Schema script, run once by Open when the database file is new. HardwareSnapshots uses
        /// the hash text as its primary key, so inserting an existing hash through
        /// CreateHardwareSnapshot violates the key; HardwareSnapshotExists can test for it first.
        /// Synced defaults to 0, so history and event rows start out unsynced without the inserts
        /// naming that column.
        /// </summary>
        private string ClientDatabaseSQL = @"
                    CREATE TABLE Credentials (
                      Id INTEGER PRIMARY KEY,
                      UniqueId TEXT,
                      Password TEXT);
 
                    CREATE TABLE Encryption (
                      Id INTEGER PRIMARY KEY,
                      PublicKey TEXT,
                      PrivateKey TEXT);                    

                    CREATE TABLE IdentifyingHardware (
                      Id INTEGER PRIMARY KEY,
                      Type INTEGER,
                      Value TEXT);

                    CREATE TABLE OperatingSystems (
                      Id INTEGER PRIMARY KEY,
                      ProductName TEXT,
                      Description TEXT);

                    CREATE TABLE ComputerOperatingSystemBindings (
                      Id INTEGER PRIMARY KEY,
                      ComputerId INTEGER,
                      OperatingSystemId INTEGER,
                      FOREIGN KEY(ComputerId) REFERENCES Computers(Id),
                      FOREIGN KEY(OperatingSystemId) REFERENCES OperatingSystems(Id));

                    CREATE TABLE Devices (
                      Id INTEGER PRIMARY KEY,
                      TypeId INTEGER,
                      Description TEXT);

                    CREATE TABLE IPAddresses (
                      Id INTEGER PRIMARY KEY,
                      IPAddress TEXT);

                    CREATE TABLE MACAddresses (
                      Id INTEGER PRIMARY KEY,
                      MAC TEXT);

                    CREATE TABLE HardwareSnapshots (
                      HardwareHash TEXT PRIMARY KEY);

                    CREATE TABLE HardwareSnapshotDeviceBindings (
                      Id INTEGER PRIMARY KEY,
                      DeviceId INTEGER,
                      HardwareHash TEXT,
                      FOREIGN KEY(HardwareHash) REFERENCES HardwareSnapshots(HardwareHash));

                    CREATE TABLE HardwareSnapshotBindings (
                      Id INTEGER PRIMARY KEY,
                      HardwareHash TEXT,
                      Recorded DATETIME,
                      Synced INTEGER DEFAULT 0,
                      FOREIGN KEY(HardwareHash) REFERENCES HardwareSnapshots(HardwareHash));

                    CREATE TABLE EventLog (
                      Id INTEGER PRIMARY KEY,
                      Synced INTEGER DEFAULT 0,
                      Recorded DATETIME,
                      Source TEXT,
                      EventId INTEGER,
                      Level INTEGER,
                      Description TEXT);";

        public override void Open(string filename)
        {
            // Captured before base.Open, so it reflects whether the file existed before this call
            // opened it.
            var needsInitialize = false;

            if (!File.Exists(filename))
            {
                needsInitialize = true;
            }

            base.Open(filename);

            // The schema is applied only to a file that did not exist beforehand. An existing file
            // is used as it is, with no check or migration of its tables.
            if (needsInitialize)
            {
                var command = _connection.CreateCommand();
                command.CommandText = ClientDatabaseSQL;
                ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Returns true as soon as Credentials has any row. Whether the UniqueId or Password in
        /// that row is filled in is not checked.
        /// </summary>
        public bool HasCredentials()
        {
            // Return true if UniqueId exists in Credentials
            var command = _connection.CreateCommand();
            command.CommandText = @"SELECT UniqueId from Credentials";
            var dt = GetDataTable(command);
            
            if (dt.Rows.Count == 0)
                return false;
            
            return true;
        }

        /// <summary>
        /// Reads the first Credentials row. With no rows, it returns false with Guid.Empty and a
        /// null password. Guid.Parse throws FormatException if the stored text is not a GUID;
        /// SetCredentials stores Guid.ToString(), which always parses back.
        /// </summary>
        public bool GetCredentials(out Guid uniqueId, out string password)
        {
            // Grab UniqueId and Password from Credentials
            var command = _connection.CreateCommand();
            command.CommandText = @"SELECT UniqueId, Password from Credentials";
            var d = GetDataTable(command);

            if (d.Rows.Count == 0)
            {
                uniqueId = Guid.Empty;
                password = null;
                return false;
            }

            uniqueId = Guid.Parse(d.Rows[0].Field<string>("UniqueId"));
            password = d.Rows[0].Field<string>("Password");

            return true;
        }

        /// <summary>
        /// Deleting before inserting keeps the table at one row, the one GetCredentials reads.
        /// Between the two statements the table is empty.
        /// </summary>
        public void SetCredentials(Guid uniqueId, string password)
        {
            // Insert Credentials
            var del = _connection.CreateCommand();
            del.CommandText = "DELETE FROM Credentials";
            ExecuteNonQuery(del);

            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO Credentials (UniqueId, Password) VALUES (@uniqueId, @password)";
            command.Parameters.AddWithValue("@uniqueId", uniqueId.ToString());
            command.Parameters.AddWithValue("@password", password);

            ExecuteNonQuery(command);
        }

        /// <summary>
        /// Returns only one key: the private key when includePrivateKey is true, otherwise the
        /// public key. Returns null when no key pair has been stored.
        /// </summary>
        public string GetEncryptionKey(bool includePrivateKey)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "SELECT PublicKey, PrivateKey FROM Encryption";
            var d = GetDataTable(command);

            if (d.Rows.Count == 0)
                return null;

            if (includePrivateKey)
            {
                return d.Rows[0].Field<string>("PrivateKey");
            }

            return d.Rows[0].Field<string>("PublicKey");
        }

        /// <summary>
        /// Replaces the key pair with the same delete-then-insert pattern as SetCredentials, so
        /// GetEncryptionKey always reads the latest pair.
        /// </summary>
        public void SetEncryptionKeys(string publicKey, string privateKey)
        {
            var del = _connection.CreateCommand();
            del.CommandText = "DELETE FROM Encryption";
            ExecuteNonQuery(del);

            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO Encryption (PublicKey, PrivateKey) VALUES (@publicKey, @privateKey)";
            command.Parameters.AddWithValue("@publicKey", publicKey);
            command.Parameters.AddWithValue("@privateKey", privateKey);
            ExecuteNonQuery(command);
        }

        /// <summary>
        /// HardwareSnapshots and HardwareSnapshotBindings are left untouched, so known hashes and
        /// the current-snapshot history survive while each hash's device list becomes empty.
        /// Credentials, keys, identifying hardware and the event log are also kept.
        /// </summary>
        public void ClearHardwareInfo()
        {
            // The tables of this class's schema; it has no computer information table.
            ExecuteNonQuery("DELETE FROM HardwareSnapshotDeviceBindings");
            ExecuteNonQuery("DELETE FROM Devices");
            ExecuteNonQuery("DELETE FROM MACAddresses");
            ExecuteNonQuery("DELETE FROM IPAddresses");
            ExecuteNonQuery("DELETE FROM OperatingSystems");
        }

        public void SetHardDriveSerialNumbers(string[] serialNumbers)
        {
        }

        public void SetServiceTag(string serviceTag)
        {
        }

        /// <summary>
        /// Exact text match on the hash; true if a HardwareSnapshots row exists for it.
        /// </summary>
        public bool HardwareSnapshotExists(string hardwareHash)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "SELECT * FROM HardwareSnapshots WHERE HardwareHash = @hardwareHash";
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            var dt = GetDataTable(command);
           
            if (dt.Rows.Count == 0)
                return false;
            
            return true;
        }

        /// <summary>
        /// Insert and SELECT run as one batch on the same connection, so last_insert_rowid()
        /// returns this insert's row. The value is SQLite's implicit rowid, since the primary key
        /// is TEXT; other methods key on the hash, not this number. Convert.ToInt32 throws
        /// OverflowException for a rowid above int.MaxValue.
        /// </summary>
        public int CreateHardwareSnapshot(string hardwareHash)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO HardwareSnapshots (HardwareHash) VALUES (@hardwareHash); SELECT last_insert_rowid() AS Id";
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            var dt = GetDataTable(command);
            return Convert.ToInt32(dt.Rows[0].Field<Int64>("Id"));
        }

        /// <summary>
        /// Devices are shared across snapshots: AddDevice returns the existing row for an identical
        /// type and description. The binding check then makes repeated calls with the same
        /// arguments add nothing. The hash is not checked against HardwareSnapshots here.
        /// </summary>
        public void AddDeviceToHardwareSnapshot(string hardwareHash, DeviceTypes type, string description)
        {
            var deviceId = AddDevice(type, description);

            // Find out if binding already exists
            var existingSnapshotDeviceBindingId = GetHardwareSnapshotDeviceBinding(hardwareHash, deviceId);

            if (existingSnapshotDeviceBindingId.HasValue)
                return;

            // Otherwise, create the binding
            var command = _connection.CreateCommand();
            command.CommandText =
                "INSERT INTO HardwareSnapshotDeviceBindings (DeviceId, HardwareHash) VALUES (@deviceId, @hardwareHash)";
            command.Parameters.AddWithValue("@deviceId", deviceId);
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            ExecuteNonQuery(command);
        }

        /// <summary>
        /// Returns the Id of the binding for this hash and device, or null when there is none.
        /// </summary>
        private int? GetHardwareSnapshotDeviceBinding(string hardwareHash, int deviceId)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "SELECT Id FROM HardwareSnapshotDeviceBindings WHERE DeviceId = @deviceId AND HardwareHash = @hardwareHash";
            command.Parameters.AddWithValue("@deviceId", deviceId);
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            var dt = GetDataTable(command);

            if (dt.Rows.Count == 0)
                return null;

            return Convert.ToInt32(dt.Rows[0].Field<Int64>("Id"));
        }

        /// <summary>
        /// Looks up a device by exact type number and description. The enum is stored as its int
        /// value, matching how AddDevice inserts it.
        /// </summary>
        private int? GetDeviceId(DeviceTypes type, string description)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "SELECT Id FROM Devices WHERE TypeId = @typeId AND Description = @description";
            command.Parameters.AddWithValue("@typeId", (int) type);
            command.Parameters.AddWithValue("@description", description);
            var dt = GetDataTable(command);

            if (dt.Rows.Count == 0)
                return null;

            return Convert.ToInt32(dt.Rows[0].Field<Int64>("Id"));
        }

        /// <summary>
        /// Get-or-create: returns the existing Id if the pair is already stored. Otherwise it
        /// inserts a row and returns its new rowid, using the same batch pattern as
        /// CreateHardwareSnapshot.
        /// </summary>
        private int AddDevice(DeviceTypes type, string description)
        {
            var deviceId = GetDeviceId(type, description);

            if (deviceId != null)
                return deviceId.Value;

            // does not exist, create new device entry
            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO Devices (TypeId, Description) VALUES (@typeId, @description); SELECT last_insert_rowid() AS Id";
            command.Parameters.AddWithValue("@typeId", (int)type);
            command.Parameters.AddWithValue("@description", description);
            var dt = GetDataTable(command);
            return Convert.ToInt32(dt.Rows[0].Field<Int64>("Id"));
        }

        /// <summary>
        /// Appends a history row only when the hash differs from the latest recorded one. For
        /// example, calls with A, A, B, A produce three rows: A, B, A. Recorded is UTC time.
        /// </summary>
        public void SetHardwareSnapshot(string hardwareHash)
        {
            if (IsCurrentHardwareSnapshot(hardwareHash))
                return;

            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO HardwareSnapshotBindings (HardwareHash, Recorded) VALUES (@hardwareHash, @now)";
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            command.Parameters.AddWithValue("@now", DateTime.UtcNow);
            ExecuteNonQuery(command);
        }

        /// <summary>
        /// Compares against the most recent history row by Recorded. With an empty history it
        /// returns false, so the first SetHardwareSnapshot always inserts.
        /// </summary>
        public bool IsCurrentHardwareSnapshot(string hardwareHash)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "SELECT HardwareHash FROM HardwareSnapshotBindings ORDER BY Recorded DESC LIMIT 1";
            var dt = GetDataTable(command);
            
            if (dt.Rows.Count == 0)
                return false;

            return hardwareHash == dt.Rows[0].Field<string>("HardwareHash");
        }

        /// <summary>
        /// Replaces the whole set. One command is reused, and its parameters are cleared on each
        /// pass so only the current address is bound. An empty array leaves the table empty. A null
        /// array throws in the foreach after the delete has already run.
        /// </summary>
        public void SetMACAddresses(string[] macAddresses)
        {
            // Delete any MACAddresses
            var del = _connection.CreateCommand();
            del.CommandText = "DELETE FROM MACAddresses";
            ExecuteNonQuery(del);

            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO MACAddresses (MAC) VALUES (@macAddress)";
            
            foreach (var macAddress in macAddresses)
            {
                command.Parameters.Clear();

                command.Parameters.AddWithValue("@macAddress", macAddress);

                ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Same replace-all pattern as SetMACAddresses, applied to IPAddresses, including the empty
        /// and null cases.
        /// </summary>
        public void SetIPAddresses(string[] ipAddresses)
        {
            // Delete any IP addresses
            var del = _connection.CreateCommand();
            del.CommandText = "DELETE FROM IPAddresses";
            ExecuteNonQuery(del);

            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO IPAddresses (IPAddress) VALUES (@ipAddress)";
            
            foreach (var ipAddress in ipAddresses)
            {
                command.Parameters.Clear();

                command.Parameters.AddWithValue("@ipAddress", ipAddress);

                ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// The fragment writer fills a StringBuilder, which is then parsed. The output is a single
        /// hardwareHash-devices element, so it forms one root that XDocument.Parse accepts. An
        /// unknown hash makes GetHardwareSnapshotXml throw InvalidOperationException.
        /// </summary>
        public XDocument GetHardwareSnapshot(string hardwareHash)
        {
            var settings = new XmlWriterSettings
                               {
                                   OmitXmlDeclaration = true,
                                   Indent = true,
                                   ConformanceLevel = ConformanceLevel.Fragment,
                                   CloseOutput = false
                               };

            var sb = new StringBuilder();
            var writer = XmlWriter.Create(sb, settings);
            GetHardwareSnapshotXml(hardwareHash, writer);
            writer.Flush();
            return XDocument.Parse(sb.ToString());
        }

        /// <summary>
        /// Snapshots gets one entry per unsynced history row, and Profiles gets one device list per
        /// distinct hash. For example, rows (t1,A), (t2,B), (t3,A) give three Snapshots entries and
        /// two profiles, A and B. The same model is what MarkSyncedHardwareProfiles expects back.
        /// </summary>
        public HardwareSyncModel GetUnsyncedHardwareProfiles()
        {
            var model = new HardwareSyncModel
                            {
                                Snapshots = new Dictionary<DateTime, string>(), 
                                Profiles = new List<HardwareProfile>()
                            };

            var command = _connection.CreateCommand();
            command.CommandText = "SELECT HardwareHash, Recorded FROM HardwareSnapshotBindings WHERE Synced = 0";
            var hardwareHashes = new List<string>();
            var dt = GetDataTable(command);
            foreach (DataRow row in dt.Rows)
            {
                var hash = row.Field<string>("HardwareHash");
                // The indexer is used instead of Add, so two rows with the same Recorded time do
                // not throw. The later-read hash replaces the earlier one, and only that pair is
                // later marked synced.
                model.Snapshots[row.Field<DateTime>("Recorded")] = hash;
                hardwareHashes.Add(hash);
            }

            foreach (var hardwareHash in hardwareHashes.Distinct())
            {
                var profile = GetHardwareProfile(hardwareHash);
                model.Profiles.Add(profile);
            }

            return model;
        }

        /// <summary>
        /// Builds the device list from the binding join. An unknown hash yields an empty list,
        /// whereas GetHardwareSnapshotXml throws for one.
        /// </summary>
        private HardwareProfile GetHardwareProfile(string hardwareHash)
        {
            var profile = new HardwareProfile();
            profile.Devices = new List<HardwareDevice>();
            profile.HardwareHash = hardwareHash;

            var command = _connection.CreateCommand();
            command.CommandText = @"SELECT Devices.TypeId, Devices.Description FROM Devices
                                         INNER JOIN HardwareSnapshotDeviceBindings ON HardwareSnapshotDeviceBindings.DeviceId = Devices.Id
                                         WHERE HardwareSnapshotDeviceBindings.HardwareHash = @hardwareHash";
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            var dt = GetDataTable(command);

            foreach (DataRow row in dt.Rows)
            {
                profile.Devices.Add(new HardwareDevice
                {
                    Description = row.Field<string>("Description"), 
                    Type = (int)row.Field<Int64>("TypeId")
                });
            }

            return profile;
        }

        /// <summary>
        /// Matching on both hash and Recorded flags only the rows that were read into the model. A
        /// history row added after the read, even with the same hash, stays unsynced.
        /// </summary>
        public void MarkSyncedHardwareProfiles(HardwareSyncModel model)
        {
            foreach (var snapshot in model.Snapshots)
            {
                var command = _connection.CreateCommand();
                command.CommandText = @"UPDATE HardwareSnapshotBindings SET Synced = 1 WHERE
                                          HardwareHash = @hardwareHash AND
                                          Recorded = @recorded";
                command.Parameters.AddWithValue("@hardwareHash", snapshot.Value);
                command.Parameters.AddWithValue("@recorded", snapshot.Key);
                ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Produces a hardwareHashes root holding one hardwareHash element per unsynced history
        /// row, followed by one hardwareHash-devices element per distinct hash. Convert.ToString
        /// formats the Recorded time in the current culture. No rows are marked synced here.
        /// </summary>
        public XDocument GetUnsyncedHardwareSnapshots()
        {
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true,
                ConformanceLevel = ConformanceLevel.Fragment,
                CloseOutput = false
            };

            var sb = new StringBuilder();
            var writer = XmlWriter.Create(sb, settings);

            writer.WriteStartElement("hardwareHashes");

            var command = _connection.CreateCommand();
            command.CommandText = "SELECT HardwareHash, Recorded FROM HardwareSnapshotBindings WHERE Synced = 0";
            var hardwareHashes = new List<string>();
            var dt = GetDataTable(command);
            foreach (DataRow row in dt.Rows)
            {
                writer.WriteStartElement("hardwareHash");
                var hash = row.Field<string>("HardwareHash");
                hardwareHashes.Add(hash);
                writer.WriteAttributeString("hardwareHash", hash);
                writer.WriteAttributeString("recorded", Convert.ToString(row.Field<DateTime>("Recorded")));
                writer.WriteEndElement();
            }

            foreach (var hardwareHash in hardwareHashes.Distinct())
            {
                GetHardwareSnapshotXml(hardwareHash, writer);
            }

            writer.WriteEndElement();

            writer.Flush();
            writer.Close();

            return XDocument.Parse(sb.ToString());
        }

        /// <summary>
        /// Throws InvalidOperationException when the hash is not in HardwareSnapshots. Otherwise it
        /// writes one element whose device children carry the numeric TypeId as text and the
        /// description. It writes into the caller's writer and neither flushes nor closes it.
        /// </summary>
        private void GetHardwareSnapshotXml(string hardwareHash, XmlWriter writer)
        {
            var command = _connection.CreateCommand();
            command.CommandText = "SELECT HardwareHash FROM HardwareSnapshots WHERE HardwareHash = @hardwareHash";
            command.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            var dt = GetDataTable(command);

            if (dt.Rows.Count == 0)
            {
                throw new InvalidOperationException(
                    string.Format("Hardware hardwareHash doesn't exist (hash = {0})", hardwareHash));
            }

            writer.WriteStartElement("hardwareHash-devices");
            writer.WriteAttributeString("hardwareHash", hardwareHash);

            var devicesCommand = _connection.CreateCommand();
            devicesCommand.CommandText = @"SELECT Devices.TypeId, Devices.Description FROM Devices
                                         INNER JOIN HardwareSnapshotDeviceBindings ON HardwareSnapshotDeviceBindings.DeviceId = Devices.Id
                                         WHERE HardwareSnapshotDeviceBindings.HardwareHash = @hardwareHash";
            devicesCommand.Parameters.AddWithValue("@hardwareHash", hardwareHash);
            var devices = GetDataTable(devicesCommand);

            foreach (DataRow row in devices.Rows)
            {
                writer.WriteStartElement("device");
                writer.WriteAttributeString("type", Convert.ToString(row.Field<Int64>("TypeId")));
                writer.WriteAttributeString("description", row.Field<string>("Description"));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Replace-all pattern: deletes every row, then inserts one per list entry with cleared
        /// parameters on the reused command. A null list throws after the delete has run.
        /// </summary>
        public void SetIdentifyingHardware(List<IdentifyingDevice> devices)
        {
            // Remove identifying hardware
            var del = _connection.CreateCommand();
            del.CommandText = "DELETE FROM IdentifyingHardware";
            ExecuteNonQuery(del);

            var command = _connection.CreateCommand();
            command.CommandText = "INSERT INTO IdentifyingHardware (Type, Value) VALUES (@type, @value)";
            foreach (var d in devices)
            {
                command.Parameters.Clear();

                command.Parameters.AddWithValue("@type", d.Type);
                command.Parameters.AddWithValue("@value", d.Value);
                ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Type comes back from SQLite as Int64 and is narrowed to int before the enum cast. A
        /// stored number that no enum member defines is kept as that raw value.
        /// </summary>
        public List<IdentifyingDevice> GetIdentifyingHardware()
        {
            var hardware = new List<IdentifyingDevice>();

            var command = _connection.CreateCommand();
            command.CommandText = "SELECT Type, Value FROM IdentifyingHardware";
            var d = GetDataTable(command);

            foreach (DataRow row in d.Rows)
            {
                hardware.Add(new IdentifyingDevice
                                 {
                                     Type = (IdentifyingDeviceTypes)(int)row.Field<Int64>("Type"),
                                     Value = row.Field<string>("Value")
                                 });
            }

            return hardware;
        }

        /// <summary>
        /// Recorded uses UTC, and Synced is left at its default of 0, so GetEvents with synced
        /// false returns the new row.
        /// </summary>
        public void LogEvent(LogLevels level, string source, int eventId, string info)
        {
            var command = _connection.CreateCommand();
            command.CommandText =
                    "INSERT INTO EventLog (Recorded, Level, Source, EventId, Description) VALUES (@recorded, @level, @source, @eventId, @description)";
            command.Parameters.AddWithValue("@recorded", DateTime.UtcNow);
            command.Parameters.AddWithValue("@level", (int)level);
            command.Parameters.AddWithValue("@description", info);
            command.Parameters.AddWithValue("@source", source);
            command.Parameters.AddWithValue("@eventId", eventId);
            ExecuteNonQuery(command);
        }

        /// <summary>
        /// Builds the query from the filters that are supplied; a null filter, or a null or empty
        /// source, adds no condition. Start and end are both exclusive. Source uses LIKE, so % and
        /// _ act as wildcards. The result is an in-memory list exposed as IQueryable, so any
        /// further LINQ runs in memory, not in SQL.
        /// </summary>
        public IQueryable<Event> GetEvents(DateTime start, DateTime end, string source, int? eventId, LogLevels? level,
            bool? synced, int? count)
        {
            var events = new List<Event>();
            var command = _connection.CreateCommand();
            var queryString = new StringBuilder("SELECT * FROM EventLog");

            queryString.Append(" WHERE Recorded > @start AND Recorded < @end");
            command.Parameters.AddWithValue("@start", start);
            command.Parameters.AddWithValue("@end", end);

            if (!string.IsNullOrEmpty(source))
            {
                queryString.Append(" AND Source LIKE @source");
                command.Parameters.AddWithValue("@source", source);
            }

            if (eventId != null)
            {
                queryString.Append(" AND EventId = @eventId");
                command.Parameters.AddWithValue("@eventId", eventId.Value);
            }

            if (level != null)
            {
                queryString.Append(" AND Level = @level");
                command.Parameters.AddWithValue("@level", (int)level.Value);
            }

            if (synced != null)
            {
                queryString.Append(" AND Synced = @synced");
                command.Parameters.AddWithValue("@synced", synced.Value ? 1 : 0);
            }
            
            // Ordering comes before LIMIT, so count keeps the newest events. For example, count 10
            // returns the 10 latest matching rows.
            queryString.Append(" ORDER BY Recorded DESC");

            if (count != null)
            {
                queryString.Append(" LIMIT @count");
                command.Parameters.AddWithValue("@count", count.Value);
            }

            command.CommandText = queryString.ToString();

            var data = GetDataTable(command);
            foreach (DataRow row in data.Rows)
            {
                events.Add(new Event
                               {
                                   Id = (int)row.Field<Int64>("Id"), 
                                   Synced = row.Field<Int64>("Synced") == 1,
                                   Recorded = row.Field<DateTime>("Recorded"),
                                   Source = row.Field<string>("Source"),
                                   EventId = (int)row.Field<Int64>("EventId"),
                                   Level = (LogLevels)row.Field<Int64>("Level"),
                                   Description = row.Field<string>("Description"),
                               });
            }

            return events.AsQueryable();
        }
    }
}
