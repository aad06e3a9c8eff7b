// Stand-in of the civil exception thrown when a point lies outside an object's range (an alignment's stations).
using System;

namespace Autodesk.Civil
{
    public class PointNotOnEntityException : ArgumentException
    {
        public PointNotOnEntityException(string message) : base(message) { }
    }
}
