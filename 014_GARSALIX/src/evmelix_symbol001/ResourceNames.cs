/*
 * Holds the dotted resource names of embedded .dat data: one appearance file for each stamp kind,
 * plus a glyph list and two font files. Every name has the same dotted prefix and differs only in
 * its last parts. The class keeps no instance state, and callers read the names straight from the
 * type.
 */
namespace evmelix_symbol001 {
    internal class ResourceNames {
        /// <summary>
        /// The stamp appearance names are const, so their text is compiled into each place that
        /// uses them.
        /// </summary>
        public const string StampApproved = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationApprovedAppearance.dat";

        public const string StampAsIs = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationAsIsAppearance.dat";

        public const string StampConfidential = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationConfidentialAppearance.dat";

        public const string StampDepartmental = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDepartmentalAppearance.dat";

        public const string StampDraft = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationDraftAppearance.dat";

        public const string StampExperimental = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExperimentalAppearance.dat";

        public const string StampExpired = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationExpiredAppearance.dat";

        public const string StampFinal = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationFinalAppearance.dat";

        public const string StampForComment = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForCommentAppearance.dat";

        public const string StampForPublicRelease = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationForPublicReleaseAppearance.dat";

        public const string StampNotApproved = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotApprovedAppearance.dat";

        public const string StampNotForPublicRelease = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationNotForPublicReleaseAppearance.dat";

        public const string StampSold = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationSoldAppearance.dat";

        public const string StampTopSecret = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Resources.Annotations.StampAnnotationTopSecretAppearance.dat";

        /// <summary>
        /// An empty public constructor; every member is const or static, so an instance carries
        /// nothing.
        /// </summary>
        public ResourceNames() {
        }

        /// <summary>
        /// Unlike the stamp names, these are static fields that are neither const nor readonly, so
        /// they are read at run time and any code in the assembly could reassign them.
        /// </summary>
        public static string GlyphList = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Fonts.GlyphList.dat";

        public static string FontZ = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Fonts.Z.dat";

        public static string FontS = "GARSALIX.Components.EvmeLix.GARSALIX.PDFRender4NET.Fonts.S.dat";
    }
}
