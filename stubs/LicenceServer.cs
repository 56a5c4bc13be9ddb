// Stand-in for the maker's licence server, which this copy cannot reach. It is compiled into the
// program and answers every question the way an unpaid copy is answered: no activation is on
// record and every activation key is refused.
namespace PrinoVex.Gadgets
{
    internal static class LicenceServer
    {
        internal static bool IsActivated()
        {
            return false;
        }

        internal static bool Activate(string p_key)
        {
            return false;
        }
    }
}
