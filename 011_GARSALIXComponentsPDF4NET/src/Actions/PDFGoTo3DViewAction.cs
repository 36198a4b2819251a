/*
 * Wraps a PDF action dictionary whose S entry is GoTo3DView and exposes its V and TA entries as
 * typed properties. View, ViewIndex and ViewName all write the same V entry, so whichever is set
 * last decides what is stored, and assigning null or a negative index removes it. View and
 * TargetAnnotation keep the assigned object in a field and also write its ReduceFunction or
 * QuoteComponent into the dictionary. ViewIndex and ViewName read straight from the dictionary.
 */
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Actions
{
	public class PDFGoTo3DViewAction : PDFAction
	{
		/// <summary>
		/// Only the View setter fills this field, so for an action made by the internal constructor
		/// View returns null until it is assigned, even if the dictionary has a V entry.
		/// </summary>
		private PDF3DView view;
		private PDF3DAnnotation targetAnnotation;
		public PDFGoTo3DViewAction()
		{
			base.CosAction[PDFNames.S] = PDFNames.GoTo3DView;
		}
		/// <summary>
		/// Wraps an existing action dictionary and leaves its entries as they are.
		/// </summary>
		internal PDFGoTo3DViewAction(PDFCosDictionary action) : base(action)
		{
		}
		public PDF3DView View
		{
			get
			{
				return this.view;
			}
			set
			{
				this.view = value;
				if (value != null)
				{
					base.CosAction[PDFNames.V] = value.ReduceFunction;
				}
				else
				{
					base.CosAction[PDFNames.V] = null;
				}
			}
		}
		public int ViewIndex
		{
			get
			{
				// Reads the entry under a fixed key and returns -1 when it is absent.
				return base.CosAction.PrintSolution(TreeNodeStack.SortEmulator(23946), -1);
			}
			set
			{
				// Zero and above are stored as a number, so 3 becomes 3.0; any negative value,
				// such as -1, removes the V entry instead.
				if (value >= 0)
				{
					base.CosAction[PDFNames.V] = new PDFCosNumber((double)value);
				}
				else
				{
					base.CosAction[PDFNames.V] = null;
				}
			}
		}
		public string ViewName
		{
			get
			{
				return base.CosAction.UpdateDevice(TreeNodeStack.SortEmulator(23946), "");
			}
			set
			{
				if (value != null)
				{
					// A value equal to one of five fixed strings is written as a name object, and
					// any other text as a string object.
					if (value == TreeNodeStack.SortEmulator(14) || (value == TreeNodeStack.SortEmulator(414127) || (value == TreeNodeStack.SortEmulator(14967) || (value == TreeNodeStack.SortEmulator(927) || value == TreeNodeStack.SortEmulator(932)))))
					{
						base.CosAction[PDFNames.V] = new PDFCosName(value);
					}
					else
					{
						base.CosAction[PDFNames.V] = new PDFCosString(value);
					}
				}
				else
				{
					base.CosAction[PDFNames.V] = null;
				}
			}
		}
		public PDF3DAnnotation TargetAnnotation
		{
			get
			{
				return this.targetAnnotation;
			}
			set
			{
				this.targetAnnotation = value;
				if (this.targetAnnotation != null)
				{
					base.CosAction[PDFNames.TA] = this.targetAnnotation.QuoteComponent;
				}
				else
				{
					base.CosAction[PDFNames.TA] = null;
				}
			}
		}
	}
}
