/*
 * Implements an indexed colour space whose operand array names a base space, the highest valid
 * index and a lookup table given as an inline string or a filtered stream. The constructor keeps
 * only the base space's device space name, the highest index and the raw table bytes. A lookup
 * truncates the index, reads three, four or one bytes for an RGB, CMYK or gray base, and scales
 * each by 1/255 into the matching colour object, falling back to black. dcc runs every index
 * through that lookup to build a palette.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace evmelix_symbol091
{
   #region INDEXED COLORSPACE

   ///<summary>See PDF reference 1.7 Chapter 4.6 Indexed Colour Spaces</summary>
   internal class evmelix_symbol041: evmelix_symbol081.evmelix_symbol011
   {
      #region CTOR

      public evmelix_symbol041(string type): this(type, null)
      {
      }
      public evmelix_symbol041(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject): base(type, colorSpaceObject)
      {
         // Without an array operand the count stays 0 and the table and base name stay null, so
         // every lookup returns black.
         global::evmelix_symbol011.ah A=colorSpaceObject as global::evmelix_symbol011.ah;
         if (A==null)
         {
            return;
         }

         // The base space is built from the second element, but only its device space name is
         // kept. A base that reports /DeviceRGB, as the L*a*b* class does, is read as three raw
         // RGB bytes per entry.
         evmelix_symbol081.evmelix_symbol011 baseColorSpace=evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", A[1]);
         this.m_baseDeviceColorSpace=baseColorSpace.DeviceColorSpace;

         // The third element is the highest valid index. It is cast with as and then read, so a
         // non-numeric element throws NullReferenceException.
         this.m_sampleCount=(int)((A[2] as global::evmelix_symbol031.ak).Value);

         // The fourth element supplies the table bytes either inline or as a stream decoded with
         // its /Filter entry, which is empty when absent. Any other type leaves the table null.
         global::evmelix_symbol021.evmelix_symbol061 str=A[3] as global::evmelix_symbol021.evmelix_symbol061;
         if (str!=null)
         {
            this.m_lookupTable=str.BinaryValue;
         }
         else
         {
            global::evmelix_symbol02.ai ostr=A[3] as global::evmelix_symbol02.ai;
            if (ostr!=null)
            {
               string filter=ostr.Dictionary.evmelix_symbol01("/Filter", "");
               m_lookupTable=global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(ostr.Stream, filter);
            }
         }
      }

      #endregion CTOR

      #region PUBLIC PROPERTIES
      public int SampleCount
      {
         get
         {
            return m_sampleCount;
         }
      }

      public override string DeviceColorSpace
      {
         get
         {
            return this.m_baseDeviceColorSpace;
         }
      }
      #endregion PUBLIC PROPERTIES

      #region PUBLIC METHODS
      public Color[] dcc()
      {
         // Indices run from 0 to SampleCount inclusive, so the palette has SampleCount + 1
         // entries.
         var res=new Color[this.m_sampleCount+1];
         double[] c=new double[1];
         for (int i=0; i<res.Length; i++)
         {
            c[0]=i;
            res[i]=this.evmelix_symbol02(c).evmelix_symbol00();
         }
         return res;
      }

      public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] components)
      {
         global::evmelix_symbol05.evmelix_symbol081 color=null;
         if (components.Length>0)
         {
            // The component is truncated toward zero, so 2.9 reads entry 2.
            int index=(int)components[0];
            if (index>=0 && index<=m_sampleCount && this.m_lookupTable!=null)
            {
               // The bound is computed in long so a large index cannot overflow int, and index 2
               // reads bytes 6, 7 and 8, each divided by 255. An entry that extends past the end
               // of the table is skipped and ends as black.
               if (this.m_baseDeviceColorSpace=="/DeviceRGB" && (long)index*3+2<this.m_lookupTable.Length)
               {
                  int i=index*3;
                  byte R=this.m_lookupTable[i];
                  byte G=this.m_lookupTable[i+1];
                  byte B=this.m_lookupTable[i+2];
                  double r=R/255f;
                  double g=G/255f;
                  double b=B/255f;
                  color=new global::evmelix_symbol071.ao(r, g, b);
               }
               if (this.m_baseDeviceColorSpace=="/DeviceCMYK" && (long)index*4+3<this.m_lookupTable.Length)
               {
                  int i=index*4;
                  byte C=this.m_lookupTable[i];
                  byte M=this.m_lookupTable[i+1];
                  byte Y=this.m_lookupTable[i+2];
                  byte K=this.m_lookupTable[i+3];
                  double c=C/255f;
                  double m=M/255f;
                  double y=Y/255f;
                  double k=K/255f;
                  color=new global::evmelix_symbol04.evmelix_symbol06(c, m, y, k);
               }
               // Gray entries are one byte each, so the index is used directly.
               if (this.m_baseDeviceColorSpace=="/DeviceGray" && index<this.m_lookupTable.Length)
               {
                  byte I=this.m_lookupTable[index];
                  double i=I/255f;
                  color=new global::evmelix_symbol06.evmelix_symbol011(i);
               }
            }
         }
         // Out-of-range indices, a missing or short table, and a base device space other than RGB,
         // CMYK or gray all end here as black RGB.
         if (color==null)
         {
            color=new global::evmelix_symbol071.ao(0, 0, 0);
         }
         return color;
      }
      #endregion PUBLIC METHODS

      private int m_sampleCount;
      private byte[] m_lookupTable;
      private string m_baseDeviceColorSpace;
   }
   #endregion INDEXED COLORSPACE
}
