using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using Obsaro.FormulaEngine.Compiler;
using Syncfusion.Calculate;
using System.Globalization;

namespace Obsaro.FormulaEngine
{
	/// <summary>
	/// This is the heart of the formula engine. It holds a formula and resolves its symbols, retrieve its dependencies and get its computed value.
	/// </summary>
	public class FormulaHolderBase : IDisposable, IFormulaOwner
	{
		
		#region Private Members
		private string m_sName;
		private string m_sComment;
		private string m_sSymbol;
		private string m_sUnits;

		private string m_sComputedValueString;
		private string m_sCurrentValueString;
		private string m_sParsedFormula;

		protected string m_sFormula;
		protected bool m_bIsPseudoFormula;
		protected bool m_bSerializeSymbol = true;

		private FormulaStatus m_oStatus;
		private FormulaContext m_oContext;
		private Dictionary<string, FormulaStatus> m_cUsedSymbols; //each symbol resolved and used in this formula
		private List<FormulaHolderBase> m_oDependencies;
		private List<string> m_cUnknownFunctions;
		#endregion Private Members

		#region Constructors

		public FormulaHolderBase()
		{

		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Used only by the GUI 
		/// </summary>
		public static bool HideFormulas { get; set; }

		/// <summary>
		/// Keeps the formula visible, and so saved, even while HideFormulas is set.
		/// </summary>
		[XmlIgnore]
		public bool AlwaysSaveFormula { get; set; }

		/// <summary>
		/// Whether the holder has something to read; pseudo formulas whose data source may be
		/// missing (a zone, a winding) say so.
		/// </summary>
		[XmlIgnore]
		public virtual bool IsActive
		{
			get { return true; }
		}

		[XmlIgnore]
		public bool IsPseudoFormulaDependency { get; set; }

		[XmlIgnore()]
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		[XmlAttribute("comment")]
		[DefaultValue("")]
		public string Comment
		{
			get { return m_sComment; }
			set { m_sComment = value; }
		}

		[XmlIgnore()]
		public string Units
		{
			get { return m_sUnits; }
			set { m_sUnits = value; }
		}

		[XmlIgnore()]
		internal string ParsedFormula
		{
			get { return m_sParsedFormula; }
			set { m_sParsedFormula = value; }
		}

		[XmlIgnore()]
		public List<string> UnknownFunctions
		{
			get { return m_cUnknownFunctions; }
			set { m_cUnknownFunctions = value; }
		}

		[XmlIgnore()]
		protected virtual string ComputedValueString
		{
			get
			{
				if (IsPseudoFormula)
				{
					return m_sComputedValueString;
				}
				return m_sComputedValueString;
			}

			set 
			{ 
				if (IsPseudoFormula)
				{
					m_sComputedValueString = value;
				}
				else
				{
					m_sComputedValueString = value;
				}
			}
		}

		[XmlIgnore()]
		public bool HasFormula
		{
			get { return !String.IsNullOrEmpty(Formula); }
		}

		[XmlIgnore()]
		public bool HasSymbol
		{
			get { return !String.IsNullOrEmpty(Symbol); }
		}

		[XmlIgnore()]
		public bool IsValid
		{
			get { return Status.StatusCode == EFormulaStatus.OK; }
		}

		[XmlIgnore()]
		public virtual object CurrentValueObject
		{
			get
			{
				// because only pseudoformulas can be non-strings. classes like currentvaluedata can override this
				return m_sCurrentValueString;
			}
		}

		/// <summary>
		/// The key is the symbol the FormulaStatus.SymbolName is the original symbol
		/// </summary>
		[XmlIgnore()]
		public Dictionary<string, FormulaStatus> UsedSymbols
		{
			get { return m_cUsedSymbols; }
			set { m_cUsedSymbols = value; }
		}

		[XmlAttribute("symbol")]
		public string XML_Symbol
		{
			get
			{
				// Transient symbols return null, so XmlSerializer writes no symbol attribute for
				// them.
				if (m_bSerializeSymbol)
				{
					return Symbol;
				}
				else
				{
					return null;
				}
			}

			set { Symbol = value.Trim(); }
		}

		public bool IsDuplicateSymbol(string s)
		{
			// A holder's own symbol never counts as a duplicate of itself.
			return Context != null && s != Symbol && Context.SymbolExists(s, false);
		}

		[XmlIgnore()]
		public string Symbol
		{
			get { return m_sSymbol; }
			set
			{
				bool bSymbolChanged = IsSymbolChanged(value);
				if (Context != null)
				{
					// The duplicate check runs only on a real change, so re-assigning the same
					// symbol, or one differing only in case when symbols are case-insensitive,
					// does not throw.
					if (bSymbolChanged && Context.SymbolExists(value, false))
						throw new FormulaEngineException("Duplicate symbol. Symbol '" + value + "' already exists.");
				}

				string oldSymbol = m_sSymbol;
				m_sSymbol = value;

				if (bSymbolChanged && Context != null && !String.IsNullOrEmpty(CurrentValueString))
				{
					// Formulas using the old name are refreshed first so they re-resolve without
					// it; then formulas depending on the new name are refreshed. This is skipped
					// while the current value is empty.
					if (oldSymbol != null)
						Context.RefreshFormulas(oldSymbol);

					Context.RefreshFormulas(this);
				}
			}
		}

		private bool IsSymbolChanged(string newSymbol)
		{
			bool bResult = true;
			if (FormulaContext.IsCaseSensitive)
			{
				if (m_sSymbol == newSymbol)
					bResult = false;
			}
			else
			{
				// Null against null counts as unchanged; null against any text counts as changed.
				if (m_sSymbol == null && newSymbol == null)
					bResult = false;
				else if (m_sSymbol != null && newSymbol != null && m_sSymbol.ToUpper() == newSymbol.ToUpper())
					bResult = false;
			}
			return bResult;
		}

		[XmlIgnore()]
		public string CurrentValueString
		{
			get
			{
				if (IsConnected || IsPseudoFormula)
				{
					// a pseudoformula gets its value from code, not from user, so we always return the current value
					// executed by code and stored in the computedvaluestring
					return ComputedValueString;  
				}
				else
				{
					// user should only get to set this if is not connected
					return m_sCurrentValueString;
				}
			}

			set
			{
				// While connected, a non-pseudo value is stored but the getter returns the
				// computed value, so the stored text shows only after disconnecting.
				if (IsConnected && !IsPseudoFormula)
				{ 
					// user cannot set the current-value
					m_sCurrentValueString = value;		
					return;
				}

				// store it locally, not in the context
				string sOldValue = IsPseudoFormula ? m_sComputedValueString : m_sCurrentValueString;
				m_sCurrentValueString = value;
				if (IsPseudoFormula)
				{
					m_sComputedValueString = value;
				}

				// notify the context
				if (sOldValue != value && CanHaveDependencies && Context != null)
					Context.RefreshFormulas(this);
			}
		}

		/// <summary>
		/// Refreshes the formulas that use this holder, for a value that changed without its
		/// setter being called (a pseudo formula whose value comes from code).
		/// </summary>
		public void UpdateDependencies()
		{
			if (CanHaveDependencies && Context != null)
				Context.RefreshFormulas(this);
		}

		private bool CanHaveDependencies
		{
			get 
			{
				return(IsPseudoFormulaDependency || HasSymbol); 
			}
		}

		[XmlIgnore()]
		public bool IsConnected
		{
			get 
			{
				if (String.IsNullOrEmpty(m_sFormula))
				{
					return false;
				}

				if (Context == null)
				{
					return false;
				}

				return Context.IsConnected;
			}
		}

		[XmlIgnore()]
		public FormulaStatus Status
		{
			get 
			{
				if (m_oStatus == null)
				{
					m_oStatus = new FormulaStatus(Symbol, EFormulaStatus.OK);
				}

				return m_oStatus;
			}
		}

		[XmlIgnore()]
		public FormulaContext Context
		{
			get
			{
				return m_oContext;
			}

			internal set 
			{
				// If it's properly disconnected, Refresh() makes it connected. Then, it can calculate and notify the context about symbol changes
				if (value == null)
				{
					// Dependents are told the symbol is gone while the context is still reachable,
					// before it is cleared.
					if(CanHaveDependencies && Context != null)
						Context.RefreshFormulas(this.Symbol); // notify context that symbol is dead (prior to zeroing the context)

					m_oContext = null;
				}
				else
				{
					// Increase chances of a newly assigned formula to find dependencies immediately after it's added to a context
					FormulaContext oldContext = m_oContext;
					bool bChanged = false;

					m_oContext = value;
					// Assigning a connected context refreshes immediately; dependents are notified
					// when the context differs from the previous one or the value changed.
					if (m_oContext.IsConnected)
					{
						bChanged = Refresh();
						if (CanHaveDependencies && (Context != oldContext || bChanged))
							Context.RefreshFormulas(this);
					}
				}
			}
		}

		[XmlIgnore()]
		public virtual List<FormulaHolderBase> Dependencies
		{
			get
			{
				if (m_oDependencies == null)
				{
					// Built on first use from the context and kept until Refresh clears it.
					m_oDependencies = Context.GetDependencies(Formula);
				}
				return m_oDependencies;
			}
		}

		/// <summary>
		/// Contains the formula using &lt;&gt; instead of ) to group formulas
		/// AND setting ";" as separator for functions such as POW(2;3)
		/// </summary>
		[XmlAttribute("formula")]
		[DefaultValue("")]
		public string InvariantFormula
		{
			get
			{
				// XML holds the invariant form. The getter converts to it and the setter converts
				// back to the current notation.
				return FormatHelper.MakeInvariantFormula(this.Formula, true);
			}
			set
			{
				this.Formula = FormatHelper.MakeInvariantFormula(value, false);
			}
		}

		[XmlIgnore()]
		public virtual string Formula
		{
			get
			{
				if (!FormulaHolderBase.HideFormulas || AlwaysSaveFormula)
				{
					return m_sFormula;
				}
				else
				{
					return String.Empty;
				}
			}

			set
			{
				if (String.IsNullOrEmpty(value))
				{
					m_sFormula = null;
					Status.StatusCode = EFormulaStatus.OK;
				}
				else
				{
					// Leading "=" signs and surrounding blanks are removed, e.g. " = A+B " becomes
					// "A+B". An empty or null value clears the formula and resets the status.
					m_sFormula = value.Trim().TrimStart('=').Trim();
				}

				if (IsConnected)
				{
					Connect();

					//if the new value is the same as the current value
					// just transform it into a number (does not need to formulate)
					if (m_sFormula == this.CurrentValueString
						&& this.CurrentValueObject != null
						&& !(this.CurrentValueObject is String))
					{
						m_sCurrentValueString = this.CurrentValueObject.ToString();
						m_sFormula = null;
						Status.StatusCode = EFormulaStatus.OK;
					}

				}
				else
				{
					// When not connected, the formula is only formatted and parsed, never
					// calculated.
					if (HasFormula)
					{
						if (Format())
						{
							Parse();
						}
					}
				}
			}
		}

		#endregion Properties

		#region Public Methods

		public virtual void Backup()
		{

		}

		public virtual void Restore()
		{

		}

		/// <summary>
		/// Copies formula, comments and symbol from the other object
		/// </summary>
		/// <param name="value"></param>
		public virtual void CopyFrom(FormulaHolderBase value)
		{
			this.Comment = value.Comment;

			if(m_bSerializeSymbol) // do not copy transient symbols
				this.Symbol = value.Symbol;

			// The symbol is assigned before the value so the value change notifies dependents of
			// the copied symbol. Formula comes last so, when connected, it recomputes over the
			// copied value.
			this.CurrentValueString = value.CurrentValueString;
			this.Formula = value.Formula;
		}

		public override string ToString()
		{
			return base.ToString() + " symbol=" + this.Symbol;
		}

		/// <summary>
		/// Transient symbols are symbols that allow natural referral in formulas of parent FormulaContexts 
		/// by formulas added in their subnodes. Transient symbols are not serialized with formulas, comments and stuff
		/// </summary>
		public void SetTransientSymbol(string sSymbol)
		{
			Symbol = sSymbol;
			m_bSerializeSymbol = false;
		}

		/// <summary>
		/// Fixed symbols are the names the code itself gives a holder (rated values, expected
		/// values); unlike transient symbols they are serialized with the formula.
		/// </summary>
		public void SetFixedSymbol(string sSymbol)
		{
			Symbol = sSymbol;
			m_bSerializeSymbol = true;
		}

		public void SetPseudoFormula(string sSymbol)
		{
			Symbol = sSymbol;
			m_bIsPseudoFormula = true;
		}

		[XmlIgnore()]
		public virtual bool IsPseudoFormula
		{
			get { return m_bIsPseudoFormula;  }
		}
		
		/// <summary>
		/// Useful to validate formulas in UI and programs. The original formula is kept
		/// </summary>
		/// <param name="formula"></param>
		public ValidationResult ValidateFormula(string formula)
		{
			// The test holder shares the context but is not added to its formulas. It has no
			// symbol, so disposing it notifies no dependents.
			using (FormulaHolderBase formulaTest = new FormulaHolderBase())
			{
				formulaTest.Context = this.Context;
				formulaTest.Formula = formula;

				ValidationResult result = new ValidationResult();
				result.Status = formulaTest.Status;
				result.UsedSymbols = new List<FormulaStatus>();

				if (formulaTest.UsedSymbols != null && formulaTest.UsedSymbols.Count > 0)
				{
					result.UsedSymbols.AddRange(formulaTest.UsedSymbols.Values);
				}

				result.UnknownFunctions = new List<string>();
				if (formulaTest.UnknownFunctions != null && formulaTest.UnknownFunctions.Count > 0)
				{
					result.UnknownFunctions.AddRange(formulaTest.UnknownFunctions);
				}

				return result;
			}
		}

		public bool IsHidingSymbol()
		{
			if (Context == null || Context.Parent == null)
				return false;

			// More than one match up the hierarchy means this symbol shadows a formula in an
			// enclosing context.
			if (Context.FindFormula(Symbol, true).Count > 1)
				return true;
			else
				return false;
		}

		#endregion Public Methods

		#region Internal Methods

		/// <summary>
		/// Executes format, parse and compute AND stores computed value in CurrentValueString if not pseudo formula.
		/// Returns true if the current value has changed
		/// </summary>
		public bool Refresh()
		{
			// A pseudo formula without a formula gets its value from code, so it always reports a
			// change and dependents get refreshed.
			if (IsPseudoFormula && !HasFormula)
			{
				return true;
			}

			if (!HasFormula)
				return false;

			// Cleared so Dependencies is looked up again lazily against the new formula.
			m_oDependencies = null;
			string sOldValue = CurrentValueString;

			if (Format())
			{
				if (Parse())
				{
					Calculate();
				}
				else
				{
					ComputedValueString = String.Empty;
				}
			}

			Status.Symbol = Symbol;

			if (IsValid)
			{
				Status.ComputedValueString = ComputedValueString;
			}
			else
			{
				Status.ComputedValueString = "";
			}

			string sNewValue = CurrentValueString;

			return sOldValue != sNewValue;
		}

		/// <summary>
		/// To assign this object to a context. Used by the Programs, CurrentValues and Charts
		/// </summary>
		/// <param name="context"></param>
		public void SetContext(FormulaContext context)
		{
			if (Context != context)
			{
				if (Context != null)
				{
					Context.Formulas.Remove(this);
					Context = null;
				}

				if (context != null)
				{
					context.Formulas.Add(this);
				}
			}
		}

		/// <summary>
		/// To disconnect from the engine. No dependency search, no formula evaluation, formulas stop working
		/// </summary>
		internal void Disconnect()
		{
			if (HasFormula)
			{
				// While still connected this stores the computed value directly, so it becomes the
				// visible value once the context reports disconnected.
				this.CurrentValueString = ComputedValueString;
			}
		}

		/// <summary>
		/// To reconnect to the FormulaEngine. Causes a refresh
		/// </summary>
		internal void Connect()
		{
			bool bChanged = Refresh();

			if ((CanHaveDependencies && Context != null) && bChanged)
				Context.RefreshFormulas(this);
		}
		#endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// Searchs recursively the context hierarchy for a formula using symbol. 
		/// </summary>
		private bool UsesSymbol(string symbol, bool searchHierarchy)
		{
			if (String.IsNullOrEmpty(symbol) || UsedSymbols == null || UsedSymbols.Count == 0)
			{
				return false;
			}

			if (UsedSymbols.ContainsKey(symbol))
			{
				return true;
			}

			// Follows each used symbol's formulas so indirect use through other formulas is also
			// found.
			if (searchHierarchy)
			{
				foreach (FormulaStatus oStatus in UsedSymbols.Values)
				{
					if (Context != null)
					{
						List<FormulaHolderBase> oFormulas = Context.FindFormula(oStatus.Symbol, true);
						if (oFormulas.Count > 0)
						{
							foreach (FormulaHolderBase oFormula in oFormulas)
							{
								if (oFormula.UsesSymbol(symbol, true))
								{
									return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		private bool Format()
		{
			ParsedFormula = null;
			if (m_sFormula != null)
			{
				ParsedFormula = FormatHelper.Format(this.Formula);
			}
			// Status is reset to OK before parsing, so errors from a previous refresh do not
			// persist.
			Status.StatusCode = EFormulaStatus.OK;

			return IsValid;
		}

		private bool Parse()
		{
			// these two characters are not known by VB or .NET Calc engines
			string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			string functionParameterSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;


			if (!String.IsNullOrEmpty(ParsedFormula))
			{
				// compose the formula to be processed by the dynamically compiled methods.
				// The compiled methods know how to handle these symbols. They are: semicolon, parenthesis, number and string
				StringBuilder formulaToPass = new StringBuilder();

				// keyed by symbol, they preserve original names and their current values used in this formula
				UsedSymbols = new Dictionary<string, FormulaStatus>();

				// purely informative of functions that cannot be resolved at this time
				UnknownFunctions = new List<string>();

				List<string> formulaTokens = new List<string>();
				formulaTokens.AddRange(ParsedFormula.Split(' '));

				for (int i = 0; i < formulaTokens.Count; i++)
				{
					string currentToken = formulaTokens[i];
					// Spaces inside a single token are carried as "#@#" so the Split(' ') above
					// does not break the token apart; they are restored here before the token is
					// classified.
					currentToken = currentToken.Replace("#@#", " ");

					string nextToken = String.Empty;
					if (i < formulaTokens.Count - 1)
					{
						nextToken = formulaTokens[i + 1];  // peek ahead. It is used later to decide whether the current token is a symbol or a function
					}

					//--------------------------------------------- NOW LET'S PARSE!
					// each iteration processes one of the formula's 'tokens'
					// note that all parsing methods return false
					// and the status property becomes invalid as a consequence
					// of an invalid token
					// The parsing methods are:
					// - ResolveSymbol: is a method that performs a G.E.T. using a symbol as parameter
					//				  : formulaToPass is adjusted by the result of the G.E.T operation which returns the value of the symbol
					//				  : that's how symbols are resolved
					//				  : UsedSymbols receives the resolved symbol in case of success
					//				  : All symbols are resolved before calculation starts
					// - All others	  : The token is directly added to formulaToPass and will be processed by the dynamic methods
					//--------------------------------------------- 
		
					// "Opening and closing parenthesis" 
					if (currentToken == "(" || currentToken == ")")
					{
						formulaToPass.Append(currentToken);
					}
					else // "Numeric"
						if (NumericConversion.IsNumeric(currentToken))
						{
							// correct wrong numbers such as .5
							if (currentToken.StartsWith(decimalSeparator))
							{
								// A number written as ".5" becomes "0.5", using the current
								// culture's decimal separator.
								currentToken = ("0" + currentToken);
							}
							formulaToPass.Append(currentToken);
						}
						else if (SupportedOperators.IsSupported(currentToken)) // "Operator"
						{
							// it is already known by the compiled methods as the engine does not provide a way to compose a template using these.
							formulaToPass.Append(currentToken);
						}
						else
						////////////////// "Text, Symbol, Function" - All these types are not supported by the engine
						{
							// Please note that the following ifs are different from the other if above because the condition is based on two tokens
							// IE: currentToken is a function IF nextToken is a '('

							// unknown symbols that ARE functions (that ARE followed by a '(' parenthesis)
							// are passed over to FormulaEngine directly. Formulaengine may understand them and return a value
							if (nextToken == "(" && (!IsConnected || SupportedFunctions.IsSupported(currentToken)))
							{
								formulaToPass.Append(currentToken);
							}
							else if (nextToken == "(")
							{
								// it is a function: therefore we don't need to make another go into ResolveSymbol because it is not a symbol
								Status.StatusCode = EFormulaStatus.FormulaContainsUnknownFunctions;
								UnknownFunctions.Add(currentToken);
								formulaToPass.Append(currentToken);
							}
							else if (currentToken.StartsWith("\"")) // a literal string surrounded by "..."
							{
								formulaToPass.Append(currentToken);
							}
							else // TRIGGERS THE 'GET METHOD': A symbol that is not a function
							{
								// if a text is not followed by a '(' it may be a symbol but it must be an existing symbol.
								// In the end, the resulting parsed formula will have replaced the symbol by its value
								// i.e.: if value of x1 is 3, "SIN (x1)" will end up becoming "SIN (3)"
								string symbolCurrentValue = ResolveSymbol(currentToken);

								// Once any earlier token has made Status invalid, later symbols
								// are appended by name, not by value, even if they resolved.
								if (IsValid)
								{
									if (symbolCurrentValue != null && symbolCurrentValue.StartsWith(decimalSeparator))
									{
										symbolCurrentValue = ("0" + symbolCurrentValue);
									}
									// put enclosing parenthesis just in case there is a minus (-1) that might cause us trouble
									formulaToPass.Append("(" + symbolCurrentValue + ")");
								}
								else
								{
									formulaToPass.Append(currentToken);
								}
							}
						}

						//--------------------------------------------- SPACING
						// Tokens are separated by a space.
						// A negative expression right after '(' or the separator gets a leading 0
						formulaToPass.Append(" ");
						// After "(" or the list separator, a token starting with "-" gets a
						// leading 0 so the minus reads as a subtraction, e.g. "( - x1 )" becomes
						// "( 0 - (value) )".
						if (currentToken == "(" || currentToken == functionParameterSeparator)  //if the previous token is our separator	
						{
							if (nextToken.StartsWith("-")) // and the next token is a negative expression
							{
								formulaToPass.Append("0 ");
							}
						}
				}

				// This drops the trailing space appended after the last token. The builder is
				// never empty here because a non-empty ParsedFormula yields at least one token.
				ParsedFormula = formulaToPass.ToString(0, formulaToPass.Length - 1);
			}

			return IsValid;
		}

		private string ResolveSymbol(string symbol)
		{
			string currentValue = String.Empty;

			// return the first occurrence of a formula with the same symbol
			if (UsedSymbols.ContainsKey(symbol))
			{
				return UsedSymbols[symbol].ComputedValueString;
			}

			// When disconnected, the symbol is recorded as OK without any lookup.
			if (!IsConnected)
			{
				// does not compute, does not search, does not get. Use it the way it is
				UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.OK));
				return CurrentValueString;
			}

			// Formula not connected to the engine
			if (Context == null)
			{
				if (symbol == Symbol)
				{
					Status.StatusCode = EFormulaStatus.FormulaContainsACircularReference;
					UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.FormulaContainsACircularReference));
				}
				else
				{
					Status.StatusCode = EFormulaStatus.FormulaContainsUnknownSymbols;
					UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.SymbolIsUnknown));
				}
			}
			else
			{

				// if not empty we found the first formula that contains this symbol
				// (there may be more and it will return the first one)
				List<FormulaHolderBase> oFormulas = Context.FindFormula(symbol, true);
				// UNRESOLVED SYMBOL in a connected FormulaEngine
				if (oFormulas.Count == 0)
				{
					Status.StatusCode = EFormulaStatus.FormulaContainsUnknownSymbols;
					UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.SymbolIsUnknown));
				}
				else
				{
					// Only a direct self-reference is caught here. Longer cycles surface through
					// the referenced formula already carrying a circular-reference status, which
					// is passed on below.
					if (oFormulas[0].Symbol == Symbol && !FormulaContext.IsSupportedRecursion)
					{
						Status.StatusCode = EFormulaStatus.FormulaContainsACircularReference;
						UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.FormulaContainsACircularReference));
					}
					else if (!oFormulas[0].IsValid)
					{
						// symbol has been resolved; the formula containing it is invalid
						if (oFormulas[0].Status.StatusCode == EFormulaStatus.FormulaContainsACircularReference)
						{
							Status.StatusCode = EFormulaStatus.FormulaContainsACircularReference;
							UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.FormulaContainsACircularReference));
						}
						else
						{
							Status.StatusCode = EFormulaStatus.FormulaContainsSymbolsThatAreInvalid;
							UsedSymbols.Add(symbol, new FormulaStatus(symbol, EFormulaStatus.SymbolIsInvalid));
						}
					}
					else
					{
						// symbol has been resolved; the formula containing it is valid:
						currentValue = oFormulas[0].CurrentValueString;
						// Values that are not numbers, not already quoted and not TRUE/FALSE are
						// quoted so the engine reads them as string literals, e.g. abc becomes
						// "abc". Double.TryParse uses the current culture.
						if (!IsNumeric(currentValue) 
							&& currentValue != null 
							&& !currentValue.StartsWith("\"")
							&& currentValue.ToUpper() != "TRUE"
							&& currentValue.ToUpper() != "FALSE")
						{
							currentValue = ("\"" + currentValue + "\"");
						}

						FormulaStatus oStatus;

						// More than one match means a formula in an enclosing context shares this
						// symbol. The first match is used and the entry records that it hides the
						// other.
						if (oFormulas.Count > 1)
						{
							oStatus = new FormulaStatus(symbol, EFormulaStatus.SymbolIsHidingAnotherFormulaWithSameSymbol, null, currentValue);
						} 
						else
						{
							oStatus = new FormulaStatus(symbol, EFormulaStatus.OK, null, currentValue);
						}
						oStatus.Formula = oFormulas[0];

						// add reference to resolved formula and its value
						UsedSymbols.Add(symbol, oStatus);
					}
				}
			}

			return currentValue;
		}

		private bool IsNumeric(string currentValue)
		{
			double d = 0;
			return Double.TryParse(currentValue, out d);
		}

		private bool Calculate()
		{
			// A formula reduced to nothing, or to "()", yields an empty value with OK status.
			if (String.IsNullOrEmpty(ParsedFormula) || ParsedFormula == "()")
			{
				ComputedValueString = String.Empty;
				Status.StatusCode = EFormulaStatus.OK;
				return IsValid;
			}

			try
			{

				ComputedValueString = Obsaro.FormulaEngine.Compiler.DynamicCodeConnector.Calculate(ParsedFormula);
				int valueLength = ComputedValueString.Length;
				// Surrounding quotes are stripped from string results, e.g. "\"abc\"" becomes
				// "abc". The length check keeps a lone quote character as it is.
				if (valueLength >= 2 && ComputedValueString[0] == '\"' && ComputedValueString[valueLength - 1] == '\"')
				{
					ComputedValueString = ComputedValueString.Substring(1, valueLength - 2);
				}

				// The engine can report failures as result text rather than exceptions, so these
				// exact strings are matched and turned into an error status.
				if (ComputedValueString == "Exception has been thrown by the target of an invocation.")
				{
					Status.StatusCode = EFormulaStatus.ErrorInSyncFusionEngineDuringCalculation;
					Status.Info = "Exception has been thrown by the target of an invocation.";
				}
				else if (ComputedValueString == "invalid expression")
				{
					Status.StatusCode = EFormulaStatus.ErrorInSyncFusionEngineDuringCalculation;
					Status.Info = "Invalid expression.";
				}
				else
				{
					Status.StatusCode = EFormulaStatus.OK;
				}
			}
			catch (Exception e)
			{
				Status.StatusCode = EFormulaStatus.ErrorInSyncFusionEngineDuringCalculation;
				Status.Info = e.Message;
			}
			return IsValid;
		}

		#endregion Private Methods

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clearing the context first notifies dependents that this symbol is gone.
				Context = null;
				if (UsedSymbols != null)
				{
					UsedSymbols.Clear();
					UsedSymbols = null;
				}

				if (UnknownFunctions != null)
				{
					UnknownFunctions.Clear();
					UnknownFunctions = null;
				}

				if (m_oDependencies != null)
				{
					m_oDependencies.Clear();
					m_oDependencies = null;
				}
			}
		}

		~FormulaHolderBase()
		{
			Dispose( false );
		}

		#endregion
	}
}
