namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>A class represent a well-known icon name for PDFTextAnnotation.
	/// </summary>
	public class PDFTextAnnotationIcon
	{
		/// <summary>An icon name to use for Comment.
		/// </summary>
		public const string Comment = "Comment";

		/// <summary>An icon name to use for Check.
		/// </summary>
		public const string Check = "Check";

		/// <summary>An icon name to use for Circle.
		/// </summary>
		public const string Circle = "Circle";

		/// <summary>An icon name to use for Cross.
		/// </summary>
		public const string Cross = "Cross";

		/// <summary>An icon name to use for Help.
		/// </summary>
		public const string Help = "Help";

		/// <summary>An icon name to use for Insert.
		/// </summary>
		public const string Insert = "Insert";

		/// <summary>An icon name to use for Key.
		/// </summary>
		public const string Key = "Key";

		/// <summary>An icon name to use for NewParagraph.
		/// </summary>
		public const string NewParagraph = "NewParagraph";

		/// <summary>An icon name to use for Note.
		/// </summary>
		public const string Note = "Note";

		/// <summary>An icon name to use for Paragraph.
		/// </summary>
		public const string Paragraph = "Paragraph";

		/// <summary>An icon name to use for RightArrow.
		/// </summary>
		public const string RightArrow = "RightArrow";

		/// <summary>An icon name to use for RightPointer.
		/// </summary>
		public const string RightPointer = "RightPointer";

		/// <summary>An icon name to use for Star.
		/// </summary>
		public const string Star = "Star";

		/// <summary>An icon name to use for UpArrow.
		/// </summary>
		public const string UpArrow = "UpArrow";

		/// <summary>An icon name to use for UpLeftArrow.
		/// </summary>
		public const string UpLeftArrow = "UpLeftArrow";

		/// <summary>The public constructor of this class. Allows to create an instance of the component.
		/// </summary>
		public PDFTextAnnotationIcon()
		{
		}
		/// <summary>
		/// Returns true only when the name equals one of the icon constants above; comparison is
		/// ordinal and case-sensitive, so "comment" or a null name yields false.
		/// </summary>
		internal static bool GenerateContext(string iconName)
		{
			bool result;
			// Each nested test falls through to the shared true result on a match; only a name
			// that misses every constant reaches the final UpLeftArrow comparison.
			if (!(iconName == Comment))
			{
				if (!(iconName == Check))
				{
					if (!(iconName == Circle))
					{
						if (!(iconName == Cross) && !(iconName == Help))
						{
							if (!(iconName == Insert))
							{
								if (!(iconName == Key) && !(iconName == NewParagraph))
								{
									if (!(iconName == Note))
									{
										if (!(iconName == Paragraph) && !(iconName == RightArrow))
										{
											if (!(iconName == RightPointer) && !(iconName == Star))
											{
												if (!(iconName == UpArrow))
												{
													// Last candidate: its own equality decides the
													// result for any name not matched earlier.
													result = (iconName == UpLeftArrow);
													return result;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			result = true;
			return result;
		}
	}
}
