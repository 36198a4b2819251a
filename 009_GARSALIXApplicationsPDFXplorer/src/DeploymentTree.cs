/*
 * Builds a table mapping single characters to character arrays, then rewrites a string by
 * replacing each of its characters with its array's contents. QuoteCondition fills the table from
 * values read through AspectSettings.DisposeTreeNode, and ChangeDeployment reads it, so the table
 * is null until QuoteCondition has run.
 */
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
public class DeploymentTree : ToolbarProvider
{
private Dictionary<char,char[]> firstSyncObject;
public DeploymentTree()
{
}

public DeploymentTree(string nextValues)
: base(nextValues)
{
}

protected override void QuoteCondition()
{
base.QuoteCondition();
this.windowCollection = TextFileSerializer.ShowBuilder(0x59548);
firstSyncObject = new Dictionary<char, char[]>();
int token = 1311693;
// Each call returns the position just past what it read, so the next batch continues from there.
token = AddMappings(token, 32, 2);
token = AddMappings(token, 1, 1);
token = AddMappings(token, 15, 2);
token = AddMappings(token, 10, 1);
token = AddMappings(token, 7, 2);
token = AddMappings(token, 26, 1);
AddMappings(token, 37, 2);
}

/// <summary>
/// Each entry uses 8 positions for its key and array length, then 8 per slot for an index and
/// character; a repeated key replaces the earlier array.
/// </summary>
private int AddMappings(int token, int count, int slots)
{
for (int n = 0; n < count; n++)
{
char key = (char)AspectSettings.DisposeTreeNode(token);
char[] values = new char[AspectSettings.DisposeTreeNode(token + 4)];
token += 8;
for (int s = 0; s < slots; s++)
{
// Positions no slot writes stay '\0' and are still appended later.
values[AspectSettings.DisposeTreeNode(token)] = (char)AspectSettings.DisposeTreeNode(token + 4);
token += 8;
}
firstSyncObject[key] = values;
}
return token;
}

protected override string ChangeDeployment(string nextValues)
{
StringBuilder e = new StringBuilder();
for (int i = AspectSettings.DisposeTreeNode(1314469); i < nextValues.Length; i += AspectSettings.DisposeTreeNode(1314481))
{
// Characters with no entry yield a null array and are skipped by the null check.
char[] syncObject;
firstSyncObject.TryGetValue(nextValues[i], out syncObject);
if (syncObject != null)
{
for (int m = AspectSettings.DisposeTreeNode(1314473); m < syncObject.Length; m += AspectSettings.DisposeTreeNode(1314477))
{
e.Append(syncObject[m]);
}
}
}
return e.ToString();
}
}
}
