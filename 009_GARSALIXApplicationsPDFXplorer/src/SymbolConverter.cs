/*
 * A NodeSettings node that holds text in uriSet and relies on urlCollection to measure and encode
 * it. OpenNetwork splits the text at two special characters, and each run and each special
 * character becomes its own SymbolConverter with an AttachView kind. ToggleBitmap breaks the text
 * into pieces through BuilderContext and wraps each piece in a ProjectService. IncreaseXmlFile
 * encodes the text and writes the bytes to a stream.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{

	internal class SymbolConverter:NodeSettings
	{
        
		internal SymbolConverter(string sc, OptionsTree gs):base(sc, gs)
		{
            // Sets the base lastHandler kind to a fixed AssemblyDictionary value.
            lastHandler = (AssemblyDictionary)QueueHelper.SearchFile(1436098);
		}

		internal override void DeleteDomain (char[] tr)
		{
            uriSet = uriSet.TrimStart(tr);
		}

		internal override void DeployEditor (char[] tr)
		{
            uriSet = uriSet.TrimEnd(tr);
		}

		internal override double LoadOutline()
		{
            // The measure of the whole text comes from urlCollection.DisconnectBitmap.
            return urlCollection.DisconnectBitmap (uriSet);
		}

		internal override ClientConverter ToggleBitmap (DriveTable sv)
		{
            if (sv == null) { throw new System.ArgumentNullException(LineManager.ExtractControl(416739)); };
            // Besides null, a DriveTable whose AttachView fails the bound check is rejected before
            // any work is done.
            if ((!(sv.AttachView <= QueueHelper.ToggleAssistant(1435974)) ? 1 : 0) == QueueHelper.SearchFile(1435982)) { throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(416798)); };

			List<ActivatorSet> mas = new List<ActivatorSet>();
            List<string> strs = BuilderContext.ToggleAssistant(uriSet, urlCollection, sv);
            for (int i = QueueHelper.SearchFile(1435986); i < strs.Count; i += QueueHelper.SearchFile(1436006))
			{
                // Each piece gets its own IconCollection, built from urlCollection's measure of
                // that piece and its SaveComponent value.
                ActivatorSet ms = new ProjectService(strs[i], urlCollection, new IconCollection(QueueHelper.ToggleAssistant(1435990), QueueHelper.ToggleAssistant(1435998), urlCollection.DisconnectBitmap(strs[i]), urlCollection.SaveComponent));
				mas.Add (ms);
			}
			return new ClientConverter (mas);
		}

		internal override bool IncreaseXmlFile(Stream sr, byte[] adrH, byte[] adrL, double dp)
		{
			byte[] d = null;
            // new char[n] holds n '\0' characters, so this strips trailing nulls; with n of zero,
            // TrimEnd would strip trailing white space instead.
            string becStr = uriSet.TrimEnd(new char[QueueHelper.SearchFile(1436010)]);
            // Above the threshold, dp is passed on to EnableWindow; otherwise AllocateNode encodes
            // the text without it.
            if (dp > QueueHelper.ToggleAssistant(1436014)) { d = urlCollection.EnableWindow(becStr, dp, urlCollection.SearchLine); }
            else { d = urlCollection.AllocateNode(becStr, urlCollection.SearchLine); }
			ClientHelper.TestCondition(sr, d);
			return QueueHelper.SearchFile(1436022) != 0;
		}

		internal override List<NodeSettings> OpenNetwork()
		{
            List<NodeSettings> becUas = new List<NodeSettings>();
            SymbolConverter bec;
            // ps and sl hold the start and the length of the pending run of ordinary characters.
            int ps = QueueHelper.SearchFile(1436026);
            int sl = QueueHelper.SearchFile(1436030);
            for (int n = QueueHelper.SearchFile(1436034); n < uriSet.Length; n += QueueHelper.SearchFile(1436086))
			{
                if (uriSet[n] == QueueHelper.SearchFile(1436038) || uriSet[n] == QueueHelper.SearchFile(1436042))
				{
                    // The pending run is flushed before the special character, so the output keeps
                    // the order of the text.
                    if (sl > QueueHelper.SearchFile(1436050))
					{
                        bec = new SymbolConverter (uriSet.Substring(ps, sl), urlCollection);
                        bec.AttachView = (AssemblyDictionary)QueueHelper.SearchFile(1436054);
						becUas.Add (bec);
                        sl = QueueHelper.SearchFile(1436058);
					}
                    bec = new SymbolConverter(uriSet.Substring(n, QueueHelper.SearchFile(1436062)), urlCollection);
                    // Which of the two special characters was found decides the AttachView kind.
                    bec.AttachView = (AssemblyDictionary)((uriSet[n] == QueueHelper.SearchFile(1436066)) ? QueueHelper.SearchFile(1436074) : QueueHelper.SearchFile(1436070));
					becUas.Add (bec);
				}
				else
				{
                    // A new run starts at n when none is pending.
                    if (sl == QueueHelper.SearchFile(1436078)) { ps = n; } sl += QueueHelper.SearchFile(1436082);
				}
			}
            // Emits the run that follows the last special character, if there is one.
            if (sl > QueueHelper.SearchFile(1436090))
			{
                bec = new SymbolConverter (uriSet.Substring(ps, sl), urlCollection);
                bec.AttachView = (AssemblyDictionary)QueueHelper.SearchFile(1436094);
				becUas.Add (bec);
			}
			return becUas;
		}
	
	}
} //end of root namespace
