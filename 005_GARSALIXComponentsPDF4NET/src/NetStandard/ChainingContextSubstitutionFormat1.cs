/*
 * Parses format 1 of the chaining context subtable and applies its rules to a glyph array.
 * ReadFormat reads the header from the subtable start, then a ToolboxStack that maps a glyph to a
 * rule-set index, then a list of DriveToken rules for each rule set. Rule-set offsets are relative
 * to the subtable start, and rule offsets are relative to their rule set. ClearMenu walks the
 * glyphs left to right. Where a rule in the glyph's set matches, the matched run is rewritten by
 * lookups from the OtfGsubTable held in RemoveStream, and the walk resumes after that run.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard {
                
        internal class ChainingContextSubstitutionFormat1 : ChainingContextSubstitutionSubtable {

                private ToolboxStack propStorePosition;
                private DriveToken[][] logInitialized;

                internal ChainingContextSubstitutionFormat1() {
                }

                internal static ChainingContextSubstitutionFormat1 ReadFormat(Stream activeManager) {

                        // The dispatcher seeks back to the format word before calling this, so
                        // this is the subtable start that all rule-set offsets use.
                        long position = activeManager.Position;

                        ChainingContextSubstitutionFormat1 lookup = new ChainingContextSubstitutionFormat1();
                        // The format word itself is what lands in EditControl.
                        lookup.userDataHandle = QuoteComponent(activeManager, ref lookup.isValid);
                        ushort scCoverage = QuoteComponent(activeManager, ref lookup.isValid);
                        ushort scCount = QuoteComponent(activeManager, ref lookup.isValid);

                        ushort[] scOffArr = new ushort[scCount];
                        CheckClient(activeManager, scOffArr, ref lookup.isValid);

                        if (scCoverage > 0) {
                                activeManager.Seek(position + scCoverage, SeekOrigin.Begin);
                                lookup.propStorePosition = ToolboxStack.Read(activeManager);

                        }

                        lookup.logInitialized = new DriveToken[scCount][];
                        for (int i = 0; i < scCount; i++) {
                                // A zero offset leaves this slot of logInitialized null; ClearMenu
                                // checks for null before using a set.
                                if (scOffArr[i] == 0) {
                                        continue;
                                }

                                long fp = activeManager.Seek(position + scOffArr[i], SeekOrigin.Begin);

                                ushort rCount = QuoteComponent(activeManager, ref lookup.isValid);

                                ushort[] rOffArr = new ushort[rCount];
                                CheckClient(activeManager, rOffArr, ref lookup.isValid);

                                lookup.logInitialized[i] = new DriveToken[rCount];
                                for (int j = 0; j < rCount; j++) {
                                        // Rule offsets are relative to their rule set, so both
                                        // offsets are added to the subtable start.
                                        activeManager.Seek(position + scOffArr[i] + rOffArr[j], SeekOrigin.Begin);
                                        lookup.logInitialized[i][j] = DriveToken.Read(activeManager);
                                }
                        }

                        return lookup;
                }

                /// <summary>
                /// Each input glyph is emitted exactly once, either copied or as part of a matched
                /// run of 1 + ExitProject.Length glyphs that the index then skips. The output
                /// therefore has the input's length.
                /// </summary>
                internal override ushort[] ClearMenu(params ushort[] activeManager) {

                        List<ushort> list = new List<ushort>(activeManager.Length);

                        for (int i = 0; i < activeManager.Length; i++) {
                                
                                bool bApply = false;
                                int altScIdx = propStorePosition.SplitEmulator(activeManager[i]);
                                // An index of -1, an index past the last rule set, or a null set
                                // leaves the glyph copied unchanged.
                                if (altScIdx != -1 && altScIdx < logInitialized.Length && logInitialized[altScIdx] != null) {
                                       
                                        DriveToken[] scRuleArr = logInitialized[altScIdx];
                                        // Rules are tried in stored order, and the first one that
                                        // fully matches wins.
                                        foreach (DriveToken scRule in scRuleArr) {

                                                // Check if rule fires
                                                int ip; int k;
                                                // ExitProject holds the glyphs that must directly
                                                // follow glyph i. Running off the end of the input
                                                // leaves ip short of the rule length, so the rule is
                                                // rejected.
                                                for (ip = 0, k = i + 1; k < activeManager.Length && ip < scRule.ExitProject.Length; k++, ip++) {
                                                        if (activeManager[k] != scRule.ExitProject[ip]) {
                                                                break;
                                                        }
                                                }

                                                if (ip != scRule.ExitProject.Length) {
                                                        continue;
                                                }
                                                // ResolveOptions is compared walking backward from i
                                                // - 1. Its first entry must equal the glyph just
                                                // before i, its second the one before that.
                                                for (ip = 0, k = i - 1; k >= 0 && ip < scRule.ResolveOptions.Length; k--, ip++) {
                                                        if (activeManager[k] != scRule.ResolveOptions[ip]) {
                                                                break;
                                                        }
                                                }

                                                if (ip != scRule.ResolveOptions.Length) {
                                                        continue;
                                                }
                                                // CopyServer must match directly after the run made
                                                // of glyph i and the ExitProject glyphs.
                                                for (ip = 0, k = i + scRule.ExitProject.Length + 1; k < activeManager.Length && ip < scRule.CopyServer.Length; k++, ip++) {
                                                        if (activeManager[k] != scRule.CopyServer[ip]) {
                                                                break;
                                                        }
                                                }

                                                if (ip != scRule.CopyServer.Length) {
                                                        continue;
                                                }

                                                // Entire rule matches, apply
                                                ushort[] substArr = scRule.DeleteWindow;
                                                // The run to rewrite is glyph i followed by the
                                                // ExitProject glyphs, which equal the input glyphs
                                                // just matched.
                                                ushort[] seq = new ushort[scRule.ExitProject.Length + 1];
                                                seq[0] = activeManager[i];
                                                for (int s = 1; s < seq.Length; s++) {
                                                        seq[s] = scRule.ExitProject[s - 1];
                                                }
                                                // DeleteWindow is read as pairs of (position in run,
                                                // index into the lookup list). Pairs apply in order,
                                                // so a later pair for the same position sees the
                                                // earlier result, and an odd trailing entry is
                                                // ignored. Example: input [A, B, C, D] with i = 1,
                                                // ResolveOptions [A], ExitProject [C], CopyServer
                                                // [D] and pairs [1, 4] gives run [B, C]. Lookup 4 is
                                                // applied to C, B and C' are emitted, and D is then
                                                // handled on its own.
                                                for (ip = 0; ip + 1 < substArr.Length; ip += 2) {
                                                        
                                                        ushort cur = substArr[ip];
                                                        ushort seqIdx = substArr[ip+1];
                                                        // Positions beyond the end of the run are skipped.
                                                        if (cur > scRule.ExitProject.Length) {
                                                                continue;
                                                        }
                                                        ushort gid = seq[cur];
                                                        // A lookup index outside the lookup list leaves the
                                                        // glyph unchanged.
                                                        if (seqIdx < ((ICollection) RemoveStream.CheckConnection.CopyTextFile).Count) {
                                                                gid = (ushort)((GsubLookupTable) RemoveStream.CheckConnection.CopyTextFile[seqIdx]).OpenStream(gid);
                                                        }
                                                        seq[cur] = gid;
                                                }
                                                list.AddRange(seq);
                                                bApply = true;
                                                // Skips the glyphs already emitted in the run; the
                                                // loop increment then lands on the first glyph after
                                                // it.
                                                i += scRule.ExitProject.Length;
                                                break;
                                        }
                                }

                                if (!bApply) {
                                        list.Add(activeManager[i]);
                                }
                        }

                        return list.ToArray();
                }

                public override string LookupName() {

                        return "Chaining context lookup - format 1";
                }
        }
}
