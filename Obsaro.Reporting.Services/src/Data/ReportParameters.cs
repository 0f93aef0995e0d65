/*
 * Describes one report request as a serializable object: which report type, what to do with it,
 * which source files, how to lay it out and how to filter the data. The constructor creates every
 * nested settings object, so a new instance has non-null Sources, Layout, Filter and Action, with
 * NercFerc and Display as defaults. The nested types hold the rules: the filter's default date
 * window covers the past year in UTC, and an empty test selection means every test is included.
 * Several enums give alias names that share one underlying value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.Reporting.Services.Data
{
	[Serializable]
	public class ReportParameters
	{
		#region Enum...
		[Serializable]
		public enum EReportType : short
		{
			NercFerc,
			SimplePassFail,
			TestDetails,
			/// <summary>
			/// PassFail and PASS_FAIL have the same value as SimplePassFail, so all three compare
			/// equal and select the same report.
			/// </summary>
			PassFail = SimplePassFail,
			PASS_FAIL = SimplePassFail
		}
		#endregion

		public EReportType ReportType { get; set; }
		public ReportAction Action { get; set; }
		public ReportSources Sources { get; set; }
		public ReportLayout Layout { get; set; }				
		public ReportFilter Filter { get; set; }

		public ReportParameters()
		{
			this.Sources = new ReportSources();
			this.Layout = new ReportLayout();
			this.Filter = new ReportFilter();
			this.ReportType = ReportParameters.EReportType.NercFerc;
			this.Action = new ReportAction();
			// Display is also the enum's zero value, but it is set here explicitly.
			this.Action.Action = ReportParameters.EReportAction.Display;
		}

		#region DateRange Class...
		[Serializable]
		public class DateRange
		{
			public DateTime? From;
			public DateTime? Until;
			public bool IsEmpty
			{
				get
				{
					// A range counts as empty only when both bounds are null; a range with only
					// From or only Until is not empty.
					return ((!this.From.HasValue) && (!this.Until.HasValue)) ? true : false;
				}
			}
			public void SetEmpty()
			{
				this.From = null;
				this.Until = null;
			}
			public DateRange(DateTime? from, DateTime? until)
			{
				From = from;
				Until = until;
			}			
		}
		#endregion

		#region Sources Class...
		[Serializable]
		public class ReportSources
		{
			#region Enum...
			/// <summary>
			/// The alias names share values: Playback and TransWinPart equal TransWinPlayback, and
			/// State and TransWinTest equal TransWinStateSimulation.
			/// </summary>
			public enum ReportSourceType
			{
				ProtectionSuite,
				TransWinPlayback,
				TransWinStateSimulation,
				Playback = TransWinPlayback,
				TransWinPart = TransWinPlayback,
				State = TransWinStateSimulation,
				TransWinTest = TransWinStateSimulation
			};
			#endregion

			#region Report Source Class...
			[Serializable]
			public class ReportSource
			{
				public ReportSource(string filename, string planTitle, ReportSourceType fileType)
				{
					this.Filename = filename;
					this.PlanTitle = planTitle;
					this.FileType = fileType;
				}
				public string Filename { get; set; }
				public string PlanTitle { get; set; }
				public ReportSourceType FileType { get; set; }
			}
			#endregion

			/// <summary>
			/// The constructor is internal, so code outside this assembly gets a ReportSources
			/// object only through ReportParameters.
			/// </summary>
			internal ReportSources()
			{
				this.Files = new List<ReportSource>();				
			}
			/// <summary>
			/// Appends to Files, so this expects Files to still be a list if a caller has replaced
			/// it through the public setter.
			/// </summary>
			public void AddReportSource(string filename, string planTitle, ReportSourceType fileType)
			{
				this.Files.Add(new ReportSource(filename, planTitle, fileType));
			}
			public List<ReportSource> Files { get; set; }
		}
		#endregion

		#region Layout Class...
		[Serializable]
		public class ReportLayout
		{
			public string FooterText { get; set; }
			public string HeaderText { get; set; }
			public string TitleText { get; set; }
			public Boolean PrintHeaderOnFirstPage { get; set; }
			public Boolean PrintFooterOnFirstPage { get; set; }
			public int RegularFontSize { get; set; }
			public int HeaderFontSize { get; set; }

			/// <summary>
			/// Small sets 8/10 and Medium (also NORMAL) sets 9/11. Every other value, including
			/// Large, falls to the default branch and sets 10/13.
			/// </summary>
			public void SetFontSize(FontSize size)
			{
				switch (size)
				{
					case FontSize.Small:
						this.RegularFontSize = 8;
						this.HeaderFontSize = 10;
						break;
					case FontSize.Medium:
						this.RegularFontSize = 9;
						this.HeaderFontSize = 11;
						break;
					default:
						this.RegularFontSize = 10;
						this.HeaderFontSize = 13;
						break;
				}
			}
			public enum FontSize
			{
				Small,
				Medium,
				Large,
				NORMAL = Medium
			}
			[Serializable]
			public class LogoInformation
			{
				/// <summary>
				/// The default logo takes its file name from IOHelper and is always labelled
				/// "image/gif".
				/// </summary>
				internal LogoInformation()
				{
					this.Filename = IOHelper.GetFilenameDefaultLogo();
					this.MIMEType = "image/gif";
				}

				#region File Data
				public string Filename { get; set; }
				public string MIMEType { get; set; }
				#endregion
			}
			public LogoInformation Logo { get; set; }
			/// <summary>
			/// Returns a new instance on each call, so changing one layout's logo does not affect
			/// another's.
			/// </summary>
			public LogoInformation GetDefaultLogoInformation()
			{
				return new LogoInformation();
			}
			public Boolean IncludeRelayNameplate { get; set; }
			public Boolean IncludeApparatusNameplate { get; set; }
			public Boolean IncludePlan { get; set; }
			public Boolean IncludeTest { get; set; }
			public Boolean IncludeTestSourceSettings { get; set; }
			public Boolean IncludeTestSenseSettings { get; set; }
			public Boolean IncludeTestResultsPlot { get; set; }
			public Boolean IncludeTestResultsTable { get; set; }
			public Boolean IncludeRelaySettings { get; set; }
			public Boolean IncludeListOfInstrumentsUsed { get; set; }
			public Boolean IncludeCurrentRelaySettings { get; set; }
			public Boolean IncludeAsFoundRelaySettings { get; set; }
			public Boolean IncludeAsLeftRelaySettings { get; set; }

			/// <summary>
			/// The starting font sizes 8 and 10 are the same as SetFontSize(Small). The three
			/// Current/AsFound/AsLeft relay settings flags and both first-page print flags are not
			/// set, so they start as false.
			/// </summary>
			internal ReportLayout()
			{
				this.RegularFontSize = 8;
				this.HeaderFontSize = 10;
				this.Logo = GetDefaultLogoInformation();
				this.IncludeRelayNameplate = true;
				this.IncludeApparatusNameplate = true;
				this.IncludePlan = true;
				this.IncludeTest = true;
				this.IncludeTestSourceSettings = true;
				this.IncludeTestSenseSettings = true;
				this.IncludeTestResultsPlot = true;
				this.IncludeTestResultsTable = true;
				this.IncludeRelaySettings = true;
				this.IncludeListOfInstrumentsUsed = true;
			}
		}
		#endregion

		#region ActionType Class...
		[Serializable]
		public class ReportAction
		{
			public EReportAction Action { get; set; }
			public string Filename { get; set; }

			public ReportAction()
			{
			}
		}
		#endregion

		#region Filter Class...
		//Filter based on relay location, test date range or failed tests only
		[Serializable]
		public class ReportFilter
		{
			#region Test Selection Class...
			[Serializable]
			public class SelectedTest
			{
				public string Filename { get; set; }                
				public Guid TestId { get; set; }
				/// <summary>
				/// The relay id is typed as object, so any value type stored here is boxed.
				/// </summary>
				public object RelayId { get; set; }
			}
			[Serializable]
			public class TestSelection
			{
				internal TestSelection()
				{
					this.Tests = new List<SelectedTest>();
				}
				/// <summary>
				/// An empty Tests list means every test is selected; IncludeAllTestsInReport gets
				/// there by clearing the list.
				/// </summary>
				internal Boolean SelectAll
				{
					get
					{
						return this.Tests.Count == 0 ? true : false;
					}
				}
				public List<SelectedTest>Tests { get; set; }
				public void IncludeAllTestsInReport()
				{
					this.Tests.Clear();
				}
			}			
			#endregion

			public TestSelection TestsToIncludeInReport { get; set; }
			public String RelayLocation { get; set; }
			public bool SelectFailedTestsOnly { get; set; }
			public bool SelectFailedTestPointsOnly { get; set; } // FB 675977
			public bool SelectTestResultsNotRequiredForPassFail { get; set; } // if false, only select test results that are required for test pass, FB 61374
			public DateRange ReportWindow { get; set; }

			internal ReportFilter()
			{
				// The default window runs from one year before the current UTC time up to that
				// time. AddYears maps 29 February to 28 February.
				DateTime untilDate = DateTime.UtcNow;
				DateTime fromDate = untilDate.AddYears(-1);
				this.ReportWindow = new DateRange(fromDate, untilDate);
				this.TestsToIncludeInReport = new TestSelection();
			}
		}
		#endregion

		#region Enum...
		/// <summary>
		/// Preview and Review both equal Display, and PRINT, Excel and Pdf are alternate names for
		/// Print, ExportToExcel and ExportToPDF.
		/// </summary>
		public enum EReportAction : short
		{
			Display,
			Print,
			ExportToExcel,			
			ExportToPDF,
			Preview = Display,
			Review = Display,
			PRINT = Print,
			Excel = ExportToExcel,
			Pdf = ExportToPDF
		}
		#endregion
	}
}
