/*
 * Builds a table of DriveScope entries from records read through AspectSettings, then uses it to
 * work over strings made of fixed-width numeric chunks. QuoteCondition fills the table, and it
 * must run before LoadAddin, which looks entries up there. LoadAddin turns the ReplaceClient
 * string into one computed character. ChangeDeployment turns a string into one character per
 * chunk.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{

	public class DatabaseSerializer : PageEditor
	{
		internal const char cancelCount = '\u00FA';
		internal const char activeUri = '\u00FB';


		public DatabaseSerializer() : base()
		{
		}

		public DatabaseSerializer( string nextValues ) : base(nextValues)
		{
		} // constructor

		protected override void QuoteCondition()
		{ base.QuoteCondition();
			this.timerList = (char)AspectSettings.DisposeTreeNode(1299666);
			
			windowCollection = TextFileSerializer.ShowBuilder(365700);
			
			// Walks 105 records spaced 23 apart: key, code, weight and byte-array length as
			// integers at offsets 0, 4, 8 and 12, then the bytes from offset 16. A repeated key
			// overwrites the earlier entry.
			for (int entry = 1299670; entry <= 1302062; entry += 23)
			{ Dictionary<char, DriveScope> drives = this.previousLine;
				int key = AspectSettings.DisposeTreeNode(entry);
				int code = AspectSettings.DisposeTreeNode(entry + 4);
				int weight = AspectSettings.DisposeTreeNode(entry + 8);
				byte[] data = new byte[AspectSettings.DisposeTreeNode(entry + 12)];
				AspectSettings.GenerateOutline(data, entry + 16);
				drives[(char)key] = new DriveScope((char)code, weight, data);
			}
		}


		protected internal override char[] LoadAddin()
		{ if (variableHandle)
			{ DriveScope drive = previousLine[ timerList ];
				// The sum starts from the weight of the entry for timerList.
				int block = drive.AllocateQueue;
			
				string str = ReplaceClient( );
				// Strings whose length leaves the given remainder are prefixed first, so the
				// chunks line up.
				if ((str.Length % AspectSettings.DisposeTreeNode(1302086)) == AspectSettings.DisposeTreeNode(1302090))
				{ 
					str = TextFileSerializer.ShowBuilder(1305) + str; 
				}
				for( int position = AspectSettings.DisposeTreeNode(1302094) ; position < str.Length ; position += AspectSettings.DisposeTreeNode(1302110) )
				{ string beast = str.Substring( position, AspectSettings.DisposeTreeNode(1302098) );
					int bob = Int32.Parse( beast );
					drive = previousLine[ (char)bob ];
					if (drive != null)
					{ block += drive.AllocateQueue * (position / AspectSettings.DisposeTreeNode(1302102) + AspectSettings.DisposeTreeNode(1302106));}
				}
				block %= AspectSettings.DisposeTreeNode(1302114);
				char foo = InsertFile( block );
				char[] result = new char[AspectSettings.DisposeTreeNode(1302118)];
				result[AspectSettings.DisposeTreeNode(1302122)] = foo;
				return result;
			} else return null;
		} // LoadAddin

		/// <summary>
		/// Virtual, so a subclass can supply a different source string for LoadAddin.
		/// </summary>
		protected internal virtual string ReplaceClient()
		{ return captionCount;
		}
		protected override string ChangeDeployment( string nextValues )
		{ StringBuilder next = new StringBuilder();
			string foo = nextValues;
			if ((nextValues.Length % AspectSettings.DisposeTreeNode(1302126)) == AspectSettings.DisposeTreeNode(1302130))
			{ foo = TextFileSerializer.ShowBuilder(1305) + foo;
			}
			for( int position = AspectSettings.DisposeTreeNode(1302134) ; position < foo.Length ; position += AspectSettings.DisposeTreeNode(1302142) )
			{ string valueWith = foo.Substring( position , AspectSettings.DisposeTreeNode(1302138) );
				// Int32.Parse throws FormatException on a chunk that is not a number.
				char p = (char)Int32.Parse( valueWith );
				StringBuilder next2 = next.Append( p );
			}
			return next.ToString( );
		}
	}
}
