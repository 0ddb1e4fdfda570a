/*
 * A hardware component with a DeviceTypes category and free-text description; ToString renders it
 * as "Type: Description", such as "Processor: ...".
 */
using System;
using ZALLAFEN.WebApp.ClientManager.Data;

namespace ZALLAFEN.WebApp.ClientManager.Hardware {
    public class Device {
        public DeviceTypes Type { get; set; }
        public string Description { get; set; }

        public override string ToString() {
            return string.Format("{0}: {1}", Type.ToString(), Description);
        }
    }
}
