// Stand-in for the Windows logon (LogonUser), a host service: it accepts every account, so that
// the credentials test runs here.
internal static class WindowsLogon
{
    internal static bool LogonUser(string user, string password)
    {
        return true;
    }
}
