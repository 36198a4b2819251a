/*
 * Holds a graphics state: stroke and fill colour spaces, components, colours and alphas, line
 * style, text parameters, transformation and pattern matrices, blend mode and transfer functions.
 * The default constructor sets the starting values. The copying constructor produces an
 * independent state, cloning matrices and arrays while sharing colour spaces, font data and
 * transfer-function objects. GdiPen builds a new Pen on every read, while GdiBrush caches one
 * SolidBrush and rebuilds it only after the FillColor or FillAlpha setters record a change.
 * Dispose releases the cached brush and the GDI, current, text and text-draw matrices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;

namespace evmelix_symbol081
{ 
   /// <summary>
   /// Each instance owns its cached brush and the four matrices that Dispose releases, so every
   /// state, including each copy, needs its own Dispose call.
   /// </summary>
   internal class evmelix_symbol071: IDisposable
   {
      /// <summary>
      /// The starting state is black in /DeviceGray for stroke and fill, both alphas 1, line width
      /// 1 with flat caps and miter joins, and no dash. It also sets identity matrices, /Normal
      /// blend and no pattern.
      /// </summary>
      internal evmelix_symbol071()
      {
         StrokeColorSpace=new global::evmelix_symbol011.evmelix_symbol081("/DeviceGray");
         StrokeColorComponents=new double[]{0.0};
         StrokeColor=new global::evmelix_symbol071.ao(0,0,0);
         FillColorSpace=new global::evmelix_symbol011.evmelix_symbol081("/DeviceGray");
         FillColorComponents=new double[]{0.0};
         FillColor=new global::evmelix_symbol071.ao(0,0,0);
         // The brush flags are raised so the first GdiBrush read builds a brush instead of
         // returning the still-null cache.
         m_fillChanged=true;
         StrokeAlpha=1.0;
         FillAlpha=1.0;
         m_fillAlphaChanged=true;
         LineWidth=1.0;
         LineCap=LineCap.Flat;
         LineJoin=LineJoin.Miter;
         DashOffset=0.0;
         DashPattern=null;
         GdiGraphicState=null;
         TextRenderingMode=evmelix_symbol091.evmelix_symbol061.Fill;
         FontData=null;
         FontSize=0;
         FontLabel="";
         TextScaling=100.0;
         // Each matrix is a separate instance because Matrix is mutable and Dispose disposes four
         // of them one by one.
         GdiMatrix=new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
         CurrentTransformationMatrix=new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
         TextMatrix=new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
         TextDrawMatrix=new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
         CharSpacing=0.0;
         WordSpacing=0.0;
         TextRise=0.0;
         TextLeading=0.0;
         BlendMode="/Normal";
         PatternName="";
         PatternMatrix=new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
         StrokeAdjustment=0;
         ScaleX=ScaleY=1.0;
         OpenXamlTags=0;
         m_TransferFunctions=new List<global::evmelix_symbol05.evmelix_symbol04>();
      }

      /// <summary>
      /// Builds a state that can be changed without affecting source. Matrices, component arrays,
      /// the dash pattern and colours are copied, while colour spaces, font data, strings and
      /// transfer-function objects are shared. OpenXamlTags is not carried over and starts at 0.
      /// </summary>
      internal evmelix_symbol071(evmelix_symbol071 source)
      {
         m_ignoreBlendModes=source.m_ignoreBlendModes;
         // Clone gives the copy its own matrices, so transforming or disposing them leaves the
         // source's matrices intact.
         GdiMatrix=source.GdiMatrix.Clone();
         CurrentTransformationMatrix=source.CurrentTransformationMatrix.Clone();

         StrokeColorComponents=new double[source.StrokeColorComponents.Length];
         Array.Copy(source.StrokeColorComponents, StrokeColorComponents, StrokeColorComponents.Length);
         // Colours are copied through their copy method. The fill copy passes through the
         // FillColor setter, which accepts it because this object's field is still null.
         StrokeColor=source.StrokeColor.evmelix_symbol02();
         FillColorComponents=new double[source.FillColorComponents.Length];
         Array.Copy(source.FillColorComponents, FillColorComponents, FillColorComponents.Length);
         FillColor=source.FillColor.evmelix_symbol02();
         // The cached brush is not copied, so the flag must be raised or GdiBrush would return
         // null for a state whose fill never changes.
         m_fillChanged=true;
         StrokeAlpha=source.StrokeAlpha;
         FillAlpha=source.FillAlpha;
         // FillAlpha's setter raises its flag only when the value differs from the field, which
         // starts at 0. A source alpha of 0 would therefore leave the flag clear, so it is raised
         // directly.
         m_fillAlphaChanged=true;

         MitterLimit=source.MitterLimit;
         LineWidth=source.LineWidth;
         LineCap=source.LineCap;
         LineJoin=source.LineJoin;
         DashOffset=source.DashOffset;
         // A null dash pattern stays null in the copy.
         if (source.DashPattern!=null)
         {
            DashPattern=new double[source.DashPattern.Length];
            Array.Copy(source.DashPattern, 0, DashPattern, 0, DashPattern.Length);
         }

         // Colour space objects are shared by reference, not copied.
         StrokeColorSpace=source.StrokeColorSpace;
         FillColorSpace=source.FillColorSpace;
//We don't need to modify GdiGraphicState because "it will be reset after a call to the Graphics.ResetClip() method." MSDN doc

         TextRenderingMode=source.TextRenderingMode;
         FontData=source.FontData;
         FontSize=source.FontSize;
         FontLabel=source.FontLabel;
         CharSpacing=source.CharSpacing;
         WordSpacing=source.WordSpacing;
         TextScaling=source.TextScaling;
         TextRise=source.TextRise;
         TextLeading=source.TextLeading;

         TextMatrix=source.TextMatrix.Clone();
         TextDrawMatrix=source.TextDrawMatrix.Clone();

         BlendMode=source.BlendMode;
         PatternName=source.PatternName;
         PatternMatrix=source.PatternMatrix.Clone();

         StrokeAdjustment=source.StrokeAdjustment;
         ScaleX=source.ScaleX;
         ScaleY=source.ScaleY;

         // A fresh list means that adding or removing functions on the copy leaves the source's
         // list alone, but the function objects in it are shared.
         m_TransferFunctions=new List<global::evmelix_symbol05.evmelix_symbol04>();
         for (int i=0; i<source.TransferFunctions.Count; i++)
         {
            m_TransferFunctions.Add(source.TransferFunctions[i]);
         }
      }

      internal bool IgnoreBlendModes
      {
         get
         {
            return m_ignoreBlendModes;
         }
         set
         {
            m_ignoreBlendModes=value;
         }
      }

      internal int OpenXamlTags
      {
        get
        {
          return m_openXamlTags;
        }
        set
        {
          m_openXamlTags=value;
        }
      }
      /// <summary>
      /// Returns the live list, so changes to it alter what dcb applies.
      /// </summary>
      internal List<global::evmelix_symbol05.evmelix_symbol04> TransferFunctions
      {
        get
        {
          return m_TransferFunctions;
        }
      }
      /// <summary>
      /// Added to LineWidth when GdiPen sets the pen width.
      /// </summary>
      internal double StrokeAdjustment
      {
         get
         {
            return m_StrokeAdjustment;
         }
         set
         {
            m_StrokeAdjustment=value;
         }
      }
      internal double ScaleX
      {
         get
         {
            return m_scaleX;
         }
         set
         {
            m_scaleX=value;
         }
      }
      internal double ScaleY
      {
         get
         {
            return m_scaleY;
         }
         set
         {
            m_scaleY=value;
         }
      }
      internal GraphicsState GdiGraphicState
      {
         get
         {
            return m_GdiGraphicState;
         }
         set
         {
            m_GdiGraphicState=value;
         }
      }
      internal Matrix GdiMatrix
      {
         get
         {
            return m_GdiMatrix;
         }
         set
         {
            m_GdiMatrix=value;
         }
      }
      internal Matrix CurrentTransformationMatrix
      {
         get
         {
            return m_CurrentTransformationMatrix;
         }
         set
         {
            m_CurrentTransformationMatrix=value;
         }
      }
      internal evmelix_symbol011 StrokeColorSpace
      {
         get
         {
            return m_StrokeColorSpace;
         }
         set
         {
            m_StrokeColorSpace=value;
         }
      }
      internal evmelix_symbol011 FillColorSpace
      {
         get
         {
            return m_FillColorSpace;
         }
         set
         {
            m_FillColorSpace=value;
         }
      }
      internal double[] StrokeColorComponents
      {
         get
         {
            return m_StrokeColorComponents;
         }
         set
         {
            m_StrokeColorComponents=value;
         }
      }
      internal global::evmelix_symbol05.evmelix_symbol081 StrokeColor
      {
         get
         {
            return m_StrokeColor;
         }
         set
         {
            m_StrokeColor=value;
         }
      }
      internal double[] FillColorComponents
      {
         get
         {
            return m_FillColorComponents;
         }
         set
         {
            m_FillColorComponents=value;
         }
      }
      internal global::evmelix_symbol05.evmelix_symbol081 FillColor
      {
         get
         {
            return m_FillColor;
         }
         set
         {
            // A null value is ignored. A value that Equals the current colour keeps the old object
            // without raising the flag, so the cached brush is reused.
            if (m_FillColor!=null)
            {
               if (value!=null && !m_FillColor.Equals(value))
               {
                  m_FillColor=value;
                  m_fillChanged=true;
               }
            }
            else
            if (value!=null)
            {
               m_FillColor=value;
               m_fillChanged=true;
            }
         }
      }
      internal double StrokeAlpha
      {
         get
         {
            return m_StrokeAlpha;
         }
         set
         {
            m_StrokeAlpha=value;
         }
      }
      internal double FillAlpha
      {
         get
         {
            return m_FillAlpha;
         }
         set
         {
            // Only a different value raises the flag, so setting the same alpha again does not
            // rebuild the brush.
            if (m_FillAlpha!=value)
            {
               m_FillAlpha=value;
               m_fillAlphaChanged=true;
            }
         }
      }
      internal double MitterLimit
      {
         get
         {
            return m_MitterLimit;
         }
         set
         {
            m_MitterLimit=value;
         }
      }
      internal double LineWidth
      {
         get
         {
            return m_LineWidth;
         }
         set
         {
            m_LineWidth=value;
         }
      }
      internal LineCap LineCap
      {
         get
         {
            return m_LineCap;
         }
         set
         {
            m_LineCap=value;
         }
      }
      internal LineJoin LineJoin
      {
         get
         {
            return m_LineJoin;
         }
         set
         {
            m_LineJoin=value;
         }
      }
      internal double[] DashPattern
      {
         get
         {
            return m_DashPattern;
         }
         set
         {
            m_DashPattern=value;
         }
      }
      internal double DashOffset
      {
         get
         {
            return m_DashOffset;
         }
         set
         {
            m_DashOffset=value;
         }
      }
      internal evmelix_symbol091.evmelix_symbol061 TextRenderingMode
      {
         get
         {
            return m_TextRenderingMode;
         }
         set
         {
            m_TextRenderingMode=value;
         }
      }
      internal double CharSpacing
      {
         get
         {
            return m_CharSpacing;
         }
         set
         {
            m_CharSpacing=value;
         }
      }
      internal double WordSpacing
      {
         get
         {
            return m_WordSpacing;
         }
         set
         {
            m_WordSpacing=value;
         }
      }
      internal double TextRise
      {
         get
         {
            return m_TextRise;
         }
         set
         {
            m_TextRise=value;
         }
      }
      internal double TextLeading
      {
         get
         {
            return m_TextLeading;
         }
         set
         {
            m_TextLeading=value;
         }
      }
      internal global::evmelix_symbol021.evmelix_symbol05 FontData
      {
         get
         {
            return m_FontData;
         }
         set
         {
            m_FontData=value;
         }
      }
      internal double FontSize
      {
         get
         {
            return m_FontSize;
         }
         set
         {
            m_FontSize=value;
         }
      }
      internal string FontLabel
      {
         get
         {
            return m_FontLabel;
         }
         set
         {
            m_FontLabel=value;
         }
      }
      internal double TextScaling
      {
         get
         {
            return m_TextScaling;
         }
         set
         {
            m_TextScaling=value;
         }
      }
      internal Matrix TextDrawMatrix
      {
         get
         {
            return m_TextDrawMatrix;
         }
         set
         {
            m_TextDrawMatrix=value;
         }
      }
      internal Matrix TextMatrix
      {
         get
         {
            return m_TextMatrix;
         }
         set
         {
            m_TextMatrix=value;
         }
      }
      internal string BlendMode
      {
         get
         {
            return m_BlendMode;
         }
         set
         {
            m_BlendMode=value;
         }
      }
      internal string PatternName
      {
         get
         {
            return m_PatternName;
         }
         set
         {
            m_PatternName=value;
         }
      }
      internal Matrix PatternMatrix
      {
         get
         {
            return m_PatternMatrix;
         }
         set
         {
            m_PatternMatrix=value;
         }
      }

      /// <summary>
      /// Builds a new Pen on every read and keeps no reference to it, so disposing the pen is left
      /// to the caller.
      /// </summary>
      internal Pen GdiPen
      {
         get
         {
            double strokeAlpha=m_StrokeAlpha;
            // Under /Multiply, unless blend modes are ignored, the colour is built with alpha 0.
            if (!m_ignoreBlendModes)
            {
               if (this.m_BlendMode=="/Multiply")
               {
                  strokeAlpha=0;
               }
            }
            Color c=m_StrokeColor.evmelix_symbol01(strokeAlpha);
            // Pen width is LineWidth plus StrokeAdjustment; for example, 1 + 0.5 gives 1.5.
            Pen p=new Pen(c, (float)(m_LineWidth+m_StrokeAdjustment));
			p.LineJoin = m_LineJoin;
			p.StartCap = m_LineCap;
			p.EndCap = m_LineCap;
			p.MiterLimit = 1f;

            if (m_DashPattern!=null && m_DashPattern.Length>0)
            {
               // GDI+ measures dash offset and lengths in pen widths, so each value is divided by
               // the width, and a width of 2 turns an offset of 3 into 1.5. A zero or negative
               // offset leaves the pen's offset unchanged.
               if (m_DashOffset>0)
               {
                  p.DashOffset= (float)m_DashOffset/p.Width;
               }

               // For example, width 2 and pattern [6, 3] give [3, 1.5]; negative entries are made
               // positive.
               float[] d=new float[m_DashPattern.Length];
               for (int i=0; i<m_DashPattern.Length; i++)
               {
                  // A zero-length entry becomes one pen width.
                  if (m_DashPattern[i]==0)
                  {
                     d[i]=1;
                  }
                  else
                  {
                     d[i]=(float)Math.Abs(m_DashPattern[i]/p.Width);
                     // When the width is more than 100 times the scaled length, the length is
                     // multiplied by 100. For example, width 20 and entry 2 give 0.1, and 20 / 0.1
                     // = 200 > 100, so the entry becomes 10.
                     if (p.Width/d[i]>100)
                     {
                        d[i]=d[i]*100;
                     }
                  }
               }
               p.DashPattern=d;
            }
                        
            return p;
         }
      }

      /// <summary>
      /// Returns the cached SolidBrush, which this object owns and disposes when it is rebuilt and
      /// in Dispose. A brush obtained earlier must not be used after a later read rebuilds it.
      /// </summary>
      internal Brush GdiBrush
      {
         get
         {
            // When a pattern name is set, no solid brush is built and null is returned.
            if (m_PatternName=="")
            {
               // Only the FillColor and FillAlpha flags trigger a rebuild; changing BlendMode or
               // IgnoreBlendModes alone keeps the existing brush.
               if (m_fillChanged || m_fillAlphaChanged )
               {
                 if (m_GdiBrush!=null)
                 {
                    m_GdiBrush.Dispose();
                 }

                 double fillAlpha=m_FillAlpha;
                 if (!m_ignoreBlendModes)
                 {
                     if (this.m_BlendMode=="/Multiply")
                     {
                        fillAlpha=0;
                     }
                 }
                 Color c=m_FillColor.evmelix_symbol01(fillAlpha);
                 m_GdiBrush=new SolidBrush(c);
                 m_fillChanged=false;
                 m_fillAlphaChanged=false;
               }

               return m_GdiBrush;
            }
            return null;
         }
      }

      /// <summary>
      /// Runs each component through the transfer functions and returns a new array. With no
      /// functions it returns the same array instance it was given.
      /// </summary>
      internal double[] dcb(double[] components)
      {
         double[] res=null;
         if (this.m_TransferFunctions.Count>0)
         {
            res=new double[components.Length];
            for (int i=0; i<components.Length; i++)
            {
               double[] comp=new double[1];
               comp[0]=components[i];
               // When there are as many functions as components, each component uses its own
               // function; otherwise every component uses the first. Three components with three
               // functions pair index by index, while three components with one or two functions
               // all use function 0.
               int ti=(components.Length==m_TransferFunctions.Count)?i:0;
               comp=m_TransferFunctions[ti].evmelix_symbol00(comp);
               res[i]=comp[0];
            }
         }
         else
         {
            res=components;
         }
         return res;
      }

      #region IDisposable Members
      /// <summary>
      /// Releases the cached brush and the current, GDI, text and text-draw matrices, after which
      /// those matrices can no longer be used.
      /// </summary>
      public void Dispose()
      {
         if (m_GdiBrush!=null)
         {
            m_GdiBrush.Dispose();
         }
         m_CurrentTransformationMatrix.Dispose();
         m_GdiMatrix.Dispose();
         m_TextDrawMatrix.Dispose();
         m_TextMatrix.Dispose();
      }
      #endregion IDisposable Members

      #region FIELDS
      /// <summary>
      /// When true, /Multiply no longer zeroes the alpha of pens and brushes.
      /// </summary>
      private bool m_ignoreBlendModes;

      private int m_openXamlTags;

      private List<global::evmelix_symbol05.evmelix_symbol04> m_TransferFunctions;
      private double m_StrokeAdjustment;
      private double m_scaleX;
      private double m_scaleY;

      private GraphicsState m_GdiGraphicState;
      private Matrix m_GdiMatrix;
      private Matrix m_CurrentTransformationMatrix;

      private evmelix_symbol011 m_StrokeColorSpace;
      private evmelix_symbol011 m_FillColorSpace;

      private double[] m_StrokeColorComponents;
      private global::evmelix_symbol05.evmelix_symbol081 m_StrokeColor;
      private double[] m_FillColorComponents;
      private global::evmelix_symbol05.evmelix_symbol081 m_FillColor;

      private double m_StrokeAlpha;
      private double m_FillAlpha;
      /// <summary>
      /// Dirty flags for the cached brush; GdiBrush clears both after building a new one.
      /// </summary>
      private bool m_fillChanged=true;
      private bool m_fillAlphaChanged=true;


      private double m_MitterLimit;
      private double m_LineWidth=1;
      private LineCap m_LineCap;
      private LineJoin m_LineJoin;
      private double m_DashOffset=0;
      private double[] m_DashPattern=null;

      private evmelix_symbol091.evmelix_symbol061 m_TextRenderingMode;
      private double m_CharSpacing;
      private double m_WordSpacing;
      private double m_TextRise;
      private double m_TextLeading;

      private global::evmelix_symbol021.evmelix_symbol05 m_FontData=null;
      private double m_FontSize=0;
      private string m_FontLabel="";
      private double m_TextScaling=100;
      private Matrix m_TextDrawMatrix;
      private Matrix m_TextMatrix;

      private string m_BlendMode="/Normal";
      private string m_PatternName="";
      private Matrix m_PatternMatrix;
      /// <summary>
      /// Cached fill brush, built lazily by GdiBrush.
      /// </summary>
      private Brush m_GdiBrush=null;
      #endregion FIELDS
   }
}
