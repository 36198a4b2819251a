/*
 * Builds a character table and computes check characters over a key string, with every setting and
 * table entry read through QueueHelper calls at fixed offsets. ToggleXmlFile sets a few fields and
 * calls RegisterAttribute once per table row, which stores ControlAttribute entries in the
 * inherited variableMap keyed by character. DeleteProject reads that map and the captionDisposed
 * flag, both set in ToggleXmlFile. It sums a weighted value for each character of the key and
 * turns the sum into a first check character. It then appends that character to the key and
 * repeats the pass to get a second one.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
  public class XmlFileResolver : SelectionStack
  {
    public XmlFileResolver()
    {
    }

    /// <summary>
    /// Chains to the parameterless constructor, then stores the argument in the inherited
    /// ShowAction.
    /// </summary>
    public XmlFileResolver(string keywordsID)
      : this()
    {
      ShowAction = keywordsID;
    }

    /// <summary>
    /// Loads the settings and the character weight table.
    /// </summary>
    protected override void ToggleXmlFile()
    {
      previousQuery = (char)QueueHelper.SearchFile(1318732);
      timerInstance = (char)QueueHelper.SearchFile(1318736);
      childNode = LineManager.ExtractControl(369969);
      // The flag is true for any nonzero value read; while it is false, DeleteProject returns null
      // instead of computing check characters.
      captionDisposed = QueueHelper.SearchFile(1318740) != 0;
      parentNames = QueueHelper.ToggleAssistant(1318744);

      // Each call adds one table row. The five offsets locate the row's key, symbol, weight, data
      // length and data bytes, in that order.
      RegisterAttribute(1318752, 1318756, 1318760, 1318764, 1318768);
      RegisterAttribute(1318775, 1318779, 1318783, 1318787, 1318791);
      RegisterAttribute(1318798, 1318802, 1318806, 1318810, 1318814);
      RegisterAttribute(1318821, 1318825, 1318829, 1318833, 1318837);
      RegisterAttribute(1318844, 1318848, 1318852, 1318856, 1318860);
      RegisterAttribute(1318867, 1318871, 1318875, 1318879, 1318883);
      RegisterAttribute(1318890, 1318894, 1318898, 1318902, 1318906);
      RegisterAttribute(1318913, 1318917, 1318921, 1318925, 1318929);
      RegisterAttribute(1318936, 1318940, 1318944, 1318948, 1318952);
      RegisterAttribute(1318959, 1318963, 1318967, 1318971, 1318975);
      RegisterAttribute(1318982, 1318986, 1318990, 1318994, 1318998);
      RegisterAttribute(1319005, 1319009, 1319013, 1319017, 1319021);
      RegisterAttribute(1319028, 1319032, 1319036, 1319040, 1319044);
      RegisterAttribute(1319051, 1319055, 1319059, 1319063, 1319067);
      RegisterAttribute(1319074, 1319078, 1319082, 1319086, 1319090);
      RegisterAttribute(1319097, 1319101, 1319105, 1319109, 1319113);
      RegisterAttribute(1319120, 1319124, 1319128, 1319132, 1319136);
      RegisterAttribute(1319143, 1319147, 1319151, 1319155, 1319159);
      RegisterAttribute(1319166, 1319170, 1319174, 1319178, 1319182);
      RegisterAttribute(1319189, 1319193, 1319197, 1319201, 1319205);
      RegisterAttribute(1319212, 1319216, 1319220, 1319224, 1319228);
      RegisterAttribute(1319235, 1319239, 1319243, 1319247, 1319251);
      RegisterAttribute(1319258, 1319262, 1319266, 1319270, 1319274);
      RegisterAttribute(1319281, 1319285, 1319289, 1319293, 1319297);
      RegisterAttribute(1319304, 1319308, 1319312, 1319316, 1319320);
      RegisterAttribute(1319327, 1319331, 1319335, 1319339, 1319343);
      RegisterAttribute(1319350, 1319354, 1319358, 1319362, 1319366);
      RegisterAttribute(1319373, 1319377, 1319381, 1319385, 1319389);
      RegisterAttribute(1319396, 1319400, 1319404, 1319408, 1319412);
      RegisterAttribute(1319419, 1319423, 1319427, 1319431, 1319435);
      RegisterAttribute(1319442, 1319446, 1319450, 1319454, 1319458);
      RegisterAttribute(1319465, 1319469, 1319473, 1319477, 1319481);
      RegisterAttribute(1319488, 1319492, 1319496, 1319500, 1319504);
      RegisterAttribute(1319511, 1319515, 1319519, 1319523, 1319527);
      RegisterAttribute(1319534, 1319538, 1319542, 1319546, 1319550);
      RegisterAttribute(1319557, 1319561, 1319565, 1319569, 1319573);
      RegisterAttribute(1319580, 1319584, 1319588, 1319592, 1319596);
      RegisterAttribute(1319603, 1319607, 1319611, 1319615, 1319619);
      RegisterAttribute(1319626, 1319630, 1319634, 1319638, 1319642);
      RegisterAttribute(1319649, 1319653, 1319657, 1319661, 1319665);
      RegisterAttribute(1319672, 1319676, 1319680, 1319684, 1319688);
      RegisterAttribute(1319695, 1319699, 1319703, 1319707, 1319711);
      RegisterAttribute(1319718, 1319722, 1319726, 1319730, 1319734);
      RegisterAttribute(1319741, 1319745, 1319749, 1319753, 1319757);
      RegisterAttribute(1319764, 1319768, 1319772, 1319776, 1319780);
      RegisterAttribute(1319788, 1319792, 1319796, 1319800, 1319804);
      RegisterAttribute(1319811, 1319815, 1319819, 1319823, 1319827);
      RegisterAttribute(1319834, 1319838, 1319842, 1319846, 1319850);
      RegisterAttribute(1319857, 1319861, 1319865, 1319869, 1319873);
    }

    /// <summary>
    /// Uses the indexer assignment to store the row under its key character, so a repeated key
    /// replaces the earlier row rather than throwing. The byte array is sized from the length value
    /// before BuildFile fills it from dataOffset.
    /// </summary>
    private void RegisterAttribute(int keyOffset, int symbolOffset, int weightOffset, int lengthOffset, int dataOffset)
    {
      Dictionary<char, ControlAttribute> map = variableMap;
      int key = QueueHelper.SearchFile(keyOffset);
      int symbol = QueueHelper.SearchFile(symbolOffset);
      int weight = QueueHelper.SearchFile(weightOffset);
      byte[] data = new byte[QueueHelper.SearchFile(lengthOffset)];
      QueueHelper.BuildFile(data, dataOffset);
      map[(char)key] = new ControlAttribute((char)symbol, weight, data);
    }

    /// <summary>
    /// Computes the check characters for the current key, or null when checking is off.
    /// </summary>
    protected internal override char[] DeleteProject()
    {
      if (captionDisposed) {
        // The array length is loaded rather than fixed. A slot keeps the default '\0' when its
        // check character fails the threshold test below.
        char[] checkChars = new char[QueueHelper.SearchFile(1319880)];
        // The running sum starts from a loaded value, which need not be zero.
        int sum = QueueHelper.SearchFile(1319884);
        string key = ExtractOptions(sessionCount);
        int length = key.Length;
        char firstCheck, secondCheck;
        for (int index = QueueHelper.SearchFile(1319888); index < length; index += QueueHelper.SearchFile(1319904)) {
          // Weights cycle with the position counted from the end of the key. For example, with a
          // key of length 5, start 0, step 1 and a modulus of 3, indexes 0 to 4 get weights 2, 1,
          // 0, 2, 1. If the tested value were 0, the weight at index 2 would be swapped for the
          // loaded substitute.
          int weight = (length - index) % QueueHelper.SearchFile(1319892);
          if (weight == QueueHelper.SearchFile(1319896)) {
            weight = QueueHelper.SearchFile(1319900);
          }
          // The Dictionary indexer throws KeyNotFoundException for a character that has no row.
          // The null check therefore only skips rows that were stored with a null value.
          ControlAttribute attribute = variableMap[key[index]];
          if (attribute != null) {
            sum += attribute.ToggleAssistant * weight;
          }
        }
        sum %= QueueHelper.SearchFile(1319908);
        firstCheck = ConnectContext(sum);
        // The first check character is stored and appended only when it exceeds a loaded
        // threshold. Otherwise its slot stays default and the second pass sees the unchanged key.
        if (firstCheck > (uint)QueueHelper.SearchFile(1319912)) {
          checkChars[QueueHelper.SearchFile(1319916)] = firstCheck;
          key = String.Concat(key, firstCheck);
        }
        // The sum and length are reset so that the second pass also weighs the appended first
        // check character, which makes the second check depend on the first.
        sum = QueueHelper.SearchFile(1319920);
        length = key.Length;
        for (int index = QueueHelper.SearchFile(1319924); index < length; index += QueueHelper.SearchFile(1319940)) {
          int weight = (length - index) % QueueHelper.SearchFile(1319928);
          if (weight == QueueHelper.SearchFile(1319932)) {
            weight = QueueHelper.SearchFile(1319936);
          }
          ControlAttribute attribute = variableMap[key[index]];
          if (attribute != null) {
            sum += attribute.ToggleAssistant * weight;
          }
        }
        sum %= QueueHelper.SearchFile(1319944);
        secondCheck = ConnectContext(sum);
        // The second character is only stored, never appended, because no further pass reads the
        // key.
        if (secondCheck > (uint)QueueHelper.SearchFile(1319948)) {
          checkChars[QueueHelper.SearchFile(1319952)] = secondCheck;
        }
        // Positions that failed their threshold test are returned holding the default character.
        return checkChars;
      }
      else
        return null;
    }
  }
}
