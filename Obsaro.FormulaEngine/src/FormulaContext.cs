using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.FormulaEngine
{
    public class FormulaContext : IDisposable
    {
        #region Fields

        private FormulaCollection m_cFormulas;
        private List<FormulaContext> m_oChildren;
        private FormulaContext m_oParent;
        private string m_sName;
        private bool m_bIsConnected;

        #endregion Fields

        #region Constructors

        public FormulaContext(string name)
        {
            Name = name;
            Formulas = new FormulaCollection(this);
            IsConnected = false;
        }

        #endregion Constructors

        #region Public Static Properties

        public static bool IsCaseSensitive
        {
            get
            {
                // This is read from application settings on every call, so a change in the
                // settings takes effect at once.
                return Properties.Settings.Default.IsCaseSensitive;
            }
        }

        public static bool IsSupportedRecursion
        {
            get
            {
                // This always returns false.
                return false;
            }
        }

        #endregion Public Static Properties

        #region Public Properties

        public FormulaCollection Formulas
        {
            get
            {
                return m_cFormulas;
            }
            private set
            {
                m_cFormulas = value;
            }
        }

        public List<FormulaContext> Children
        {
            get
            {
                // Create it only when needed.
                if (m_oChildren == null)
                {
                    // Always non-null after this, so callers never need a null check on Children.
                    m_oChildren = new List<FormulaContext>();
                }
                return m_oChildren;
            }
        }

        public FormulaContext Parent
        {
            get
            {
                return m_oParent;
            }
            private set
            {
                m_oParent = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the formula context.
        /// </summary>
        public string Name
        {
            get
            {
                return m_sName;
            }
            private set
            {
                m_sName = value;
            }
        }

        /// <summary>
        /// Gets or sets sets a flag that marks it as a context that can only contain values, no formulas.
        /// </summary>
        public bool IsValueOnlyContext
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets sets a flag that marks it as a context that does not represent a specific circuit breaker or switching device in the power system and any references outside of it are unreliable until a composed measured variable object is built.
        /// </summary>
        public bool IsVirtualContext
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates whether formulas are updated.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return m_bIsConnected;
            }

            set
            {
                // Setting the current value again does nothing, so no cascade starts. A real
                // change is applied to every context in the subtree through the children's
                // IsConnected.
                if (m_bIsConnected != value)
                {
                    // The field is updated before formulas are connected or disconnected, so
                    // anything that reads IsConnected during those calls sees the new state.
                    m_bIsConnected = value;
                    if (!m_bIsConnected)
                    {
                        Disconnect();
                    }
                    else
                    {
                        Connect();
                    }
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        private void Disconnect()
        {
            foreach (FormulaHolderBase oFormula in this.Formulas)
            {
                oFormula.Disconnect();
            }
            foreach (FormulaContext oChild in this.Children)
            {
                oChild.IsConnected = false;
            }
        }

        private void Connect()
        {
            foreach (FormulaHolderBase oFormula in this.Formulas)
            {
                oFormula.Connect();
            }
            foreach (FormulaContext oChild in this.Children)
            {
                oChild.IsConnected = true;
            }
        }

        /// <summary>
        /// Sets the reference to the parent context.
        /// </summary>
        /// <param name="parent">the parent context.</param>
        public void SetParentContext(FormulaContext parent)
        {
            // If we have a parent, remove ourselves from it
            if (this.Parent != null)
            {
                // Detaching from the old parent first keeps a context from being listed under two
                // parents.
                this.Parent.Children.Remove(this);
            }

            this.Parent = parent;

            // A null parent detaches this context but leaves its connected state as it is.
            if (parent != null)
            {
                // If this is already listed under the new parent, it is not added a second time.
                if (!parent.Children.Contains(this))
                {
                    parent.Children.Add(this);
                }

                // Update the connected status as necessary
                this.IsConnected = parent.IsConnected;
            }

            // If connecting just switched on, Connect has already run, and the formulas are then
            // refreshed here.
            if (this.IsConnected)
            {
                // Refresh all formulas in this context and its children
                RefreshAll();
            }
        }

        /// <summary>
        /// Causes all formulas in this context and its children to be refreshed.
        /// </summary>
        public void RefreshAll()
        {
            // Keep track of which formula has changed values so we can refresh other
            // formulas that depend upon it.
            List<FormulaHolderBase> cFormulasWithChanges = new List<FormulaHolderBase>();

            // Refresh all formulas and record all that changed
            foreach (FormulaHolderBase oFormula in this.Formulas)
            {
                // All formulas are refreshed before any dependents, so each cascade reads values
                // that are already up to date.
                if (oFormula.Refresh())
                {
                    cFormulasWithChanges.Add(oFormula);
                }
            }

            // Now update everything that depends upon what changed
            foreach (FormulaHolderBase oFormula in cFormulasWithChanges)
            {
                // Each changed formula starts its own cascade at level 0.
                this.RefreshFormulas(oFormula);
            }

            // Refresh child contexts
            if (this.Children != null)
            {
                // Each child refreshes its own formulas and cascades only within itself.
                foreach (FormulaContext oChild in this.Children)
                {
                    oChild.RefreshAll();
                }
            }
        }

        public bool SymbolExists(string symbol, bool searchReferencedContexts)
        {
            if (FindFormula(symbol, searchReferencedContexts).Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<FormulaHolderBase> FindFormula(string symbol, bool searchReferencedContexts)
        {
            List<FormulaHolderBase> cFormulas = new List<FormulaHolderBase>();

            // A null or empty symbol yields an empty list, and parents are not searched.
            if (!string.IsNullOrEmpty(symbol))
            {
                // Upper-cased with the current culture. Case-sensitive mode compares the symbol as
                // given.
                string sSymbol = symbol.ToUpper();

                // Look for a formula with this symbol in the current context
                foreach (FormulaHolderBase oFormula in this.Formulas)
                {
                    if (oFormula.Symbol != null && oFormula.Symbol.Length > 0)
                    {
                        if (!IsCaseSensitive)
                        {
                            if (oFormula.Symbol.ToUpper() == sSymbol)
                            {
                                cFormulas.Add(oFormula);
                                // Only the first match in each context is taken. The result
                                // therefore holds at most one formula per level, nearest context
                                // first.
                                break;
                            }
                        }
                        else if (oFormula.Symbol == symbol)
                        {
                            cFormulas.Add(oFormula);
                            break;
                        }
                    }
                }

                // Look to referenced contexts, if necessary
                if (searchReferencedContexts && this.Parent != null)
                {
                    // Passing true makes the search continue through every ancestor up to the
                    // root.
                    cFormulas.AddRange(this.Parent.FindFormula(symbol, true));
                }
            }

            return cFormulas;
        }

        /// <summary>
        /// Causes all formulas in this context that are affected by a change in updateFormula to be refreshed.
        /// </summary>
        /// <param name="updateFormula">The formula being updated.</param>
        public void RefreshFormulas(FormulaHolderBase updateFormula)
        {
            if (updateFormula != null)
            {
                // A null formula is ignored. Use the symbol overload to refresh by name only.
                this.RefreshFormulas(updateFormula, updateFormula.Symbol, 0);
            }
        }

        /// <summary>
        /// Causes all formulas that reference a symbol to be refreshed.
        /// </summary>
        public void RefreshFormulas(string symbol)
        {
            // With no formula passed, pseudo formulas are matched only through their used symbols.
            this.RefreshFormulas(null, symbol, 0);
        }

        /// <summary>
        /// Causes all formulas in this context that are affected by a change in a given formula to be refreshed.
        /// </summary>
        /// <param name="updateFormula">The formula being refreshed.</param>
        /// <param name="symbol">The symbol of the formula being refreshed.</param>
        /// <param name="level">The level of recursion.</param>
        public void RefreshFormulas(FormulaHolderBase updateFormula, string symbol, int level)
        {
            // Make sure we are supposed to be updated automatically.
            if (!this.IsConnected)
            {
                // A disconnected context ignores changes and does not pass them on to its
                // children.
                return;
            }

            // Each nested call for a changed formula adds one level. Past 100 levels the cascade
            // stops without any error.
            if (level < FormulaContext.cMaxRecursionLevel)
            {
                level++;

                // Refresh individual formula objects
                foreach (FormulaHolderBase oFormula in this.Formulas)
                {
                    // See if the test formula is pseudo and depends on the holder formula being refreshed.
                    bool bPseudoFormulaBookkeeping = oFormula.IsPseudoFormula && oFormula.Dependencies.Contains(updateFormula);

                    // If the test formula is not pseudo, see if it uses the symbol of the formula being refreshed.
                    bool bUsedSymbol = false;
                    // A formula is never refreshed for its own symbol, so a formula cannot
                    // retrigger itself. Case-sensitive mode needs an exact key match in
                    // UsedSymbols.
                    if (IsCaseSensitive)
                    {
                        if (symbol != null && oFormula.UsedSymbols != null && oFormula.UsedSymbols.ContainsKey(symbol))
                        {
                            if (oFormula.Symbol == null || oFormula.Symbol != symbol)
                            {
                                bUsedSymbol = true;
                            }
                        }
                    }
                    else if (symbol != null)
                    {
                        // Case-insensitive mode upper-cases with the current culture and compares
                        // against every key.
                        string symbolUpper = symbol.ToUpper();
                        if (oFormula.UsedSymbols != null)
                        {
                            if (oFormula.Symbol == null || oFormula.Symbol.ToUpper() != symbolUpper)
                            {
                                foreach (string key in oFormula.UsedSymbols.Keys)
                                {
                                    if (key.ToUpper() == symbolUpper)
                                    {
                                        bUsedSymbol = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Refreshing any formula that needs it.
                    if ((bPseudoFormulaBookkeeping || bUsedSymbol) && oFormula.Refresh() && oFormula.Status.StatusCode != EFormulaStatus.FormulaContainsACircularReference)
                    {
                        // Let the column know it has changed and update things that depend on it
                        this.RefreshFormulas(oFormula, oFormula.Symbol, level);
                    }
                }

                // Refresh child contexts
                if (this.Children != null)
                {
                    // Children receive no formula, only the symbol, at the same level. They react
                    // only to formulas that use the symbol by name.
                    foreach (FormulaContext oChild in this.Children)
                    {
                        oChild.RefreshFormulas(null, symbol, level);
                    }
                }
            }
        }

        /// <summary>
        /// Validates formulas that reference symbols.
        /// </summary>
        /// <param name="symbol">Symbol of the formula.</param>
        /// <param name="formula">Formula to validate.</param>
        public ValidationResult ValidateFormula(string symbol, string formula)
        {
            // This holder is temporary and is disposed when validation returns, so it never joins
            // Formulas.
            using (FormulaHolderBase oFormulaHolder = new FormulaHolderBase())
            {
                ValidationResult oValidationResult = new ValidationResult();

                // Rename if a symbol with the same name already exists
                List<FormulaHolderBase> cExistingSymbols = FindFormula(symbol, true);
                // Only the nearest match gets renamed, because FindFormula returns the current
                // context's match ahead of any from its parents. While the new text is checked,
                // that symbol then resolves to nothing. A null or empty symbol finds nothing, so
                // nothing is renamed.
                if (cExistingSymbols.Count() > 0)
                {
                    // All references to this symbol have to be temporarily invalid until renaming is complete.
                    cExistingSymbols[0].Symbol = DateTime.Now.Ticks.ToString();
                }

                // Assign context so the formula holder can validate.
                try
                {
                    oFormulaHolder.Symbol = symbol;
                    oFormulaHolder.Formula = formula;
                    if (oFormulaHolder.Status.StatusCode == EFormulaStatus.FormulaContainsACircularReference)
                    {
                        oValidationResult.Status = oFormulaHolder.Status;
                        oValidationResult.UsedSymbols = new List<FormulaStatus>();
                        if (oFormulaHolder.UsedSymbols != null && oFormulaHolder.UsedSymbols.Count > 0)
                        {
                            oValidationResult.UsedSymbols.AddRange(oFormulaHolder.UsedSymbols.Values);
                        }
                        oValidationResult.UnknownFunctions = new List<string>();
                        if (oFormulaHolder.UnknownFunctions != null && oFormulaHolder.UnknownFunctions.Count > 0)
                        {
                            oValidationResult.UnknownFunctions.AddRange(oFormulaHolder.UnknownFunctions);
                        }
                        // Assigning Context will result in StackOverflow because of circular reference
                        return oValidationResult;
                    }
                    // Context is assigned only after Symbol and Formula are set and the circular
                    // check has passed.
                    oFormulaHolder.Context = this;

                    oValidationResult.Status = oFormulaHolder.Status;
                    oValidationResult.UsedSymbols = new List<FormulaStatus>();
                    if (oFormulaHolder.UsedSymbols != null && oFormulaHolder.UsedSymbols.Count > 0)
                    {
                        oValidationResult.UsedSymbols.AddRange(oFormulaHolder.UsedSymbols.Values);
                    }
                    oValidationResult.UnknownFunctions = new List<string>();
                    if (oFormulaHolder.UnknownFunctions != null && oFormulaHolder.UnknownFunctions.Count > 0)
                    {
                        oValidationResult.UnknownFunctions.AddRange(oFormulaHolder.UnknownFunctions);
                    }
                }
                finally
                {
                    // Rename back in case an exception occurred
                    if (cExistingSymbols.Count() > 0)
                    {
                        // This runs even if assigning Symbol or Formula throws, so the existing
                        // formula always gets its symbol back.
                        cExistingSymbols[0].Symbol = symbol;
                    }
                }

                return oValidationResult;
            }
        }

        /// <summary>
        /// Gets all dependencies of given formula.
        /// </summary>
        /// <param name="formula">Formula to identify dependencies.</param>
        /// <returns>Collection that includes all dependencies in given formula.</returns>
        public List<FormulaHolderBase> GetDependencies(string formula)
        {
            using (FormulaHolderBase oFormulaHolder = new FormulaHolderBase())
            {
                // Unlike ValidateFormula, Context is set before Formula here.
                oFormulaHolder.Context = this;
                oFormulaHolder.Formula = formula;

                List<FormulaHolderBase> cDependencies = new List<FormulaHolderBase>();
                if (oFormulaHolder.UsedSymbols != null)
                {
                    foreach (FormulaStatus oFormulaStatus in oFormulaHolder.UsedSymbols.Values)
                    {
                        // A used symbol with a null Formula is skipped.
                        this.AddDependency(cDependencies, oFormulaStatus.Formula);
                    }
                }
                return cDependencies;
            }
        }

        /// <summary>
        /// Walks from this context up to the root, always removing duplicates case-insensitively
        /// whatever IsCaseSensitive says. The nearest context's formula wins a name clash.
        /// Insert(0) reverses the order. For example, a child holding A, B under a parent holding C
        /// yields [C, B, A].
        /// </summary>
        public List<FormulaHolderBase> GetAllSymbols()
        {
            List<FormulaHolderBase> cSymbols = new List<FormulaHolderBase>();
            HashSet<string> uniqueSymbols = new HashSet<string>();

            FormulaContext context = this;
            do
            {
                foreach (FormulaHolderBase oFormula in context.Formulas)
                {
                    if (!string.IsNullOrWhiteSpace(oFormula.Symbol))
                    {
                        string sSymbolUpper = oFormula.Symbol.ToUpper();
                        if (!uniqueSymbols.Contains(sSymbolUpper))
                        {
                            cSymbols.Insert(0, oFormula);
                            uniqueSymbols.Add(sSymbolUpper);
                        }
                    }
                }
                context = context.Parent;
            }
            while (context != null);

            return cSymbols;
        }

        /// <summary>
        /// The Contains check stops infinite recursion on cyclic dependencies and keeps the list
        /// free of duplicates. Pseudo formulas are listed, but their own dependencies are not
        /// followed.
        /// </summary>
        private void AddDependency(List<FormulaHolderBase> cDependencies, FormulaHolderBase oFormula)
        {
            if (oFormula != null && !cDependencies.Contains(oFormula))
            {
                cDependencies.Add(oFormula);
                if (!oFormula.IsPseudoFormula)
                {
                    foreach (FormulaHolderBase oFormulaDependency in oFormula.Dependencies)
                    {
                        this.AddDependency(cDependencies, oFormulaDependency);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a list of all formula errors.
        /// </summary>
        /// <param name="bIncludeParents">Flag that indicates whether errors for parent contexts should also be included.</param>
        public List<FormulaHolderBase> GetFormulaErrors(bool bIncludeParents)
        {
            List<FormulaHolderBase> cErrors = new List<FormulaHolderBase>();

            // Find formulas with errors in the current context
            foreach (FormulaHolderBase oFormula in this.Formulas)
            {
                if (!oFormula.IsValid)
                {
                    cErrors.Add(oFormula);
                }
            }

            // Keep track of errors in referenced contexts, if requested
            if (bIncludeParents && this.Parent != null)
            {
                // Ancestor errors are appended after this context's own errors, all the way to the
                // root.
                cErrors.AddRange(this.Parent.GetFormulaErrors(bIncludeParents));
            }

            return cErrors;
        }

        /// <summary>
        /// Counts the number of formulas in error.
        /// </summary>
        public int CountFormulaErrors()
        {
            // Only this context is counted. Parents and children are left out, unlike
            // GetFormulaErrors with bIncludeParents.
            int nErrors = 0;

            // Find formulas with errors in the current context
            foreach (FormulaHolderBase oFormula in this.Formulas)
            {
                if (!oFormula.IsValid)
                {
                    nErrors++;
                }
            }

            return nErrors;
        }

        #endregion Public Methods

        /// <summary>
        /// Represents collection of formula objects that is attached to a formula context.
        /// </summary>
        public class FormulaCollection : List<FormulaHolderBase>
        {
            #region Fields

            private FormulaContext m_oOwner;

            #endregion Fields

            #region Public Properties

            /// <summary>
            /// Gets or sets the context that owns the collection.
            /// </summary>
            public FormulaContext Owner
            {
                get
                {
                    return m_oOwner;
                }
                set
                {
                    m_oOwner = value;
                }
            }

            #endregion Public Properties

            #region Constructors

            public FormulaCollection(FormulaContext owner)
                : base()
            {
                this.Owner = owner;
            }

            #endregion Constructors

            #region Public Methods

            /// <summary>
            /// Adds a formula object to the context.
            /// </summary>
            /// <param name="item">Formula object to add to the context.</param>
            public new void Add(FormulaHolderBase item)
            {
                // Context is set only through this hiding Add. Calls through a
                // List<FormulaHolderBase> reference, or through AddRange or Insert, leave Context
                // unset.
                base.Add(item);
                item.Context = this.Owner;
            }

            /// <summary>
            /// Takes every formula out of the context; true when there was any.
            /// </summary>
            public bool RemoveAll()
            {
                FormulaHolderBase[] aoFormulas = this.ToArray();
                foreach (FormulaHolderBase oFormula in aoFormulas)
                {
                    oFormula.SetContext(null);
                }
                this.Clear();
                return aoFormulas.Length > 0;
            }

            /// <summary>
            /// The active formulas that have a symbol, keyed by it.
            /// </summary>
            public IEnumerable<KeyValuePair<string, FormulaHolderBase>> HavingActiveKeys()
            {
                foreach (FormulaHolderBase oFormula in this.ToArray())
                {
                    if (oFormula.HasSymbol && oFormula.IsActive)
                    {
                        yield return new KeyValuePair<string, FormulaHolderBase>(oFormula.Symbol, oFormula);
                    }
                }
            }

            #endregion Public Methods
        }

        #region Fields

        #region Constants

        private const int cMaxRecursionLevel = 100;

        #endregion Constants

        #endregion Fields

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            // A second Dispose does nothing, because Formulas is already null. The finalizer path
            // disposes nothing.
            if (disposing && this.Formulas != null)
            {
                foreach (FormulaHolderBase oFormula in Formulas)
                {
                    oFormula.Dispose();
                }
                Formulas = null;
            }
        }

        ~FormulaContext()
        {
            Dispose(false);
        }

        #endregion IDisposable Members
    }
}
