/*
 * Pairs a palette index with the indexed colour space that owns the palette. To render, it hands
 * the index to that space, which returns the colour from its lookup table, and that colour builds
 * the GDI+ Color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace evmelix_symbol08
{
   internal class evmelix_symbol04: global::evmelix_symbol05.evmelix_symbol081
   {
      #region CTOR
      public evmelix_symbol04(evmelix_symbol091.evmelix_symbol041 ics)
      {
         this.m_ics=ics;
      }
      /// <summary>
      /// Stores the index directly, without the range check that the ColorIndex setter performs.
      /// </summary>
      public evmelix_symbol04(int colorIndex, evmelix_symbol091.evmelix_symbol041 ics): this(ics)
      {
         this.m_colorIndex=colorIndex;
      }
      #endregion CTOR

      #region PUBLIC PROPERTIES
      /// <summary>
      /// Valid values run from 0 to SampleCount inclusive; for example, a space with SampleCount
      /// 255 accepts 0 through 255 and rejects 256 or -1.
      /// </summary>
      public int ColorIndex
      {
         get
         {
            return m_colorIndex;
         }
         set
         {
            // The check tests the new value, so an out-of-range value is rejected before it
            // is stored.
            if (value<0 || value>m_ics.SampleCount)
            {
               throw new  ArgumentOutOfRangeException("ColorIndex", value, "ColorIndex cannot be less than zero or greater than the number of samples in the base colorspace.");
            }
            this.m_colorIndex=value;
         }
      }
      #endregion PUBLIC PROPERTIES

      #region OVERRIDES
      public override  string ToString()
      {
         return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######}", this.m_colorIndex);
      }

      public override  Color evmelix_symbol01(double alpha)
      {
         // The index travels as the single component, and an index the space cannot resolve comes
         // back as black.
         double[] components=new double[1];
         components[0]=m_colorIndex;
         global::evmelix_symbol05.evmelix_symbol081 color=this.m_ics.evmelix_symbol02(components);
         return color.evmelix_symbol01(alpha);
      }

      internal override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02()
      {
         // The copy shares the same colour space object. Its index is set through ColorIndex, so
         // the range check runs and throws if the stored index lies outside 0..SampleCount.
         evmelix_symbol04 res=new evmelix_symbol04(this.m_ics);
         res.ColorIndex=this.m_colorIndex;
         return res;
      }
     #endregion OVERRIDES

      private evmelix_symbol091.evmelix_symbol041 m_ics;
      private int m_colorIndex;
   }
}
