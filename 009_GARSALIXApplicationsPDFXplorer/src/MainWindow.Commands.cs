/*
 * Resolves names against lookup tables held by the class. AttachEmulator finds a string's position
 * in previousWindow. QuoteComponent and DisposeGroup test or map a name against the rows of
 * currentAddress. CloseEmulator first normalises a name through DisposeGroup, then uses the result
 * to pick one paired value array and index dictionary, and uses them to build an int array from a
 * list of keywords.
 */
using System;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;


namespace GARSALIX.Applications.PDFXplorer
	{
	internal partial class AssemblyResolver : PageDictionary
		{
		/// <summary>
		/// Scans previousWindow in order with ordinal string equality; the first match wins, so
		/// duplicates later in the array are never returned.
		/// </summary>
		internal override int AttachEmulator ( string nextValues ) 
			{
			// Returned unchanged when no entry matches.
			int e = AspectSettings.DisposeTreeNode(124939) ;
			for ( int m = AspectSettings.DisposeTreeNode(124943) 
				; m < previousWindow.Length ; m += AspectSettings.DisposeTreeNode(124947) 
				)
				{
				if ( previousWindow[m] == nextValues )
					{
					e = m ;
					break;
					} //endif
				}
			return e ;
			}
		/// <summary>
		/// Returns null when the selected array is null; otherwise returns an array of three-int
		/// groups per keyword slot.
		/// </summary>
		internal static int[] CloseEmulator ( string nextValues 
			, string[] keywordsToken ) 
			{
			int[] e = dataAvailable ;
			int[] m = null ;
			System.Collections.Generic.Dictionary<string,int> x = optionsDisposed ;
			// Throws if nextValues is null or shorter than the skipped prefix length.
			nextValues = DisposeGroup ( nextValues.Substring ( AspectSettings.DisposeTreeNode(124951) ) ) ;
			// Each branch selects one array and its matching name-to-index dictionary, and the two
			// must stay paired. The first branch's key is also DisposeGroup's fallback result.
			if ( nextValues == TextFileSerializer.ShowBuilder(359106) )
				{
				e = dataAvailable ;
				x = optionsDisposed ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359125) )
				{
				e = captionCount ;
				x = categoryHeader ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359154) )
				{
				e = firstVersion ;
				x = urlList ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359197) )
				{
				e = variableCache ;
				x = variableHandle ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359232) )
				{
				e = colorToken ;
				x = cancelEnabled ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359247) )
				{
				e = lastKeywords ;
				x = generatorLength ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359272) )
				{
				e = activeNode ;
				x = generatorAvailable ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359311) )
				{
				e = currentUrl ;
				x = parentVersion ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359342) )
				{
				e = handlerInitialized ;
				x = timerList ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359365) )
				{
				e = previousLine ;
				x = windowCollection ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359386) )
				{
				e = valuesInitialized ;
				x = nextReason ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(359419) )
				{
				e = nextSyncObject ;
				x = firstSyncObject ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(358782) )
				{
				e = lastWindow ;
				x = nextManager ;
				}
			else if ( nextValues == TextFileSerializer.ShowBuilder(358795) )
				{
				e = activeOutput ;
				x = parentAddress ;
				}
			// Default value written for a slot whose keyword is null or not in the dictionary.
			double y = AspectSettings.AllocateQueue(124955) ;
			if ( e != null )
				{
				m = new int[AspectSettings.DisposeTreeNode(124963)] ;
				// keywordsToken must have at least as many entries as this fixed upper bound, or
				// indexing throws.
				for ( int aw = AspectSettings.DisposeTreeNode(124967) 
					; aw < AspectSettings.DisposeTreeNode(125007) 
					; aw += AspectSettings.DisposeTreeNode(125003) 
					)
					{
					// Reset for each slot so an unmatched keyword never keeps the previous slot's
					// value.
					y = AspectSettings.AllocateQueue(124971) ;
					string ax = keywordsToken[aw] ;
					if ( ax != null )
						{
						int az = AspectSettings.DisposeTreeNode(124979) ;
						// The dictionary gives a position in e, and e holds the value at that
						// position; the value is cast to int when stored.
						if ( x.TryGetValue ( ax , out az ) )
							{
							y = e[az] ;
							}
						} //endif
					// Each slot's group holds its index twice and then its value, at offsets
					// derived from aw.
					m[AspectSettings.DisposeTreeNode(124983)*aw] = aw ;
					m[AspectSettings.DisposeTreeNode(124987)*aw+AspectSettings.DisposeTreeNode(124991)]
						= aw ;
					m[AspectSettings.DisposeTreeNode(124995)*aw+AspectSettings.DisposeTreeNode(124999)]
						= (int)y ;
					}
				} //endif
			return m ;
			}
		/// <summary>
		/// Strips a fixed prefix when present and removes a fixed substring, then tests every row
		/// of currentAddress, returning early on the first row that meets the condition.
		/// </summary>
		internal static bool QuoteComponent ( string nextValues ) 
			{
			if ( nextValues.StartsWith ( TextFileSerializer.ShowBuilder(1671) ) )
				nextValues = nextValues.Substring ( AspectSettings.DisposeTreeNode(125011) );
			nextValues = nextValues.Replace ( TextFileSerializer.ShowBuilder(1317) 
				, "" ) ;
			for ( int m = AspectSettings.DisposeTreeNode(125015) 
				; m < currentAddress.Length 
				; m += AspectSettings.DisposeTreeNode(125031) 
				)
				{
				if ( ( Array.IndexOf<string> ( currentAddress[m] 
						, nextValues ) 
						== AspectSettings.DisposeTreeNode(125019) ? 1 : 0 )
					== AspectSettings.DisposeTreeNode(125023) 
					)
					return AspectSettings.DisposeTreeNode(125027) != 0 ;
				}
			return AspectSettings.DisposeTreeNode(125035) != 0 ;
			}
		/// <summary>
		/// Cleans the name the same way as QuoteComponent, except that no prefix is stripped. On a
		/// match it returns the first element of the matching row; otherwise m keeps its initial
		/// value and a fixed default name is returned.
		/// </summary>
		internal static string DisposeGroup ( string nextValues ) 
			{
			string e = nextValues ;
			nextValues = nextValues.Replace ( TextFileSerializer.ShowBuilder(1317) 
				, "" ) ;
			bool m = AspectSettings.DisposeTreeNode(125039) != 0 ;
			for ( int x = AspectSettings.DisposeTreeNode(125043) 
				; x < currentAddress.Length 
				; x += AspectSettings.DisposeTreeNode(125063) 
				)
				{
				if ( ( Array.IndexOf<string> ( currentAddress[x] 
						, nextValues ) 
						== AspectSettings.DisposeTreeNode(125047) ? 1 : 0 )
					== AspectSettings.DisposeTreeNode(125051) 
					)
					{
					e = currentAddress[x][AspectSettings.DisposeTreeNode(125055)] ;
					m = AspectSettings.DisposeTreeNode(125059) != 0 ;
					break;
					} //endif
				}
			if ( ( m ? 1 : 0 ) == AspectSettings.DisposeTreeNode(125067) )
				e = TextFileSerializer.ShowBuilder(359106) ;
			return e ;
			}
		}
	}
