/*
 * Declares the mode numbers and the two COM interfaces that the page casts driver objects to. Each
 * interface method reports its result through a ref parameter rather than a return value, so
 * callers pass a field or local to receive it.
 */
using System;
using System.Runtime.InteropServices;

namespace DFRouter
{
    enum Mode
    {
        USB_DRIVER_MICROSOFT_DEFAULT = 0,   //device unique mode
        USB_DRIVER_QC_COMPOSITE = 1,    // Autoinstall device mode
        USB_DRIVER_MASS_STORAGE = 2,    
        USB_DRIVER_MS_COMPOSITE = 3,    // Hot swap composite devics mode
        USB_DRIVER_ROUTER_SERIAL = 4,   // router 
        USB_DRIVER_LOG_VIEWER = 5
    }

	[ComImport]
	[Guid("FA7EF888-A766-4E6C-A216-CA7750ACEDBD")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    interface IHTUDriver
	{
		void myIOCTL_GetHTCCertificate( ref int iRetStatus );
    }

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("0F82794E-E90C-49E0-9302-BD2D85D46AA1")]
    interface IMockDriver
    {
				/// <summary>
				/// Takes a Mode value cast to UInt32 and writes a status code into uRetCode.
				/// </summary>
				void Set_ModeStatus(UInt32 iMode, ref UInt32 uRetCode);
				void WriteConfig_USBMode(UInt32 iMode, ref UInt32 uRetCode);
				void ReadConfig_USBMode(ref UInt32 uRetMode);
				void ResetDevice(ref UInt32 uRetCode);
    }
}
