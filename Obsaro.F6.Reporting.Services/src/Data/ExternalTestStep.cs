namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Capture Extranal test information
    /// </summary>
    public class ExternalTestStep
    {
        /// <summary>
        /// This type does not derive from TestDataBase, unlike the other per-test rows.
        /// </summary>
        public ExternalTestStep() { }

        #region Properties
        /// <summary>
        /// Id de la estructura
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id del test
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// Id del History
        /// </summary>
        public int TestHistoryIndex { get; set; }

        /// <summary>
        /// Nombre programa 
        /// </summary>
        public string Program { get; set; }

        /// <summary>
        /// Directorio
        /// </summary>
        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Argumentos de la ejecución
        /// </summary>
        public string Arguments { get; set; }

        /// <summary>
        /// Resultado de la ejecución
        /// </summary>
        public string Result { get; set; }
        #endregion
    }
}
