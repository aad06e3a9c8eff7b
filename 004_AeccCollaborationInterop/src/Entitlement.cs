using Autodesk.Civil.Internal;

namespace AeccCollaborationInterop
{
    /// <summary>Whether the user is entitled to the cloud collaboration: the host's entitlement service decides.</summary>
    public class Entitlement
    {
        public static Entitlement Instance { get; } = new Entitlement();

        private Entitlement() { }

        public bool Check() => WebServiceUtils.HasServiceEntitlement();
    }

    /// <summary>The sign-in to the host's online services.</summary>
    internal static class WSUtils
    {
        public static bool IsLoggedIn() => WebServiceUtils.IsLoggedIn();

        public static void Login() => WebServiceUtils.Login();
    }
}
