/*
 * Wraps the Windows setupapi call SetupCopyOEMInf, which stages a driver INF file into the system
 * INF store. The two nested enums mirror the native constant values passed to it.
 */
using System;
using System.Runtime.InteropServices;

namespace Obsaro.Util
{
	public class DeviceDriverHelper
	{
		/// <summary>
		/// The strings marshal with the default ANSI charset, so this binds to the ANSI entry of
		/// the native function. RequiredSize is passed by reference for the call to fill.
		/// </summary>
		[DllImport("setupapi.dll")]
			private static extern bool SetupCopyOEMInf(
			String SourceInfFileName, 
			String OEMSourceMediaLocation, 
			OemSourceMediaType OEMSourceMediaType, 
			OemCopyStyle CopyStyle,
			String DestinationInfFileName, 
			Int32 DestinationInfFileNameSize,
			ref Int32 RequiredSize,
			String DestinationInfFileNameComponent); 

		/// <summary>
		/// These values tell the native call what kind of location the source media is. SetupDriver
		/// uses only SPOST_PATH.
		/// </summary>
		enum OemSourceMediaType
		{
			SPOST_NONE = 0x00000000,
			SPOST_PATH = 0x00000001,
			SPOST_URL  = 0x00000002,
			SPOST_MAX  = 0x00000003,
		}
        
		/// <summary>
		/// Bit flags that can be combined. SP_COPY_NEWER and SP_COPY_NEWER_OR_SAME share the value
		/// 0x4.
		/// </summary>
		enum OemCopyStyle
		{
			SP_COPY_DELETESOURCE       =    0x0000001,   
			SP_COPY_REPLACEONLY        =    0x0000002,  
			SP_COPY_NEWER              =    0x0000004, 
			SP_COPY_NEWER_OR_SAME      =    0x0000004,
			SP_COPY_NOOVERWRITE        =    0x0000008,  
			SP_COPY_NODECOMP           =    0x0000010,     
			SP_COPY_LANGUAGEAWARE      =    0x0000020,        
			SP_COPY_SOURCE_ABSOLUTE    =    0x0000040,     
			SP_COPY_SOURCEPATH_ABSOLUTE=    0x0000080, 
			SP_COPY_IN_USE_NEEDS_REBOOT=    0x0000100,   
			SP_COPY_FORCE_IN_USE       =    0x0000200,     
			SP_COPY_NOSKIP             =    0x0000400,
			SP_FLAG_CABINETCONTINUATION=    0x0000800,  
			SP_COPY_FORCE_NOOVERWRITE  =    0x0001000,   
			SP_COPY_FORCE_NEWER        =    0x0002000,   
			SP_COPY_WARNIFSKIP         =    0x0004000,    
			SP_COPY_NOBROWSE           =    0x0008000,     
			SP_COPY_NEWER_ONLY         =    0x0010000,   
			SP_COPY_SOURCE_SIS_MASTER  =    0x0020000,  
			SP_COPY_OEMINF_CATALOG_ONLY=    0x0040000,
			SP_COPY_REPLACE_BOOT_FILE   =   0x0080000,
			SP_COPY_NOPRUNE            =    0x0100000,
		}

		public static bool SetupDriver(string sSrc)
		{
			int theInt = 0;

			// A null destination buffer with a size of 0 means no destination file name is
			// returned, and theInt receives the needed size but is then dropped. Copy style 0 sets
			// no flags.
			return SetupCopyOEMInf(sSrc, null, OemSourceMediaType.SPOST_PATH, (OemCopyStyle)0, null, 0, ref theInt, null);        
		}
	}
}
