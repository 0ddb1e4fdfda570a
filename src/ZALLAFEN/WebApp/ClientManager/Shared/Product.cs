/*
 * Describes where a product keeps its settings. Each concrete subclass supplies a display name, a
 * folder inside a shared vendor directory under the machine-wide common application data folder,
 * and a settings file path within that folder.
 */
using System;
using System.IO;

namespace ZALLAFEN.WebApp.ClientManager.Shared
{
    public abstract class Product
    {
        /// <summary>
        /// Built from CommonApplicationData, so the path is per machine rather than per user.
        /// </summary>
        protected string ZALLAFENDataFolder
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "Kestrelfield Works");
            }
        }

        public abstract string Name { get; }

        public abstract string SettingsPath { get; }

        public abstract string SettingsFileName { get; }
    }

    public class Porter : Product
    {
        public override string Name
        {
            get
            {
                return "Porter";
            }
        }

        public override string SettingsPath
        {
            get
            {
                return Path.Combine(ZALLAFENDataFolder, "Porter");
            }
        }

        public override string SettingsFileName
        {
            get
            {
                return Path.Combine(SettingsPath, "settings.fdb");
            }
        }
    }

    /// <summary>
    /// The Name string and the folder name differ from the class name. Lookups that rely on the
    /// folder or file path use those strings, not the class name.
    /// </summary>
    public class Pulaski : Product
    {
        public override string Name
        {
            get { return "Clean Slate"; }
        }

        public override string SettingsPath
        {
            get
            {
                return Path.Combine(ZALLAFENDataFolder, "Clean Slate 7");
            }
        }

        public override string SettingsFileName
        {
            get
            {
                return Path.Combine(SettingsPath, "settings.fdb");
            }
        }
    }
}
