using System;
using System.Linq;
using System.Windows.Forms;

using System.Windows.Forms.VisualStyles;

namespace GARSALIX.Applications.PDFXplorer
{
	#region MenuResolver

	/// <summary>
	/// Holds only static integer arithmetic on values treated as 0..255 quantities or as packed
	/// 32-bit words of four bytes; every method works only on its arguments, so the empty
	/// constructor creates an instance with nothing to hold.
	/// </summary>
	internal class MenuResolver
	{
		public MenuResolver()
		{
		}

		/// <summary>
		/// Adds the value shifted right by 8 to itself. Inputs below 256 come back unchanged, while
		/// 512 gives 512 + 2 = 514.
		/// </summary>
		internal static int CopyEmulator( int SourceLine1 )
		{
			return SourceLine1 + ( SourceLine1 >> 8 );
		}

		/// <summary>
		/// Multiplies, then divides by 256 with truncation, so 128 and 200 give 25600 &gt;&gt; 8 =
		/// 100, and 255 and 255 give 254, not 255.
		/// </summary>
		internal static int ShowBuilder( int SourceLine1, int SourceLine2 )
		{
			return ( SourceLine1 * SourceLine2 ) >> 8;
		}

		/// <summary>
		/// Each product is truncated on its own before the two are added: (100, 128, 200, 128)
		/// gives 50 + 100 = 150. The sum is not clamped and can exceed 255.
		/// </summary>
		internal static int DisposeTreeNode( int SourceLine1,int SourceLine2,
			int SourceLine3, int SourceLine4 )
		{
			return ( ( SourceLine1 * SourceLine2 ) >> 8 ) + ( ( SourceLine3 * SourceLine4 ) >> 8 );
		}

		/// <summary>
		/// Treats SourceLine1 and SourceLine3 as four packed bytes and, byte by byte, adds the byte
		/// of SourceLine1 scaled by SourceLine2/256 to the byte of SourceLine3 scaled by
		/// SourceLine4/256. Each sum is cast to byte, so a total above 255 wraps modulo 256 instead
		/// of saturating, and a top byte of 128 or more makes the returned int negative.
		/// </summary>
		internal static int UncheckView( int SourceLine1, int SourceLine2, int SourceLine3, int SourceLine4 )
		{
			// Top bytes 0x80 and 0x40 with both weights 128 give 64 + 32 = 96 here.
			byte Intuit1 = ( byte )( 
				( ( ( SourceLine1 >> 24 ) & 255 ) * SourceLine2 >> 8 ) + 
				( ( ( SourceLine3 >> 24 ) & 255 ) * SourceLine4 >> 8 ));
			byte Intuit2 = ( byte )(
				( ( ( SourceLine1 >> 16 ) & 255 ) * SourceLine2 >> 8 ) + 
				( ( ( SourceLine3 >> 16 ) & 255 ) * SourceLine4 >> 8 ));
			byte Intuit3 = ( byte )(
				( ( ( SourceLine1 >> 8) & 255 ) * SourceLine2 >> 8 ) + 
				( ( ( SourceLine3 >> 8 ) & 255 ) * SourceLine4 >> 8 ));
			byte Intuit4 = ( byte )(
				( ( SourceLine1 & 255 ) * SourceLine2 >> 8 ) + 
				( ( SourceLine3 & 255 ) * SourceLine4 >> 8 ));

			return ( Intuit1 << 24 ) + ( Intuit2 << 16 ) + ( Intuit3 << 8 ) + Intuit4;
		}

		/// <summary>
		/// Performs the same per-byte computation as UncheckView, with the same wrap of each byte
		/// sum.
		/// </summary>
		internal static int DetachView( int SourceLine1, int SourceLine2, int SourceLine3, int SourceLine4 )
		{
			byte Intuit1 = ( byte )(
				( (( SourceLine1 >> 24 ) & 255 )*SourceLine2 >> 8 ) + 
				( ( ( SourceLine3 >> 24 ) & 255 ) * SourceLine4 >> 8 ) );
			byte Intuit2 = ( byte )(
				( ( ( SourceLine1 >> 16 ) & 255 ) * SourceLine2 >> 8 ) + 
				( ( ( SourceLine3 >> 16 ) & 255 ) * SourceLine4 >> 8 ) );
			byte Intuit3 = ( byte )(
				( ( ( SourceLine1 >> 8 ) & 255 ) * SourceLine2 >> 8 ) +
				( ( ( SourceLine3 >> 8 ) & 255 ) * SourceLine4 >> 8 ) );
			byte Intuit4 = ( byte )(
				( ( SourceLine1 & 255 ) * SourceLine2 >> 8 ) + 
				( ( SourceLine3 & 255 ) * SourceLine4 >> 8 ) );

			return ( Intuit1 << 24 ) + ( Intuit2 << 16 ) + ( Intuit3 << 8 )+  Intuit4 ;
		}

		/// <summary>
		/// Because + binds tighter than &gt;&gt;, this is ((a - b) * c + b * 256) &gt;&gt; 8, a
		/// step from b toward a by c/256: (200, 100, 128) gives (12800 + 25600) &gt;&gt; 8 = 150.
		/// </summary>
		internal static int AllocateQueue( int SourceLine1, int SourceLine2, 
			int SourceLine3)
		{
			return ( SourceLine1 - SourceLine2 ) * SourceLine3 +
				( SourceLine2 << 8 ) >> 8;
		}

		/// <summary>
		/// Rounded a*b/255 without a division: the +0x80 and the added tmp &gt;&gt; 8 correct a
		/// plain shift by 8. 255 * 255 + 128 = 65153, plus 254 is 65407, and 65407 &gt;&gt; 8 =
		/// 255; 128 and 128 give 64.
		/// </summary>
		internal static int GenerateOutline( int SourceLine1, int SourceLine2 )
		{
			int tmp = SourceLine1 * SourceLine2 + 0x80;

			tmp += tmp >> 8;

			return tmp >> 8;
		}

		/// <summary>
		/// Sum of both inputs minus their product over 255: 128 and 128 give 256 - 64 = 192.
		/// </summary>
		internal static int PublishPciture( int SourceLine1, int SourceLine2 )
		{
			return SourceLine1 + SourceLine2 - GenerateOutline( SourceLine1, SourceLine2 );
		}

		/// <summary>
		/// Scales the second argument by 256 first. For positive SourceLine2 the result is about
		/// a*b*256/255 (100 and 2 give 201); zero goes to PublishPciture with 0, which returns
		/// SourceLine1 unchanged, and negative values also take that path.
		/// </summary>
		internal static int UnregisterPage( int SourceLine1, int SourceLine2 )
		{
			int tmp = SourceLine2 << 8;

			if( SourceLine2 > 0 )
				return GenerateOutline( SourceLine1, tmp );
			else
				return PublishPciture( SourceLine1, tmp );
		}

		/// <summary>
		/// SourceLine2 is inverted to 255 - SourceLine2 first. The two early returns give 255 when
		/// SourceLine1 is 255 or the inverted value is 0, and 0 when SourceLine1 is below it, which
		/// also keeps the divisor nonzero. SourceLine1 = 200 and SourceLine2 = 55 give b = 200 and
		/// 51200 / 51200 = 1.
		/// </summary>
		internal static int LoadMenu( int SourceLine1, int SourceLine2 )
		{
			SourceLine2 = 255 - SourceLine2;

			if( SourceLine1 == 255 || SourceLine2 == 0 )
				return 255;

			if( SourceLine1 < SourceLine2 )
				return 0;


			return( ( 255 * SourceLine1) + SourceLine2 ) / ( SourceLine2 << 8 );
		}

		/// <summary>
		/// Mirrors LoadMenu with SourceLine1 inverted instead. SourceLine1 = 0 gives 255, and a
		/// zero SourceLine2 or an inverted value below SourceLine2 gives 0 before the division.
		/// SourceLine1 = 55 and SourceLine2 = 100 invert to 200, then 255 - 51100 / 25600 = 255 - 1
		/// = 254.
		/// </summary>
		internal static int FormatSelection( int SourceLine1,int SourceLine2)
		{
			SourceLine1 = 255 - SourceLine1;
			if( SourceLine1 == 255 )
				return 255;

			if( SourceLine1 < SourceLine2 || SourceLine2 == 0 )
				return 0;

			return 255 - ( ( 255 * SourceLine1 + SourceLine2 ) / ( SourceLine2 << 8 ) );
		}

		/// <summary>
		/// Uses two formulas split at SourceLine2 = 16384. Below it, SourceLine1 is reduced by a
		/// product built with GenerateOutline from 65535 - SourceLine2 * 256 and 255 - SourceLine1.
		/// At or above it, SourceLine1 moves toward an intermediate tmp by (SourceLine2 * 256 - 1)
		/// / 255.
		/// </summary>
		internal static int SplitProject( int SourceLine1, int SourceLine2 )
		{
			if( SourceLine2 < 16384 )
			{
				return SourceLine1 - GenerateOutline( 
					GenerateOutline( 65535 - ( SourceLine2 << 8 ), SourceLine1 ),
					255 - SourceLine1 );
			}
			else
			{
				int tmp;
				// Under 128 the intermediate comes from nested GenerateOutline products. From 128
				// up it is the truncated square root of 127 * SourceLine1, so 200 gives
				// sqrt(25400) truncated to 159.
				if( SourceLine1 < 128 )
					tmp = GenerateOutline( 
						GenerateOutline( ( SourceLine1 << 8 ) - 1, SourceLine1 ) + 128,
						SourceLine1 );
				else
					tmp = ( int )Math.Sqrt( 127 * SourceLine1 );

				return SourceLine1 + GenerateOutline( ( SourceLine2 << 8 ) - 1, tmp - SourceLine1 );
			}
		}

		/// <summary>
		/// Only swaps the argument triples for DisposeServer: SourceLine4..6 become the triple that
		/// is shifted, and SourceLine1..3 the triple whose weighted value supplies the shift.
		/// </summary>
		internal static void ReduceGroup( int SourceLine1, int SourceLine2, int SourceLine3, int SourceLine4,
			int SourceLine5, int SourceLine6, out int OutputLang1, out int OutputLang2, out int OutputLang3 )
		{
			DisposeServer( SourceLine4, SourceLine5, SourceLine6
				, SourceLine1, SourceLine2, SourceLine3
				, out OutputLang1, out OutputLang2, out OutputLang3 );
		}

		/// <summary>
		/// DisposeServer first shifts SourceLine4..6 by the weighted difference from SourceLine1..3
		/// into Color1..3. ReplaceRegistry then rescales SourceLine1..3 around their own weighted
		/// sum so their spread matches that of Color1..3, so it must run second because it reads
		/// the first call's outputs.
		/// </summary>
		internal static void OrderOutline( int SourceLine1, int SourceLine2, int SourceLine3, int SourceLine4,
			int SourceLine5, int SourceLine6, out int OutputLang1, out int OutputLang2, out int OutputLang3 )
		{
			int Color1;
			int Color2;
			int Color3;

			DisposeServer( SourceLine4, SourceLine5, SourceLine6
				, SourceLine1, SourceLine2, SourceLine3
				, out Color1, out Color2, out Color3 );

			ReplaceRegistry( Color1, Color2, Color3
				, SourceLine1, SourceLine2, SourceLine3
				, out OutputLang1, out OutputLang2, out OutputLang3 );
		}

		/// <summary>
		/// Adds one offset to every value of the first triple: the weighted difference, second
		/// minus first, with weights 1063, 3577 and 361, rounded by +0x80 and shifted right by 8.
		/// If any result leaves 0..255, every value is pulled toward tmp, the same weighted sum of
		/// the second triple. The 16.16 factor puts the largest value on 255 for a positive offset,
		/// or the smallest on 0 otherwise.
		/// </summary>
		internal static void DisposeServer( int SourceLine1, int SourceLine2, int SourceLine3,
			int SourceLine4, int SourceLine5, int SourceLine6,
			out int OutputLang1, out int OutputLang2, out int OutputLang3 )
		{
			int divis = ( ( SourceLine4 - SourceLine1 ) * 1063 +
				( SourceLine5 - SourceLine2 ) * 3577 +
				( SourceLine6 - SourceLine3 ) * 361 + 0x80 ) >> 8;

			int r_conv = SourceLine1 + divis;
			int g_conv = SourceLine2 + divis;
			int b_conv = SourceLine3 + divis;

			// OR-ing the three values and masking with ~255 is nonzero when any value is negative
			// or above 255, so one test covers both ends of the range.
			if( ( ( r_conv | g_conv | b_conv ) & ~255 ) != 0 )
			{
				int tmp = SourceLine4 * 1063 + SourceLine5 * 3577 + SourceLine6 * 361 + 0x80 >> 8;
				int divis2;
				if( divis > 0 )
				{
					int maximum = Math.Max( r_conv, Math.Max( g_conv, b_conv ) );
					// (255 - tmp << 16) parses as (255 - tmp) << 16, since subtraction binds
					// tighter than shift.
					divis2 = ( 255 - tmp << 16 ) / ( maximum - tmp );
				}
				else
				{
					int minimum = Math.Min( r_conv, Math.Min( g_conv, b_conv ) );
					divis2 = ( tmp << 16 ) / ( tmp - minimum );
				}

				// Adding 0x7fff before >> 16 rounds the 16.16 product rather than only truncating
				// it.
				r_conv = tmp + ( ( ( r_conv - tmp ) * divis2 + 0x7fff ) >> 16 );
				g_conv = tmp + ( ( ( g_conv - tmp ) * divis2 + 0x7fff ) >> 16 );
				b_conv = tmp + ( ( ( b_conv - tmp ) * divis2 + 0x7fff ) >> 16 );
			}

			OutputLang1 = r_conv;
			OutputLang2 = g_conv;
			OutputLang3 = b_conv;
		}

		/// <summary>
		/// Rescales the second triple around its own weighted sum (weights 1063, 3577, 361) so its
		/// spread, max minus min, matches the first triple's spread. A flat second triple has no
		/// spread to scale, so all three outputs become its middle value SourceLine5.
		/// </summary>
		internal static void ReplaceRegistry( int SourceLine1, int SourceLine2, int SourceLine3,
			int SourceLine4, int SourceLine5, int SourceLine6,
			out int OutputLang1, out int OutputLang2, out int OutputLang3 )
		{
			int min = Math.Min( SourceLine4, Math.Min( SourceLine5, SourceLine6 ) );
			int max = Math.Max( SourceLine4, Math.Max( SourceLine5, SourceLine6 ) );

			if( min == max )
			{
				OutputLang1 = SourceLine5;
				OutputLang2 = SourceLine5;
				OutputLang3 = SourceLine5;
			}
			else
			{
				int min2 = Math.Min( SourceLine1, Math.Min( SourceLine2, SourceLine3 ) );
				int max2 = Math.Max( SourceLine1, Math.Max( SourceLine2, SourceLine3 ) );

				// Spread ratio in 16.16 fixed point; the flat case above keeps the divisor
				// nonzero. A first-triple spread of 50 against (100, 150, 200) gives (50 << 16) /
				// 100 = 32768, one half, so 200 moves halfway toward the weighted sum.
				int tmp = ( max2 - min2 << 16 ) / ( max - min );

				int divis = ( SourceLine4 * 1063 + SourceLine5 * 3577 + SourceLine6 * 361 + 0x80 ) >> 8;
				int r_conv = divis + ( ( SourceLine4 - divis ) * tmp + 0x7fff >> 16 );
				int g_conv = divis + ( ( SourceLine5 - divis ) * tmp + 0x7fff >> 16 );
				int b_conv = divis + ( ( SourceLine6 - divis ) * tmp + 0x7fff >> 16 );

				// When scaling pushed a value out of 0..255, divis2 shrinks the factor. It is
				// 0x10000 (1.0) unless a value went below 0, and is lowered further if one went
				// above 255. tmp is multiplied by it, and all three values are recomputed from the
				// originals.
				if( ( ( r_conv | g_conv | b_conv ) & ~255 ) != 0 )
				{
					int divis2;
					int minimum = Math.Min( r_conv, Math.Min( g_conv, b_conv ) );
					int maximum = Math.Max( r_conv, Math.Max( g_conv, b_conv ) );

					if( minimum < 0 )
						divis2 = ( divis << 16 ) / ( divis - minimum ); else divis2 = 0x10000;
					if( maximum > 255 )
						divis2 = Math.Min( divis2, ( ( 255 - divis ) << 16 ) / ( maximum - divis ) );

					tmp = ( tmp * divis2 ) >> 16;

					r_conv = divis + ( ( ( SourceLine4 - divis ) * tmp + 0x7fff ) >> 16 );
					g_conv = divis + ( ( ( SourceLine5 - divis ) * tmp + 0x7fff ) >> 16 );
					b_conv = divis + ( ( ( SourceLine6 - divis ) * tmp + 0x7fff ) >> 16 );
				}

				OutputLang1 = r_conv;
				OutputLang2 = g_conv;
				OutputLang3 = b_conv;
			}
		}
	}
	#endregion MenuResolver

	#region EditorConverter

	/// <summary>
	/// Writes into a StreamFactory target whose AllocateDockingPane is a byte array, always through
	/// childLock.DisposeTreeNode. lineBuffer, sized by an AspectSettings value, carries converted
	/// bytes from PublishPciture's loop to that call and is overwritten on every call.
	/// </summary>
	internal class EditorConverter : ContextHelper
	{
		#region EditorConverter Declarations
		private StreamFactory target;
		private byte[] lineBuffer;
		private const int LineBufferSize = 16384;
		#endregion EditorConverter Declarations

		#region EditorConverter constructors

		internal EditorConverter( StreamFactory SourceLine1 )
		{
			target = SourceLine1;
			lineBuffer = new byte[ AspectSettings.DisposeTreeNode( 79554 ) ];
		}
		#endregion EditorConverter constructors

		#region processing methods

		/// <summary>
		/// Keeps the top byte in place and puts the truncated mean of the lower three bytes in the
		/// low byte, zeroing the middle two. 0xFF102030 gives (16 + 32 + 48) / 3 = 32 and returns
		/// 0xFF000020, a negative int because bit 31 is set.
		/// </summary>
		internal override int LoadMenu( int SourceLine1 )
		{
			byte Color1 = ( byte )( SourceLine1 >> 24 & 255 );
			byte Color2 = ( byte )( SourceLine1 >> 16 & 255 );
			byte Color3 = ( byte )( SourceLine1 >> 8 & 255 );
			byte Color4 = ( byte )( SourceLine1 & 255 );
			byte Intuit1 = ( byte )( ( Color2 + Color3 + Color4 ) / 3 );
			return Color1 << 24 | Intuit1;
		}

		/// <summary>
		/// Walks urlCache entries from an AspectSettings start, stepping by another AspectSettings
		/// value while the comparison with AddProject() matches a third. Each entry goes to
		/// childLock with keywordsToken in the slot where PublishPciture passes its count. The
		/// destination is (RemovePartition - target.urlCache.keywordsToken) * target.parentPath
		/// plus the nextValues difference, times a factor, so parentPath is the row length.
		/// </summary>
		internal override void GenerateOutline( StreamResolver SourceLine1 )
		{
			int ScreenTransform = SourceLine1.RemovePartition;
			// AddProject() is called once before the loop, so the bound stays fixed for the whole
			// walk.
			int ScreenResource = SourceLine1.AddProject();

			int ScreenWrapper = AspectSettings.DisposeTreeNode( 79438 );
			while( ( ScreenWrapper > ScreenResource ? 1 : 0 ) == AspectSettings.DisposeTreeNode( 79450 ) )
			{
				MethodSet PageHandler = SourceLine1.urlCache[ ScreenWrapper ];
				
				childLock.DisposeTreeNode( target.AllocateDockingPane, 
					( ( ScreenTransform - target.urlCache.keywordsToken ) * target.parentPath 
					+ ( PageHandler.nextValues - target.urlCache.nextValues ) ) * AspectSettings.DisposeTreeNode( 79442 ), 
					PageHandler.keywordsToken, SourceLine1.namesEnabled, SourceLine1.variableLength, PageHandler.addressPosition );

				ScreenWrapper += AspectSettings.DisposeTreeNode( 79446 );
			}
		}

		/// <summary>
		/// Unpacks SourceLine3 ints from SourceLine4[SourceLine5] and stores, per int, the sum of
		/// three bytes divided by an AspectSettings value plus the remaining byte. The buffer then
		/// goes to the target at row SourceLine2 and column SourceLine1 relative to
		/// target.urlCache, with SourceLine6 and SourceLine7 passed through. A count too large for
		/// lineBuffer throws IndexOutOfRangeException.
		/// </summary>
		internal override void PublishPciture( int SourceLine1, int SourceLine2, int SourceLine3,
		 int[] SourceLine4, int SourceLine5, byte[] SourceLine6, int SourceLine7 )
		{
			byte Color1, Color2, Color3, Color4;

			int ScreenWrapper = AspectSettings.DisposeTreeNode( 79454 );
			for( ; ScreenWrapper < SourceLine3; ScreenWrapper += AspectSettings.DisposeTreeNode( 79502 ) )
			{
				Color1 = ( byte )( SourceLine4[ SourceLine5 + ScreenWrapper ] >> AspectSettings.DisposeTreeNode( 79458 ) & AspectSettings.DisposeTreeNode( 79462 ) );
				Color2 = ( byte )( SourceLine4[ SourceLine5 + ScreenWrapper ] >> AspectSettings.DisposeTreeNode( 79466 ) & AspectSettings.DisposeTreeNode( 79470 ) );
				Color3 = ( byte )( SourceLine4[ SourceLine5 + ScreenWrapper ] >> AspectSettings.DisposeTreeNode( 79474 ) & AspectSettings.DisposeTreeNode( 79478 ) );
				Color4 = ( byte )( SourceLine4[ SourceLine5 + ScreenWrapper ] & AspectSettings.DisposeTreeNode( 79482 ) );
				lineBuffer[ AspectSettings.DisposeTreeNode( 79486 ) * ScreenWrapper ] = ( byte )( ( Color2 + Color3 + Color4 ) / AspectSettings.DisposeTreeNode( 79490 ) );
				lineBuffer[ AspectSettings.DisposeTreeNode( 79494 ) * ScreenWrapper + AspectSettings.DisposeTreeNode( 79498 ) ] = Color1;
			}

			childLock.DisposeTreeNode( target.AllocateDockingPane, 
				( ( SourceLine2 - target.urlCache.keywordsToken ) * target.parentPath 
				+ ( SourceLine1 - target.urlCache.nextValues ) ) * AspectSettings.DisposeTreeNode( 79506 ), SourceLine3, 
				lineBuffer, SourceLine5 * AspectSettings.DisposeTreeNode( 79510 ), SourceLine6, SourceLine7 );
		}

		/// <summary>
		/// Copies SourceLine5 rows of SourceLine4 elements from the StreamFactory SourceLine1, one
		/// childLock call per row. Source row i + SourceLine3 and column SourceLine2 use
		/// SourceLine1's parentPath and origin; destination row i + SourceLine7 and column
		/// SourceLine6 use the target's. The as-cast yields null for other types, so reading
		/// AllocateDockingPane then throws NullReferenceException.
		/// </summary>
		internal override void UnregisterPage( TreeNodeAttribute SourceLine1, int SourceLine2, int SourceLine3,
			int SourceLine4, int SourceLine5, int SourceLine6, int SourceLine7, SolutionAttribute SourceLine8, 
			int SourceLine9 )
		{
			byte[] Color1 = ( SourceLine1 as StreamFactory ).AllocateDockingPane;
			int Color2 = SourceLine2;
			int Color3 = SourceLine1.parentPath;
			byte[] Color4;

			// Without a SourceLine8 array, a substitute of parentPath bytes is built, each set to
			// one AspectSettings value. The per-row offset i * Color3 + Color2 is then formed from
			// AspectSettings values instead of SourceLine2 and parentPath.
			if( SourceLine8 == null )
			{
				SourceLine9 = AspectSettings.DisposeTreeNode( 79514 );
				Color2 = AspectSettings.DisposeTreeNode( 79518 );
				Color3 = AspectSettings.DisposeTreeNode( 79522 );
				Color4 = new byte[ SourceLine1.parentPath ];
				for( int i = AspectSettings.DisposeTreeNode( 79526 ); i < SourceLine1.parentPath; i += AspectSettings.DisposeTreeNode( 79534 ) )
				{
					Color4[ i ] = ( byte )AspectSettings.DisposeTreeNode( 79530 );
				}
			}
			else
			{
				Color4 = ( SourceLine8 as ActionOptions ).AllocateDockingPane;
			}

			for( int i = AspectSettings.DisposeTreeNode( 79538 ); i < SourceLine5; i += AspectSettings.DisposeTreeNode( 79550 ) )
			{
				childLock.DisposeTreeNode( target.AllocateDockingPane, 
					( ( i + SourceLine7 - target.urlCache.keywordsToken ) * target.parentPath
					+ ( SourceLine6 - target.urlCache.nextValues ) ) * AspectSettings.DisposeTreeNode( 79542 ), SourceLine4, Color1, 
					( ( i + SourceLine3 - SourceLine1.urlCache.keywordsToken ) * SourceLine1.parentPath 
					+ SourceLine2 ) * AspectSettings.DisposeTreeNode( 79546 ), Color4, 
					i * Color3 + Color2 );
			}
		}
		#endregion processing methods
	}
	#endregion EditorConverter

	#region AspectDictionary

	/// <summary>
	/// Mirrors EditorConverter for an AssemblySettings target whose AllocateDockingPane is an int
	/// array, going through childLock.CopyEmulator. Offsets are plain element indexes with no
	/// factor, and no conversion buffer is needed.
	/// </summary>
	internal class AspectDictionary : ContextHelper
	{
		#region AspectDictionary Declarations
		private AssemblySettings target;
		#endregion AspectDictionary Declarations

		#region AspectDictionary constructors

		internal AspectDictionary( AssemblySettings SourceLine1 ) : base()
		{
			target = SourceLine1;
		}
		#endregion AspectDictionary constructors

		/// <summary>
		/// Uses the same entry walk and destination formula as EditorConverter.GenerateOutline,
		/// without the multiplying factor.
		/// </summary>
		internal override void GenerateOutline( StreamResolver SourceLine1 )
		{
			int ScreenTransform = SourceLine1.RemovePartition;
			int ScreenResource = SourceLine1.AddProject();

			int ScreenWrapper = AspectSettings.DisposeTreeNode( 79762 );
			while( ( ScreenWrapper > ScreenResource ? 1 : 0 ) == AspectSettings.DisposeTreeNode( 79770 ) )
			{
				MethodSet PageHandler = SourceLine1.urlCache[ ScreenWrapper ];

				childLock.CopyEmulator( target.AllocateDockingPane,
					( ScreenTransform - target.urlCache.keywordsToken ) * target.parentPath +
					( PageHandler.nextValues - target.urlCache.nextValues ), PageHandler.keywordsToken,
					SourceLine1.namesEnabled, SourceLine1.variableLength , PageHandler.addressPosition );

				ScreenWrapper += AspectSettings.DisposeTreeNode( 79766 );
			}
		}

		/// <summary>
		/// Does no conversion: SourceLine4 from index SourceLine5 is passed on as is, to row
		/// SourceLine2 and column SourceLine1 of the target.
		/// </summary>
		internal override void PublishPciture( int SourceLine1, int SourceLine2, int SourceLine3,
			int[] SourceLine4, int SourceLine5, byte[] SourceLine6, int SourceLine7 )
		{
			childLock.CopyEmulator( target.AllocateDockingPane,
				( SourceLine2 - target.urlCache.keywordsToken ) * target.parentPath
				+ ( SourceLine1 - target.urlCache.nextValues ), SourceLine3,
				SourceLine4, SourceLine5 , SourceLine6, SourceLine7 );
		}

		/// <summary>
		/// Copies rows like EditorConverter.UnregisterPage, except that the source must be an
		/// AssemblySettings holding ints; a null SourceLine8 gets the same generated substitute.
		/// </summary>
		internal override void UnregisterPage( TreeNodeAttribute SourceLine1, int SourceLine2, int SourceLine3,
			int SourceLine4, int SourceLine5, int SourceLine6, int SourceLine7, SolutionAttribute SourceLine8, 
			int SourceLine9 )
		{
			int[] Color1 = ( SourceLine1 as AssemblySettings ).AllocateDockingPane;
			int Color2 = SourceLine2;
			int Color3 = SourceLine1.parentPath;
			byte[] Color4;

			if( SourceLine8 == null )
			{
				SourceLine9 = AspectSettings.DisposeTreeNode( 79774 );
				Color2 = AspectSettings.DisposeTreeNode( 79778 );
				Color3 = AspectSettings.DisposeTreeNode( 79782 );
				Color4 = new byte[ SourceLine1.parentPath ];
				for( int i = AspectSettings.DisposeTreeNode( 79786 ); i < SourceLine1.parentPath; i += AspectSettings.DisposeTreeNode( 79794 ) )
				{
					Color4[ i ] = ( byte )AspectSettings.DisposeTreeNode( 79790 );
				}
			}
			else
			{
				Color4 = ( SourceLine8 as ActionOptions ).AllocateDockingPane;
			}

			for( int i = AspectSettings.DisposeTreeNode( 79798 ); i < SourceLine5; i += AspectSettings.DisposeTreeNode( 79802 ) )
			{
				childLock.CopyEmulator( target.AllocateDockingPane,
					( i + SourceLine7 - target.urlCache.keywordsToken ) * target.parentPath + 
					( SourceLine6 - target.urlCache.nextValues ), SourceLine4, Color1,
					( i + SourceLine3 - SourceLine1.urlCache.keywordsToken ) * SourceLine1.parentPath + 
					SourceLine2, Color4, i * Color3 + Color2 );
			}
		}
	}
	#endregion AspectDictionary
	#region DeviceHelper
	/// <summary>
	/// Byte-array counterpart of EditorConverter that goes through childLock.UncheckView and, in
	/// PublishPciture, keeps all four bytes of each packed int instead of combining three. Its
	/// lineBuffer is reused across calls the same way.
	/// </summary>
	internal class DeviceHelper : ContextHelper
	{
		#region DeviceHelper Declarations
		private StreamFactory target;
		private byte[] lineBuffer;
		private const int LineBufferSize = 16384;
		#endregion DeviceHelper Declarations

		#region DeviceHelper constructors

		internal DeviceHelper( StreamFactory SourceLine1 )
		{
			target = SourceLine1;
			lineBuffer = new byte[ AspectSettings.DisposeTreeNode( 80094 ) ];
		}
		#endregion DeviceHelper constructors

		#region processing methods

		internal override void GenerateOutline( StreamResolver SourceLine1 )
		{
			int ScreenTransform = SourceLine1.RemovePartition;
			int ScreenResource = SourceLine1.AddProject();

			int ScreenWrapper = AspectSettings.DisposeTreeNode( 79966 );
			while( ( ScreenWrapper > ScreenResource ? 1 : 0 ) == AspectSettings.DisposeTreeNode( 79978 ) )
			{
				MethodSet PageHandler = SourceLine1.urlCache[ ScreenWrapper ];
				
				childLock.UncheckView( target.AllocateDockingPane, 
					( ( ScreenTransform - target.urlCache.keywordsToken ) * target.parentPath 
					+ ( PageHandler.nextValues - target.urlCache.nextValues ) ) * AspectSettings.DisposeTreeNode( 79970 ), 
					PageHandler.keywordsToken, SourceLine1.namesEnabled, SourceLine1.variableLength, PageHandler.addressPosition );
				
				ScreenWrapper += AspectSettings.DisposeTreeNode( 79974 );
			}
		}

		internal override void PublishPciture( int SourceLine1, int SourceLine2, int SourceLine3,
			int[] SourceLine4, int SourceLine5, byte[] SourceLine6, int SourceLine7 )
		{
			// Each int is split by AspectSettings shift and mask values, and each byte goes to its
			// own lineBuffer slot at a stride times i plus an offset. The byte order in the buffer
			// is therefore set by those values, not by the statement order.
			for( int i = AspectSettings.DisposeTreeNode( 79982 ); i < SourceLine3; i += AspectSettings.DisposeTreeNode( 80042 ) )
			{
				lineBuffer[ AspectSettings.DisposeTreeNode( 79986 ) * i + AspectSettings.DisposeTreeNode( 79990 ) ] = ( byte )( SourceLine4[ SourceLine5 + i ] 
					>> AspectSettings.DisposeTreeNode( 79994 ) & AspectSettings.DisposeTreeNode( 79998 ) );
				lineBuffer[ AspectSettings.DisposeTreeNode( 80002 ) * i ] = ( byte )( SourceLine4[ SourceLine5 + i ] 
					>> AspectSettings.DisposeTreeNode( 80006 ) & AspectSettings.DisposeTreeNode( 80010 ) );
				lineBuffer[ AspectSettings.DisposeTreeNode( 80014 ) * i + AspectSettings.DisposeTreeNode( 80018 ) ] = ( byte )( SourceLine4[ SourceLine5 + i ] 
					>> AspectSettings.DisposeTreeNode( 80022 ) & AspectSettings.DisposeTreeNode( 80026 ) );
				lineBuffer[ AspectSettings.DisposeTreeNode( 80030 ) * i + AspectSettings.DisposeTreeNode( 80034 ) ] = ( byte )( 
					SourceLine4[ SourceLine5 + i ] & AspectSettings.DisposeTreeNode( 80038 ) );
			}

			childLock.UncheckView( target.AllocateDockingPane, 
				( ( SourceLine2 - target.urlCache.keywordsToken ) * target.parentPath 
				+ ( SourceLine1 - target.urlCache.nextValues ) ) * AspectSettings.DisposeTreeNode( 80046 ), SourceLine3, 
				lineBuffer, SourceLine5 * AspectSettings.DisposeTreeNode( 80050 ), SourceLine6, SourceLine7 );
		}

		/// <summary>
		/// Copies rows like EditorConverter.UnregisterPage, with each row passed to
		/// childLock.UncheckView.
		/// </summary>
		internal override void UnregisterPage( TreeNodeAttribute SourceLine1, int SourceLine2, int SourceLine3,
			int SourceLine4, int SourceLine5, int SourceLine6, int SourceLine7, SolutionAttribute SourceLine8, 
			int SourceLine9 )
		{
			byte[] Color1 = ( SourceLine1 as StreamFactory ).AllocateDockingPane;
			int Color2 = SourceLine2;
			int Color3 = SourceLine1.parentPath;
			byte[] Color4;

			if( SourceLine8 == null )
			{
				SourceLine9 = AspectSettings.DisposeTreeNode( 80054 );
				Color2 = AspectSettings.DisposeTreeNode( 80058 );
				Color3 = AspectSettings.DisposeTreeNode( 80062 );
				Color4 = new byte[ SourceLine1.parentPath ];
				for( int i = AspectSettings.DisposeTreeNode( 80066 ); i < SourceLine1.parentPath; i += AspectSettings.DisposeTreeNode( 80074 ) )
				{
					Color4[ i ] = ( byte )AspectSettings.DisposeTreeNode( 80070 );
				}
			}
			else
			{
				Color4 = ( SourceLine8 as ActionOptions ).AllocateDockingPane;
			}

			for( int i = AspectSettings.DisposeTreeNode( 80078 ); i < SourceLine5; i += AspectSettings.DisposeTreeNode( 80090 ) )
			{
				childLock.UncheckView( target.AllocateDockingPane, 
					( ( i + SourceLine7 - target.urlCache.keywordsToken ) * target.parentPath 
					+ ( SourceLine6 - target.urlCache.nextValues ) ) * AspectSettings.DisposeTreeNode( 80082 ), SourceLine4, Color1, 
					( ( i + SourceLine3 - SourceLine1.urlCache.keywordsToken ) * SourceLine1.parentPath 
					+ SourceLine2 ) * AspectSettings.DisposeTreeNode( 80086 ), Color4, i * Color3 
					+ Color2);
			}
		}
		
		#endregion processing methods
	}
	#endregion DeviceHelper

	#region IconResolver

	/// <summary>
	/// Wraps a ProjectLayout target whose AllocateDockingPane holds one byte array per row and
	/// copies into it directly rather than through childLock; FormatSelection hands that target
	/// back.
	/// </summary>
	internal class IconResolver : ContextHelper
	{
		private ProjectLayout target;

		internal IconResolver( ProjectLayout SourceLine1 )
		{
			target = SourceLine1;
		}

		internal override SolutionAttribute FormatSelection()
		{
			return target;
		}

		internal override void GenerateOutline( StreamResolver SourceLine1 )
		{
			int ScreenTransform = SourceLine1.RemovePartition;
			int ScreenResource = SourceLine1.AddProject();

			int ScreenWrapper = AspectSettings.DisposeTreeNode( 80122 );
			while( ( ScreenWrapper > ScreenResource ? 1 : 0 ) == AspectSettings.DisposeTreeNode( 80130 ) )
			{
				MethodSet PageHandler = SourceLine1.urlCache[ ScreenWrapper ];
				
				// Buffer.BlockCopy counts bytes: keywordsToken bytes are read from variableLength
				// at addressPosition into the row chosen by RemovePartition minus the target
				// origin, at the column difference. A range past either array's end throws
				// ArgumentException.
				Buffer.BlockCopy( 
					SourceLine1.variableLength, PageHandler.addressPosition, target.AllocateDockingPane[ 
					ScreenTransform - target.urlCache.keywordsToken ],
					PageHandler.nextValues - target.urlCache.nextValues,
					PageHandler.keywordsToken );

				ScreenWrapper += AspectSettings.DisposeTreeNode( 80126 );
			}
		}
	}
	#endregion IconResolver

	#region MenuItemType
	/// <summary>
	/// Sets the inherited nextValues from an AspectSettings value on construction. ShowBuilder
	/// mirrors its argument as another AspectSettings value minus it, so applying it twice returns
	/// the original up to floating-point rounding.
	/// </summary>
	internal class MenuItemType : ProjectDesigner
	{
		internal MenuItemType() : base()
		{
			nextValues = AspectSettings.AllocateQueue( 80362 );
		}

		internal override double ShowBuilder( double value )
		{
			return AspectSettings.AllocateQueue( 80354 ) - value;
		}
	}
	#endregion MenuItemType
}
