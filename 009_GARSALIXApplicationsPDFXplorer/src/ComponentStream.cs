namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	public class ComponentStream
	{

		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal ComponentStream()
		{
		}

		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Builds the manager on first use only. This is not locked, so two threads may
				// each create one, but both give the same lookups.
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new(TextFileSerializer.ShowBuilder(586224), typeof(ComponentStream).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// Null means lookups use the current thread's CurrentUICulture.
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap GARSALIX_Applications_PDFXplorer_64
		{
			get
			{
				// The returned object is cast directly, so a resource of a different type throws
				// InvalidCastException.
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(586311), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		///   Looks up a localized resource of type DevExpress.Utils.Svg.SvgImage.
		/// </summary>
		public static DevExpress.Utils.Svg.SvgImage GARSALIX_Applications_PDFXplorer_SVG
		{
			get
			{
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(586372), resourceCulture);
				return ((DevExpress.Utils.Svg.SvgImage)(obj));
			}
		}

		/// <summary>
		///   Looks up a localized resource of type DevExpress.Utils.Svg.SvgImage.
		/// </summary>
		public static DevExpress.Utils.Svg.SvgImage GARSALIX_Applications_PDFXplorer_SVG_2
		{
			get
			{
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(586435), resourceCulture);
				return ((DevExpress.Utils.Svg.SvgImage)(obj));
			}
		}

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		public static System.Drawing.Bitmap GARSALIX_Applications_PDFXplorer_SVG_2_128
		{
			get
			{
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(586502), resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
		///   Looks up a localized resource of type DevExpress.Utils.Svg.SvgImage.
		/// </summary>
		public static DevExpress.Utils.Svg.SvgImage Open
		{
			get
			{
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(582238), resourceCulture);
				return ((DevExpress.Utils.Svg.SvgImage)(obj));
			}
		}

		/// <summary>
		///   Looks up a localized string similar to b.
		/// </summary>
		public static string operator_b
		{
			get
			{
				// The string properties below return null when no resource with that key exists.
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586577), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to B.
		/// </summary>
		public static string operator_BCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586598), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to B*.
		/// </summary>
		public static string operator_BCapStar
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586625), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to BDC.
		/// </summary>
		public static string operator_BDC
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586660), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to BI.
		/// </summary>
		public static string operator_BI
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586685), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to BMC.
		/// </summary>
		public static string operator_BMC
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586708), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to b*.
		/// </summary>
		public static string operator_bStar
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586733), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to BT.
		/// </summary>
		public static string operator_BT
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586762), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to BX.
		/// </summary>
		public static string operator_BX
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586785), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to c.
		/// </summary>
		public static string operator_c
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586808), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to cm.
		/// </summary>
		public static string operator_cm
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586829), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to cs.
		/// </summary>
		public static string operator_cs
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586852), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to CS.
		/// </summary>
		public static string operator_CSCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586875), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to d.
		/// </summary>
		public static string operator_d
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586904), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to d0.
		/// </summary>
		public static string operator_d0
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586925), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to d1.
		/// </summary>
		public static string operator_d1
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586948), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Do.
		/// </summary>
		public static string operator_Do
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586971), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to &quot;.
		/// </summary>
		public static string operator_DoubleQuote
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(586994), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to DP.
		/// </summary>
		public static string operator_DP
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587035), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to EI.
		/// </summary>
		public static string operator_EI
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587058), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to EMC.
		/// </summary>
		public static string operator_EMC
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587081), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to ET.
		/// </summary>
		public static string operator_ET
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587106), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to EX.
		/// </summary>
		public static string operator_EX
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587129), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to f.
		/// </summary>
		public static string operator_f
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587152), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to F.
		/// </summary>
		public static string operator_FCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587173), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to f*.
		/// </summary>
		public static string operator_fStar
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587200), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to g.
		/// </summary>
		public static string operator_g
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587229), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to G.
		/// </summary>
		public static string operator_GCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587250), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to gs.
		/// </summary>
		public static string operator_gs
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587277), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to h.
		/// </summary>
		public static string operator_h
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587300), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to i.
		/// </summary>
		public static string operator_i
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587321), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to ID.
		/// </summary>
		public static string operator_ID
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587342), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to j.
		/// </summary>
		public static string operator_j
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587365), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to J.
		/// </summary>
		public static string operator_JCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587386), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to k.
		/// </summary>
		public static string operator_k
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587413), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to K.
		/// </summary>
		public static string operator_KCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587434), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to l.
		/// </summary>
		public static string operator_l
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587461), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to m.
		/// </summary>
		public static string operator_m
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587482), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to M.
		/// </summary>
		public static string operator_MCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587503), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to MP.
		/// </summary>
		public static string operator_MP
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587530), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to n.
		/// </summary>
		public static string operator_n
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587553), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to q.
		/// </summary>
		public static string operator_q
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587574), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Q.
		/// </summary>
		public static string operator_QCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587595), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to &apos;.
		/// </summary>
		public static string operator_Quote
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587622), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to re.
		/// </summary>
		public static string operator_re
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587651), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to rg.
		/// </summary>
		public static string operator_rg
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587674), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to RG.
		/// </summary>
		public static string operator_RGCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587697), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to ri.
		/// </summary>
		public static string operator_ri
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587726), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to s.
		/// </summary>
		public static string operator_s
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587749), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to sc.
		/// </summary>
		public static string operator_sc
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587770), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to S.
		/// </summary>
		public static string operator_SCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587793), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to SC.
		/// </summary>
		public static string operator_SCCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587820), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to scn.
		/// </summary>
		public static string operator_scn
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587849), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to SCN.
		/// </summary>
		public static string operator_SCNCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587874), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to sh.
		/// </summary>
		public static string operator_sh
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587905), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tc.
		/// </summary>
		public static string operator_Tc
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587928), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Td.
		/// </summary>
		public static string operator_Td
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587951), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to TD.
		/// </summary>
		public static string operator_TDCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(587974), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tf.
		/// </summary>
		public static string operator_Tf
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588003), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tj.
		/// </summary>
		public static string operator_Tj
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588026), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to TJ.
		/// </summary>
		public static string operator_TJCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588049), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to TL.
		/// </summary>
		public static string operator_TL
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588078), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tm.
		/// </summary>
		public static string operator_Tm
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588101), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tr.
		/// </summary>
		public static string operator_Tr
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588124), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Ts.
		/// </summary>
		public static string operator_Ts
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588147), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to T*.
		/// </summary>
		public static string operator_TStar
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588170), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tw.
		/// </summary>
		public static string operator_Tw
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588199), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to Tz.
		/// </summary>
		public static string operator_Tz
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588222), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to v.
		/// </summary>
		public static string operator_v
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588245), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to w.
		/// </summary>
		public static string operator_w
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588266), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to W.
		/// </summary>
		public static string operator_WCap
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588287), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to W*.
		/// </summary>
		public static string operator_WCapStar
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588314), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized string similar to y.
		/// </summary>
		public static string operator_y
		{
			get
			{
				return ResourceManager.GetString(TextFileSerializer.ShowBuilder(588349), resourceCulture);
			}
		}

		/// <summary>
		///   Looks up a localized resource of type DevExpress.Utils.Svg.SvgImage.
		/// </summary>
		public static DevExpress.Utils.Svg.SvgImage Save
		{
			get
			{
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(582262), resourceCulture);
				return ((DevExpress.Utils.Svg.SvgImage)(obj));
			}
		}

		/// <summary>
		///   Looks up a localized resource of type DevExpress.Utils.Svg.SvgImage.
		/// </summary>
		public static DevExpress.Utils.Svg.SvgImage SaveChangesToContentStream
		{
			get
			{
				object obj = ResourceManager.GetObject(TextFileSerializer.ShowBuilder(588370), resourceCulture);
				return ((DevExpress.Utils.Svg.SvgImage)(obj));
			}
		}
	}
}
