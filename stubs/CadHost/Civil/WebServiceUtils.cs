// Stand-in of the host's online services: the entitlement service always refuses, and the sign-in
// service is never signed in (there is no network here).
namespace Autodesk.Civil.Internal
{
    public static partial class WebServiceUtils
    {
        public static bool HasServiceEntitlement() => false;

        public static bool IsLoggedIn() => false;

        public static void Login() => CadHost.Host.Output.WriteLine("Sign-in is not available: the host stand-in has no online services.");
    }
}
