/*
 * Pairs an identifying-device type with its string value, with no logic of its own.
 */
using System;

namespace ZALLAFEN.WebApp.ClientManager.Data {
    public class IdentifyingDevice {
        public IdentifyingDeviceTypes Type {
            get;
            set;
        }

        public string Value {
            get;
            set;
        }
    }
}
