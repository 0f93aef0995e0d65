using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Obsaro.F6.Services;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Step that runs an external program and keeps its exit code and output as the step's result.
	/// </summary>
	public class ExternStep : HistorizedTestBase
	{
		public override EPSTestStepType TestType
		{
			get { return EPSTestStepType.ExternalProgram; }
		}

		[XmlAttribute("exe-path")]
		public string ExePath { get; set; }

		[XmlAttribute("working-directory")]
		public string WorkingDirectory { get; set; }

		[XmlAttribute("use-shell")]
		public bool UseShell { get; set; }

		[XmlAttribute("verb")]
		public string Verb { get; set; }

		[XmlAttribute("username")]
		public string Username { get; set; }

		[XmlAttribute("password")]
		public string Password { get; set; }

		/// <summary>
		/// ExePath with environment variables expanded; a relative path is looked up in the
		/// working directory, then along PATH.
		/// </summary>
		[XmlIgnore]
		public string ResolvedPath
		{
			get
			{
				if (string.IsNullOrWhiteSpace(ExePath))
					return ExePath;
				string sPath = Environment.ExpandEnvironmentVariables(ExePath);
				if (Path.IsPathRooted(sPath))
					return sPath;
				if (!string.IsNullOrEmpty(WorkingDirectory) && File.Exists(Path.Combine(WorkingDirectory, sPath)))
					return Path.Combine(WorkingDirectory, sPath);
				foreach (string sDir in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
				{
					if (sDir.Length > 0 && File.Exists(Path.Combine(sDir, sPath)))
						return Path.Combine(sDir, sPath);
				}
				return sPath;
			}
		}

		[XmlAttribute("arguments")]
		public string Arguments { get; set; }

		[XmlAttribute("window-style"), DefaultValue(EWindowStyle.Normal)]
		public EWindowStyle WindowStyle { get; set; }

		[XmlAttribute("continue-autorun")]
		public bool ContinueAutorun { get; set; }

		[XmlAttribute("on-completion"), DefaultValue(ECompletion.None)]
		public ECompletion OnCompletion { get; set; }

		[XmlAttribute("manual-test-status"), DefaultValue(EPassFail.Unrated)]
		public EPassFail ManualTestStatus { get; set; }

		[XmlElement("input")]
		public ExternFileIO Input { get; set; } = new ExternFileIO();

		[XmlElement("output")]
		public ExternFileIO Output { get; set; } = new ExternFileIO();

		[XmlElement("error")]
		public ExternFileIO Error { get; set; } = new ExternFileIO();

		[XmlArray("environment"), XmlArrayItem("var")]
		public List<EnvironmentVar> EnvironmentVars { get; set; } = new List<EnvironmentVar>();

		[XmlIgnore]
		public override bool NeedsInstrument
		{
			get { return false; }
		}

		[XmlIgnore]
		public override bool NeedsSourceConfig
		{
			get { return false; }
		}

		public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
		{
			m_oRunner = oRunner;
			m_oRunner.Progress = ETestProgress.Starting;

			AllocateResults(oInstrumentAdminInfo, oRunner.ResumePrevious);

			TestPointResult oTestPointResult = new TestPointResult();
			CurrentTestRun.TestPointResults.Add(oTestPointResult);

			ResultInfoExternStep oResult = new ResultInfoExternStep();
			oTestPointResult.PrimaryResult = oResult;
			oResult.PassFail = EPassFail.None;
			oResult.ExePath = ResolvedPath;

			ProcessStartInfo oStartInfo = new ProcessStartInfo(ResolvedPath, Arguments ?? string.Empty);
			oStartInfo.WorkingDirectory = WorkingDirectory ?? string.Empty;
			oStartInfo.UseShellExecute = false;
			oStartInfo.RedirectStandardOutput = true;
			oStartInfo.RedirectStandardError = true;

			m_oRunner.Progress = ETestProgress.Running;
			StringBuilder sbOut = new StringBuilder();
			StringBuilder sbErr = new StringBuilder();
			int iExitCode;
			using (Process oProcess = new Process())
			{
				oProcess.StartInfo = oStartInfo;
				oProcess.OutputDataReceived += (s, e) => { if (e.Data != null) sbOut.AppendLine(e.Data); };
				oProcess.ErrorDataReceived += (s, e) => { if (e.Data != null) sbErr.AppendLine(e.Data); };
				oProcess.Start();
				oProcess.BeginOutputReadLine();
				oProcess.BeginErrorReadLine();
				oProcess.WaitForExit();
				iExitCode = oProcess.ExitCode;
			}
			oResult.ExitCode = iExitCode.ToString();
			oResult.StdOut = sbOut.ToString();
			oResult.StdErr = sbErr.ToString();

			switch (OnCompletion)
			{
				case ECompletion.AutoPassFail:
				case ECompletion.ExitCode:
					// A zero exit code passes the step.
					oResult.PassFail = iExitCode == 0 ? EPassFail.Pass : EPassFail.Fail;
					break;
				case ECompletion.Prompt:
					m_oRunner.PromptForPassFail = true;
					m_oRunner.Progress = ETestProgress.WaitConfirmProceed;
					if (!m_oRunner.CancellationPending)
						m_oRunner.WaitHandle.WaitOne();
					break;
				case ECompletion.ExternManual:
					oResult.PassFail = ManualTestStatus;
					break;
			}

			FinalizeResults(true);
			m_oRunner.NotifyTestProgressModal(ETestProgress.TestStepDone);
			return true;
		}
	}
}
