/*
 * Declares the shared vocabulary and contracts for a machine's local record: log levels, device
 * categories, identifying-hardware kinds and two database interfaces. IComputerDatabase groups
 * credentials, encryption keys, hardware snapshots named by a hash string and event logging, while
 * IReplicationDatabase covers syncing cloud settings and two status checks. Both interfaces begin
 * with Open(filename) and Close().
 */
namespace ZALLAFEN.WebApp.ClientManager.Data {
    using System;
    using System.Text;
    using System.Xml.Linq;
    using System.Data.SQLite;
    using System.Collections.Generic;
    /// <summary>
    /// No member has an explicit value, so each enum here numbers from 0 and Unknown is its
    /// default.
    /// </summary>
    public enum LogLevels {
        Unknown,
        Error,
        Warning,
        Information
    }
    /// <summary>
    /// Sixteen categories for devices added to a snapshot, running from 0 (Unknown) to 15 (BluRay).
    /// </summary>
    public enum DeviceTypes {
        Unknown,
        Baseboard,
        Bios,
        MassStorage,
        VideoCard,
        Display,
        NetworkCard,
        Manufacturer,
        Model,
        Modem,
        Processor,
        SoundCard,
        Memory,
        CD,
        DVD,
        BluRay
    }
    /// <summary>
    /// Four kinds, 0 (Unknown) to 3 (BiosSerialNumber).
    /// </summary>
    public enum IdentifyingDeviceTypes {
        Unknown,
        MACAddress,
        HardDriveSerialNumber,
        BiosSerialNumber
    }
    public interface IReplicationDatabase {
        void Open(string filename);
        void Close();
        void SyncCloudSettings(object syncPackage, StringBuilder syncDetails);
        /// <summary>
        /// Nullable results allow a third answer besides true and false.
        /// </summary>
        bool? IsComputerSecurityDisabled();
        bool? IsComputerActive();
    }
    public interface IComputerDatabase {
        void Open(string filename);
        void Close();
        bool IsOpen();
        bool HasCredentials();
        /// <summary>
        /// The out values must be assigned by any implementation even when it returns false.
        /// </summary>
        bool GetCredentials(out Guid uniqueId, out string password);
        void SetCredentials(Guid guid, string password);
        void SetEncryptionKeys(string publicKey, string privateKey);
        /// <summary>
        /// One flag chooses whether the private key goes into the returned string.
        /// </summary>
        string GetEncryptionKey(bool includePrivateKey);
        void SetIdentifyingHardware(List<IdentifyingDevice> devices);
        List<IdentifyingDevice> GetIdentifyingHardware();
        void SetMACAddresses(string[] macAddresses);
        void SetIPAddresses(string[] ipAddresses);
        void SetHardDriveSerialNumbers(string[] serialNumbers);
        void SetServiceTag(string serviceTag);
        void ClearHardwareInfo();
        /// <summary>
        /// The same hash string names a snapshot across these four calls.
        /// </summary>
        bool HardwareSnapshotExists(string hardwareHash);
        int CreateHardwareSnapshot(string hardwareHash);
        void AddDeviceToHardwareSnapshot(string hardwareHash, DeviceTypes type, string description);
        void SetHardwareSnapshot(string hardwareHash);
        /// <summary>
        /// Returns the same model type that the cloud SOAP hardware sync operations accept.
        /// </summary>
        ZALLAFEN.WebApp.ClientManager.CloudServices.HardwareSyncModel GetUnsyncedHardwareProfiles();
        void MarkSyncedHardwareProfiles(ZALLAFEN.WebApp.ClientManager.CloudServices.HardwareSyncModel model);
        XDocument GetHardwareSnapshot(string hardwareHash);
        XDocument GetUnsyncedHardwareSnapshots();
        void LogEvent(LogLevels level, string source, int eventId, string info);
        /// <summary>
        /// Returning IQueryable lets callers compose further query operators, and each nullable
        /// filter may be passed as null.
        /// </summary>
        System.Linq.IQueryable<Event> GetEvents(DateTime start, DateTime end, string source, int? eventId, LogLevels? level, bool? synced, int? count);
    }
}
