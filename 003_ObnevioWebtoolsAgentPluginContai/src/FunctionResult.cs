/*
 * Carries one call's outcome: a success flag plus either JSON output or error text.
 */
namespace Obnevio.WebtoolsAgent.PluginContainer
{
    public class FunctionResult
    {
        public bool success = false;
        public string jsonResult = null;
        public string errorMessage = null;
    }
}
