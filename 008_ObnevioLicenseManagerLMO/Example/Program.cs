// Example: logs in to a licence server as an organisation user through SessionTokenFactory and
// prints what comes back: the token, or the server's error code and message.
// Usage: LMOExample.exe <host> <port> <realm> <organization> <username> <password> [mfa code]
using System;
using Obnevio.LicenseManager.LMO;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 6)
        {
            Console.WriteLine("Usage: LMOExample.exe <host> <port> <realm> <organization> <username> <password> [mfa code]");
            return 2;
        }

        var database = new Database { Server = new Server { Name = args[0], Port = int.Parse(args[1]) }, RealmName = args[2] };
        try
        {
            var result = SessionTokenFactory.LoginObnevio2(database, args[3], args[4], args[5], args.Length > 6 ? args[6] : null);
            Console.WriteLine(result.Type + ": " + result.Token);
            Console.WriteLine("Session token: " + database.SessionToken.Token.Token + " (API " + database.SessionToken.ApiVersion + ")");
            return 0;
        }
        catch (LMOException ex)
        {
            Console.WriteLine("Login failed (error " + ex.ErrorCode + "): " + ex.Message);
            return 1;
        }
    }
}
