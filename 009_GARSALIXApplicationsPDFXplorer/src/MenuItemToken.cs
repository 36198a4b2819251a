/*
 * A ConditionFactory operator holding one ActivitySettings operand. FreeWindow writes the
 * operand's CheckOutline through ClientInvoker.ShowBuilder, then a space byte, then the base
 * output. When no operand is set, it writes nothing at all.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class MenuItemToken : ConditionFactory
	{
		private ActivitySettings currentUrl;

		public MenuItemToken() : base(PDFContentStreamOperatorType.nextValues)
		{

		}

		public MenuItemToken(ActivitySettings nextValues)
			: base(PDFContentStreamOperatorType.keywordsToken)
		{
			currentUrl = nextValues;
		}


		public ActivitySettings PublishTemplate
		{
			get
			{
				return currentUrl;
			}
			set
			{
				// The setter rejects null, although the parameterless constructor leaves the field
				// null until a value is assigned.
				if (value == null)
				{
					throw new ArgumentNullException("QUEUE");
				}

				currentUrl = value;
			}
		}

		internal override void FreeWindow(Stream nextValues)
		{
			if (currentUrl != null)
			{
				ClientInvoker.ShowBuilder(nextValues, currentUrl.CheckOutline);
				nextValues.WriteByte(32);
				base.FreeWindow(nextValues);
			}
		}
	}
}
