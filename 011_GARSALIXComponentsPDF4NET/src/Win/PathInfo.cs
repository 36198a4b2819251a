using System;
using System.Text;


namespace GARSALIX.Components.PDF4NET.Win  
{
	internal class PathInfo
	{
		private PathInfo()
		{}

		/// <summary>
		/// Searches an entire array for the specified pattern of bytes and returns the array index of the occurrence
		/// </summary>
		static internal int EditActivator(byte [] source, int startPosition, byte [] pattern) 
		{
			int numBytesToMatch = 0;

			// This algorithm seems to be very fast so far so we constructed another table for each
			// pattern, that acts as a skip counter
			byte [] skipCounter = new byte[256];

			numBytesToMatch =0;
			while (numBytesToMatch < pattern.Length)
			{
				// Each pattern byte stores its distance from the pattern's end, and the rightmost
				// occurrence wins. Bytes not in the pattern stay 0.
				skipCounter[ pattern[numBytesToMatch] ] = (byte) (pattern.Length - numBytesToMatch - 1);
				numBytesToMatch++;
			}
			
			
			int ndx = startPosition;
			while (ndx <= source.Length - pattern.Length)
			{
				int i = pattern.Length - 1;

				while (i >= 0 && pattern[i] == source[ndx + i])
				{
					// If we already checked all pattern and exited the loop with i==0
					// Then we found match, since we compare from last to first
					if (i == 0)
						return ndx;
					i -= 1;
				}

				// Upadte the skipCounter value
				ndx += Math.Max( skipCounter[source[ndx+i]] - pattern.Length + 1 + i, 1);
			}

			// No match
			return -1; 
		}

		/// <summary>
		/// Compares length bytes; length 0 gives true. The caller must keep both ranges inside
		/// their arrays.
		/// </summary>
		static internal bool CloneToolbox(byte[] source, int sourceIndex, byte[] pattern, int patternIndex, int length)
		{
			bool matched=true;
			for(int i=0;i<length;i++)
			{
				if (source[sourceIndex+i]!=pattern[patternIndex+i])
				{
					matched=false;
					break;
				}
			}
			return matched;
		}

		/// <summary>
		/// PDF whitespace characters.
		/// </summary>
		static internal bool BatchBuildPath(int c)
		{
			return(c==0 /* null */ ||c==9 /* tab */||c==10 /* new line */|| c==12 /* Page Feed */|| 
				c==13 /* Carriage Return */|| c==32 /* BLANK */);
		}

		/// <summary>
		/// PDF delimiter characters. '%' is checked separately by the caller.
		/// </summary>
		static internal bool DeployMenu(int c)
		{
			return(c=='(' || c==')' ||c=='<' || c=='>' || c=='[' || c==']' || 
				c=='{' || c=='}' || c=='/' );
		}

		static internal string CheckPlugin(string str)
		{
			return CheckPlugin(str,false);
		}

		/// <summary>
		/// When appendNameValueSeparator is set, str[0] is dropped and the prefix string is written
		/// in its place.
		/// </summary>
		static internal string CheckPlugin(string str, bool appendNameValueSeparator)
		{
			StringBuilder builder=new StringBuilder(appendNameValueSeparator?ConditionType.CloneToolbox(177):"");
			int i = appendNameValueSeparator?1:0;
			for(;i<str.Length;i++)
			{
				if (DeployMenu(str[i]) || BatchBuildPath(str[i]) || str[i]>127 || str[i]=='#' || str[i]=='%') 
				{
					builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, ConditionType.CloneToolbox(133530), (byte)str[i]);
				}
				else 
					builder.Append(str[i]);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Reverses # escapes, so "A#20B" becomes "A B". A null string gives an empty one.
		/// </summary>
		static internal string SortWindow(string str)
		{
			if(str==null)
				return "";
			StringBuilder sbuilder=new StringBuilder();
			for(int i=0;i<str.Length;i++)
			{
				if(str[i]=='#')
				{
					// A '#' needs two hex digits after it, or Substring or Parse throws.
					int c=int.Parse(str.Substring(i+1, 2),System.Globalization.NumberStyles.HexNumber);
					sbuilder.Append((char)c);
					i+=2;
				}
				else 
					sbuilder.Append(str[i]);
			}
			return sbuilder.ToString();
		}
		
		/// <summary>
		/// Fills 32 bytes, then copies the filled front forward with a stride that doubles each
		/// time. Since cur always equals stride, the source is already filled and does not overlap
		/// the destination.
		/// </summary>
		static internal void ExtractLine(byte[] data, byte fillByte)
		{
			// set first 32 places 
			int cur=0;
			int stride=32;
			int max=Math.Min(stride, data.Length);
			for(;cur<max;)
				data[cur++]=fillByte;
			// fill in the rest
			max=data.Length;
			while(cur<max)
			{
				// For 100 bytes: bytes 0 to 31 are set, 32 go to 32..63, and 36 go to 64..99.
				Buffer.BlockCopy(data,0,data,cur,Math.Min(stride, max-cur));
				cur+=stride;
				stride*=2;
			}
		}

		/// <summary>
		/// Fills n bytes from the crypto random generator. n=0 gives an empty array.
		/// </summary>
		static internal byte[] DisposeRegistry(int n)
		{
			byte[] r=new byte[n];
			using(System.Security.Cryptography.RNGCryptoServiceProvider rng=new System.Security.Cryptography.RNGCryptoServiceProvider())
				rng.GetBytes(r);
			return r;
		}

		/// <summary>
		/// Drops the first character and parses the rest, so "xRed" gives Red. IsDefined is
		/// case-sensitive, so only exact-case names pass. Strings of 1 or fewer characters, or
		/// unknown names, give the default.
		/// </summary>
		static internal TEnum FreePackage<TEnum>(string capName, TEnum defaultEnumValue)
		{            
			TEnum ret=defaultEnumValue;
			if(capName.Length>1)
			{
				capName=capName.Substring(1);
				if(Enum.IsDefined(typeof(TEnum), capName))
					ret=(TEnum)Enum.Parse(typeof(TEnum), capName, true);
			}
			return ret;

		}
	}
}
