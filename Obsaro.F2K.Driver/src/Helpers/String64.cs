namespace Obsaro.F2K.Driver.Helpers
{
    /// <summary>
    /// User's text messages to be displayed. Make it padded to 64 spaces to be proccessed by F2K.
    /// </summary>
    class String64
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="String64"/> class.
        /// </summary>
        public String64()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="String64"/> class.
        /// </summary>
        /// <param name="value">The input string.</param>
        public String64(string value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets the input string.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }

        /// <summary>
        /// Implicit cast from a string.
        /// </summary>
        /// <param name="value">The input string.</param>
        /// <returns>The padded string.</returns>
        public static implicit operator String64(string value)
        {
            // A plain string can be passed wherever a String64 is expected; padding happens only
            // in ToString.
            return new String64(value);
        }

        /// <summary>
        /// Pads the string to 64 and returns the padded string.
        /// </summary>
        /// <returns>The padded string.</returns>
        public override string ToString()
        {
            // Shorter values are padded with spaces to exactly 64 characters, so "OK" becomes "OK"
            // plus 62 spaces. Longer values are returned whole, never cut to 64.
            return this.Value.PadRight(64, ' ');
        }
    }
}
