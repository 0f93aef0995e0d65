using System;

namespace Obsaro.IO
{
	#region EApparatus
	/// <summary>
	/// Enumerated type identifying types of apparatus that can be tested by IPC9000 hardware and XTRAN8000 software
	/// </summary>
	public enum EApparatus 
	{
		Unknown					= 0,
		AutotransformerWithoutTertiary		= 1,
		AutotransformerWithTertiary			= 2,
		TwoWindingTransformer	= 3,
		ThreeWindingTransformer	= 4,
		VoltageRegulator		= 5,
		Reactor					= 6,
		OilCircuitBreaker		= 7,
		LiveTankBreaker			= 8,
		AirMagneticBreaker		= 9,
		AirBlastBreaker			= 10,
		VacuumBreaker			= 11,
		Recloser				= 12,
		SF6DeadTankBreaker		= 13,
		PotentialTransformer	= 14,
		CurrentTransformer		= 15,
		CouplingCapacitor		= 16,
		SurgeArrester			= 17,
		RotatingMachinery		= 18,
		SpareBushing			= 19, // Spare Bushing with Test Transformer
		CablesAndTerminations	= 20,
		Miscellaneous			= 21,
		UnknownTransformer		= 22, // Unknown Transformer - Not Tested
		UnknownBreaker			= 23, // Unknown Breaker - No Records In Test Sw
		DryTypeTransformer		= 24,
		CapacitorBank			= 25,
		Bushing					= 26,
		TapChanger				= 27,
		Substation				= 28,
		TransmissionLine		= 29,
		TieLine					= 30,
		StationBattery			= 31,
		StationBus				= 32,
		Relay					= 33
    }
	#endregion

	#region EFileOpenType
	/// <summary>
	/// Enumerated type for identified how to open a file (used when opening from web services)
	/// </summary>
	public enum EFileOpenType
	{
		/// <summary>
		/// Previous default behavior
		/// </summary>
		UseDefault,
		
		/// <summary>
		/// Default behavior: Close the current document and open a new one with the same filename
		/// </summary>
		Replace,

		/// <summary>
		/// Open a new window (tab)
		/// </summary>
		NewWindow,

		/// <summary>
		/// Open the document on top of the existing document
		/// </summary>
		Overlay,

		/// <summary>
		/// Save the document without opening a new window
		/// </summary>
		DownloadToDisk,

		/// <summary>
		/// Open a file already on disk in the current window.
		/// </summary>
		ExistentFile,

		/// <summary>
		/// Open the file given at start-up for viewing.
		/// </summary>
		InitMergeForView,

		// the names TransWin uses: an explicit open replaces the window, a default one follows the preference
		Open = Replace,
		Default = UseDefault,
		// the names 027's panels use
		ReOpen = Replace,
		Explicit = Replace
	}
	#endregion

	#region IFileListView
	/// <summary>
	/// Common interface to the many ListView-based forms that support browsing
	/// and selecting test files
	/// </summary>
	public interface IFileListView
	{
		/// <summary>What files are selected in the ListView?</summary>
		IFileDescriptor[] ValidSelectedFileDescriptors { get; }
	
		/// <summary>How many valid files are selected (as opposed to just header columns)?</summary>
		int ValidSelectedCount { get; }
	
		/// <summary>Gets a reference to the enclosed ListView.</summary>
		System.Windows.Forms.ListView List { get; }
	
		/// <summary>
		/// Allows client to set the xp menu (the Syncfusion class PopupMenu) to be displayed
		/// when the user right-clicks on the ListView
		/// </summary>
		Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu ContextPopupMenu { set; }
		
		/// <summary>True if a valid file is selected</summary>
		bool ValidSelectedCountExactly1 { get; }
		
		/// <summary>True if no valid files are selected</summary>
		bool	ValidSelectedCountEmpty { get; }
		
		/// <summary>True if more than one valid file is selected (eg, two valid or more)</summary>
		bool ValidSelectedCountGTOne { get; }
		
		/// <summary>Sets the column configuration and header text for the file list column</summary>
		[Obsolete("use SetColumnInfos (FileListColumnInfo[] aoInfo, int ixColumnGroup)", true)]
		FileListColumnInfo[] ColumnInfo { set; }

		/// <summary>
		/// Allows client to set the columns that will appear in this list on an item-
		/// type basis
		/// </summary>
		/// <param name="aoColumnInfo">All columns for one item type</param>
		/// <param name="ixColumnGroup">Index to the column set</param>
		void SetColumnInfo(FileListColumnInfo[] aoColumnInfo, int ixColumnGroup);
		
		/// <summary>
		/// Adds one file (as an item) to the list view
		/// </summary>
		/// <remarks>
		/// You are responsible for calculating sPathRelativeTo (the current app folder,
		/// etc). This control just displays the data you give it
		/// </remarks>
		/// <param name="sPathRelativeTo">File path relative to this folder is displayed in list view</param>
		/// <param name="oDescriptor">File object</param>
		void AddMruItem(string sPathRelativeTo, IFileDescriptor oDescriptor);
		
		/// <summary>
		/// Adds one file (as an item) to the list view
		/// </summary>
		/// <remarks>
		/// You are responsible for calculating sPathRelativeTo (the current app folder,
		/// etc). This control just displays the data you give it
		/// </remarks>
		/// <param name="sPathRelativeTo">File path relative to this folder is displayed in list view</param>
		/// <param name="oDescriptor">File object</param>
		void AddItem(string sPathRelativeTo, IFileDescriptor oDescriptor);
		
		/// <summary>
		/// Adds all files in an array to the list view
		/// </summary>
		/// <remarks>
		/// You are responsible for calculating sPathRelativeTo (the current app folder,
		/// etc). This control just displays the data you give it
		/// </remarks>
		/// <param name="sPathRelativeTo">File path relative to this folder is displayed in list view</param>
		/// <param name="aoDescriptor">File objects</param>
		/// <param name="bClearList">True to clear current list contents first</param>
		void AddItems(string sPathRelativeTo, IFileDescriptor[] aoDescriptor, bool bClearList);
		
		/// <summary>
		/// Clears all list items and sets all checkboxes to the same checked state
		/// </summary>
		void Clear();
		
		/// <summary>Call if you change any SetColumnInfo settings</summary>
		void RebuildColumns();
		
		/// <summary>
		/// Internally stores the current list of ValidSelectedFileDescriptors in a new
		/// list. The old list of selected/saved items is then overwritten
		/// </summary>
		void SaveSelections();
		
		/// <summary>
		/// Retrieves the list of files saved by the last call to SaveSelections()
		/// </summary>
		/// <returns>True if there exist list that was previously saved by the client
		/// by calling IFileListView.SaveSelections()</returns>
		bool RestoreSelections();
	} // IFileListView
	#endregion
	
	#region IFileScanner
	/// <summary>
	/// Scans one or more starting at a base folder, returning information about the files
	/// according to the template file type you provide
	/// </summary>
	/// <remarks>
	/// Implementations of this interface are used for retrieving information about the test
	/// files that the user has requested. Calling IApplication.ScanFolderForFiles() will 
	/// return a list of IFileDescriptor objects. These objects hold information about one file
	/// (as opposed to a DbResultSet, which holds information about a set of tables comprising a
	/// normal UltraDB database).
	/// </remarks>
    public interface IFileScanner
    {
        /// <summary>
        /// Scans for files beginning at a specified root folder, looking for
        /// files of a particular type
        /// </summary>
        /// <param name="oListener">Reference to an object implementing IFileScannerListener
        /// (notification object)</param>
        /// <param name="sFolder">Initial/base branch of folder tree to search</param>
        /// <param name="bIncludeSubfolders">True to include files located in folders under the base folder (recursive)</param>
        /// <param name="cSelectedTypeInfo">List of template file types to search for</param>
        /// <param name="oParentControl">Control that asked the application to scan the
        /// current database (used for message window handling id)</param>
        void BeginScanFiles(IFileScannerListener	oListener,
                            string					sFolder,
                            bool					bIncludeSubfolders,
                            System.Collections.Generic.List<FileTypeInfo> cSelectedTypeInfo,
                            System.Windows.Forms.Control			oParentControl);

        /// <summary>
        /// Scans for files beginning at a number of specified root folders, looking for
        /// files of a particular type
        /// </summary>
        /// <param name="oListener">Reference to an object implementing IFileScannerListener
        /// (notification object)</param>
        /// <param name="asFolder">Base names of folders to search (all same file type)</param>
        /// <param name="bIncludeSubfolders">True to include files located in folders under the base folder (recursive)</param>
        /// <param name="cSelectedTypeInfo">List of template file types to search for</param>
        /// <param name="oParentControl">Control that asked the application to scan the
        /// current database (used for message window handling id)</param>

        void BeginScanFiles(IFileScannerListener oListener,
                            string[]             asFolder,
                            bool                 bIncludeSubfolders,
                            System.Collections.Generic.List<FileTypeInfo> cSelectedTypeInfo,
                            System.Windows.Forms.Control         oParentControl);
        
		/// <summary>
		/// Rereads information about a given file - called when a test result
		/// file is saved
		/// </summary>
		IFileDescriptor GetFileDescriptor(string		sPath,
										  int			iTemplateFileType);

		/// <summary>
		/// Rereads information about a given file - called when a test result
		/// file is saved
		/// </summary>
		IFileDescriptor GetFileDescriptor(string		sPath,
										  int			iTemplateFileType,
										  object		oQualifier);
	}

	/// <summary>
	/// Interface for the class that is to be notified when a batch of data has been
	/// scanned/retrieved from a database
	/// </summary>
	public interface IFileScannerListener
	{
		/// <summary>
		/// Called by IFileScanner implementations to notify a client object that a
		/// batch of data has been scanned/retieved from a database
		/// </summary>
		/// <param name="aoEntries">Results of the scan (zero-length array, if no files)</param>
		/// <param name="bWasInterrupted">True if shutdown timeout was exceeded</param>
		void DataListChanged(IFileDescriptor[] aoEntries, bool bWasInterrupted);
	}
	#endregion

	#region IFileDescriptor
	/// <summary>
	/// Interface that describes a single test data file (does not hold the
	/// entire contents of the file - just condensed, summary info)
	/// </summary>
	public interface IFileDescriptor
	{
		/// <summary>
		/// Creates a ListViewItem containing the file name and
		/// other information you specified when
		/// constructing this object
		/// </summary>
		/// <param name="bIsMru">True if the item being created is an MRU (most-recently used) item; used to determine which set of icons to use</param>
		System.Windows.Forms.ListViewItem MakeListViewItem(bool bIsMru);

		/// <summary>
		/// Creates a ListViewItem containing the file name and
		/// other information you specified when
		/// construcing this object
		/// </summary>
		/// <param name="sPathRelativeTo">Will strip the leading path from
		/// the full path to the file</param>
		/// <param name="bIsMru">True if the item being created is an MRU (most-recently used) item; used to determine which set of icons to use</param>
		System.Windows.Forms.ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru);

		/// <summary>
		/// Returns an array of columns describing information you can
		/// show next to a ListViewItem (as opposed to using the ListViewItem to paint
		/// file details directly
		/// </summary>
		FileListColumnInfo[] ListColumns { get; }

		/// <summary>Configurable test file type</summary>
		int FileType { get; set; }

		/// <summary>Determines if object is a file or a header column, etc</summary>
		bool IsFile { get; }

		/// <summary>
		/// Returns the full path to the file (eg, c:\program files\app\data.txt)
		/// </summary>
		string						FullPath { get; set; }

		/// <summary>Returns text that can be used as a filter for strings in this column</summary>
		string						GetFilterText(int ixColumn);

		/// <summary>
		/// Determines whether this file is one that the applications should process 
		/// (for example, an exp_dump.txt in the AttMain folder is not one that a
		/// F2FormFileScanner should examine)
		/// </summary>
		bool						IsValid { get; }
	}
	#endregion

	#region IFileHandler
	/// <summary>
	/// Interface for object which can engage in the typical tasks
	/// of opening, reporting, enqueueing data, updating, etc
	/// </summary>
	public interface IFileHandler
	{
		/// <summary>Test file file browser information</summary>
		FileBrowserInfo FileBrowserInfo { get; }

		/// <summary>
		/// Called when the user asks to create a new window; it is the responsibility
		/// of the containing application to create the actual or virtual window
		/// </summary>
		void HandleNewWindowMenuItemClick(object oSender);

		/// <summary>
		/// Ask an object to open the files found in the aoFiles array
		/// </summary>
		void OpenFiles(IFileDescriptor[] aoFiles, EFileOpenType eOpenType, bool bChangeTabs);

		/// <summary>
		/// Ask an object to report the files found in the aoFiles array
		/// </summary>
		void ReportFiles(IFileDescriptor[] aoFiles);

		/// <summary>
		/// Ask the application to store these files so that they can be processed
		/// in a queue that operates sequentially on each file sent in
		/// </summary>
		void EnqueueFiles(IFileDescriptor[] aoFiles);

		/// <summary>
		/// Ask the application to email the specified files to the porgram's support team
		/// </summary>
		void EMailFiles(IFileDescriptor[] aoFiles);

		/// <summary>
		/// Returns the files that are currently being edited by this application
		/// </summary>
		System.Collections.Generic.List<string> CurrentOpenFiles { get; }

	}
	#endregion

	#region IFileColumnEditHandler
	/// <summary>
	/// Interface for object which is notified of changes in a file column and
	/// updates the file accordingly
	/// </summary>
	/// <remarks>
	/// Implementations of this interface usually contain a <see cref="FileColumnEditForm"/>
	/// window that the user uses to enter the column data
	/// </remarks>
	public interface IFileColumnEditHandler : IFileHandler
	{
		/// <summary>
		/// Web services are notifying this object that one of the user-editable
		/// columns in the TDOpen file was changed
		/// </summary>
		/// <param name="aoSourceFiles">Paths to the edited test files</param>
		bool HandleFileColumnEdit (IFileDescriptor[] aoSourceFiles);
	}
	#endregion

	#region IFileColumnEditor
	/// <summary>
	/// Interface that indicates an application can accept and perform/execute edits on any column
	/// </summary>
	public interface IFileColumnEditor : IFileHandler
	{
		/// <summary>
		/// Web services are notifying this object that one of the user-editable
		/// columns in the TDOpen file was changed
		/// </summary>
		/// <param name="aoFiles">Files to edit</param>
		/// <param name="ixColumn">Index of the column to edit</param>
		/// <param name="sNewValue">New value of the column</param>
		void EditColumn(IFileDescriptor[] aoFiles, int ixColumn, string sNewValue);
	}
	#endregion

	#region ICloneFileHandler
	/// <summary>
	/// Interface for object which is notified as a result of a request
	/// to clones test files. Fullfillment of this type of transaction
	/// assumes some dialog interaction wiht the end user. The clients'
	/// implementation will be capable of handling this.
	/// </summary>
	public interface ICloneFileHandler : IFileHandler
	{
		/// <summary>
		/// Asks this object to clone the specified test files
		/// </summary>
		/// <param name="aoSourceFiles">Paths to the test files to clone</param>
		void HandleCloneFile( IFileDescriptor[] aoSourceFiles );
	}
	#endregion

	#region ICopyMoveFileHandler
	/// <summary>
	/// Interface for object which is notified as a result of a request
	/// to move or copy test files. Fullfillment of this type of transaction
	/// assumes some dialog interaction wiht the end user. The clients'
	/// implementation will be capable of handling this.
	/// </summary>
	public interface ICopyMoveFileHandler : IFileHandler
	{
		/// <summary>
		/// Asks this object to move or copy the specified test files
		/// </summary>
		/// <param name="aoSourceFiles">Paths to the test files to move</param>
		/// <param name="sDestinationPath">Path to move files to</param>
		/// <returns>True if operation was cancelled</returns>
		bool HandleMoveCopy( IFileDescriptor[] aoSourceFiles, string sDestinationPath, object oTag );
	}
	#endregion

	#region IFileListChangedHandler
	/// <summary>
	/// Interface for object which is notified when the contents of the
	/// currently displayed file directory have changed.
	/// </summary>
	public interface IFileListChangedHandler : IFileHandler
	{
		/// <summary>
		/// Web services are notifying this object that the contents of the current
		/// file directory have changed and it should be updated
		/// </summary>
		/// <param name="aoTopFolderFiles">Paths to files in the top folder of the
		/// file now being displayed</param>
		/// <param name="aoSubfolderFiles">Paths to files in all subfolders of the
		/// file now being displayed</param>
		/// <param name="oTag">Contains file descriptors for the files in the
		/// now-displayed folder' called from the most recent event args being sent
		/// by a call to e.g. IApplication.ReportFiles)
		/// </param>
		void HandleFileListChanged (IFileDescriptor[] aoTopFolderFiles, IFileDescriptor[] aoSubfolderFiles, object oTag);
	}
	#endregion

	#region IMergeFileHandler
	/// <summary>
	/// Interface for object which is notified as a result of a request
	/// to merge two or more test files.
	/// </summary>
	public interface IMergeFileHandler : IFileHandler
	{
		/// <summary>
		/// Determines whether the requested list of files can be combined
		/// </summary>
		bool CanMerge(IFileDescriptor[] aoFiles);

		/// <summary>
		/// Ask an object to merge the files listed in aoFiles
		/// </summary>
		void MergeFiles(IFileDescriptor[] aoFiles);
	}
	#endregion
	#region IWebServicesFileHandler
	/// <summary>
	/// Object that handles interaction between a desktop application and a web services
	/// back-end that manages records system
	/// </summary>
	public interface IWebServicesFileHandler
	{
		/// <summary>
		/// Ask an object to upload the files found in the aoFiles array
		/// </summary>
		void UploadFilesToWebService(IFileDescriptor[] aoFiles);

		/// <summary>
		/// Ask an object to download the files found in the aoFiles array
		/// </summary>
		void DownloadFilesFromWebService(IFileDescriptor[] aoFiles);
	}
	#endregion
}
