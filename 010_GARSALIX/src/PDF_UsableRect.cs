/*
 * Stores byte arrays by string key in a Hashtable; reading a missing key returns null.
 */
using System.Collections;

	internal class PDF_UsableRect
	{
    Hashtable vars;

		public PDF_UsableRect()
		{
			vars = new Hashtable();
		
		}

    public Hashtable Keys
    {
      get{return vars;}
    }
    public byte[] this[string index]
    {
      get {return (byte[])vars[index];}
      set {vars[index] = value;}
    }
	}
