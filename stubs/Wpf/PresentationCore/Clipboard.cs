// Stand-in of WPF's clipboard (Mono has no WPF): the data goes on the system clipboard through WinForms' clipboard.
namespace System.Windows
{
    public static class Clipboard
    {
        /// <summary>Puts the data on the clipboard; with copy it stays there after the application ends.</summary>
        public static void SetDataObject(object data, bool copy) => Forms.Clipboard.SetDataObject(data, copy);
    }
}
