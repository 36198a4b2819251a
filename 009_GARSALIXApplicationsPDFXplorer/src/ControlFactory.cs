/*
 * Extends ContextAttribute with a BitmapSerializer, whose dictionary is linked into the wrapped
 * dictionary under timerAvailable. The internal constructor reuses an existing dictionary and
 * leaves UpdateTextFile null.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ControlFactory : ContextAttribute
	{
		BitmapSerializer childCaption;

		public ControlFactory():base()
		{
			ReducePath[ActivitySite.containerCollection] = ActivitySite.parentMessage;
			childCaption = new BitmapSerializer();
			ReducePath[ActivitySite.timerAvailable] = childCaption.FindCondition;
		}

		internal ControlFactory(MethodStack wrapperSet):base(wrapperSet){}

		public BitmapSerializer UpdateTextFile
		{
			get{return childCaption;}
		}

	}
}
