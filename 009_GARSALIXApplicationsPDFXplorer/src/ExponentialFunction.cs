/*
 * Evaluates an exponential interpolation function kept in a VectorDictionary. BuildFile clamps the
 * input to the domain in ListActivity and raises it to the exponent in DisableVector. It then
 * blends each output between the ResolveControl and AddPage arrays and clamps each result to its
 * pair in AttachView. The two arrays are stored as AspectFactory entries and read back through
 * CloseCondition. ToggleAssistant derives the output count that sizes every array BuildFile
 * creates.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ExponentialFunction : VectorDictionary
	{
		internal ExponentialFunction(PdfDictionary wrapperSet ):base(wrapperSet){}

		public ExponentialFunction()
		{
			// Each public constructor writes the function-type number into the dictionary.
			IncreaseXmlFile[AspectSettings.dataMap] = new PdfNumber(FileStream.AllocateMenu(15232));
		}

		/// <summary>
		/// Chains to the default constructor first and then overwrites the type entry again at the
		/// end. The other properties get fixed defaults: a domain array, a range filled by
		/// GenerateLine, an exponent, and a zeroed ResolveControl.
		/// </summary>
		internal ExponentialFunction(bool wrapperSet):this()
		{
			double[] colorInitialized = new double[FileStream.ProcessOutline(15240)];
			colorInitialized[FileStream.ProcessOutline(15244)]=FileStream.AllocateMenu(15248);
			ListActivity = colorInitialized;

			double[] rootName = new double[FileStream.ProcessOutline(15256)];
			FileStream.GenerateLine(rootName,15260);
			AttachView = rootName;

			DisableVector = FileStream.AllocateMenu(15325);
			ResolveControl = new double[FileStream.ProcessOutline(15333)];
			IncreaseXmlFile[AspectSettings.dataMap] = new PdfNumber(FileStream.AllocateMenu(15337));
		}

		/// <summary>
		/// Stores the start values, the end values and the exponent. It leaves the domain and range
		/// entries untouched.
		/// </summary>
		public ExponentialFunction(double[] wrapperSet, double[] colorInitialized, int childCaption)
		{
			ResolveControl = wrapperSet;
			AddPage = colorInitialized;
			DisableVector = childCaption;
			IncreaseXmlFile[AspectSettings.dataMap] = new PdfNumber(FileStream.AllocateMenu(15345));
		}

		/// <summary>
		/// Start values, used where the powered input is zero. The getter returns null when the
		/// entry is missing or is not an AspectFactory, and setting null clears the entry.
		/// </summary>
		public double[] ResolveControl
		{
			get
			{
				double[]rootName = null;
				AspectFactory arrayCollection = IncreaseXmlFile[AspectSettings.syncObjectAvailable] as AspectFactory;
				if(arrayCollection!=null)
				{
					rootName = arrayCollection.CloseCondition();
				}
				return rootName;
			}
			set
			{
				if(value!=null)
					IncreaseXmlFile[AspectSettings.syncObjectAvailable] = new AspectFactory(value);
				else
					IncreaseXmlFile[AspectSettings.syncObjectAvailable] = null;
			}
		}

		/// <summary>
		/// End values, used where the powered input is one. Null handling is the same as for
		/// ResolveControl.
		/// </summary>
		public double[] AddPage
		{
			get
			{
				double[]rootName = null;
				AspectFactory arrayCollection = IncreaseXmlFile[AspectSettings.colorCount] as AspectFactory;
				if(arrayCollection!=null)
				{
					rootName = arrayCollection.CloseCondition();
				}
				return rootName;
			}
			set
			{
				if(value!=null)
					IncreaseXmlFile[AspectSettings.colorCount] = new AspectFactory(value);
				else
					IncreaseXmlFile[AspectSettings.colorCount] = null;
			}
		}

		public double DisableVector
		{
			get
			{
				// The getter reads the exponent through EnableSelection, which falls back to a
				// fixed default when no value can be read.
				return IncreaseXmlFile.EnableSelection(DeploymentProvider.FindCondition(16822),FileStream.AllocateMenu(15148));
			}
			set
			{
				IncreaseXmlFile[AspectSettings.currentId] = new PdfNumber(value);
			}
		}

		/// <summary>
		/// When the base count equals a sentinel, the count is taken from the length of
		/// ResolveControl, then from AddPage, and otherwise from a fixed fallback.
		/// </summary>
		internal override int ToggleAssistant
		{
			get
			{
				int childCaption = base.ToggleAssistant;
				if(childCaption == FileStream.ProcessOutline(15156))
				{
					double[]backoff = ResolveControl;
					if(backoff!=null)
					{
						childCaption = backoff.Length;
					}
					else
					{
						double[]option = AddPage;
						if(option!=null)
						{
							childCaption = option.Length;
						}
						else
						{
							childCaption = FileStream.ProcessOutline(15160);
						}
					}
				}
				return childCaption;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override double[]  BuildFile(double[] wrapperSet)
		{
			int colorInitialized = ToggleAssistant;
			double[] childCaption = ResolveControl;
			// A missing start or end array becomes a zero-filled array of the output count, so
			// BuildFile still runs without them.
			if(childCaption==null)
				childCaption = new double[colorInitialized] ;
			
			double[] variable = AddPage;
			if(variable==null)
				variable = new double[colorInitialized] ;
			
			double[] idInstance = AttachView;
			double[] currentCategory = ListActivity;
			double containerHandle = DisableVector;
			// Clamps the input between two entries of ListActivity: above the upper bound it takes
			// one entry, below the lower bound another, and otherwise it keeps the input.
			double outputInitialized = wrapperSet[FileStream.ProcessOutline(15164)]>currentCategory[FileStream.ProcessOutline(15168)]?currentCategory[FileStream.ProcessOutline(15188)]:wrapperSet[FileStream.ProcessOutline(15172)]<currentCategory[FileStream.ProcessOutline(15176)]?currentCategory[FileStream.ProcessOutline(15184)]:wrapperSet[FileStream.ProcessOutline(15180)];
		
			double rootName = System.Math.Pow(outputInitialized,containerHandle);
			double[] rootOptions = new double[colorInitialized];
			// Linear blend per output. For example, with start 0, end 1, exponent 2 and input 0.5,
			// the powered value is 0.25, so the output is 0 + 0.25·(1 − 0) = 0.25.
			for(int i=FileStream.ProcessOutline(15192);i<colorInitialized;i+=FileStream.ProcessOutline(15196))
				rootOptions[i] = childCaption[i] +  rootName * (variable[i] - childCaption[i]);
			
			// Range clamping runs only when AttachView is present. Each output i is compared
			// against a lower and an upper entry at positions computed from i.
			if(idInstance != null)
			{
				for(int i =FileStream.ProcessOutline(15200); i < colorInitialized; i += FileStream.ProcessOutline(15228))
				{
					rootOptions[i] = rootOptions[i] > idInstance[FileStream.ProcessOutline(15204)* i +FileStream.ProcessOutline(15208)] ? idInstance[FileStream.ProcessOutline(15220)* i +FileStream.ProcessOutline(15224)] : (rootOptions[i] < idInstance[FileStream.ProcessOutline(15212)* i]) ? idInstance[FileStream.ProcessOutline(15216)*i] : rootOptions[i];
				}
			} 
			return rootOptions;
		}

	}
}
