/*
 * Holds one user script as its name, source text, language, enabled flag and compile status,
 * serialized as XML attributes plus a source-code element. Assigning Code recomputes Status, and
 * AddRequiredUsing writes through that same setter.
 */
using Obsaro.FormulaEngine.Code;
using System.Xml.Serialization;
using System;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
	public class ScriptInfo
	{
		private bool m_bEnabled;
		private string m_sName;
		private string m_sSourceCode;
		private EProjectLanguage m_eScriptType;
		private EScriptStatus m_eScriptStatus;

		/// <summary>
		/// Used by XmlSerializer. It leaves the script disabled, language and status at their enum
		/// defaults, and the code null.
		/// </summary>
		public ScriptInfo()
		{
		}

		public ScriptInfo(string sName, string sCode)
		{
			// Fields are set directly rather than through Code, so the status stays Blank here
			// even for non-empty code.
			m_bEnabled = true;
			m_eScriptType = EProjectLanguage.CSharp;
			m_eScriptStatus = EScriptStatus.Blank;
			m_sName = sName;
			m_sSourceCode = sCode;
		}

		public ScriptInfo(string sName, string sCode, EProjectLanguage eLanguage)
			: this(sName, sCode)
		{
			m_eScriptType = eLanguage;
		}

		[XmlAttribute("Enabled")]
		public bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; }
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		[XmlElement("source-code")]
		public string Code
		{
			get { return m_sSourceCode; }
			set 
			{ 
				m_sSourceCode = value;
				// Any earlier Status is replaced: Blank for empty or whitespace text, Uncompiled
				// otherwise.
				TestBlank();
			}
		}

		[XmlAttribute("script-language")]
		public EProjectLanguage Language
		{
			get { return m_eScriptType; }
			set { m_eScriptType = value; }
		}

		[XmlAttribute("status")]
		public EScriptStatus Status
		{
			get { return m_eScriptStatus; }
			set { m_eScriptStatus = value; }
		}

		public bool IsEmpty()
		{
			return IsEmpty(m_sSourceCode);
		}

		public bool IsEmpty(string sCode)
		{
			// sCode must not be null, because Trim on null throws.
			string sTrim = sCode.Trim();
			if (string.IsNullOrEmpty(sTrim))
				return true;

			sTrim = sTrim.Replace("\n", string.Empty);

			return string.IsNullOrEmpty(sTrim);
		}

		private void TestBlank()
		{
			m_eScriptStatus = IsEmpty() ? EScriptStatus.Blank : EScriptStatus.Uncompiled;
		}

		internal void AddRequiredUsing()
		{
			if (Language == EProjectLanguage.CSharp)
			{
				// The check is a plain substring search, so any existing occurrence of the text
				// counts. Writing through Code also sets the status to Uncompiled. Every language
				// other than CSharp gets the Imports form.
				if (!Code.Contains("using Obsaro.FormulaEngine.Code;"))
					Code = "using Obsaro.FormulaEngine.Code;" + Environment.NewLine + Code;
			}
			else
			{
				if (!Code.Contains("Imports Obsaro.FormulaEngine.Code"))
					Code = "Imports Obsaro.FormulaEngine.Code" + Environment.NewLine + Code;
			}
		}
	}
}
