/*
 * Declares the WCF contract the container serves on its named pipe: a status query, running a
 * plugin function by name with JSON options, and shutdown.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Obnevio.WebtoolsAgent.PluginContainer
{
    [ServiceContract]
    public interface IPluginContainer
    {
        [OperationContract]
        Dictionary<string, string> GetHelperStatus();

        [OperationContract]
        FunctionResult LaunchFunction(string name, string options);

        [OperationContract]
        void Exit();
    }
}
