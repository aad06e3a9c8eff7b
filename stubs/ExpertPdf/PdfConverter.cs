// Stand-in of the HTML-to-PDF converter library. Its licence check stays in force: the stand-in knows no
// valid key, so every conversion is refused, as the library refuses an unlicensed use.
using System;

namespace ExpertPdf.HtmlToPdf
{
    public class PdfConverter
    {
        public string LicenseKey { get; set; }

        /// <summary>Converts an HTML file to a PDF file: refused, since no licence key is valid here.</summary>
        public void SavePdfFromHtmlFileToFile(string htmlFilePath, string outFilePath)
        {
            throw new InvalidOperationException("The PDF converter is not licensed.");
        }
    }
}
