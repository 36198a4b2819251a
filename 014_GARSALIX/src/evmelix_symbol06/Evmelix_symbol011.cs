/*
 * Represents a gray colour by a single level, expected between 0 and 1, and renders it as a GDI+
 * Color with that level in red, green and blue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace evmelix_symbol06
{
   ///<remarks>See PDF reference 1.7 Chapter 4.5.1 Device GRAY Colour Space</remarks>
   internal class evmelix_symbol011: global::evmelix_symbol05.evmelix_symbol081
   {
      #region CTOR
      public evmelix_symbol011(): this(0)
      {
      }
      public evmelix_symbol011(double g)
      {
         this.m_g=g;
      }
      #endregion CTOR

      #region PUBLIC_PROPERTIES

      public double G
      {
         get
         {
            return m_g;
         }
         set
         {
            m_g=value;
         }
      }

      #endregion PUBLIC_PROPERTIES

      #region OVERRIDES
      public override string ToString()
      {
         // Prints the level with up to six decimals in invariant culture, so 0.5 prints as 0.5 in
         // every locale.
         return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######}", this.m_g);
      }

      public override Color evmelix_symbol01(double alpha)
      {
         // Each channel is 255 × level, rounded with Math.Round's to-even rule, so 0.5 gives 127.5
         // and then 128. A level or alpha outside 0..1 yields a value outside 0..255, which
         // Color.FromArgb rejects with an ArgumentException.
         int r=(int)Math.Round(255*this.m_g);
         int g=(int)Math.Round(255*this.m_g);
         int b=(int)Math.Round(255*this.m_g);
         int a=(int)Math.Round(255*alpha);
         return Color.FromArgb(a,r,g,b);
      }

      internal override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02()
      {
         // Returns a new instance with the same level.
         return (new evmelix_symbol011(this.m_g));
      }
     #endregion OVERRIDES

      private double m_g;
   }
}
