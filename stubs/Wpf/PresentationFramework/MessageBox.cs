// Stand-in of WPF's message box (Mono has no WPF): it shows no window; it prints its text on the start's
// output (that of the CAD host stand-in, else the console) and answers as its default button would.
namespace System.Windows
{
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public sealed class MessageBox
    {
        private MessageBox() { }

        public static MessageBoxResult Show(string messageBoxText)
        {
            var output = Type.GetType("CadHost.Host, CadHost")?.GetProperty("Output")?.GetValue(null) as IO.TextWriter ?? Console.Out;
            output.WriteLine(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
