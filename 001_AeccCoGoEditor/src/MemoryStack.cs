using System.Collections.Generic;

namespace AeccCoGoEditor
{
    /// <summary>The calculator's stack. Pop on an empty stack gives Nothing, which reads as 0.</summary>
    public class MemoryStack
    {
        private readonly Stack<double> values = new Stack<double>();

        public void Push(double dValue) => values.Push(dValue);

        public object Pop() => values.Count > 0 ? (object)values.Pop() : null;

        public bool IsEmpty() => values.Count == 0;
    }
}
