namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base class for objects backed by a single dictionary, which subclasses fill in through
	/// JoinEmulator.
	/// </summary>
	public class MenuInvoker
	{
		private ConnectionList windowAvailable;

		public MenuInvoker()
		{
			windowAvailable = new ReferenceManager();
		}

		internal MenuInvoker(ConnectionList keywordsID)
		{
			windowAvailable = keywordsID;
		}

		public ConnectionList JoinEmulator
		{
			get { return windowAvailable; }
		}
	}
}
