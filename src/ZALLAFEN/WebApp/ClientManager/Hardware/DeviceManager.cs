/*
 * Collects a hardware inventory of the local Windows machine through WMI queries in the root\CIMV2
 * namespace, turns each component into a Device with a readable description, and records the
 * result through an IComputerDatabase. Each per-category property runs its query once, caches the
 * list in its field and reuses it until Refresh clears every cache. AllDevices concatenates the
 * categories in a fixed order, DeviceListXml serializes that list, and HardwareProfileHash hashes
 * the XML, so the same hardware gives the same hash as long as order and formatting stay
 * unchanged. SaveHardwareProfile ties these together, while the address, serial and summary
 * properties query WMI afresh on every access.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;
using System.Xml;
using System.Text;
using ZALLAFEN.WebApp.ClientManager.Data;
using System.Security.Cryptography;

namespace ZALLAFEN.WebApp.ClientManager.Hardware {
    public class DeviceManager {
        /// <summary>
        /// Win32 call used by the display properties; the value it returns for index 80 is compared
        /// against the WMI monitor count and treated as the number of displays the system reports.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        // Unit constants
        private const double MEGABYTE = 1024 * 1024;
        /// <summary>
        /// Binary units: MEGABYTE is 1,048,576 bytes and GIGABYTE 1,073,741,824 bytes. Disks does
        /// not use them and divides by 1e9, so disk sizes are decimal gigabytes while memory and
        /// video RAM are binary.
        /// </summary>
        private const double GIGABYTE = MEGABYTE * 1024;
        
        /// <summary>
        /// Cached concatenation of all category lists; null means AllDevices rebuilds it on its
        /// next access.
        /// </summary>
        private List<Device> _allDevices;
        
        /// <summary>
        /// Per-category caches, each filled lazily by its matching property. Null means not yet
        /// queried; an empty list means the query ran and found nothing or hit a
        /// ManagementException, and that result stays cached until Refresh.
        /// </summary>
        private List<Device> _baseboards;
        private List<Device> _bios;
        private List<Device> _model;
        private List<Device> _manufacturer;
        private List<Device> _displays;
        private List<Device> _soundDevices;
        private List<Device> _cds;
        private List<Device> _dvds;
        private List<Device> _bluRays;
        private List<Device> _videoCards;
        private List<Device> _disks;
        private List<Device> _networkCards;
        private List<Device> _processors;
        private List<Device> _memory;

        public DeviceManager() {
        }

        /// <summary>
        /// Passes the current IP and MAC addresses to the database, then stores the device list as
        /// a snapshot keyed by HardwareProfileHash only when no snapshot with that hash exists, so
        /// identical hardware maps to one snapshot. SetHardwareSnapshot runs in both cases to link
        /// the snapshot to this computer. Each use of HardwareProfileHash regenerates the XML and
        /// hash, but the value does not change within the call because AllDevices is cached after
        /// its first build.
        /// </summary>
        public void SaveHardwareProfile(IComputerDatabase db) {
            // save identifying information
            db.SetIPAddresses(IPAddresses.ToArray());
            db.SetMACAddresses(MACAddresses.ToArray());

            // save device profile
            if (!db.HardwareSnapshotExists(HardwareProfileHash)) {
                // The snapshot is created before any device is added to it, under the same hash
                // used as its key.
                db.CreateHardwareSnapshot(HardwareProfileHash);

                foreach (Device d in AllDevices) {
                    db.AddDeviceToHardwareSnapshot(HardwareProfileHash, d.Type, d.Description);
                }
            }

            // associate device profile with client
            db.SetHardwareSnapshot(HardwareProfileHash);
        }

        /// <summary>
        /// Computes SHA-1 over the UTF-8 bytes of DeviceListXml and returns the 20-byte digest as
        /// Base64, which is 28 characters long. It is recomputed on every access; a change in
        /// device order, description text or XML formatting gives a different hash for the same
        /// hardware, so earlier snapshots would no longer match.
        /// </summary>
        public string HardwareProfileHash {
            get {
                SHA1CryptoServiceProvider sha1Hasher = new SHA1CryptoServiceProvider();
                byte[] hash = sha1Hasher.ComputeHash(Encoding.UTF8.GetBytes(DeviceListXml));
                return Convert.ToBase64String(hash);
            }
        }

        /// <summary>
        /// Builds an indented XML fragment without a declaration: a DeviceList element holding one
        /// device element per entry of AllDevices, in list order, with type and description
        /// attributes, such as &lt;device type="Processor" description="..." /&gt;. XmlWriter
        /// escapes special characters in attribute values. This exact text is the input to
        /// HardwareProfileHash.
        /// </summary>
        public string DeviceListXml {
            get {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.CloseOutput = false;

                StringBuilder strBuilder = new StringBuilder();
                XmlWriter xmlWriter = XmlWriter.Create(strBuilder, settings);

                xmlWriter.WriteStartElement("DeviceList");

                foreach (Device d in AllDevices) {
                    xmlWriter.WriteStartElement("device");

                    xmlWriter.WriteAttributeString("type", d.Type.ToString());
                    xmlWriter.WriteAttributeString("description", d.Description);

                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndElement();
                // Flush and Close push the writer's buffered output into the StringBuilder before
                // it is read.
                xmlWriter.Flush();
                xmlWriter.Close();

                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Clears every cache so the next access to a category property or AllDevices queries WMI
        /// again. The uncached properties are unaffected because they re-query on every access
        /// anyway.
        /// </summary>
        public void Refresh() {
            _allDevices = null;

            _baseboards = null;
            _bios = null;
            _model = null;
            _manufacturer = null;
            _displays = null;
            _soundDevices = null;
            _cds = null;
            _dvds = null;
            _bluRays = null;
            _videoCards = null;
            _disks = null;
            _networkCards = null;
            _processors = null;
            _memory = null;
        }

        /// <summary>
        /// Concatenates the categories in a fixed order: baseboard, BIOS, model, manufacturer,
        /// displays, sound, CD, DVD, Blu-ray, video, disks, network, processors, memory. Changing
        /// this order changes DeviceListXml and therefore HardwareProfileHash. The same cached list
        /// instance is returned each time, so a caller that modifies it alters the cache.
        /// </summary>
        public List<Device> AllDevices {
            get {
                if (_allDevices == null) {
                    _allDevices = new List<Device>();

                    _allDevices.AddRange(Baseboards);
                    _allDevices.AddRange(BIOS);
                    _allDevices.AddRange(Model);
                    _allDevices.AddRange(Manufacturer);
                    _allDevices.AddRange(Displays);
                    _allDevices.AddRange(SoundDevices);
                    _allDevices.AddRange(CDs);
                    _allDevices.AddRange(DVDs);
                    _allDevices.AddRange(BluRays);
                    _allDevices.AddRange(VideoCards);
                    _allDevices.AddRange(Disks);
                    _allDevices.AddRange(NetworkCards);
                    _allDevices.AddRange(Processors);
                    _allDevices.AddRange(Memory);
                }

                return _allDevices;
            }
        }

        /// <summary>
        /// One entry per Win32_BaseBoard instance, described as Manufacturer, Name and Model joined
        /// by spaces. Model is appended only if its text is not already contained in the string
        /// built so far; for example Manufacturer "Vendor", Name "Base Board" and Model "Base" give
        /// "Vendor Base Board".
        /// </summary>
        public List<Device> Baseboards {
            get {
                if (_baseboards == null) {
                    _baseboards = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");

                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";

                            if (mo["Manufacturer"] != null)
                                tmp += mo["Manufacturer"];
                            if (mo["Name"] != null)
                                tmp += " " + mo["Name"];
                            if (mo["Model"] != null && !tmp.Contains(mo["Model"].ToString()))
                                tmp += " " + mo["Model"];

                            _baseboards.Add(new Device() { Type = DeviceTypes.Baseboard, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _baseboards;
            }
        }        

        /// <summary>
        /// The manufacturer is prefixed only when the description does not already contain it,
        /// compared case-insensitively; for example Manufacturer "Vendor" with Description "VENDOR
        /// BIOS 1.2" gives just "VENDOR BIOS 1.2", while Description "BIOS 1.2" gives "Vendor BIOS
        /// 1.2". Without a description the manufacturer alone is used, and an entry is added even
        /// when both are null, with an empty description.
        /// </summary>
        public List<Device> BIOS {
            get {
                if (_bios == null) {
                    _bios = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                                   "root\\CIMV2",
                                                                                   "SELECT * FROM Win32_BIOS");
                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";
                            if (mo["Manufacturer"] != null)
                                if (mo["Description"] != null) {
                                    if (!mo["Description"].ToString().ToUpper().Contains(mo["Manufacturer"].ToString().ToUpper()))
                                        tmp += mo["Manufacturer"] + " ";
                                }
                                else {
                                    tmp += mo["Manufacturer"];
                                }

                            if (mo["Description"] != null)
                                tmp += mo["Description"];

                            _bios.Add(new Device() { Type = DeviceTypes.Bios, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _bios;
            }
        }

        /// <summary>
        /// Reads Model from Win32_ComputerSystem; an instance with a null model adds no entry, so
        /// this list can be empty.
        /// </summary>
        public List<Device> Model {
            get {
                if (_model == null) {
                    _model = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                                   "root\\CIMV2",
                                                                                   "SELECT * FROM Win32_ComputerSystem");
                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = (String)mo["Model"];

                            if (tmp != null)
                                _model.Add(new Device() { Type = DeviceTypes.Model, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _model;
            }
        }

        /// <summary>
        /// Same WMI class as Model but a separate query, reading Manufacturer; null values add no
        /// entry.
        /// </summary>
        public List<Device> Manufacturer {
            get {
                if (_manufacturer == null) {
                    _manufacturer = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                                   "root\\CIMV2",
                                                                                   "SELECT * FROM Win32_ComputerSystem");
                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = (String)mo["Manufacturer"];

                            if (tmp != null)
                                _manufacturer.Add(new Device() { Type = DeviceTypes.Manufacturer, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _manufacturer;
            }
        }

        /// <summary>
        /// Fallback for Displays that lists Win32_DesktopMonitor instances by description, then
        /// pads with placeholder entries up to the count from GetSystemMetrics(80); for example one
        /// WMI monitor and a reported count of 2 add one placeholder. It is not cached and builds a
        /// new list on every call.
        /// </summary>
        private List<Device> Displays_AlternateMethod {
            get {
                List<Device> d = new List<Device>();

                try {
                    ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                               "root\\CIMV2",
                                                                               "SELECT * FROM Win32_DesktopMonitor");
                    int monitorCount = 0;

                    foreach (ManagementObject mo in srh.Get()) {
                        monitorCount++;

                        string desc = "";
                        if (mo["Description"] != null)
                            desc += mo["Description"];

                        d.Add(new Device() { Type = DeviceTypes.Display, Description = desc });
                    }

                    // Add placeholder entries for monitors that the system reports but that were not listed above.  This could happen
                    // if the drivers for the video card were not installed correctly.
                    int winApiDisplayCount = GetSystemMetrics(80);
                    if (monitorCount < winApiDisplayCount) {
                        for (int count = monitorCount; count < winApiDisplayCount; count++)
                            d.Add(new Device() { Type = DeviceTypes.Display, Description = "Unknown Monitor Type (try updating video card driver)" });
                    }
                }
                catch (ManagementException) { }

                return d;
            }
        }

        /// <summary>
        /// Counts Win32_PnPEntity instances whose Service value equals "monitor" after lowercasing,
        /// so "Monitor" matches too. When none match, the whole result comes from
        /// Displays_AlternateMethod. Otherwise placeholders fill the gap to GetSystemMetrics(80);
        /// for example 2 matched monitors and a reported count of 3 add one "Unknown Monitor Type"
        /// entry. A ManagementException leaves whatever was collected so far in the cache.
        /// </summary>
        public List<Device> Displays {
            get {
                if (_displays == null) {
                    _displays = new List<Device>();

                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                                   "root\\CIMV2",
                                                                                   "SELECT * FROM Win32_PnPEntity");
                        String wmi_Monitor = "monitor";
                        int wmiDetectedDisplays = 0;

                        foreach (ManagementObject mo in srh.Get()) {
                            object tmpObject = mo["Service"];
                            if (tmpObject != null && (wmi_Monitor.CompareTo(tmpObject.ToString().ToLower()) == 0)) {
                                wmiDetectedDisplays++;

                                String tmp = "";

                                if (mo["Description"] != null)
                                    tmp += mo["Description"];

                                _displays.Add(new Device() { Type = DeviceTypes.Display, Description = tmp });
                            }
                        }

                        // Try alternate method if query for display returned nothing.
                        if (wmiDetectedDisplays == 0) {
                            _displays.AddRange(Displays_AlternateMethod);
                        }
                        else {
                            int winApiDisplayCount = GetSystemMetrics(80);

                            if (wmiDetectedDisplays < winApiDisplayCount) {
                                for (int count = wmiDetectedDisplays; count < winApiDisplayCount; count++)
                                    _displays.Add(new Device() { Type = DeviceTypes.Display, Description = "Unknown Monitor Type (try updating video card driver)" });
                            }
                        }
                    }
                    catch (ManagementException) { }
                }

                return _displays;
            }
        }

        /// <summary>
        /// Private, but still included in AllDevices and so in the hash. The description is Name,
        /// followed after a space by Description only when the two differ; if both are "Speakers",
        /// the result is "Speakers" once.
        /// </summary>
        private List<Device> SoundDevices {
            get {
                if (_soundDevices == null) {
                    _soundDevices = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                                                                                   "SELECT * FROM Win32_SoundDevice");

                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";

                            if (mo["Name"] != null)
                                tmp += mo["Name"];

                            if (mo["Description"] != null && tmp.CompareTo(mo["Description"]) != 0) {
                                if (tmp.Length > 0)
                                    tmp += " ";
                                tmp += mo["Description"];
                            }

                            _soundDevices.Add(new Device() { Type = DeviceTypes.SoundCard, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _soundDevices;
            }
        }

        /// <summary>
        /// Runs its own Win32_CDROMDrive query and keeps only drives whose Name and DeviceID both
        /// lack "DVD" and "BD", matched case-sensitively. The description is Name followed by
        /// MediaType and Manufacturer when present, each after a space.
        /// </summary>
        public List<Device> CDs {
            get {
                if (_cds == null) {
                    _cds = new List<Device>();
                    try {
                        ManagementObjectSearcher srh =
                            new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_CDROMDrive");
                        foreach (ManagementObject mo in srh.Get()) {
                            string deviceId = null;
                            string temp = mo["Name"].ToString();

                            if (mo["DeviceID"] != null)
                                deviceId = mo["DeviceID"].ToString();

                            string fullDescription = temp;
                            if (mo["MediaType"] != null)
                                fullDescription += string.Format(" {0}", mo["MediaType"]);
                            if (mo["Manufacturer"] != null)
                                fullDescription += string.Format(" {0}", mo["Manufacturer"]);

                            // Drives marked DVD or BD belong to the other two optical lists; a
                            // drive whose Name or DeviceID contains both markers appears in both
                            // DVDs and BluRays.
                            if (temp.Contains("DVD") || (deviceId != null && deviceId.Contains("DVD")))
                                continue;

                            if (temp.Contains("BD") || (deviceId != null && deviceId.Contains("BD")))
                                continue;

                            _cds.Add(new Device() { Type = DeviceTypes.CD, Description = fullDescription });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _cds;
            }
        }

        /// <summary>
        /// Same query and description format as CDs, but keeps only drives with "DVD" in Name or
        /// DeviceID. Together with CDs and BluRays, this filter places every optical drive in at
        /// least one list.
        /// </summary>
        public List<Device> DVDs {
            get {
                if (_dvds == null) {
                    _dvds = new List<Device>();
                    try {
                        ManagementObjectSearcher srh =
                            new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_CDROMDrive");
                        foreach (ManagementObject mo in srh.Get()) {
                            string deviceId = null;
                            string temp = mo["Name"].ToString();

                            if (mo["DeviceID"] != null)
                                deviceId = mo["DeviceID"].ToString();

                            string fullDescription = temp;
                            if (mo["MediaType"] != null)
                                fullDescription += string.Format(" {0}", mo["MediaType"]);
                            if (mo["Manufacturer"] != null)
                                fullDescription += string.Format(" {0}", mo["Manufacturer"]);

                            if (!temp.Contains("DVD") && !(deviceId != null && deviceId.Contains("DVD")))
                                continue;

                            _dvds.Add(new Device() { Type = DeviceTypes.DVD, Description = fullDescription });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _dvds;
            }
        }

        /// <summary>
        /// Keeps drives whose Name or DeviceID contains "BD", case-sensitively, with the same
        /// description format as CDs and DVDs.
        /// </summary>
        public List<Device> BluRays {
            get {
                if (_bluRays == null) {
                    _bluRays = new List<Device>();
                    try {
                        ManagementObjectSearcher srh =
                            new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_CDROMDrive");
                        foreach (ManagementObject mo in srh.Get()) {
                            string deviceId = null;
                            string temp = mo["Name"].ToString();

                            if (mo["DeviceID"] != null)
                                deviceId = mo["DeviceID"].ToString();

                            string fullDescription = temp;
                            if (mo["MediaType"] != null)
                                fullDescription += string.Format(" {0}", mo["MediaType"]);
                            if (mo["Manufacturer"] != null)
                                fullDescription += string.Format(" {0}", mo["Manufacturer"]);

                            if (!temp.Contains("BD") && !(deviceId != null && deviceId.Contains("BD")))
                                continue;

                            _bluRays.Add(new Device() { Type = DeviceTypes.BluRay, Description = fullDescription });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _bluRays;
            }
        }

        /// <summary>
        /// Describes each Win32_VideoController by its Name, with a null Name adding nothing,
        /// followed by AdapterRam in binary megabytes; for example AdapterRam 268435456 divided by
        /// MEGABYTE gives "with 256 MB RAM". The quotient is not rounded, so a size that is not a
        /// whole number of megabytes shows a fraction.
        /// </summary>
        public List<Device> VideoCards {
            get {
                if (_videoCards == null) {
                    _videoCards = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                                                                                   "SELECT * FROM Win32_VideoController");
                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";
                            tmp += mo["Name"];
                            try {
                                if (mo["AdapterRam"] != null)
                                    tmp += " with " + (double.Parse(mo["AdapterRam"].ToString()) / MEGABYTE) + " MB RAM";
                            }
                            catch (ManagementException) { }
                            _videoCards.Add(new Device() { Type = DeviceTypes.VideoCard, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _videoCards;
            }
        }

        /// <summary>
        /// Joins InterfaceType, MediaType and Model, each followed by a space, then the size in
        /// decimal gigabytes to two places. For example, Size 500107862016 divided by 1e9 and
        /// formatted with "{0:F}" gives "500.11 gigabytes" in a culture that uses a period as
        /// decimal separator.
        /// </summary>
        public List<Device> Disks {
            get {
                if (_disks == null) {
                    _disks = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                                   "root\\CIMV2",
                                                                                   "SELECT * FROM Win32_DiskDrive");

                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";
                            if (mo["InterfaceType"] != null)
                                tmp += mo["InterfaceType"] + " ";
                            if (mo["MediaType"] != null)
                                tmp += mo["MediaType"] + " ";
                            if (mo["Model"] != null)
                                tmp += mo["Model"] + " ";
                            if (mo["Size"] != null)
                                tmp += String.Format("{0:F}", (double.Parse(mo["Size"].ToString()) / 1e9)) + " gigabytes";

                            _disks.Add(new Device() { Type = DeviceTypes.MassStorage, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _disks;
            }
        }

        /// <summary>
        /// Skips adapters whose PhysicalAdapter value is "false" in any letter case and adapters
        /// whose Name contains "virtual" or "miniport". MACAddresses repeats this filter, and
        /// keeping the two identical keeps the recorded MAC addresses in line with the listed
        /// cards.
        /// </summary>
        public List<Device> NetworkCards {
            get {
                if (_networkCards == null) {
                    _networkCards = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                                                                                   "SELECT * FROM Win32_NetworkAdapter");

                        foreach (ManagementObject mo in srh.Get()) {
                            // A null PhysicalAdapter does not exclude the adapter, and neither
                            // does a ManagementException raised while reading it, since the catch
                            // lets the loop body go on.
                            try {
                                if ((mo["PhysicalAdapter"] != null && mo["PhysicalAdapter"].ToString().ToLower().CompareTo("false") == 0))
                                    continue;
                            }
                            catch (ManagementException) { }

                            if (mo["Name"] != null && (mo["Name"].ToString().ToLower().Contains("virtual") || mo["Name"].ToString().ToLower().Contains("miniport")))
                                continue;

                            String tmp = "";

                            // The manufacturer is prefixed, with no separating space, only when
                            // Name does not already contain it (case-sensitive); for example
                            // Manufacturer "Vendor" with Name "Vendor Ethernet" gives "Vendor
                            // Ethernet".
                            if (mo["Manufacturer"] != null && mo["Name"] != null && !mo["Name"].ToString().Contains(mo["Manufacturer"].ToString()))
                                tmp += mo["Manufacturer"];

                            if (mo["Name"] != null)
                                tmp += mo["Name"];

                            _networkCards.Add(new Device() { Type = DeviceTypes.NetworkCard, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _networkCards;
            }
        }

        /// <summary>
        /// Joins Manufacturer and Name, each followed by a space, and appends the core count only
        /// when NumberOfCores exceeds 1; for example 4 cores add "4 cores", while a single-core
        /// processor adds nothing.
        /// </summary>
        public List<Device> Processors {
            get {
                if (_processors == null) {
                    _processors = new List<Device>();

                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                                                                                   "SELECT * FROM Win32_Processor");
                        
                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";

                            if (mo["Manufacturer"] != null)
                                tmp += mo["Manufacturer"] + " ";
                            if (mo["Name"] != null)
                                tmp += mo["Name"] + " ";

                            try {
                                if (mo["NumberOfCores"] != null && int.Parse(mo["NumberOfCores"].ToString()) > 1)
                                    tmp += mo["NumberOfCores"] + " cores";
                            }
                            catch (ManagementException) { }

                            _processors.Add(new Device() { Type = DeviceTypes.Processor, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _processors;
            }
        }

        /// <summary>
        /// One entry per Win32_PhysicalMemory module. A capacity at or above GIGABYTE is shown in
        /// gigabytes, otherwise in megabytes, both to two decimals; for example 8589934592 bytes
        /// give "8.00 gigabytes " and 536870912 bytes give "512.00 megabytes ". DeviceLocator and
        /// TotalWidth follow, the width with a " bit" suffix.
        /// </summary>
        public List<Device> Memory {
            get {
                if (_memory == null) {
                    _memory = new List<Device>();
                    try {
                        ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                                   "root\\CIMV2",
                                                                                   "SELECT * FROM Win32_PhysicalMemory");

                        foreach (ManagementObject mo in srh.Get()) {
                            String tmp = "";

                            double memoryInBytes = double.Parse(mo["Capacity"].ToString());
                            if (memoryInBytes >= GIGABYTE)
                                tmp += String.Format("{0:F}", (memoryInBytes / GIGABYTE)) + " gigabytes ";
                            else {
                                tmp += String.Format("{0:F}", (memoryInBytes / MEGABYTE)) + " megabytes ";
                            }

                            if (mo["DeviceLocator"] != null)
                                tmp += mo["DeviceLocator"] + " ";
                            if (mo["TotalWidth"] != null)
                                tmp += mo["TotalWidth"] + " bit";

                            _memory.Add(new Device() { Type = DeviceTypes.Memory, Description = tmp });
                        }
                    }
                    catch (ManagementException) { }
                }

                return _memory;
            }
        }

        /// <summary>
        /// ComputerName and OS come from System.Environment rather than WMI, so they are not cached
        /// and Refresh has no effect on them.
        /// </summary>
        public string ComputerName {
            get {
                return System.Environment.MachineName;
            }
        }

        public string OS {
            get {
                return System.Environment.OSVersion.VersionString;
            }
        }

        /// <summary>
        /// Returns the first non-empty SerialNumber among Win32_BIOS instances. An empty value is
        /// reset to null so the loop moves on, and the result is null when no instance has a
        /// non-empty serial or the query throws ManagementException.
        /// </summary>
        public string SerialNumber {
            get {
                string serialNumber = null;

                try {
                    ManagementObjectSearcher srh = new ManagementObjectSearcher(
                                                                               "root\\CIMV2",
                                                                               "SELECT SerialNumber FROM Win32_BIOS");
                    foreach (ManagementObject mo in srh.Get()) {
                        if (mo["SerialNumber"] != null) {
                            serialNumber = (String) mo["SerialNumber"];
                            if (serialNumber.Length > 0)
                                break;
                            else
                                serialNumber = null;
                        }
                    }
                }
                catch (ManagementException) {
                    serialNumber = null;
                }

                return serialNumber;
            }
        }

        /// <summary>
        /// Sums Capacity over all modules and returns the total in binary megabytes to two
        /// decimals; for example two 4294967296-byte modules give "8192.00". No modules give
        /// "0.00", and a ManagementException gives null.
        /// </summary>
        public string MemorySummary {
            get {
                ManagementObjectSearcher srh;

                try {
                    srh = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory");

                    double capacity = 0;

                    foreach (ManagementObject mo in srh.Get()) {
                        double memoryInBytes = double.Parse(mo["Capacity"].ToString());
                        capacity += memoryInBytes;
                    }

                    return String.Format("{0:F}", capacity / MEGABYTE);
                }
                catch (ManagementException) { }

                return null;
            }
        }

        /// <summary>
        /// Applies the same adapter filter as NetworkCards and returns the MACAddress of each
        /// remaining adapter, skipping adapters without one. Not cached: every access queries WMI
        /// again.
        /// </summary>
        public List<string> MACAddresses {
            get {
                List<string> macAddresses = new List<string>();

                try {
                    ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                                                                               "SELECT * FROM Win32_NetworkAdapter");
                    
                    foreach (ManagementObject mo in srh.Get()) {
                        try {
                            if ((mo["PhysicalAdapter"]!=null && mo["PhysicalAdapter"].ToString().ToLower().CompareTo("false")==0))
                                continue;
                        }
                        catch (ManagementException) { }

                        if (mo["Name"] != null && (mo["Name"].ToString().ToLower().Contains("virtual") || mo["Name"].ToString().ToLower().Contains("miniport")))
                            continue;

                        if (mo["MACAddress"] != null)
                            macAddresses.Add(mo["MACAddress"].ToString());
                    }
                }
                catch (ManagementException) { }

                return macAddresses;
            }
        }

        /// <summary>
        /// Flattens the IPAddress arrays of all configurations with IPEnabled true into one list in
        /// query order, so an adapter with several addresses contributes all of them. Not cached.
        /// </summary>
        public List<string> IPAddresses {
            get {
                List<string> ipAddresses = new List<string>();

                try {
                    ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                        "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled=True");                    

                    foreach (ManagementObject mo in srh.Get()) {
                        string[] ipaddr = (string[])mo["IPAddress"];

                        foreach (var tmp in ipaddr)
                            ipAddresses.Add(tmp);
                    }
                }
                catch (ManagementException) { }

                return ipAddresses;
            }
        }

        /// <summary>
        /// Serial numbers of Win32_DiskDrive instances in query order; instances with a null serial
        /// are skipped, while empty strings are kept.
        /// </summary>
        public List<string> DiskDriveSerialNumbers {
            get {
                List<string> serialNumbers = new List<string>();

                try {
                    ManagementObjectSearcher srh = new ManagementObjectSearcher("root\\CIMV2",
                                                                               "SELECT * FROM Win32_DiskDrive");

                    foreach (ManagementObject mo in srh.Get())
                        if (mo["SerialNumber"] != null)
                            serialNumbers.Add(mo["SerialNumber"].ToString());
                }
                catch (ManagementException) { }

                return serialNumbers;
            }
        }
    }
}
