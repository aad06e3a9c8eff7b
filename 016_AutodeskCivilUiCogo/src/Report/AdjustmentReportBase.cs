using System;
using System.Globalization;
using System.Text;

namespace Autodesk.Civil.UiCogo.Report
{
    /// <summary>
    /// Base of the text template AdjustmentReport: the text is gathered in GenerationEnvironment
    /// by Write, and the values are turned to text by ToStringHelper in the invariant culture.
    /// </summary>
    public class AdjustmentReportBase
    {
        private StringBuilder generationEnvironment;
        private readonly ToStringInstanceHelper toStringHelper = new ToStringInstanceHelper();

        protected StringBuilder GenerationEnvironment
        {
            get { return generationEnvironment ?? (generationEnvironment = new StringBuilder()); }
            set { generationEnvironment = value; }
        }

        public ToStringInstanceHelper ToStringHelper
        {
            get { return toStringHelper; }
        }

        public void Write(string textToAppend)
        {
            if (!string.IsNullOrEmpty(textToAppend))
            {
                GenerationEnvironment.Append(textToAppend);
            }
        }

        public class ToStringInstanceHelper
        {
            /// <summary>
            /// A value that formats itself with a provider does so; others give their ToString.
            /// </summary>
            public string ToStringWithCulture(object objectToConvert)
            {
                if (objectToConvert == null)
                {
                    throw new ArgumentNullException("objectToConvert");
                }
                var formattable = objectToConvert as IFormattable;
                return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : objectToConvert.ToString();
            }
        }
    }
}
