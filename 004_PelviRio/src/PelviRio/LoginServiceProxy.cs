/*
 * Thin wrappers over two SigningService web methods: each packs its arguments into a dictionary,
 * posts them through ServiceProxyRaw.CallWebService and returns the boolean that comes back.
 */
using System.Collections.Generic;

namespace PelviRio
{
    internal class LoginServiceProxy
    {


        internal bool ShareConnectionByKey(string repository, string user, string sharingKey)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["repository"] = repository;
            args["user"] = user;
            args["sharingKey"] = sharingKey;

            Dictionary<string, object> dict = ServiceProxyRaw.CallWebService("SigningService", "ShareConnectionByKey", args);
            // The reply must hold a boolean under "d"; a missing key or another type throws
            // instead of returning false.
            return (bool)dict["d"];
        }

        internal bool CheckSharedConnectionValid(string repository)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["repository"] = repository;

            Dictionary<string, object> dict = ServiceProxyRaw.CallWebService("SigningService", "CheckSharedConnectionValid", args);
            return (bool)dict["d"];
        }
    }
}
