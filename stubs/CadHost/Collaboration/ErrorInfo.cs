// Stand-in of the collaboration utilities: the message that goes with a result code.
namespace AeccCollaborationUtils
{
    public partial class ErrorInfo
    {
        public string Text { get; set; }
    }
}
