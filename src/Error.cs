/*
 * Holds a severity and an error text set once in the constructor; GetSeverity and GetErrorText
 * return the same values as the properties, whose setters are private.
 */
namespace Vector.HardwareConfigurator.Plugins
{
    /// <summary>
    /// simple error implementation
    /// </summary>
    public class Error : IError
    {
        #region constructor

        public Error(Severity severity, string errorText)
        {
            this.Severity = severity;
            this.ErrorText = errorText;
        }
        #endregion

        #region IError Members

        public string GetErrorText()
        {
            return this.ErrorText;
        }

        public Severity GetSeverity()
        {
            return this.Severity;
        }

        public Severity Severity { get; private set; }

        public string ErrorText { get; private set; }
        #endregion
    }
}
