// Stand-in for the phone's native USB mode driver (the COM classes of COM_USBModeSwitch.dll), its
// COM bridge and the phone maker's registry API, none of which are on this machine. The driver is
// one device for the whole process; the registry is kept in memory for the run.
using System;
using System.Collections.Generic;

namespace DFRouter
{
    class HTUDriver : IHTUDriver
    {
        /// <summary>
        /// There is no certified phone here, so this stays 0; only a test's own call sets it.
        /// </summary>
        internal static int Certificate;

        public void myIOCTL_GetHTCCertificate(ref int iRetStatus)
        {
            iRetStatus = Certificate;
        }
    }

    class MockDriver : IMockDriver
    {
        /// <summary>The live USB mode.</summary>
        internal static uint ModeStatus;
        /// <summary>The stored USB mode, read after a restart.</summary>
        internal static uint ConfigMode;
        internal static int Resets;

        public void Set_ModeStatus(UInt32 iMode, ref UInt32 uRetCode)
        {
            ModeStatus = iMode;
            Console.WriteLine("USB mode set to " + iMode);
            uRetCode = 0;
        }

        public void WriteConfig_USBMode(UInt32 iMode, ref UInt32 uRetCode)
        {
            ConfigMode = iMode;
            Console.WriteLine("Stored USB mode set to " + iMode);
            uRetCode = 0;
        }

        public void ReadConfig_USBMode(ref UInt32 uRetMode)
        {
            uRetMode = ConfigMode;
        }

        public void ResetDevice(ref UInt32 uRetCode)
        {
            Resets++;
            Console.WriteLine("Device reset");
            uRetCode = 0;
        }
    }
}

namespace Microsoft.Phone.InteropServices
{
    public static class ComBridge
    {
        // The stand-in driver classes are managed and need no registration, so this does nothing.
        public static void RegisterComDll(string componentFileName, Guid classId)
        {
        }
    }
}

namespace HTC.Shell.Registry
{
    public class HTCRegistry
    {
        public enum E_HKEY { LOCAL_MACHINE, CURRENT_USER }

        /// <summary>Values written in this run, keyed by hive, subkey and value name.</summary>
        internal static readonly Dictionary<(E_HKEY, string, string), object> Values = new Dictionary<(E_HKEY, string, string), object>();

        public HTCRegistry(string owner)
        {
        }

        // The in-memory registry needs no session to open or close.
        public void Init()
        {
        }

        public void Deinit()
        {
        }

        public void RegistrySetDWORD(E_HKEY hKey, string subKey, string valueName, uint value)
        {
            Set(hKey, subKey, valueName, value);
        }

        public void RegistrySetString(E_HKEY hKey, string subKey, string valueName, string value)
        {
            Set(hKey, subKey, valueName, value);
        }

        private static void Set(E_HKEY hKey, string subKey, string valueName, object value)
        {
            Values[(hKey, subKey, valueName)] = value;
            Console.WriteLine("Registry " + hKey + "\\" + subKey + " " + valueName + " = " + value);
        }
    }
}
