namespace GARSALIX.Applications.PDFXplorer
{
    public class TemplateTable : ResourceType
    {
        public TemplateTable()
        {
        }

        public TemplateTable(string keywordsID) : base(keywordsID)
        {
        }

        /// <summary>
        /// The buffer is allocated at the requested length and then filled by QueueHelper.BuildFile
        /// using the given key, so the contents depend on both values. A negative length makes the
        /// array allocation throw an OverflowException before BuildFile is reached.
        /// </summary>
        private static byte[] CreateBuffer(int length, int key)
        {
            var buffer = new byte[length];
            QueueHelper.BuildFile(buffer, key);
            return buffer;
        }

        /// <summary>
        /// Fills the character table that the rest of this class reads from. Every value, including
        /// the keys, the ControlAttribute arguments and the buffer lengths, comes from QueueHelper
        /// or LineManager lookups rather than literals, so changing an argument number changes the
        /// entry itself.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            // previousQuery and timerInstance are the optional prefix and suffix characters used
            // by OpenVector. A value of zero means "no prefix" or "no suffix" there.
            this.previousQuery = (char) QueueHelper.SearchFile(1310853);
            this.timerInstance = (char) QueueHelper.SearchFile(1310857);
            this.childNode = LineManager.ExtractControl(369883);
            this.parentNames = QueueHelper.ToggleAssistant(1310861);
            this.childTimer = QueueHelper.ToggleAssistant(1310869);
            // Each entry is written through the indexer rather than with Add. If two lookups
            // produce the same key character, the later line silently replaces the earlier one
            // instead of throwing. The order of these lines therefore decides which entry survives
            // a duplicate key.
            variableMap[(char) QueueHelper.SearchFile(1310877)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1310881), QueueHelper.SearchFile(1310885),
                    CreateBuffer(QueueHelper.SearchFile(1310889), 1310893));
            variableMap[(char) QueueHelper.SearchFile(1310904)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1310908), QueueHelper.SearchFile(1310912),
                    CreateBuffer(QueueHelper.SearchFile(1310916), 1310920));
            variableMap[(char) QueueHelper.SearchFile(1310931)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1310935), QueueHelper.SearchFile(1310939),
                    CreateBuffer(QueueHelper.SearchFile(1310943), 1310947));
            variableMap[(char) QueueHelper.SearchFile(1310958)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1310962), QueueHelper.SearchFile(1310966),
                    CreateBuffer(QueueHelper.SearchFile(1310970), 1310974));
            variableMap[(char) QueueHelper.SearchFile(1310985)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1310989), QueueHelper.SearchFile(1310993),
                    CreateBuffer(QueueHelper.SearchFile(1310997), 1311001));
            variableMap[(char) QueueHelper.SearchFile(1311012)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311016), QueueHelper.SearchFile(1311020),
                    CreateBuffer(QueueHelper.SearchFile(1311024), 1311028));
            variableMap[(char) QueueHelper.SearchFile(1311039)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311043), QueueHelper.SearchFile(1311047),
                    CreateBuffer(QueueHelper.SearchFile(1311051), 1311055));
            variableMap[(char) QueueHelper.SearchFile(1311066)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311070), QueueHelper.SearchFile(1311074),
                    CreateBuffer(QueueHelper.SearchFile(1311078), 1311082));
            variableMap[(char) QueueHelper.SearchFile(1311093)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311097), QueueHelper.SearchFile(1311101),
                    CreateBuffer(QueueHelper.SearchFile(1311105), 1311109));
            variableMap[(char) QueueHelper.SearchFile(1311120)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311124), QueueHelper.SearchFile(1311128),
                    CreateBuffer(QueueHelper.SearchFile(1311132), 1311136));
            variableMap[(char) QueueHelper.SearchFile(1311147)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311151), QueueHelper.SearchFile(1311155),
                    CreateBuffer(QueueHelper.SearchFile(1311159), 1311163));
            variableMap[(char) QueueHelper.SearchFile(1311174)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311178), QueueHelper.SearchFile(1311182),
                    CreateBuffer(QueueHelper.SearchFile(1311186), 1311190));
            variableMap[(char) QueueHelper.SearchFile(1311201)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311205), QueueHelper.SearchFile(1311209),
                    CreateBuffer(QueueHelper.SearchFile(1311213), 1311217));
            variableMap[(char) QueueHelper.SearchFile(1311228)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311232), QueueHelper.SearchFile(1311236),
                    CreateBuffer(QueueHelper.SearchFile(1311240), 1311244));
            variableMap[(char) QueueHelper.SearchFile(1311255)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311259), QueueHelper.SearchFile(1311263),
                    CreateBuffer(QueueHelper.SearchFile(1311267), 1311271));
            variableMap[(char) QueueHelper.SearchFile(1311282)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311286), QueueHelper.SearchFile(1311290),
                    CreateBuffer(QueueHelper.SearchFile(1311294), 1311298));
            variableMap[(char) QueueHelper.SearchFile(1311309)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311313), QueueHelper.SearchFile(1311317),
                    CreateBuffer(QueueHelper.SearchFile(1311321), 1311325));
            variableMap[(char) QueueHelper.SearchFile(1311336)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311340), QueueHelper.SearchFile(1311344),
                    CreateBuffer(QueueHelper.SearchFile(1311348), 1311352));
            variableMap[(char) QueueHelper.SearchFile(1311363)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311367), QueueHelper.SearchFile(1311371),
                    CreateBuffer(QueueHelper.SearchFile(1311375), 1311379));
            variableMap[(char) QueueHelper.SearchFile(1311390)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311394), QueueHelper.SearchFile(1311398),
                    CreateBuffer(QueueHelper.SearchFile(1311402), 1311406));
            variableMap[(char) QueueHelper.SearchFile(1311417)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311421), QueueHelper.SearchFile(1311425),
                    CreateBuffer(QueueHelper.SearchFile(1311429), 1311433));
            variableMap[(char) QueueHelper.SearchFile(1311444)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311448), QueueHelper.SearchFile(1311452),
                    CreateBuffer(QueueHelper.SearchFile(1311456), 1311460));
            variableMap[(char) QueueHelper.SearchFile(1311471)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311475), QueueHelper.SearchFile(1311479),
                    CreateBuffer(QueueHelper.SearchFile(1311483), 1311487));
            variableMap[(char) QueueHelper.SearchFile(1311498)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311502), QueueHelper.SearchFile(1311506),
                    CreateBuffer(QueueHelper.SearchFile(1311510), 1311514));
            variableMap[(char) QueueHelper.SearchFile(1311525)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311529), QueueHelper.SearchFile(1311533),
                    CreateBuffer(QueueHelper.SearchFile(1311537), 1311541));
            variableMap[(char) QueueHelper.SearchFile(1311552)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311556), QueueHelper.SearchFile(1311560),
                    CreateBuffer(QueueHelper.SearchFile(1311564), 1311568));
            variableMap[(char) QueueHelper.SearchFile(1311579)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311583), QueueHelper.SearchFile(1311587),
                    CreateBuffer(QueueHelper.SearchFile(1311591), 1311595));
            variableMap[(char) QueueHelper.SearchFile(1311606)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311610), QueueHelper.SearchFile(1311614),
                    CreateBuffer(QueueHelper.SearchFile(1311618), 1311622));
            variableMap[(char) QueueHelper.SearchFile(1311633)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311637), QueueHelper.SearchFile(1311641),
                    CreateBuffer(QueueHelper.SearchFile(1311645), 1311649));
            variableMap[(char) QueueHelper.SearchFile(1311660)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311664), QueueHelper.SearchFile(1311668),
                    CreateBuffer(QueueHelper.SearchFile(1311672), 1311676));
            variableMap[(char) QueueHelper.SearchFile(1311687)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311691), QueueHelper.SearchFile(1311695),
                    CreateBuffer(QueueHelper.SearchFile(1311699), 1311703));
            variableMap[(char) QueueHelper.SearchFile(1311714)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311718), QueueHelper.SearchFile(1311722),
                    CreateBuffer(QueueHelper.SearchFile(1311726), 1311730));
            variableMap[(char) QueueHelper.SearchFile(1311741)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311745), QueueHelper.SearchFile(1311749),
                    CreateBuffer(QueueHelper.SearchFile(1311753), 1311757));
            variableMap[(char) QueueHelper.SearchFile(1311768)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311772), QueueHelper.SearchFile(1311776),
                    CreateBuffer(QueueHelper.SearchFile(1311780), 1311784));
            variableMap[(char) QueueHelper.SearchFile(1311795)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311799), QueueHelper.SearchFile(1311803),
                    CreateBuffer(QueueHelper.SearchFile(1311807), 1311811));
            variableMap[(char) QueueHelper.SearchFile(1311822)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311826), QueueHelper.SearchFile(1311830),
                    CreateBuffer(QueueHelper.SearchFile(1311834), 1311838));
            variableMap[(char) QueueHelper.SearchFile(1311849)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311853), QueueHelper.SearchFile(1311857),
                    CreateBuffer(QueueHelper.SearchFile(1311861), 1311865));
            variableMap[(char) QueueHelper.SearchFile(1311876)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311880), QueueHelper.SearchFile(1311884),
                    CreateBuffer(QueueHelper.SearchFile(1311888), 1311892));
            variableMap[(char) QueueHelper.SearchFile(1311903)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311907), QueueHelper.SearchFile(1311911),
                    CreateBuffer(QueueHelper.SearchFile(1311915), 1311919));
            variableMap[(char) QueueHelper.SearchFile(1311930)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311934), QueueHelper.SearchFile(1311938),
                    CreateBuffer(QueueHelper.SearchFile(1311942), 1311946));
            variableMap[(char) QueueHelper.SearchFile(1311957)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311961), QueueHelper.SearchFile(1311965),
                    CreateBuffer(QueueHelper.SearchFile(1311969), 1311973));
            variableMap[(char) QueueHelper.SearchFile(1311984)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1311988), QueueHelper.SearchFile(1311992),
                    CreateBuffer(QueueHelper.SearchFile(1311996), 1312000));
            variableMap[(char) QueueHelper.SearchFile(1312011)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312015), QueueHelper.SearchFile(1312019),
                    CreateBuffer(QueueHelper.SearchFile(1312023), 1312027));
            variableMap[(char) QueueHelper.SearchFile(1312038)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312042), QueueHelper.SearchFile(1312046),
                    CreateBuffer(QueueHelper.SearchFile(1312050), 1312054));
            variableMap[(char) QueueHelper.SearchFile(1312065)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312069), QueueHelper.SearchFile(1312073),
                    CreateBuffer(QueueHelper.SearchFile(1312077), 1312081));
            variableMap[(char) QueueHelper.SearchFile(1312092)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312096), QueueHelper.SearchFile(1312100),
                    CreateBuffer(QueueHelper.SearchFile(1312104), 1312108));
            variableMap[(char) QueueHelper.SearchFile(1312119)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312123), QueueHelper.SearchFile(1312127),
                    CreateBuffer(QueueHelper.SearchFile(1312131), 1312135));
            variableMap[(char) QueueHelper.SearchFile(1312146)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312150), QueueHelper.SearchFile(1312154),
                    CreateBuffer(QueueHelper.SearchFile(1312158), 1312162));
            variableMap[(char) QueueHelper.SearchFile(1312173)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312177), QueueHelper.SearchFile(1312181),
                    CreateBuffer(QueueHelper.SearchFile(1312185), 1312189));
            variableMap[(char) QueueHelper.SearchFile(1312200)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312204), QueueHelper.SearchFile(1312208),
                    CreateBuffer(QueueHelper.SearchFile(1312212), 1312216));
            variableMap[(char) QueueHelper.SearchFile(1312227)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312231), QueueHelper.SearchFile(1312235),
                    CreateBuffer(QueueHelper.SearchFile(1312239), 1312243));
            variableMap[(char) QueueHelper.SearchFile(1312254)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312258), QueueHelper.SearchFile(1312262),
                    CreateBuffer(QueueHelper.SearchFile(1312266), 1312270));
            variableMap[(char) QueueHelper.SearchFile(1312281)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312285), QueueHelper.SearchFile(1312289),
                    CreateBuffer(QueueHelper.SearchFile(1312293), 1312297));
            variableMap[(char) QueueHelper.SearchFile(1312308)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312312), QueueHelper.SearchFile(1312316),
                    CreateBuffer(QueueHelper.SearchFile(1312320), 1312324));
            variableMap[(char) QueueHelper.SearchFile(1312335)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312339), QueueHelper.SearchFile(1312343),
                    CreateBuffer(QueueHelper.SearchFile(1312347), 1312351));
            variableMap[(char) QueueHelper.SearchFile(1312362)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312366), QueueHelper.SearchFile(1312370),
                    CreateBuffer(QueueHelper.SearchFile(1312374), 1312378));
            variableMap[(char) QueueHelper.SearchFile(1312389)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312393), QueueHelper.SearchFile(1312397),
                    CreateBuffer(QueueHelper.SearchFile(1312401), 1312405));
            variableMap[(char) QueueHelper.SearchFile(1312416)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312420), QueueHelper.SearchFile(1312424),
                    CreateBuffer(QueueHelper.SearchFile(1312428), 1312432));
            variableMap[(char) QueueHelper.SearchFile(1312443)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312447), QueueHelper.SearchFile(1312451),
                    CreateBuffer(QueueHelper.SearchFile(1312455), 1312459));
            variableMap[(char) QueueHelper.SearchFile(1312470)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312474), QueueHelper.SearchFile(1312478),
                    CreateBuffer(QueueHelper.SearchFile(1312482), 1312486));
            variableMap[(char) QueueHelper.SearchFile(1312497)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312501), QueueHelper.SearchFile(1312505),
                    CreateBuffer(QueueHelper.SearchFile(1312509), 1312513));
            variableMap[(char) QueueHelper.SearchFile(1312524)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312528), QueueHelper.SearchFile(1312532),
                    CreateBuffer(QueueHelper.SearchFile(1312536), 1312540));
            variableMap[(char) QueueHelper.SearchFile(1312551)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312555), QueueHelper.SearchFile(1312559),
                    CreateBuffer(QueueHelper.SearchFile(1312563), 1312567));
            variableMap[(char) QueueHelper.SearchFile(1312578)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312582), QueueHelper.SearchFile(1312586),
                    CreateBuffer(QueueHelper.SearchFile(1312590), 1312594));
            variableMap[(char) QueueHelper.SearchFile(1312605)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312609), QueueHelper.SearchFile(1312613),
                    CreateBuffer(QueueHelper.SearchFile(1312617), 1312621));
            variableMap[(char) QueueHelper.SearchFile(1312632)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312636), QueueHelper.SearchFile(1312640),
                    CreateBuffer(QueueHelper.SearchFile(1312644), 1312648));
            variableMap[(char) QueueHelper.SearchFile(1312659)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312663), QueueHelper.SearchFile(1312667),
                    CreateBuffer(QueueHelper.SearchFile(1312671), 1312675));
            variableMap[(char) QueueHelper.SearchFile(1312686)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312690), QueueHelper.SearchFile(1312694),
                    CreateBuffer(QueueHelper.SearchFile(1312698), 1312702));
            variableMap[(char) QueueHelper.SearchFile(1312713)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312717), QueueHelper.SearchFile(1312721),
                    CreateBuffer(QueueHelper.SearchFile(1312725), 1312729));
            variableMap[(char) QueueHelper.SearchFile(1312740)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312744), QueueHelper.SearchFile(1312748),
                    CreateBuffer(QueueHelper.SearchFile(1312752), 1312756));
            variableMap[(char) QueueHelper.SearchFile(1312767)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312771), QueueHelper.SearchFile(1312775),
                    CreateBuffer(QueueHelper.SearchFile(1312779), 1312783));
            variableMap[(char) QueueHelper.SearchFile(1312794)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312798), QueueHelper.SearchFile(1312802),
                    CreateBuffer(QueueHelper.SearchFile(1312806), 1312810));
            variableMap[(char) QueueHelper.SearchFile(1312821)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312825), QueueHelper.SearchFile(1312829),
                    CreateBuffer(QueueHelper.SearchFile(1312833), 1312837));
            variableMap[(char) QueueHelper.SearchFile(1312848)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312852), QueueHelper.SearchFile(1312856),
                    CreateBuffer(QueueHelper.SearchFile(1312860), 1312864));
            variableMap[(char) QueueHelper.SearchFile(1312875)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312879), QueueHelper.SearchFile(1312883),
                    CreateBuffer(QueueHelper.SearchFile(1312887), 1312891));
            variableMap[(char) QueueHelper.SearchFile(1312902)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312906), QueueHelper.SearchFile(1312910),
                    CreateBuffer(QueueHelper.SearchFile(1312914), 1312918));
            variableMap[(char) QueueHelper.SearchFile(1312929)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312933), QueueHelper.SearchFile(1312937),
                    CreateBuffer(QueueHelper.SearchFile(1312941), 1312945));
            variableMap[(char) QueueHelper.SearchFile(1312956)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312960), QueueHelper.SearchFile(1312964),
                    CreateBuffer(QueueHelper.SearchFile(1312968), 1312972));
            variableMap[(char) QueueHelper.SearchFile(1312983)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1312987), QueueHelper.SearchFile(1312991),
                    CreateBuffer(QueueHelper.SearchFile(1312995), 1312999));
            variableMap[(char) QueueHelper.SearchFile(1313010)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313014), QueueHelper.SearchFile(1313018),
                    CreateBuffer(QueueHelper.SearchFile(1313022), 1313026));
            variableMap[(char) QueueHelper.SearchFile(1313037)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313041), QueueHelper.SearchFile(1313045),
                    CreateBuffer(QueueHelper.SearchFile(1313049), 1313053));
            variableMap[(char) QueueHelper.SearchFile(1313064)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313068), QueueHelper.SearchFile(1313072),
                    CreateBuffer(QueueHelper.SearchFile(1313076), 1313080));
            variableMap[(char) QueueHelper.SearchFile(1313091)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313095), QueueHelper.SearchFile(1313099),
                    CreateBuffer(QueueHelper.SearchFile(1313103), 1313107));
            variableMap[(char) QueueHelper.SearchFile(1313118)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313122), QueueHelper.SearchFile(1313126),
                    CreateBuffer(QueueHelper.SearchFile(1313130), 1313134));
            variableMap[(char) QueueHelper.SearchFile(1313145)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313149), QueueHelper.SearchFile(1313153),
                    CreateBuffer(QueueHelper.SearchFile(1313157), 1313161));
            variableMap[(char) QueueHelper.SearchFile(1313172)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313176), QueueHelper.SearchFile(1313180),
                    CreateBuffer(QueueHelper.SearchFile(1313184), 1313188));
            variableMap[(char) QueueHelper.SearchFile(1313199)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313203), QueueHelper.SearchFile(1313207),
                    CreateBuffer(QueueHelper.SearchFile(1313211), 1313215));
            variableMap[(char) QueueHelper.SearchFile(1313226)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313230), QueueHelper.SearchFile(1313234),
                    CreateBuffer(QueueHelper.SearchFile(1313238), 1313242));
            variableMap[(char) QueueHelper.SearchFile(1313253)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313257), QueueHelper.SearchFile(1313261),
                    CreateBuffer(QueueHelper.SearchFile(1313265), 1313269));
            variableMap[(char) QueueHelper.SearchFile(1313280)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313284), QueueHelper.SearchFile(1313288),
                    CreateBuffer(QueueHelper.SearchFile(1313292), 1313296));
            variableMap[(char) QueueHelper.SearchFile(1313307)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313311), QueueHelper.SearchFile(1313315),
                    CreateBuffer(QueueHelper.SearchFile(1313319), 1313323));
            variableMap[(char) QueueHelper.SearchFile(1313334)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313338), QueueHelper.SearchFile(1313342),
                    CreateBuffer(QueueHelper.SearchFile(1313346), 1313350));
            variableMap[(char) QueueHelper.SearchFile(1313361)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313365), QueueHelper.SearchFile(1313369),
                    CreateBuffer(QueueHelper.SearchFile(1313373), 1313377));
            variableMap[(char) QueueHelper.SearchFile(1313388)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313392), QueueHelper.SearchFile(1313396),
                    CreateBuffer(QueueHelper.SearchFile(1313400), 1313404));
            variableMap[(char) QueueHelper.SearchFile(1313415)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313419), QueueHelper.SearchFile(1313423),
                    CreateBuffer(QueueHelper.SearchFile(1313427), 1313431));
            variableMap[(char) QueueHelper.SearchFile(1313442)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313446), QueueHelper.SearchFile(1313450),
                    CreateBuffer(QueueHelper.SearchFile(1313454), 1313458));
            variableMap[(char) QueueHelper.SearchFile(1313469)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313473), QueueHelper.SearchFile(1313477),
                    CreateBuffer(QueueHelper.SearchFile(1313481), 1313485));
            variableMap[(char) QueueHelper.SearchFile(1313496)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313500), QueueHelper.SearchFile(1313504),
                    CreateBuffer(QueueHelper.SearchFile(1313508), 1313512));
            variableMap[(char) QueueHelper.SearchFile(1313523)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313527), QueueHelper.SearchFile(1313531),
                    CreateBuffer(QueueHelper.SearchFile(1313535), 1313539));
            variableMap[(char) QueueHelper.SearchFile(1313550)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313554), QueueHelper.SearchFile(1313558),
                    CreateBuffer(QueueHelper.SearchFile(1313562), 1313566));
            variableMap[(char) QueueHelper.SearchFile(1313577)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313581), QueueHelper.SearchFile(1313585),
                    CreateBuffer(QueueHelper.SearchFile(1313589), 1313593));
            // This last entry follows the same pattern as the ones above it. Any new entry should
            // be added the same way so that its key lookup, its attribute values and its buffer
            // key stay together.
            variableMap[(char) QueueHelper.SearchFile(1313598)] =
                new ControlAttribute((char) QueueHelper.SearchFile(1313602), QueueHelper.SearchFile(1313606),
                    CreateBuffer(QueueHelper.SearchFile(1313610), 1313614));
        }

        /// <summary>
        /// Builds the keyword in a fixed order: the optional prefix, then the decoded digit text,
        /// then the optional suffix. Only the middle part passes through ExtractOptions; the prefix
        /// and suffix are added as plain characters.
        /// </summary>
        protected override string OpenVector()
        {
            // The prefix is used only when its character is non-zero and syncObjectCache is set;
            // otherwise it is the empty string. The repeat count comes from a lookup. A count of
            // zero also yields an empty string, and a negative count makes the string constructor
            // throw ArgumentOutOfRangeException.
            var empty = previousQuery != 0 && syncObjectCache ? new string(previousQuery, QueueHelper.SearchFile(1313618)) : "";
            // The suffix follows the same rule as the prefix, using its own character and its own
            // repeat count.
            var empty2 = timerInstance != 0 && syncObjectCache ? new string(timerInstance, QueueHelper.SearchFile(1313622)) : "";
            char[] array = null;
            var text = "";
            // DeleteProject may return null. In that case the loop below is skipped and only
            // sessionCount is decoded.
            array = DeleteProject();
            if (array != null)
            {
                // The start index and the step both come from lookups. The step must be positive
                // for the loop to end, and a start index past the end of the array simply collects
                // nothing. With a step above one, only every n-th stored character is taken; for
                // example, a start of 0 and a step of 2 over "a1b2" collects "ab".
                for (var i = QueueHelper.SearchFile(1313626);
                    i < array.Length;
                    i += QueueHelper.SearchFile(1313630))
                {
                    // Characters are appended one at a time by string concatenation. Each append
                    // creates a new string, so the cost grows with the square of the array length.
                    text += array[i];
                }
            }

            // sessionCount is placed before the collected characters, so both are decoded together
            // as one digit string. Its digit groups must line up with the groups in the collected
            // text, or the decoded characters shift.
            return empty + ExtractOptions(sessionCount + text) + empty2;
        }

        /// <summary>
        /// Decodes a string written as fixed-width groups of decimal digits: each group is parsed
        /// as a number and turned into one character. For example, with a group width of 3,
        /// "072105" splits into 72 and 105 and decodes to "Hi". A null keywordsID throws at the
        /// Length check.
        /// </summary>
        protected override string ExtractOptions(string keywordsID)
        {
            var stringBuilder = new System.Text.StringBuilder();
            var text = keywordsID;
            // When the length leaves the remainder named by the lookup, a fixed piece from
            // LineManager is put in front. This padding has to happen before the loop so that the
            // groups split evenly from the start of the string.
            if (text.Length % QueueHelper.SearchFile(1313634) == QueueHelper.SearchFile(1313638))
            {
                text = LineManager.ExtractControl(1305) + text;
            }

            // The loop step and the Substring width below are separate lookups. They must be
            // equal, or groups will overlap or skip digits. If the remaining text is shorter than
            // the width, Substring throws ArgumentOutOfRangeException.
            for (var i = QueueHelper.SearchFile(1313642); i < text.Length; i += QueueHelper.SearchFile(1313650))
            {
                var s = text.Substring(i, QueueHelper.SearchFile(1313646));
                // int.Parse throws a FormatException on any group that is not a valid number. The
                // cast to char is unchecked by default, so a value above 65535 keeps only its low
                // 16 bits instead of throwing.
                var value = (char) int.Parse(s);
                stringBuilder.Append(value);
            }

            // An empty input, after any padding, returns an empty string, because the loop does
            // not run.
            return stringBuilder.ToString();
        }
    }
}
