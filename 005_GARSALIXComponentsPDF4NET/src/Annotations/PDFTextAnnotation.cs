/*
 * Represents a PDF text annotation on top of PDFMarkupAnnotation, and keeps all of its data as
 * keys in the annotation's Cos dictionary, reached through FindFunction. ProcessStub rebuilds a 20
 * by 20 Form XObject from the current opacity, outline color, interior color and icon name, and
 * stores it as the only entry of /AP. It is called by the default constructor, by the
 * InteriorColor and OutlineColor setters, and by the Icon setter for names that
 * PDFTextAnnotationIcon.GenerateContext accepts. So any of those calls replaces an appearance
 * assigned earlier through NormalAppearance. Location places the annotation as a 20 by 20 box, and
 * assigning DisplayRectangle directly always throws.
 */
using System;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Text annotation follows the paradigm of the say comment, which is
	///	similar to a "balloon" scribble in paper document, except that in PDF this is electronic.
	///	The annotation contains a "Popup annotation" which is the editable text. It also
	///	contains a regular standard "Rectangle" representing the location of the say comment
	///	and an appearance. The appearance can be changed by the user as long as it must be one of the 
	///	atomic appearances supported by the Acrobat product.
	///	<see cref="T:GARSALIX.Components.PDF4NET.Annotations.PDFMarkupAnnotation"/>
	///	<see cref="T:GARSALIX.Components.PDF4NET.Annotations.PDFPopupAnnotation"/>	
	/// </summary>
	public class PDFTextAnnotation : PDFMarkupAnnotation
	{
		#region STATIC VARIABLES

		/// <summary>
		/// Each of these fields holds a run of PDF content-stream operators for one named icon,
		/// drawn for the 0 0 20 20 BBox that ProcessStub gives the appearance form. ProcessStub
		/// appends at most one of them, chosen by comparing the Icon name against fixed strings.
		/// </summary>
		internal static string strCommentIcon = " 0 i 0.60 w 4 M 1 j 0 J []0 d 19.62 7.52 m 19.62 5.72 18.12 4.26 16.28 4.26 c 9.07 4.25 l 4.93 0.32 l 6.03 4.26 l 3.70 4.26 l 1.86 4.26 0.36 5.72 0.36 7.52 c 0.36 14.37 l 0.36 16.17 1.86 17.63 3.70 17.63 c 16.28 17.63 l 18.12 17.63 19.62 16.17 19.62 14.37 c 19.62 7.52 l h B 0 g 3.87 14.41 m 3.70 14.41 3.57 14.28 3.57 14.11 c 3.57 13.95 3.70 13.81 3.87 13.81 c 16.10 13.81 l 16.27 13.81 16.41 13.95 16.41 14.11 c 16.41 14.28 16.27 14.41 16.10 14.41 c 3.87 14.41 l h f 3.87 11.23 m 3.70 11.23 3.57 11.10 3.57 10.93 c 3.57 10.76 3.70 10.63 3.87 10.63 c 16.10 10.63 l 16.27 10.63 16.41 10.76 16.41 10.93 c 16.41 11.10 16.27 11.23 16.10 11.23 c 3.87 11.23 l h f 3.87 8.05 m 3.70 8.05 3.57 7.91 3.57 7.75 c 3.57 7.58 3.70 7.45 3.87 7.45 c 12.84 7.45 l 13.01 7.45 13.15 7.58 13.15 7.75 c 13.15 7.91 13.01 8.05 12.84 8.05 c 3.87 8.05 l h f ";
		internal static string strCheckIcon = " 0 i  15.30 16.62 m 9.51 12.17 6.22 5.87 5.96 5.56 c 5.77 6.06 4.79 8.89 4.73 9.92 c 2.99 9.02 0.31 8.84 y 3.28 5.03 5.87 0.30 v 6.02 0.32 7.64 7.10 18.65 13.45 c 16.32 15.02 15.26 16.59 15.30 16.62 c h f 0 G 0.61 w 4 M 1 j 0 J []0 d  15.30 16.62 m 9.51 12.17 6.22 5.87 5.96 5.56 c 5.77 6.06 4.79 8.89 4.73 9.92 c 2.99 9.02 0.31 8.84 y 3.28 5.03 5.87 0.30 v 6.02 0.32 7.64 7.10 18.65 13.45 c 16.32 15.02 15.26 16.59 15.30 16.62 c h S";
		internal static string strCircleIcon = " 0 i  9.97 19.59 m 4.68 19.59 0.40 15.28 0.40 9.97 c 0.40 4.66 4.68 0.36 9.97 0.36 c 15.26 0.36 19.55 4.66 19.55 9.97 c 19.55 15.28 15.26 19.59 9.97 19.59 c 9.97 3.40 m 6.36 3.40 3.42 6.34 3.42 9.97 c 3.42 13.60 6.36 16.55 9.97 16.55 c 13.59 16.55 16.52 13.60 16.52 9.97 c 16.52 6.34 13.59 3.40 9.97 3.40 c h f 0 G 0.60 w 4 M 1 j 0 J []0 d  9.97 19.59 m 4.68 19.59 0.40 15.28 0.40 9.97 c 0.40 4.66 4.68 0.36 9.97 0.36 c 15.26 0.36 19.55 4.66 19.55 9.97 c 19.55 15.28 15.26 19.59 9.97 19.59 c 9.97 3.40 m 6.36 3.40 3.42 6.34 3.42 9.97 c 3.42 13.60 6.36 16.55 9.97 16.55 c 13.59 16.55 16.52 13.60 16.52 9.97 c 16.52 6.34 13.59 3.40 9.97 3.40 c h S ";
		internal static string strCrossIcon = " 0 i  19.49 17.40 m 17.46 19.43 l 9.98 11.96 l 2.57 19.38 l 0.54 17.35 l 7.95 9.93 l 0.53 2.51 l 2.56 0.48 l 9.98 7.90 l 17.45 0.43 l 19.48 2.46 l 12.01 9.93 l 19.49 17.40 l h f 0 G 0.59 w 4 M 0 j 0 J []0 d  19.49 17.40 m 17.46 19.43 l 9.98 11.96 l 2.57 19.38 l 0.54 17.35 l 7.95 9.93 l 0.53 2.51 l 2.56 0.48 l 9.98 7.90 l 17.45 0.43 l 19.48 2.46 l 12.01 9.93 l 19.49 17.40 l h S ";
		internal static string strHelpIcon = " 0 i 0.59 w 4 M 1 j 0 J []0 d  19.62 9.96 m 19.62 4.64 15.31 0.33 9.99 0.33 c 4.67 0.33 0.36 4.64 0.36 9.96 c 0.36 15.28 4.67 19.59 9.99 19.59 c 15.31 19.59 19.62 15.28 19.62 9.96 c h B 1 1 1 rg 5.58 12.79 m 5.58 13.36 5.76 13.93 6.12 14.51 c 6.48 15.09 7.01 15.57 7.70 15.95 c 8.40 16.33 9.20 16.52 10.13 16.52 c 10.99 16.52 11.75 16.36 12.40 16.04 c 13.06 15.73 13.57 15.30 13.93 14.75 c 14.29 14.21 14.47 13.61 14.47 12.97 c 14.47 12.47 14.37 12.03 14.16 11.65 c 13.96 11.27 13.71 10.94 13.43 10.67 c 13.15 10.39 12.64 9.93 11.91 9.28 c 11.71 9.09 11.54 8.93 11.42 8.79 c 11.30 8.65 11.21 8.52 11.14 8.41 c 11.09 8.29 11.04 8.18 11.01 8.06 c 10.97 7.95 10.92 7.74 10.86 7.45 c 10.74 6.84 10.39 6.53 9.80 6.53 c 9.49 6.53 9.23 6.63 9.02 6.83 c 8.81 7.03 8.71 7.33 8.71 7.73 c 8.71 8.23 8.78 8.66 8.94 9.02 c 9.09 9.39 9.30 9.71 9.56 9.98 c 9.81 10.26 10.16 10.59 10.59 10.96 c 10.97 11.30 11.25 11.55 11.42 11.72 c 11.59 11.88 11.73 12.07 11.85 12.28 c 11.96 12.49 12.02 12.71 12.02 12.96 c 12.02 13.43 11.84 13.83 11.49 14.16 c 11.14 14.48 10.68 14.64 10.13 14.64 c 9.48 14.64 9.00 14.48 8.69 14.15 c 8.38 13.82 8.12 13.34 7.91 12.69 c 7.71 12.03 7.32 11.69 6.76 11.69 c 6.43 11.69 6.15 11.81 5.92 12.04 c 5.69 12.27 5.58 12.52 5.58 12.79 c 9.90 3.07 m 9.54 3.07 9.22 3.19 8.95 3.42 c 8.68 3.65 8.55 3.98 8.55 4.40 c 8.55 4.77 8.68 5.08 8.94 5.34 c 9.20 5.59 9.52 5.72 9.90 5.72 c 10.27 5.72 10.58 5.59 10.84 5.34 c 11.09 5.08 11.22 4.77 11.22 4.40 c 11.22 3.99 11.09 3.66 10.82 3.42 c 10.55 3.19 10.25 3.07 9.90 3.07 c h B ";
		internal static string strInsertIcon = " 0 i 0.59 w 4 M 0 j 0 J []0 d  10.01 0.33 m 0.54 0.33 l 5.27 8.35 l 10.01 16.36 l 14.74 8.35 l 19.47 0.33 l 10.01 0.33 l h B ";
		internal static string strKeyIcon = " 0 i  9.17 10.50 m 9.85 11.19 l 9.89 11.43 9.74 11.45 v 9.50 11.48 8.97 11.35 8.61 11.77 c 8.03 12.45 10.02 14.27 8.43 15.86 c 7.18 17.11 6.21 16.52 4.78 15.96 c 4.38 16.31 3.22 16.91 1.79 15.54 c 0.42 14.11 1.02 12.95 1.37 12.55 c 0.81 11.12 0.22 10.15 1.47 8.89 c 3.06 7.31 4.88 9.30 5.56 8.72 c 5.98 8.36 5.85 7.83 5.88 7.59 c 5.90 7.44 6.14 7.47 y 6.83 8.16 l 8.85 6.13 l 9.96 6.18 l 11.19 4.95 l 11.48 3.76 l 12.46 2.78 l 13.42 2.89 l 14.19 2.12 l 13.81 1.03 l 14.28 0.55 l 16.61 0.62 l 17.30 1.30 l 17.33 2.34 l 9.17 10.50 l 3.61 13.72 m 3.27 13.37 2.76 13.32 2.48 13.61 c 2.20 13.89 2.25 14.40 2.59 14.74 c 2.93 15.08 3.44 15.13 3.72 14.85 c 4.01 14.57 3.96 14.06 3.61 13.72 c h f 0.59 w 4 M 1 j 0 J []0 d  9.17 10.50 m 9.85 11.19 l 9.89 11.43 9.74 11.45 v 9.50 11.48 8.97 11.35 8.61 11.77 c 8.03 12.45 10.02 14.27 8.43 15.86 c 7.18 17.11 6.21 16.52 4.78 15.96 c 4.38 16.31 3.22 16.91 1.79 15.54 c 0.42 14.11 1.02 12.95 1.37 12.55 c 0.81 11.12 0.22 10.15 1.47 8.89 c 3.06 7.31 4.88 9.30 5.56 8.72 c 5.98 8.36 5.85 7.83 5.88 7.59 c 5.90 7.44 6.14 7.47 y 6.83 8.16 l 8.85 6.13 l 9.96 6.18 l 11.19 4.95 l 11.48 3.76 l 12.46 2.78 l 13.42 2.89 l 14.19 2.12 l 13.81 1.03 l 14.28 0.55 l 16.61 0.62 l 17.30 1.30 l 17.33 2.34 l 9.17 10.50 l 3.61 13.72 m 3.27 13.37 2.76 13.32 2.48 13.61 c 2.20 13.89 2.25 14.40 2.59 14.74 c 2.93 15.08 3.44 15.13 3.72 14.85 c 4.01 14.57 3.96 14.06 3.61 13.72 c h S 1 1 0 RG 9.26 9.04 m 8.88 8.66 l 16.55 0.99 l 16.93 1.36 l 9.26 9.04 l h f";
		internal static string strNewParagraphIcon = " 0 i 0.58 w 4 M 0 j 0 J []0 d 6.49 8.83 m 0.58 8.83 l 3.53 14.10 l 6.49 19.37 l 9.44 14.10 l 12.39 8.83 l 6.49 8.83 l h B 1 1 0 RG 0.97 0.12 m 0.97 7.13 l 2.77 7.13 l 4.18 4.56 l 4.58 3.82 4.98 2.95 5.29 2.16 c 5.31 2.16 l 5.22 3.08 5.19 4.03 5.19 5.09 c 5.19 7.13 l 6.60 7.13 l 6.60 0.12 l 4.99 0.12 l 3.54 2.82 l 3.13 3.58 2.68 4.48 2.36 5.30 c 2.32 5.30 l 2.37 4.36 2.39 3.37 2.39 2.23 c 2.39 0.12 l 0.97 0.12 l h f 7.93 7.03 m 8.41 7.12 9.07 7.18 10.01 7.18 c 10.96 7.18 11.64 6.99 12.10 6.61 c 12.53 6.26 12.81 5.68 12.81 5.00 c 12.81 4.30 12.60 3.72 12.20 3.33 c 11.67 2.83 10.89 2.60 9.98 2.60 c 9.78 2.60 9.60 2.61 9.46 2.64 c 9.46 0.12 l 7.93 0.12 l 7.93 7.03 l 9.46 3.85 m 9.59 3.82 9.75 3.81 9.97 3.81 c 10.79 3.81 11.29 4.24 11.29 4.94 c 11.29 5.59 10.87 5.97 10.09 5.97 c 9.78 5.97 9.57 5.95 9.46 5.92 c 9.46 3.85 l h f ";
		internal static string strNoteIcon = " 0 i 0.61 w 4 M 0 j 0 J []0 d  11.28 0.54 m 11.70 0.88 11.65 7.15 y 17.69 6.79 17.53 6.54 v 17.44 6.41 11.07 0.36 11.28 0.54 c h B 10.97 0.41 m 11.48 0.41 11.80 1.25 11.79 2.30 c 11.78 3.98 11.79 5.98 y 14.71 5.98 16.36 6.00 v 17.11 6.00 17.61 6.41 17.62 6.84 c 17.62 8.26 17.62 19.65 y 0.38 19.65 l 0.38 0.40 l 10.97 0.42 l B 0 g 4.36 15.91 m 4.23 15.91 4.12 15.75 4.12 15.55 c 4.12 15.36 4.23 15.20 4.36 15.20 c 13.79 15.20 l 13.92 15.20 14.03 15.36 14.03 15.55 c 14.03 15.75 13.92 15.91 13.79 15.91 c 4.36 15.91 l h f 4.36 12.16 m 4.23 12.16 4.12 12.00 4.12 11.81 c 4.12 11.61 4.23 11.45 4.36 11.45 c 13.79 11.45 l 13.92 11.45 14.03 11.61 14.03 11.81 c 14.03 12.00 13.92 12.16 13.79 12.16 c 4.36 12.16 l h f 4.36 8.41 m 4.23 8.41 4.12 8.25 4.12 8.06 c 4.12 7.86 4.23 7.70 4.36 7.70 c 11.27 7.70 l 11.41 7.70 11.51 7.86 11.51 8.06 c 11.51 8.25 11.41 8.41 11.27 8.41 c 4.36 8.41 l h f ";
		internal static string strParagraphIcon = " 0 i 0.59 w 4 M 1 j 0 J []0 d  0.52 14.81 m 1.36 19.69 6.83 19.71 10.61 19.43 c 10.61 13.02 10.61 6.73 10.61 0.37 c 10.14 0.37 9.67 0.37 9.01 0.37 c 9.01 6.24 9.01 11.54 9.01 17.78 c 8.32 17.78 7.86 17.78 7.20 17.78 c 7.20 11.92 7.20 6.19 7.20 0.37 c 6.69 0.37 6.25 0.37 5.65 0.37 c 5.65 3.29 5.65 5.79 5.65 8.77 c 2.43 8.63 -0.03 11.59 0.52 14.81 c h B ";
		internal static string strRightArrowIcon = " 0 i  12.89 13.65 m 9.12 13.65 l 14.45 8.32 l 0.34 8.32 l 0.34 5.65 l 14.45 5.65 l 9.12 0.31 l 12.89 0.31 l 19.56 6.98 l 12.89 13.65 l h f 0 G 0.59 w 4 M 0 j 0 J []0 d  12.89 13.65 m 9.12 13.65 l 14.45 8.32 l 0.34 8.32 l 0.34 5.65 l 14.45 5.65 l 9.12 0.31 l 12.89 0.31 l 19.56 6.98 l 12.89 13.65 l h S ";
		internal static string strRightPointerIcon = " 0 i  19.17 8.42 m 0.61 16.25 l 3.93 8.42 l 0.61 0.59 l 19.17 8.42 l h f 0 G 0.59 w 4 M 0 j 0 J []0 d  19.17 8.42 m 0.61 16.25 l 3.93 8.42 l 0.61 0.59 l 19.17 8.42 l h S ";
		internal static string strStarIcon = " 0 i 0.59 w 4 M 1 j 0 J []0 d  9.96 18.61 m 12.93 12.60 l 19.56 11.64 l 14.76 6.96 l 15.89 0.36 l 9.96 3.47 l 4.04 0.36 l 5.17 6.96 l 0.37 11.64 l 7.00 12.60 l 9.96 18.61 l h B ";
		internal static string strUpArrowIcon = " 0 i 0.59 w 4 M 1 j 0 J []0 d  0.42 7.29 m 9.38 19.64 l 18.59 7.29 l 12.75 7.84 l 12.75 0.36 l 6.13 0.36 l 6.13 7.84 l 0.42 7.29 l h B ";
		internal static string strUpLeftArrowIcon = " 0 i 0.59 w 4 M 1 j 0 J []0 d 2.93 1.36 m 0.41 16.55 l 15.78 14.20 l 11.25 10.47 l 16.61 5.11 l 11.93 0.43 l 6.57 5.79 l 2.93 1.36 l h B";

		#endregion

		//	Construct PDFTextAnnotation from scratch for its appearance
		//	and location
		///<summary>			
		///	Instantiate a new <see cref="T:GARSALIX.Components.PDF4NET.Annotations.PDFTextAnnotation"/> object using the default constructor	
		///</summary>		
		public PDFTextAnnotation()
		{
			//	Type=ANNOT; Subtype=TEXT
			this.FindFunction[PDFNames.Subtype] = PDFNames.Text;

			//	This is the icon to display. Can be a string
			//	which conforms to the names supported by reader apps
			//	or an icon stream.
			this.FindFunction[PDFNames.Name] = PDFNames.Note;

			// The default Rect is 20 by 20 at the page origin, the same size as the BBox written
			// by ProcessStub, so the generated icon maps onto the rectangle without scaling.
			this.FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 20, 20 });

			//	The interior color of the scribble.
			//	Must be a 3-componenet RGB color
			this.FindFunction[PDFNames.C] = new PDFCosArray(new double[] { 1, 1, 1 });

			// annotationType is set in both constructors, so a created and a loaded text
			// annotation report the same type.
			this.annotationType = PDFAnnotationType.Text;

			// These flags are set before ProcessStub so the dictionary is complete when the first
			// appearance is generated.
			this.NoZoom = true;
			this.NoRotate = true;
			this.Print = true;

			// ProcessStub must run last because it reads Icon, InteriorColor, OutlineColor and
			// Opacity; with the /Name and /C keys set above, the first appearance is the Note icon
			// on a white interior.
			this.ProcessStub();
		}

		///<summary>			
		///	Instantiate a new <see cref="T:GARSALIX.Components.PDF4NET.Annotations.PDFTextAnnotation"/> object using the given PDF Cos diciontary	
		///	it represent the actual PDF annotation object.
		///</summary>
		///<param name="originalCosDictionary">PDF Cos dictionary that represents the current 
		///<see cref="T:GARSALIX.Components.PDF4NET.Annotations.PDFTextAnnotation"/>.</param>		
		internal PDFTextAnnotation(PDFCosDictionary originalCosDictionary)
			:
			base(originalCosDictionary)
		{
			// Unlike the default constructor, this one keeps the loaded /AP unless one of the
			// steps below calls a setter that regenerates it.
			this.annotationType = PDFAnnotationType.Text;

			//	Text annotations must have a minimum size of 20x20
			PDFStandardRectangle rect = this.ClearConnection;

			// Text annotations are kept at least 20 by 20. If either side is smaller, the width
			// becomes 20 and LLY is moved to 20 below URY, so the top edge stays put. Example: URY
			// 700 and LLY 690 (height 10) gives LLY 680; a 30 wide, 10 high box also ends up 20
			// wide.
			if (rect.Width < 20 || rect.Height < 20)
			{
				rect.Width = 20;
				rect.LLY = rect.URY - 20;
			}

			//	If the interior color is not specified, it's defaulted to white
			if (this.InteriorColor == null)
			{
				// Filling a missing /C goes through the InteriorColor setter, which calls
				// ProcessStub, so a loaded annotation without /C also has its /AP replaced by a
				// generated one.
				this.InteriorColor = PDFRgbColor.White;
			}

			//	If the outline color is not specified, it's defaulted to black
			if (this.OutlineColor == null)
			{
				this.OutlineColor = PDFRgbColor.Black;
			}
		}

		#region PROPERTIES

		///<summary>
		///	Gets or sets the state of the annotation.
		///</summary>		
		public PDFTextAnnotationState State
		{
			get
			{
				// The state starts as NoState. /StateModel then picks a fallback that is used when
				// /State is missing or unrecognised: Review gives None, and Marked gives Unmarked.
				// A recognised /State name then overrides it. Example: StateModel Marked with no
				// State yields Unmarked; StateModel Review with State Accepted yields Accepted.
				PDFTextAnnotationState state = PDFTextAnnotationState.NoState;

				string stateModel = FindFunction.QuoteContext("/StateModel", "");

				if (stateModel == "Review")
				{
					state = PDFTextAnnotationState.None;
				}
				else
				{
					if (stateModel == "Marked")
					{
						state = PDFTextAnnotationState.Unmarked;
					}
				}

				string stateName = FindFunction.QuoteContext("/State", "");

				if (stateName == "NoState")
				{
					state = PDFTextAnnotationState.NoState;
				}
				else
				{
					if (stateName == "Marked")
					{
						state = PDFTextAnnotationState.Marked;
					}
					else
					{
						if (stateName == "Unmarked")
						{
							state = PDFTextAnnotationState.Unmarked;
						}
						else
						{
							if (stateName == "Accepted")
							{
								state = PDFTextAnnotationState.Accepted;
							}
							else
							{
								if (stateName == "Rejected")
								{
									state = PDFTextAnnotationState.Rejected;
								}
								else
								{
									if (stateName == "Cancelled")
									{
										state = PDFTextAnnotationState.Cancelled;
									}
									else
									{
										if (stateName == "Completed")
										{
											state = PDFTextAnnotationState.Completed;
										}
										else
										{
											if (stateName == "None")
											{
												state = PDFTextAnnotationState.None;
											}
										}
									}
								}
							}
						}
					}
				}

				return state;
			}
			set
			{
				// The comparison uses the value the getter derives, so setting Unmarked on a
				// dictionary whose only key is StateModel Marked writes nothing.
				if (value != this.State)
				{
					// NoState clears both keys and returns early, so no StateModel is left behind
					// without a State.
					if (value == PDFTextAnnotationState.NoState)
					{
						//	Remove both the State and the StateModel
						//	Keys from this dictionary
						this.FindFunction[PDFNames.State] = null;
						this.FindFunction[PDFNames.StateModel] = null;
						return;
					}

					// The enum member name is written as the /State string; for example, Accepted
					// becomes "Accepted". The branch below then writes the matching model: Marked
					// for Marked and Unmarked, and Review for every other state, so StateModel
					// always follows State.
					this.FindFunction[PDFNames.State] = new PDFCosString(value.ToString());

					if (value == PDFTextAnnotationState.Marked ||
						value == PDFTextAnnotationState.Unmarked)
					{
						//	MarkedModel=Marked
						this.FindFunction[PDFNames.StateModel] = new PDFCosString("Marked");
					}
					else
					{
						//	ReviewModel=Review
						this.FindFunction[PDFNames.StateModel] = new PDFCosString("Review");
					}
				}
			}
		}

		///<summary>
		///	Gets or sets the icon name for this annotation.
		///</summary>		
		public string Icon
		{
			get
			{
				// The default "/" guarantees that Substring(1) has a character to drop. A missing
				// /Name therefore gives an empty string, which matches no icon in ProcessStub.
				string name = FindFunction.QuoteContext("/Name", "/").Substring(1);
				//	Names like /ABCD#20DEF#20JHK
				return DirectoryLoader.ClearEditor(name);
			}
			set
			{
				// An empty name is rejected along with null, so /Name is never written as a bare
				// "/".
				if (value == null || value == "")
				{
					throw(new ArgumentNullException("Name"));
				}
				// Assigning the current name skips both the write and the appearance regeneration.
				if (value != this.Icon)
				{
					// Names accepted by PDFTextAnnotationIcon.GenerateContext are stored as given
					// and the appearance is redrawn. Any other name is stored after passing
					// through DirectoryLoader.ResolveDisk, and the existing appearance is left
					// unchanged.
					if (PDFTextAnnotationIcon.GenerateContext(value))
					{
						FindFunction[PDFNames.Name] = new PDFCosName("/" + value);

						this.ProcessStub();
					}
					else
					{
						FindFunction[PDFNames.Name] = new PDFCosName(
							"/" + DirectoryLoader.ResolveDisk(value));
					}
				}
			}
		}

		///<summary>
		///	Gets or sets the interior color of the annotation in the <c>PDFColor</c> form.
		///	<para>The color must be a Gray, RGB or CMYK color.</para>
		///</summary>		
		///<remarks>Setting this property regenerates the appearance stream.</remarks>		
		public PDFColor InteriorColor
		{
			get
			{
				// The number of components in /C decides the color model: 1 is gray, 3 is RGB and
				// 4 is CMYK. A missing key or any other length returns null.
				PDFColor color = null;
				//	The interior (fill) color is specified in the C element of
				//	the base annotation
				PDFCosArray arrRGB = (this.FindFunction[PDFNames.C] as PDFCosArray);
				if (arrRGB != null)
				{
					double[] rgb = arrRGB.AllocateBuilder();
					switch (rgb.Length)
					{
						case 1:
							color = new PDFGrayColor(rgb[0]);
							break;
						case 3:
							// RGB components in the 0 to 1 range are scaled to bytes with
							// rounding; for example, 0.5 gives 255 * 0.5 + 0.5 = 128 after
							// truncation.
							color = new PDFRgbColor((byte)(255 * rgb[0] + 0.5),
								(byte)(255d * rgb[1] + 0.5),
								(byte)(255d * rgb[2] + 0.5));
							break;
						case 4:
							color = new PDFCmykColor(rgb[0], rgb[1], rgb[2], rgb[3]);
							break;
					}
				}
				return color;
			}
			set
			{
				if (value != null) /* Is it Grey, RGB or CMYK ? */
				{
					// Only Gray, RGB and CMYK are allowed, because the getter can rebuild a color
					// only from a 1, 3 or 4 element array.
					if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
						value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
						value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
					{
						throw(new ArgumentOutOfRangeException("InteriorColor",
							"InteriorColor must be Gray, RGB or CMYK."));
					}
					// The components of the color are stored as the /C array, and the array's
					// length later tells the getter which color class to rebuild.
					double[] rgb = value.InsertQueue;
					this.FindFunction[PDFNames.C] = new PDFCosArray(rgb);
				}
				else
				{
					// Clearing /C makes the getter return null, and ProcessStub then writes no
					// interior color operators.
					this.FindFunction[PDFNames.C] = null;
				}
				// The appearance is regenerated whether the color was set or cleared.
				this.ProcessStub();
			}
		}

		///<summary>
		///	Gets or sets the outline color of the annotation in the <c>PDFColor</c> form.
		///	<para>The color must be a Gray, RGB or CMYK color.</para>
		///</summary>
		///<remarks>Setting this property regenerates the appearance stream.</remarks>		
		public PDFColor OutlineColor
		{
			get
			{
				// Black is the result when "/XFPDF:OC" is absent or its length is not 1, 3 or 4.
				// Every branch assigns an object, so this getter does not return null.
				PDFColor outColor = new PDFRgbColor(0, 0, 0);
			    //	The outline color is stored under a private key of the cos dictionary				

                PDFCosArray arrRGB = FindFunction["/XFPDF:OC"] as PDFCosArray;

				if (arrRGB != null)
				{
					double[] rgb = arrRGB.AllocateBuilder();
					switch (rgb.Length)
					{
						case 1:
							outColor = new PDFGrayColor(rgb[0]);
							break;
						case 3:
							outColor = new PDFRgbColor((byte)(255 * rgb[0] + 0.5),
								(byte)(255 * rgb[1] + 0.5),
								(byte)(255 * rgb[2] + 0.5));
							break;
						case 4:
							outColor = new PDFCmykColor(rgb[0], rgb[1], rgb[2], rgb[3]);
							break;
					}
				}
				return outColor;
			}
			set
			{
				// Unlike InteriorColor, the outline color cannot be removed, because ProcessStub
				// always calls IncreaseDirectory on it.
				if (value == null)
				{
					throw(new ArgumentNullException("OutlineColor"));
				}
				if (value.ColorSpace.Type != PDFColorSpaceType.Gray &&
					value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
					value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
				{
					throw(new ArgumentOutOfRangeException("OutlineColor",
						"OutlineColor must be Gray, RGB or CMYK."));
				}
				double[] rgb = value.InsertQueue;
				// The color is written under the same "/XFPDF:OC" key that the getter reads, and
				// ProcessStub then redraws using it.
				this.FindFunction["/XFPDF:OC"] = new PDFCosArray(rgb);
				this.ProcessStub();
			}
		}

		///<summary>
		///	Gets or sets a flag determining whether the 'say' balloon will be open 
		///	by default when showed.
		///</summary>
		public bool Open
		{
			get
			{
                // false is passed to DisposePartition as the second argument for the /Open key;
                // the setter below always writes an explicit boolean rather than removing the key.
                return this.FindFunction.DisposePartition("/Open", false);
			}
			set
			{
				this.FindFunction[PDFNames.Open] = new PDFCosBoolean(value);
			}
		}

		///<summary>
		///	Gets or sets the annotation's normal appearance.
		///</summary>
		///<value>
		///	A PDFAnnotationAppearance object that represent the normal appearance for this 
		///		annotation.
		///</value>
		public override PDFAnnotationAppearance NormalAppearance
		{
			get
			{
				return this.appearance;
			}
			set
			{
				// Assigning the same reference again changes neither /AP nor the rectangle.
				if (this.appearance != value)
				{
					this.appearance = value;

					if (this.appearance != null)
					{
						// A custom appearance gets a fresh /AP holding only N.
						// isStandardAppearance is cleared to mark that the appearance no longer
						// comes from ProcessStub.
						PDFCosDictionary appearance = new PDFCosDictionary();

						appearance[PDFNames.N] = this.appearance.ContentStreamContainer;

						this.FindFunction[PDFNames.AP] = appearance;
						this.isStandardAppearance = false;

						PDFDisplayRectangle rectangle = this.DisplayRectangle;
						if (rectangle != null)
						{
							// The display rectangle takes the size of the appearance. When the
							// annotation is on a page, NodeHelper.ResolvePartition converts it
							// against that page, and the result is stored as /Rect through
							// CloneServer.
							rectangle.Width = this.appearance.Width;
							rectangle.Height = this.appearance.Height;

							if (this.page != null)
							{
								PDFStandardRectangle rect = NodeHelper.ResolvePartition(rectangle, this.page);
								this.FindFunction[PDFNames.Rect] =
									rect.CloneServer;
							}
						}
					}
					else
					{
						// A null appearance removes /AP entirely. It comes back only when a later
						// call reaches ProcessStub.
						this.FindFunction[PDFNames.AP] = null;
					}
				}
			}
		}

		///<summary>
		///	Gets or sets the location of the 'say' balloon in the page, on the viewed 
		///	document
		///</summary>
		///<exception cref="T:System.ArgumentNullException">
		///	The value is null
		///</exception>
		public PDFPoint Location
		{
			get
			{
				// The location is the top-left corner of the display rectangle, or null when there
				// is none.
				if (this.DisplayRectangle != null)
				{
					return new PDFPoint(this.DisplayRectangle.Left, this.DisplayRectangle.Top);
				}
				return null;
			}
			set
			{
				if (value == null)
				{
					throw(new ArgumentNullException("Location"));
				}

				// base.DisplayRectangle is used because this class's own setter always throws. The
				// size is fixed at 20 by 20 to match the generated BBox.
				base.DisplayRectangle = new PDFDisplayRectangle(value.X, value.Y, 20, 20);
			}
		}

		///<summary>
		///	Sets the display rectangle
		///</summary>
		///<remarks>
		///	This rectangle will be ignored for the PDFTextAnnotation. Use the 
		///	Location property to set the top left location of this annotation.
		///</remarks>
		///<exception cref="T:System.InvalidOperationException">
		///	Always thrown when setting the value since
		///	this operation is not allowed for text annotations.
		///</exception>
		public override PDFDisplayRectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
			set
			{
				// This setter always throws, so the only way to place the annotation from outside
				// is Location, which fixes the size.
				throw(new System.InvalidOperationException("DisplayRectangle property cannot be set " +
					"for text annotations, use the Location property instead."));
			}
		}

		#endregion

		///<summary>
		///	Generate a default appearance for this annotation based on its icon.
		///</summary>
		///<remarks>
		///	Generated appearance is assigned to the N appearance.
		///</remarks>		
		internal override void ProcessStub()
		{
            // The appearance is built as a Form XObject (FormType 1) whose resources hold a
            // ProcSet of /PDF and, when needed, the opacity graphics state.
            PDFCosStream io = new PDFCosStream();

            io[PDFNames.Type] = PDFNames.XObject;
            io[PDFNames.Subtype] = PDFNames.Form;
            io[PDFNames.FormType] = new PDFCosNumber(1);


            PDFCosArray arrayProcSet = new PDFCosArray();
            arrayProcSet.Add(PDFNames.PDF);
            PDFCosDictionary d = new PDFCosDictionary();
            d[PDFNames.ProcSet] = arrayProcSet;

            //	When the opacity is not 1 (full), then the graphics state
            //	dictionary must be added to the stream indicating the opacity
            //	to use.
            string opacityOperators = "";
            // The graphics state is added only when Opacity is at least 0 and less than 1. Full
            // opacity, or a negative value, adds no resource and no gs operator.
            if (this.Opacity < 1)
            {
                if (this.Opacity >= 0)
                {
                    PDFCosDictionaryContainer extGStateDict = new PDFCosDictionaryContainer();
                    extGStateDict[PDFNames.Type] = PDFNames.ExtGState;
                    // Both CA and ca get the same value, so stroked outlines and filled shapes
                    // share one opacity. The resource is named /Opacity to match the gs operator
                    // written below.
                    extGStateDict[PDFNames.CA] = new PDFCosNumber(Opacity);
                    extGStateDict[PDFNames.ca] = new PDFCosNumber(Opacity);

                    PDFCosDictionary dictOpacity = new PDFCosDictionary();
                    dictOpacity["/Opacity"] = extGStateDict;

                    d[PDFNames.ExtGState] = dictOpacity;

                    opacityOperators = "/Opacity gs\r\n";
                }
            }

            io[PDFNames.Resources] = d;

            double[] rc = new double[] { 0, 0, 20, 20 };
            io[PDFNames.BBox] = new PDFCosArray(rc);

            PDFBlockStream fs = new PDFBlockStream();
            io.InternalStream = fs;

            // The opacity operators are written first so the graphics state applies to everything
            // drawn after them. When no opacity is set, the string is empty.
            AspectType.CloneServer(fs, opacityOperators);

            // IncreaseDirectory fills doubleBuffer from index 0, and its returned count n is
            // passed to GenerateContext as the number of entries. The outline call passes true and
            // the interior call passes false.
            int n = OutlineColor.IncreaseDirectory(doubleBuffer, 0);

            AspectType.GenerateContext(fs, doubleBuffer, 0, n, true);

            // The interior color is read once, and its operators are skipped when /C is absent.
            PDFColor tempColor = this.InteriorColor;
            if (tempColor != null)
            {
                n = tempColor.IncreaseDirectory(doubleBuffer, 0);
                AspectType.GenerateContext(fs, doubleBuffer, 0, n, false);
            }

            // Icon is read once and compared with case-sensitive string equality. Both "Comment"
            // and "Comments" draw the comment icon. Any other name, including an empty one, adds
            // no drawing, so the stream then holds only the opacity and color operators.
            string icon = Icon;

            if (icon == "Check")
            {
                AspectType.CloneServer(fs, strCheckIcon);
            }
            else
            {
                if (icon == "Circle")
                {
                    AspectType.CloneServer(fs, strCircleIcon);
                }
                else
                {
                    if (icon == "Comment" || icon == "Comments")
                    {
                        AspectType.CloneServer(fs, strCommentIcon);
                    }
                    else
                    {
                        if (icon == "Cross")
                        {
                            AspectType.CloneServer(fs, strCrossIcon);
                        }
                        else
                        {
                            if (icon == "Help")
                            {
                                AspectType.CloneServer(fs, strHelpIcon);
                            }
                            else
                            {
                                if (icon == "Insert")
                                {
                                    AspectType.CloneServer(fs, strInsertIcon);
                                }
                                else
                                {
                                    if (icon == "Key")
                                    {
                                        AspectType.CloneServer(fs, strKeyIcon);
                                    }
                                    else
                                    {
                                        if (icon == "NewParagraph")
                                        {
                                            AspectType.CloneServer(fs, strNewParagraphIcon);
                                        }
                                        else
                                        {
                                            if (icon == "Note")
                                            {
                                                AspectType.CloneServer(fs, strNoteIcon);
                                            }
                                            else
                                            {
                                                if (icon == "Paragraph")
                                                {
                                                    AspectType.CloneServer(fs, strParagraphIcon);
                                                }
                                                else
                                                {
                                                    if (icon == "RightArrow")
                                                    {
                                                        AspectType.CloneServer(fs, strRightArrowIcon);
                                                    }
                                                    else
                                                    {
                                                        if (icon == "RightPointer")
                                                        {
                                                            AspectType.CloneServer(fs, strRightPointerIcon);
                                                        }
                                                        else
                                                        {
                                                            if (icon == "Star")
                                                            {
                                                                AspectType.CloneServer(fs, strStarIcon);
                                                            }
                                                            else
                                                            {
                                                                if (icon == "UpArrow")
                                                                {
                                                                    AspectType.CloneServer(fs, strUpArrowIcon);
                                                                }
                                                                else
                                                                {
                                                                    if (icon == "UpLeftArrow")
                                                                    {
                                                                        AspectType.CloneServer(fs, strUpLeftArrowIcon);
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
                            }
                        }
                    }
                }
            }

            //	Before encoding, the raw data was added to the
            //	stream already. Encoding will replace the raw
            //	data where appropriate.
            io.InternalStream = Filter.ConnectQueue(fs);
            // This /Filter entry declares FlateDecode for the stream returned by
            // Filter.ConnectQueue on the line above, so the two lines must change together.
            io[PDFNames.Filter] = PDFNames.FlateDecode;

            //	Replace the appearance stream for this annotation
            PDFCosDictionary ap = new PDFCosDictionary();
            // /AP is replaced by a new dictionary holding only N. Any appearance set earlier
            // through NormalAppearance is discarded.
            ap[PDFNames.N] = io;
            this.FindFunction[PDFNames.AP] = ap;

            // The appearance field wraps the new stream, so the NormalAppearance getter returns
            // the generated appearance.
            this.appearance = new PDFAnnotationAppearance(io);
		}
	}
}
