/*
 * Keeps a lazily built collection of child limits and lets them act for this object. Boolean
 * queries return true when any child does, and disposal disposes each child. Loading reads each
 * "Limit" element, creates a child from its "netType" or else "type" attribute, loads it and adds
 * it. Saving marks children from other assemblies with "netType" so that loading can find their
 * type again.
 */
using System;
using System.Globalization;
using System.Xml;
using pdfrender4net_symbol09;
using pdfrender4net_symbol00;

namespace pdfrender4net_symbol051
{
	[Serializable]
	abstract class pdfrender4net_symbol031 : i
	{
		/// <summary>
		/// Created on first access through pdfrender4net_symbol03; read it through that method, not
		/// directly.
		/// </summary>
		private pdfrender4net_symbol06 limits = null;

		protected pdfrender4net_symbol031() : 
				base()
		{
		}

		protected override void pdfrender4net_symbol00(bool disposing)
		{
			if (disposing)
			{
				foreach (i limit in this.pdfrender4net_symbol03())
				{
					limit.Dispose();
				}
			}
			base.pdfrender4net_symbol00(disposing);
		}

		public pdfrender4net_symbol06 pdfrender4net_symbol03()
		{
			if (this.limits == null)
			{
				this.limits = new pdfrender4net_symbol06(this.pdfrender4net_symbol041());
			}
			// Calls byf only when pdfrender4net_symbol041 is set, its pdfrender4net_symbol04 is
			// true and the collection's pdfrender4net_symbol00 is false; this check runs on every
			// access.
			if (this.pdfrender4net_symbol041() != null && this.pdfrender4net_symbol041().pdfrender4net_symbol04() && !this.limits.pdfrender4net_symbol00())
			{
				this.limits.byf();
			}
			return this.limits;
		}

		public override bool pdfrender4net_symbol02()
		{
			// Stops at the first child that returns true; with no children the result is false.
			foreach (i limit in this.pdfrender4net_symbol03())
			{
				if (limit.pdfrender4net_symbol02())
				{
					return true;
				}
			}
			return false;
		}

		public override bool pdfrender4net_symbol01()
		{
			foreach (i limit in this.pdfrender4net_symbol03())
			{
				if (limit.pdfrender4net_symbol01())
				{
					return true;
				}
			}
			return false;
		}

		public override bool pdfrender4net_symbol06()
		{
			foreach (i limit in this.pdfrender4net_symbol03())
			{
				if (limit.pdfrender4net_symbol06())
				{
					return true;
				}
			}
			return false;
		}

		public override bool pdfrender4net_symbol09(XmlNode node)
		{
			return this.pdfrender4net_symbol03(node, this.pdfrender4net_symbol04());
		}

		protected bool pdfrender4net_symbol03(XmlNode node, string name)
		{
			if (!this.bya(node, name))
			{
				return false;
			}
			foreach (XmlNode limitNode in node.SelectNodes("Limit"))
			{
				string typeName = null;
				i limit = null;
				// netType takes precedence over type when both are present.
				if (limitNode.Attributes["netType"] == null)
				{
					typeName = limitNode.Attributes["type"].Value;
				}
				else
				{
					typeName = limitNode.Attributes["netType"].Value;
				}
				limit = i.pdfrender4net_symbol041(typeName);
				if (limit != null)
				{
					limit.pdfrender4net_symbol041(this.pdfrender4net_symbol041());
				}
				// A failing Limit ends the load with false, but children added for earlier Limit
				// elements stay in the collection.
				if (limit == null || !limit.pdfrender4net_symbol09(limitNode))
				{
					return false;
				}
				this.pdfrender4net_symbol03().pdfrender4net_symbol01(limit);
			}
			return true;
		}

		public override XmlNode pdfrender4net_symbol001(XmlNode node)
		{
			return this.byk(node, this.pdfrender4net_symbol04());
		}

		protected XmlNode byk(XmlNode node, string name)
		{
			XmlNode xmlNode = this.pdfrender4net_symbol041(node, name);
			foreach (i limit in this.pdfrender4net_symbol03())
			{
				XmlNode limitNode = limit.pdfrender4net_symbol001(xmlNode);
				// Children from the same assembly as i get no netType, so loading reads their type
				// attribute instead.
				if (limit.GetType().Assembly.FullName != typeof(i).Assembly.FullName)
				{
					XmlAttribute xmlAttribute = node.OwnerDocument.CreateAttribute("netType");
					xmlAttribute.Value = string.Format(CultureInfo.InvariantCulture, "{0}, {1}", new object[]
					{
						limit.GetType().FullName,
						limit.GetType().Assembly.GetName().Name
					});
					limitNode.Attributes.Append(xmlAttribute);
				}
			}
			return xmlNode;
		}
	}
}
