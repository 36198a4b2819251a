/*
 * Holds one arbitrary object, read and replaced through PublishSolution, as a PdfObject whose text
 * form comes from a LineManager lookup and whose WriteTo writes nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal class FunctionService : PdfObject
	{
		private object urlCollection;

		internal FunctionService()
		{
		}

		internal FunctionService(object keywordsID)
		{
			urlCollection = keywordsID;
		}

		internal object PublishSolution
		{
			get
			{
				return urlCollection;
			}
			set
			{
				urlCollection = value;
			}
		}
			
		public override string ToString()
		{
			return LineManager.ExtractControl(527605);
		}

		internal override void WriteTo(MethodStream keywordsID, long windowAvailable)
		{
		}
	}
}
