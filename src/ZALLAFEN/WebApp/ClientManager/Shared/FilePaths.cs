/*
 * Builds the paths of two local account data files, computer.fdb and server.fdb, inside one
 * application subfolder of the machine-wide common application data folder, so they resolve the
 * same for every user.
 */
using System;
using System.IO;

namespace ZALLAFEN.WebApp.ClientManager.Shared {
    public class FilePaths {
        public static string ComputerAccountFileName {
            get {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EvvoLix", "computer.fdb");
            }
        }

        public static string ServerAccountFileName {
            get {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EvvoLix", "server.fdb");
            }
        }
    }
}
