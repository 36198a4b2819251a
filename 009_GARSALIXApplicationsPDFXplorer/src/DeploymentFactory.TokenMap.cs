/*
 * Maps a string key to the entry at the same position in a parallel string table, returning an
 * empty string when the position is not accepted.
 */
using System;
using System.Resources;

namespace GARSALIX.Applications.PDFXplorer {
	internal partial class DeploymentFactory {

        internal static string DisposeTreeNode( string nextValues) {

            string keywordsToken = "";
            int addressPosition = Array.IndexOf(DeploymentFactory.nextValues, nextValues);

            // Positions below the AspectSettings threshold are accepted or refused as one group by
            // a second setting. Later positions are accepted only when they lie inside the table.
            bool isKnown = addressPosition < AspectSettings.DisposeTreeNode(25473)
                ? AspectSettings.DisposeTreeNode(25477) != 0
                : addressPosition < DeploymentFactory.keywordsToken.Length;

            if (isKnown) {
                keywordsToken = DeploymentFactory.keywordsToken[addressPosition];
            }

            return keywordsToken;
        }
    }
}
