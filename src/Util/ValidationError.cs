/*
 * An IError whose severity, message text and validation error type are fixed in the constructor.
 * The three getter methods expose them unchanged.
 */
namespace Vector.HardwareConfigurator.Plugins.Util
{
    public class ValidationError : IError
    {
        private readonly Severity mSeverity;
        private readonly string mText;
        private readonly ValidationErrorType mType;

        /// <summary>
        /// No argument is checked, so a null text is stored and later returned as is.
        /// </summary>
        public ValidationError(Severity severity, string text, ValidationErrorType type)
        {
            this.mSeverity = severity;
            this.mText = text;
            this.mType = type;
        }
        public string GetErrorText()
        {
            return this.mText;
        }

        public Severity GetSeverity()
        {
            return this.mSeverity;
        }

        public ValidationErrorType GetValidationErrorType()
        {
            return this.mType;
        }
    }
}
