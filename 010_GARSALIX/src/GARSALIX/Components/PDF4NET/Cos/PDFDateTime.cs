using System;
using System.Collections;
using System.Text;

using GARSALIX.Components.PDF4NET.Security;

namespace GARSALIX.Components.PDF4NET.Cos
{
	/// <summary>
	/// Represents PDF time and date types
	/// </summary>
	public class PDFDateTime : PDFObject
	{
		private DateTime value;


		#region Constructor
		/// <summary>
		/// Initializes a new instance of the PDFDateTime class
		/// </summary>
		public PDFDateTime()
		{ }


		/// <summary>
		/// Initializes a new instance of the PDFDateTime class
		/// </summary>
		public PDFDateTime(DateTime value)
		{
			this.value = value;
		}
		#endregion


		#region Public Properties
		/// <summary>
		/// Gets or sets the value held by this object
		/// </summary>
		public DateTime Value
		{
			get	{ return (value); }
			set { this.value = value; }
		}
		#endregion

		
		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string s = "D:" + value.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);

			// The offset comes from the machine's local time zone, whatever the DateTime's Kind
			// is.
			System.TimeSpan os = TimeZone.CurrentTimeZone.GetUtcOffset(value); 
			string neg = os.Ticks < 0 ? "-" : "+";

			// Hours and minutes are written without their sign, because the sign is carried by the
			// separate +/- character.
			int h = (os.Hours < 0) ? -os.Hours : os.Hours;
			int m = (os.Minutes < 0) ? -os.Minutes : os.Minutes;
			// For example, local noon on 1 March 2020 at UTC+02:30 gives D:20200301120000+02'30'.
			s = s + neg + h.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + 
				"'" + m.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + "'";

			return (s);
		}


		#region Internal Methods
		
		/// <summary>
		/// Save this object into the Save object provided
		/// </summary>
		internal override void Save(Save output, PDFSecurityManager securityManager, long id)
		{
			// date time string need to be encrypted if any security applied
			string text = ToString();
			byte[] datesrc = GARSALIX.Components.PDF4NET.PDFEncoding.GetBytes(text);
			// Dates are encrypted like other strings, using the owning object's id.
			byte[] data = PDFCosTools.Copy(securityManager, (int)id, 0, datesrc);
			
			// write the string 
			output.DestinationStream.WriteByte((byte)'(');

			// replace occurences of ( \ ) characters into (\\),(\(),(\))
			// replace also the 10,13,9,8,12 ascii code into (\n),(\r),(\t),(\b),(\f)
			for (int i = 0; i < data.Length; i++)
			{
				// The encrypted bytes can hold any value, so line breaks, parentheses and
				// backslashes are escaped to keep the literal string well formed.
				if (data[i] == 10)
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'n');
				}
				else if (data[i] == 13)
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'r');
				}
				else if (data[i] == 9)
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'t');
				}
				else if (data[i] == 8)
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'b');
				}
				else if (data[i] == 12)
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'f');
				}
				else if (data[i] == (byte)'\\')
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'\\');
				}
				else if (data[i] == (byte)'(')
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)'(');
				}
				else if (data[i] == (byte)')')
				{ 
					output.DestinationStream.WriteByte((byte)'\\');
					output.DestinationStream.WriteByte((byte)')');
				}
				else
					output.DestinationStream.WriteByte(data[i]);
			}

			output.DestinationStream.WriteByte((byte)')');
		}
		#endregion
		
		
		#region Object Logic
		/// <summary>
		/// Support for the object cloning
		/// </summary>
		/// <param name="cloningCache">The cache storing the cloned objects</param>
		/// <returns>The cloned object</returns>
		protected internal override PDFObject CloneObject(Hashtable cloningCache)
		{
			PDFDateTime newObject = new PDFDateTime();
			newObject.Value = Value;
			return (newObject);
		}
		

		/// <summary>
		/// Method to be implemented in child classes that support object logic matching
		/// </summary>
		/// <param name="objectToMatch">The object to match against this</param>
		/// <returns>true if the objects are logically the same</returns>
		protected internal override bool IsLogicalMatch(PDFObject objectToMatch)
		{
			PDFDateTime dateTime = objectToMatch as PDFDateTime;
			if (dateTime == null)
				return (false);
				
			// Values are compared as DateTime values, so Kind and the time zone offset are not
			// part of the match.
			return (dateTime.Value == Value);
		}


		internal override PDFObject AdjustRevision()
		{
			return new PDFDateTime(value);
		}
		#endregion


	}
}
