/*
 * Switches USB modes from a phone page by calling COM objects through the interfaces in
 * HTUDriver.cs. The constructor registers the COM DLL and runs a gate call. Only when that call
 * reports a nonzero status does it build the UI and set button states from the stored mode. Each
 * button handler either sets a live mode, writes a stored mode and resets the device, or first
 * writes two registry values. Every helper registers the DLL again, creates a fresh object per
 * call, and shows exceptions in a message box instead of passing them on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Runtime.InteropServices ;
using Microsoft.Phone.InteropServices;

using HTC.Shell.Registry ;

namespace DFRouter
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// These values are compared with what ReadConfig_USBMode returns and are passed to
        /// WriteConfig_USBMode; they use their own numbering, separate from the Mode enum given to
        /// Set_ModeStatus.
        /// </summary>
        private const int DEFAULT_USB_MODE = 0;

        // USB_DIAGMODE is Autoinstall 
        private const int USB_DIAGMODE = 1;
        private const int USB_LOGMODE = 4;
        private const int USB_SERIALMODE = 2;
        // USB_ZUNEMODE is Hot swap composite device. 
        private const int USB_ZUNEMODE = 8;

        /// <summary>
        /// Holds the last mode sent to the driver and is overwritten by ChangeMode, ChangeModeInt
        /// and WriteConfigMode.
        /// </summary>
        private uint m_uModeStatus;
        /// <summary>
        /// Receives the status code that each driver call writes through its ref parameter; every
        /// call overwrites it.
        /// </summary>
        private uint m_uRetCode;

        public MainPage()
        {            
            // Stays 0 if registration or the call throws, which leaves the page without
            // InitializeComponent and without any button setup.
            int iRetStatus = 0 ;
            try
            {
                ComBridge.RegisterComDll("COM_USBModeSwitch.dll", new Guid("48CC564F-6FA3-49A7-9999-F353CB126433"));

                HTUDriver htuDriver = new HTUDriver();
                IHTUDriver ihTUDriver = (IHTUDriver)htuDriver;

                ihTUDriver.myIOCTL_GetHTCCertificate(ref iRetStatus );
            }
            catch (Exception e)
            {
                MessageBox.Show("Register ComDll Exception:" + e.Message);
            }

            if (iRetStatus != 0)
            {
                uint uiMode;

                InitializeComponent();

                // If the read throws, ReadConfigMode returns its starting value 99, which lands in
                // the default branch and shows only the bare label.
                uiMode = ReadConfigMode();

                // Modes 0 and 1 enable the three switching buttons and disable button4, and mode 8
                // does the reverse; any other value only sets the label and leaves the button
                // states untouched.
                switch (uiMode)
                    {
                    case DEFAULT_USB_MODE :  // Qmodem mode                                      
                    case USB_DIAGMODE :  //  Autoinstall (Device Mode)
                        textBlock3.Text = "DefaultMode: Router Mode"  ; 
                        button1.IsEnabled = true;
                        button2.IsEnabled = true;
                        button3.IsEnabled = true;
                        button4.IsEnabled = false;
                        break ; 

                    default:
                        if (uiMode == USB_ZUNEMODE)
                        {
                            textBlock3.Text = "DefaultMode:  Zune Mode";
                            button1.IsEnabled = false;
                            button2.IsEnabled = false;
                            button3.IsEnabled = false;
                            button4.IsEnabled = true;
                        }
                        else
                        {
                            textBlock3.Text = "DefaultMode:";
                        }
                        break;
                }
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            ChangeMode(Mode.USB_DRIVER_ROUTER_SERIAL   );
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            // Passes the mass storage value through the uint variant, which does the same work as
            // ChangeMode.
            ChangeModeInt((uint)Mode.USB_DRIVER_MASS_STORAGE);
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            // The stored mode is written before the reset is requested, and the two calls create
            // separate driver objects.
            WriteConfigMode(USB_ZUNEMODE);
            ResetDevice();
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            WriteConfigMode (USB_DIAGMODE );
            ResetDevice();
        }

        private void SetRegistry(string fullPath,string valueType,string valueName,string valueData)
        {
            String Keyfirst;
            String Keysecond;

            // Splits at the first backslash only, so HKEY_LOCAL_MACHINE\Drivers\USB gives the root
            // HKEY_LOCAL_MACHINE and the subkey Drivers\USB; a path with no backslash becomes the
            // root with an empty subkey.
            int istart = fullPath.IndexOf("\\");
            if (istart < 0)
            {
                Keyfirst = fullPath;
                Keysecond = "";
            }
            else
            {				    
                Keyfirst = fullPath.Substring(0, istart);
                Keysecond = fullPath.Substring(istart + 1);    
            }
            HTCRegistry  RegFile = new HTCRegistry("ConnectionSetup");

            RegFile.Init();

            HTCRegistry.E_HKEY hkFolder;
            // Only the two local-machine spellings select LOCAL_MACHINE; any other root, including
            // a misspelled one, falls back to CURRENT_USER.
            if (Keyfirst == "HKLM" || Keyfirst == "HKEY_LOCAL_MACHINE")
            {
                hkFolder = HTCRegistry.E_HKEY.LOCAL_MACHINE;
            }
            else
            {
                hkFolder = HTCRegistry.E_HKEY.CURRENT_USER;
            }			

            // The type "integer" is parsed with UInt32.Parse, so non-numeric or negative text
            // throws; any other type string writes the value as text.
            if (valueType == "integer")
            {
                RegFile.RegistrySetDWORD(hkFolder, Keysecond, valueName, UInt32.Parse(valueData));
            }
            else
            {
                RegFile.RegistrySetString(hkFolder, Keysecond, valueName, valueData);        
            }
            
            RegFile.Deinit();	
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {            
            string regDir = "HKEY_LOCAL_MACHINE\\Drivers\\USB\\FunctionDrivers\\CompositeFN_QCOM";         
            // Both registry values are written before the composite mode is set.
            SetRegistry(regDir , "integer" , "ProductID" ,"3839");
            SetRegistry(regDir, "integer", "VendorID", "2996");
            ChangeMode(Mode.USB_DRIVER_QC_COMPOSITE);
        }

        private void ChangeModeInt(uint uMode)
        {
            // Registers with a different class GUID from the one the constructor uses; every
            // helper below uses this same GUID.
            ComBridge.RegisterComDll("COM_USBModeSwitch.dll", new Guid("6EDD7C0B-19E9-43EE-B0A9-96C924853CCD"));

            MockDriver mockDriver = new MockDriver();

            try
            {
                IMockDriver ihMockDriver = (IMockDriver)mockDriver;
                m_uModeStatus = uMode ;
                // Exceptions are caught and shown in a message box, so the caller continues
                // normally.
                ihMockDriver.Set_ModeStatus(m_uModeStatus, ref m_uRetCode);
            }
            catch (Exception e)
            {
                MessageBox.Show("Set_ModeStatus() Exception:" + e.ToString());
            }
        } 
        
        private void ChangeMode(Mode uMode)
        {
            ComBridge.RegisterComDll("COM_USBModeSwitch.dll", new Guid("6EDD7C0B-19E9-43EE-B0A9-96C924853CCD"));

            MockDriver mockDriver = new MockDriver();

            try
            {
                IMockDriver ihMockDriver = (IMockDriver)mockDriver;
                m_uModeStatus = (uint)uMode;
                ihMockDriver.Set_ModeStatus(m_uModeStatus, ref m_uRetCode);
            }
            catch (Exception e)
            {
                MessageBox.Show("Set_ModeStatus() Exception:" + e.ToString());
            }
        }

        private uint ReadConfigMode()
        {
            // This starting value is returned unchanged when the driver call throws.
            UInt32 uMode = 99;

            ComBridge.RegisterComDll("COM_USBModeSwitch.dll", new Guid("6EDD7C0B-19E9-43EE-B0A9-96C924853CCD"));

            MockDriver mockDriver = new MockDriver();

            try
            {
                IMockDriver ihMockDriver = (IMockDriver)mockDriver;
                ihMockDriver.ReadConfig_USBMode(ref uMode);
            }
            catch (Exception e)
            {
                MessageBox.Show("ReadConfigMode() Exception:" + e.ToString());
            }
            return uMode;
       }

        private void ResetDevice()
        {
            ComBridge.RegisterComDll("COM_USBModeSwitch.dll", new Guid("6EDD7C0B-19E9-43EE-B0A9-96C924853CCD"));

            MockDriver mockDriver = new MockDriver();

            try
            {
                IMockDriver ihMockDriver = (IMockDriver)mockDriver;
                ihMockDriver.ResetDevice(ref m_uRetCode);
            }
            catch (Exception e)
            {
                MessageBox.Show("ResetDevice() Exception:" + e.ToString());
            }
        }

        private void WriteConfigMode(int uMode)
        {
            ComBridge.RegisterComDll("COM_USBModeSwitch.dll", new Guid("6EDD7C0B-19E9-43EE-B0A9-96C924853CCD"));

            MockDriver mockDriver = new MockDriver();

            try
            {
                IMockDriver ihMockDriver = (IMockDriver)mockDriver;
                // The int mode, for example USB_ZUNEMODE 8, is cast to uint and kept in
                // m_uModeStatus before it is written.
                m_uModeStatus = (uint)uMode;
                ihMockDriver.WriteConfig_USBMode(m_uModeStatus, ref m_uRetCode);
            }
            catch (Exception e)
            {
                MessageBox.Show("WriteConfigMode() Exception:" + e.ToString());
            }
        }
    }
}
