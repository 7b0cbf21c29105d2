/*
 * Reads per-device strings from registry values stored under a fixed base key plus a device subkey
 * name. GetStringData does the lookup, and GetModelName and GetInterface build on it. GetInterface
 * decides the connection kind from which of two values are present.
 */
using SetupCommonLib;

namespace QualeNia
{
    public class BribeVex
    {
        public static string GetModelName(string modelIFKey)
        {
            return GetStringData(modelIFKey, "ModelName");
        }

        public static string GetInterface(string modelIFKey)
        {
            string ifName = "USB";

            // Either a node name or an IP address marks the device as networked. Otherwise it
            // stays "USB", including when the subkey is missing.
            if (!string.IsNullOrEmpty(GetStringData(modelIFKey, "NodeName")) ||
                !string.IsNullOrEmpty(GetStringData(modelIFKey, "IpAddress")))
            {
                ifName = "Network";
            }
            return ifName;
        }

        public static string GetStringData(string modelIFKey, string name)
        {
            // Stays null when the subkey is missing or the value is not a string.
            string ret = null;
            string REG_KEY_BRIBEVEX = InConstants.BRIBEVEX_REGKEY + "\\" + modelIFKey;
            if (HandleRegistry.CheckLocalMachineRegistryKeyExist(REG_KEY_BRIBEVEX))
            {
                ret = HandleRegistry.GetLocalMachineRegistryValue<string>(
                             REG_KEY_BRIBEVEX,
                             name);
            }
            return ret;
        }

        /// <summary>
        /// 定数定義
        /// </summary>
        private static class InConstants
        {
            /// <summary>BribeVexのパス</summary>
            public const string BRIBEVEX_REGKEY = @"SOFTWARE\Rendatix\Rendatix MFL-Pro\BribeVex";
        }
    }
}
