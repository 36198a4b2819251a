/*
 * One named entry used by ActionService, first as a tree node and then as a flattened leaf. It
 * carries a name, a single value, an array used when there are several values, and a nested list
 * of child entries that only tree nodes fill.
 */
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ProcessContext
    {

        string currentSession;
        string valuesDisposed;
        string[] urlDisposed;
        VectorFactory messageInitialized;

        internal ProcessContext(string currentSession, string valuesDisposed, string[] urlDisposed)
        {
            this.currentSession = currentSession;
            this.valuesDisposed = valuesDisposed;
            this.urlDisposed = urlDisposed;
        }


        internal string HideAssistant
        {
            get { return currentSession; }
            set { currentSession = value; }
        }

        internal string ConnectAssistant
        {
            get { return valuesDisposed; }
            set { valuesDisposed = value; }
        }

        internal string[] ClearDatabase
        {
            get { return urlDisposed; }
            set { urlDisposed = value; }
        }

        internal VectorFactory TestDeployment
        {
            get { return messageInitialized; }
            set { messageInitialized = value; }
        }
    }
}
