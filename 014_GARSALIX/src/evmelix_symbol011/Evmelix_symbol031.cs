using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace evmelix_symbol011
{   
   ///<remarks>CIE L*a*b* colour space</remarks>
   internal class evmelix_symbol031: global::evmelix_symbol081.evmelix_symbol011
   {
      #region CTOR

      /// <summary>
      /// Passes a null operand, so every parameter takes the default set at the end of the main
      /// constructor.
      /// </summary>
      public evmelix_symbol031(string type): this(type, null)
      {
      }
      public evmelix_symbol031(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject): base(type, colorSpaceObject)
      {
         // A missing or non-array operand leaves the defaults in place.
         ah colorParams=colorSpaceObject as ah;

         // The conversion always produces an RGB colour, so the space reports /DeviceRGB as its
         // device space.
         this.m_deviceColorSpace="/DeviceRGB";

         // The parameters come from the second element of the operand array. That element is
         // either a dictionary or a stream whose dictionary is used, and an array of one element
         // keeps all defaults.
         if (colorParams!=null && colorParams.Length>1)
         {
            global::evmelix_symbol05.aj dictionary=colorParams[1] as global::evmelix_symbol05.aj;
            if (dictionary==null)
            {
               global::evmelix_symbol02.ai csstr=colorParams[1] as global::evmelix_symbol02.ai;
               if (csstr!=null)
               {
                  dictionary=csstr.Dictionary;
               }
            }

            if (dictionary!=null)
            {
               // Each entry is taken only when it is an array, converted to doubles; a missing or
               // differently typed entry leaves the field null for the defaults below.
               ah whitePoint=dictionary["/WhitePoint"] as ah;
               if (whitePoint!=null)
               {
                  this.m_whitePoint=whitePoint.evmelix_symbol06();
               }

               ah blackPoint=dictionary["/BlackPoint"] as ah;
               if (blackPoint!=null)
               {
                  this.m_blackPoint=blackPoint.evmelix_symbol06();
               }

               ah rangePoint=dictionary["/Range"] as ah;
               if (rangePoint!=null)
               {
                  this.m_rangePoint=rangePoint.evmelix_symbol06();
               }
            }
         }

         if (this.m_whitePoint==null)
         {
            this.m_whitePoint=new double[3] {0.9505f, 1.0000, 1.0890f};
         }

         if (this.m_blackPoint==null)
         {
            this.m_blackPoint=new double[3] {0, 0, 0};
         }

         if (this.m_rangePoint==null)
         {
            // The order is a* minimum, a* maximum, b* minimum, b* maximum, matching the indices
            // the conversion clamps against; L* has no range here.
            this.m_rangePoint=new double[4] {-100, 100, -100, 100};
         }
      }

      #endregion CTOR

      #region PUBLIC

      public double[] Range
      {
         get
         {
            return this.m_rangePoint;
         }
      }

      public override string DeviceColorSpace
      {
         get
         {
            return this.m_deviceColorSpace;
         }
      }

      /// <summary>
      /// Expects exactly three components (L*, a*, b*), and a null array or any other length
      /// returns black. Clamped a* and b* values are written back into the caller's array.
      /// </summary>
      public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] components)
      {
         global::evmelix_symbol05.evmelix_symbol081 res=new global::evmelix_symbol071.ao(0, 0, 0);
         if (components!=null && components.Length==3)
         {
            if (components[1]<m_rangePoint[0])
            {
               components[1]=m_rangePoint[0];
            }
            if (components[1]>m_rangePoint[1])
            {
               components[1]=m_rangePoint[1];
            }

            if (components[2]<m_rangePoint[2])
            {
               components[2]=m_rangePoint[2];
            }
            if (components[2]>m_rangePoint[3])
            {
               components[2]=m_rangePoint[3];
            }

            // The inverse of the L*a*b* curve is piecewise: values above t = 6/29 are cubed, and
            // values at or below it use the linear segment (v - 16/116) * 3t².
            double t=6d/29d;
            // Worked example: L* = 50 and a* = b* = 0 give y = x = z = 66/116 ≈ 0.569, which cubes
            // to ≈ 0.184. With the default white point that yields X ≈ 0.175, Y ≈ 0.184 and Z ≈
            // 0.201, which end as roughly 0.466 in each RGB channel.
            double y=(components[0]+16)/116.0;
            double x=y+components[1]/500.0;
            double z=y-components[2]/200.0;

            double X=(x>t)?this.m_whitePoint[0]*(x*x*x):(x-16d/116d)*3*(t*t)*this.m_whitePoint[0];
            // Each of X, Y and Z is held between 0 and the matching white-point value, so an
            // out-of-range input cannot exceed the white point.
            if (X<0)
            {
               X=0;
            }
            else
            if (X>m_whitePoint[0])
            {
               X=m_whitePoint[0];
            }

            double Y=(y>t)?this.m_whitePoint[1]*(y*y*y):(y-16d/116d)*3*(t*t)*this.m_whitePoint[1];
            // An L* of exactly 100 pins Y to the white point's Y.
            if (y==1)
            {
               Y=this.m_whitePoint[1];
            }
            if (Y<0)
            {
               Y=0;
            }
            else
            if (Y>m_whitePoint[1])
            {
               Y=m_whitePoint[1];
            }

            double Z=(z>t)?this.m_whitePoint[2]*(z*z*z):(z-16d/116d)*3*(t*t)*this.m_whitePoint[2];
            if (Z<0)
            {
               Z=0;
            }
            else
            if (Z>m_whitePoint[2])
            {
               Z=m_whitePoint[2];
            }

            // A fixed XYZ-to-linear-RGB matrix; the results can fall below 0 or above 1 for
            // colours outside the RGB gamut.
            double[] rgb=new double[3];
            rgb[0]=X*3.240479-Y*1.537150-Z*0.498535;
            rgb[1]=-X*0.969256+Y*1.875992+Z*0.041556;
            rgb[2]=X*0.055648-Y*0.204043+Z*1.057311;
            for (int i=0; i<3; i++)
            {
               // The sRGB transfer curve uses a linear 12.92 factor at or below 0.0031308 and the
               // 1/2.4 power above it. Negative values stay negative here, and the next line
               // clamps them to 0.
               rgb[i]=(rgb[i]<=0.0031308)?12.92*rgb[i]:1.055*Math.Pow(rgb[i], 1/2.4)-0.055;
               rgb[i]=(rgb[i]>1)?1:((rgb[i]<0)?0:rgb[i]);
            }
            res=new global::evmelix_symbol071.ao((float)rgb[0], (float)rgb[1], (float)rgb[2]);
         }
         return res;
      }

      #endregion PUBLIC

      /// <summary>
      /// White point, black point and range are each non-null after construction, either read from
      /// the dictionary or set to defaults.
      /// </summary>
      private double[] m_whitePoint;
      private double[] m_blackPoint;
      private double[] m_rangePoint;
      private string m_deviceColorSpace;
   }
}
