/*
 * Reads a versioned binary record from a Stream into a ControlList and gives each entry of its
 * LoadTemplate string array a name. The static constructor builds the shared pathHeader array
 * once, before the type is first used; every instance then draws names from it. ToggleDirectory is
 * the factory. It reads a fixed sequence of numeric fields through the PcitureCollection readers,
 * threading the inherited lockLength state through each call by reference. The first value read,
 * versionAvailable, decides whether names are copied in order from pathHeader, looked up by index,
 * or partly read as ASCII strings from the stream.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Holds one parsed record: its numeric header values are exposed as pass-through properties,
	/// and LoadTemplate holds the resolved names. EditorBrowsableState.Never only hides the type
	/// from IntelliSense; it stays public and callable.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ControlList : PcitureCollection
	{
		/// <summary>
		/// Shared by every instance and filled once by the static constructor. ToggleDirectory
		/// copies entries from it either by position or by an index read from the stream, so the
		/// order of its slots is part of the format.
		/// </summary>
		private static string[] pathHeader;

		/// <summary>
		/// First value ToggleDirectory reads, through DisposeCondition. It is the selector that
		/// picks which of the name-filling branches runs.
		/// </summary>
		private uint versionAvailable;

		/// <summary>
		/// Second value read, through GenerateBookmark, and the only floating-point field in the
		/// sequence.
		/// </summary>
		private double cancelList;

		/// <summary>
		/// Third value read, through TestComponent. Together with variableInitialized it forms the
		/// only pair of 16-bit signed values in the header.
		/// </summary>
		private short timerSet;

		/// <summary>
		/// Fourth value read, again through TestComponent, directly after timerSet.
		/// </summary>
		private short variableInitialized;

		/// <summary>
		/// First of five consecutive uint values that ToggleDirectory reads through
		/// DisposeCondition after the two shorts.
		/// </summary>
		private uint logAvailable;

		private uint namesInitialized;

		private uint uriSet;

		private uint nextOptions;

		/// <summary>
		/// Last of the five consecutive uint values. The name data that follows in the stream
		/// starts right after it.
		/// </summary>
		private uint sessionAvailable;

		/// <summary>
		/// ToggleDirectory does not fill this from the stream. Because the field is private, only
		/// the BatchBuildTextFile property reads or writes it.
		/// </summary>
		private ushort outputToken;

		/// <summary>
		/// Like outputToken, this is not touched by ToggleDirectory; only the HideOutline property
		/// reaches it.
		/// </summary>
		private ushort[] cancelSet;

		/// <summary>
		/// Backing array for LoadTemplate. ToggleDirectory writes to it through the property and
		/// also directly (the custom-name pass), and both refer to the same array.
		/// </summary>
		private string[] windowInitialized;

		/// <summary>
		/// Internal, so outside code obtains instances only through ToggleDirectory or other
		/// members of the assembly.
		/// </summary>
		internal ControlList()
		{
			// Sets the inherited containerCache to the value FileStream.ProcessOutline returns for
			// this argument, before any stream data is read.
			containerCache = FileStream.ProcessOutline(1434892);
		}

		/// <summary>
		/// The runtime runs this once, before the first instance is created or a static member is
		/// accessed. If any lookup below throws, the type cannot be initialized and later uses of
		/// ControlList fail with TypeInitializationException.
		/// </summary>
		static ControlList()
		{
			// The array length comes from FileStream.ProcessOutline. Every index written below
			// must fall inside that length or the static constructor throws
			// IndexOutOfRangeException.
			string[] names = new string[FileStream.ProcessOutline(1434896)];
			// Each slot is filled with the string DeploymentProvider.FindCondition returns for the
			// given argument; the slot index comes from FileStream.ProcessOutline. The index
			// arguments rise in steps of four throughout the block.
			names[FileStream.ProcessOutline(1434900)] = DeploymentProvider.FindCondition(345494);
			names[FileStream.ProcessOutline(1434904)] = DeploymentProvider.FindCondition(352071);
			names[FileStream.ProcessOutline(1434908)] = DeploymentProvider.FindCondition(352082);
			names[FileStream.ProcessOutline(1434912)] = DeploymentProvider.FindCondition(345509);
			names[FileStream.ProcessOutline(1434916)] = DeploymentProvider.FindCondition(345520);
			names[FileStream.ProcessOutline(1434920)] = DeploymentProvider.FindCondition(345533);
			names[FileStream.ProcessOutline(1434924)] = DeploymentProvider.FindCondition(345550);
			names[FileStream.ProcessOutline(1434928)] = DeploymentProvider.FindCondition(345571);
			names[FileStream.ProcessOutline(1434932)] = DeploymentProvider.FindCondition(345584);
			names[FileStream.ProcessOutline(1434936)] = DeploymentProvider.FindCondition(345599);
			names[FileStream.ProcessOutline(1434940)] = DeploymentProvider.FindCondition(346343);
			names[FileStream.ProcessOutline(1434944)] = DeploymentProvider.FindCondition(345639);
			names[FileStream.ProcessOutline(1434948)] = DeploymentProvider.FindCondition(345658);
			names[FileStream.ProcessOutline(1434952)] = DeploymentProvider.FindCondition(345679);
			names[FileStream.ProcessOutline(1434956)] = DeploymentProvider.FindCondition(345696);
			names[FileStream.ProcessOutline(1434960)] = DeploymentProvider.FindCondition(345705);
			names[FileStream.ProcessOutline(1434964)] = DeploymentProvider.FindCondition(345716);
			names[FileStream.ProcessOutline(1434968)] = DeploymentProvider.FindCondition(345729);
			names[FileStream.ProcessOutline(1434972)] = DeploymentProvider.FindCondition(345742);
			names[FileStream.ProcessOutline(1434976)] = DeploymentProvider.FindCondition(345753);
			names[FileStream.ProcessOutline(1434980)] = DeploymentProvider.FindCondition(345762);
			names[FileStream.ProcessOutline(1434984)] = DeploymentProvider.FindCondition(345769);
			names[FileStream.ProcessOutline(1434988)] = DeploymentProvider.FindCondition(345776);
			names[FileStream.ProcessOutline(1434992)] = DeploymentProvider.FindCondition(345787);
			names[FileStream.ProcessOutline(1434996)] = DeploymentProvider.FindCondition(345796);
			names[FileStream.ProcessOutline(1435000)] = DeploymentProvider.FindCondition(345805);
			names[FileStream.ProcessOutline(1435004)] = DeploymentProvider.FindCondition(345812);
			names[FileStream.ProcessOutline(1435008)] = DeploymentProvider.FindCondition(345823);
			names[FileStream.ProcessOutline(1435012)] = DeploymentProvider.FindCondition(345834);
			names[FileStream.ProcessOutline(1435016)] = DeploymentProvider.FindCondition(345843);
			names[FileStream.ProcessOutline(1435020)] = DeploymentProvider.FindCondition(345854);
			names[FileStream.ProcessOutline(1435024)] = DeploymentProvider.FindCondition(345873);
			names[FileStream.ProcessOutline(1435028)] = DeploymentProvider.FindCondition(345882);
			names[FileStream.ProcessOutline(1435032)] = DeploymentProvider.FindCondition(345893);
			names[FileStream.ProcessOutline(1435036)] = DeploymentProvider.FindCondition(345908);
			names[FileStream.ProcessOutline(1435040)] = DeploymentProvider.FindCondition(345925);
			names[FileStream.ProcessOutline(1435044)] = DeploymentProvider.FindCondition(1308);
			names[FileStream.ProcessOutline(1435048)] = DeploymentProvider.FindCondition(13899);
			names[FileStream.ProcessOutline(1435052)] = DeploymentProvider.FindCondition(345930);
			names[FileStream.ProcessOutline(1435056)] = DeploymentProvider.FindCondition(345933);
			names[FileStream.ProcessOutline(1435060)] = DeploymentProvider.FindCondition(345936);
			names[FileStream.ProcessOutline(1435064)] = DeploymentProvider.FindCondition(345939);
			names[FileStream.ProcessOutline(1435068)] = DeploymentProvider.FindCondition(345942);
			names[FileStream.ProcessOutline(1435072)] = DeploymentProvider.FindCondition(26828);
			names[FileStream.ProcessOutline(1435076)] = DeploymentProvider.FindCondition(345945);
			names[FileStream.ProcessOutline(1435080)] = DeploymentProvider.FindCondition(345948);
			names[FileStream.ProcessOutline(1435084)] = DeploymentProvider.FindCondition(345951);
			names[FileStream.ProcessOutline(1435088)] = DeploymentProvider.FindCondition(345954);
			names[FileStream.ProcessOutline(1435092)] = DeploymentProvider.FindCondition(345957);
			names[FileStream.ProcessOutline(1435096)] = DeploymentProvider.FindCondition(345960);
			names[FileStream.ProcessOutline(1435100)] = DeploymentProvider.FindCondition(345963);
			names[FileStream.ProcessOutline(1435104)] = DeploymentProvider.FindCondition(345966);
			names[FileStream.ProcessOutline(1435108)] = DeploymentProvider.FindCondition(345969);
			names[FileStream.ProcessOutline(1435112)] = DeploymentProvider.FindCondition(345972);
			names[FileStream.ProcessOutline(1435116)] = DeploymentProvider.FindCondition(345975);
			names[FileStream.ProcessOutline(1435120)] = DeploymentProvider.FindCondition(345978);
			names[FileStream.ProcessOutline(1435124)] = DeploymentProvider.FindCondition(16046);
			names[FileStream.ProcessOutline(1435128)] = DeploymentProvider.FindCondition(345981);
			names[FileStream.ProcessOutline(1435132)] = DeploymentProvider.FindCondition(345984);
			names[FileStream.ProcessOutline(1435136)] = DeploymentProvider.FindCondition(1311);
			names[FileStream.ProcessOutline(1435140)] = DeploymentProvider.FindCondition(345987);
			names[FileStream.ProcessOutline(1435144)] = DeploymentProvider.FindCondition(340723);
			names[FileStream.ProcessOutline(1435148)] = DeploymentProvider.FindCondition(345990);
			names[FileStream.ProcessOutline(1435152)] = DeploymentProvider.FindCondition(346013);
			names[FileStream.ProcessOutline(1435156)] = DeploymentProvider.FindCondition(346032);
			names[FileStream.ProcessOutline(1435160)] = DeploymentProvider.FindCondition(346057);
			names[FileStream.ProcessOutline(1435164)] = DeploymentProvider.FindCondition(346080);
			names[FileStream.ProcessOutline(1435168)] = DeploymentProvider.FindCondition(346765);
			names[FileStream.ProcessOutline(1435172)] = DeploymentProvider.FindCondition(346120);
			names[FileStream.ProcessOutline(1435176)] = DeploymentProvider.FindCondition(346123);
			names[FileStream.ProcessOutline(1435180)] = DeploymentProvider.FindCondition(345369);
			names[FileStream.ProcessOutline(1435184)] = DeploymentProvider.FindCondition(344181);
			names[FileStream.ProcessOutline(1435188)] = DeploymentProvider.FindCondition(346126);
			names[FileStream.ProcessOutline(1435192)] = DeploymentProvider.FindCondition(31440);
			names[FileStream.ProcessOutline(1435196)] = DeploymentProvider.FindCondition(29625);
			names[FileStream.ProcessOutline(1435200)] = DeploymentProvider.FindCondition(345378);
			names[FileStream.ProcessOutline(1435204)] = DeploymentProvider.FindCondition(346129);
			names[FileStream.ProcessOutline(1435208)] = DeploymentProvider.FindCondition(346132);
			names[FileStream.ProcessOutline(1435212)] = DeploymentProvider.FindCondition(29633);
			names[FileStream.ProcessOutline(1435216)] = DeploymentProvider.FindCondition(26810);
			names[FileStream.ProcessOutline(1435220)] = DeploymentProvider.FindCondition(345366);
			names[FileStream.ProcessOutline(1435224)] = DeploymentProvider.FindCondition(26825);
			names[FileStream.ProcessOutline(1435228)] = DeploymentProvider.FindCondition(346135);
			names[FileStream.ProcessOutline(1435232)] = DeploymentProvider.FindCondition(346138);
			names[FileStream.ProcessOutline(1435236)] = DeploymentProvider.FindCondition(346141);
			names[FileStream.ProcessOutline(1435240)] = DeploymentProvider.FindCondition(346144);
			names[FileStream.ProcessOutline(1435244)] = DeploymentProvider.FindCondition(346147);
			names[FileStream.ProcessOutline(1435248)] = DeploymentProvider.FindCondition(346150);
			names[FileStream.ProcessOutline(1435252)] = DeploymentProvider.FindCondition(26822);
			names[FileStream.ProcessOutline(1435256)] = DeploymentProvider.FindCondition(345372);
			names[FileStream.ProcessOutline(1435260)] = DeploymentProvider.FindCondition(346153);
			names[FileStream.ProcessOutline(1435264)] = DeploymentProvider.FindCondition(1314);
			names[FileStream.ProcessOutline(1435268)] = DeploymentProvider.FindCondition(345375);
			names[FileStream.ProcessOutline(1435272)] = DeploymentProvider.FindCondition(346156);
			names[FileStream.ProcessOutline(1435276)] = DeploymentProvider.FindCondition(346159);
			names[FileStream.ProcessOutline(1435280)] = DeploymentProvider.FindCondition(346178);
			names[FileStream.ProcessOutline(1435284)] = DeploymentProvider.FindCondition(346185);
			names[FileStream.ProcessOutline(1435288)] = DeploymentProvider.FindCondition(346206);
			// The argument passed to FindCondition does not follow the slot order, so reordering
			// these lines would change which string sits at which index.
			names[FileStream.ProcessOutline(1435292)] = DeploymentProvider.FindCondition(347508);
			names[FileStream.ProcessOutline(1435296)] = DeploymentProvider.FindCondition(347540);
			names[FileStream.ProcessOutline(1435300)] = DeploymentProvider.FindCondition(347564);
			names[FileStream.ProcessOutline(1435304)] = DeploymentProvider.FindCondition(347581);
			names[FileStream.ProcessOutline(1435308)] = DeploymentProvider.FindCondition(347717);
			names[FileStream.ProcessOutline(1435312)] = DeploymentProvider.FindCondition(347766);
			names[FileStream.ProcessOutline(1435316)] = DeploymentProvider.FindCondition(347860);
			names[FileStream.ProcessOutline(1435320)] = DeploymentProvider.FindCondition(347937);
			names[FileStream.ProcessOutline(1435324)] = DeploymentProvider.FindCondition(347992);
			names[FileStream.ProcessOutline(1435328)] = DeploymentProvider.FindCondition(347950);
			names[FileStream.ProcessOutline(1435332)] = DeploymentProvider.FindCondition(347973);
			names[FileStream.ProcessOutline(1435336)] = DeploymentProvider.FindCondition(348016);
			names[FileStream.ProcessOutline(1435340)] = DeploymentProvider.FindCondition(348005);
			names[FileStream.ProcessOutline(1435344)] = DeploymentProvider.FindCondition(348029);
			names[FileStream.ProcessOutline(1435348)] = DeploymentProvider.FindCondition(348046);
			names[FileStream.ProcessOutline(1435352)] = DeploymentProvider.FindCondition(348101);
			names[FileStream.ProcessOutline(1435356)] = DeploymentProvider.FindCondition(348059);
			names[FileStream.ProcessOutline(1435360)] = DeploymentProvider.FindCondition(348082);
			names[FileStream.ProcessOutline(1435364)] = DeploymentProvider.FindCondition(348114);
			names[FileStream.ProcessOutline(1435368)] = DeploymentProvider.FindCondition(348169);
			names[FileStream.ProcessOutline(1435372)] = DeploymentProvider.FindCondition(348127);
			names[FileStream.ProcessOutline(1435376)] = DeploymentProvider.FindCondition(348150);
			names[FileStream.ProcessOutline(1435380)] = DeploymentProvider.FindCondition(348182);
			names[FileStream.ProcessOutline(1435384)] = DeploymentProvider.FindCondition(348195);
			names[FileStream.ProcessOutline(1435388)] = DeploymentProvider.FindCondition(348250);
			names[FileStream.ProcessOutline(1435392)] = DeploymentProvider.FindCondition(348208);
			names[FileStream.ProcessOutline(1435396)] = DeploymentProvider.FindCondition(348231);
			names[FileStream.ProcessOutline(1435400)] = DeploymentProvider.FindCondition(348263);
			names[FileStream.ProcessOutline(1435404)] = DeploymentProvider.FindCondition(348289);
			names[FileStream.ProcessOutline(1435408)] = DeploymentProvider.FindCondition(348344);
			names[FileStream.ProcessOutline(1435412)] = DeploymentProvider.FindCondition(348302);
			names[FileStream.ProcessOutline(1435416)] = DeploymentProvider.FindCondition(348325);
			names[FileStream.ProcessOutline(1435420)] = DeploymentProvider.FindCondition(346497);
			names[FileStream.ProcessOutline(1435424)] = DeploymentProvider.FindCondition(347296);
			names[FileStream.ProcessOutline(1435428)] = DeploymentProvider.FindCondition(346248);
			names[FileStream.ProcessOutline(1435432)] = DeploymentProvider.FindCondition(346257);
			names[FileStream.ProcessOutline(1435436)] = DeploymentProvider.FindCondition(346311);
			names[FileStream.ProcessOutline(1435440)] = DeploymentProvider.FindCondition(346577);
			names[FileStream.ProcessOutline(1435444)] = DeploymentProvider.FindCondition(346558);
			names[FileStream.ProcessOutline(1435448)] = DeploymentProvider.FindCondition(347102);
			names[FileStream.ProcessOutline(1435452)] = DeploymentProvider.FindCondition(347370);
			names[FileStream.ProcessOutline(1435456)] = DeploymentProvider.FindCondition(347453);
			names[FileStream.ProcessOutline(1435460)] = DeploymentProvider.FindCondition(347172);
			names[FileStream.ProcessOutline(1435464)] = DeploymentProvider.FindCondition(346776);
			names[FileStream.ProcessOutline(1435468)] = DeploymentProvider.FindCondition(346862);
			names[FileStream.ProcessOutline(1435472)] = DeploymentProvider.FindCondition(352115);
			names[FileStream.ProcessOutline(1435476)] = DeploymentProvider.FindCondition(346965);
			names[FileStream.ProcessOutline(1435480)] = DeploymentProvider.FindCondition(347006);
			names[FileStream.ProcessOutline(1435484)] = DeploymentProvider.FindCondition(352132);
			names[FileStream.ProcessOutline(1435488)] = DeploymentProvider.FindCondition(347213);
			names[FileStream.ProcessOutline(1435492)] = DeploymentProvider.FindCondition(352149);
			names[FileStream.ProcessOutline(1435496)] = DeploymentProvider.FindCondition(352168);
			names[FileStream.ProcessOutline(1435500)] = DeploymentProvider.FindCondition(346291);
			names[FileStream.ProcessOutline(1435504)] = DeploymentProvider.FindCondition(347167);
			names[FileStream.ProcessOutline(1435508)] = DeploymentProvider.FindCondition(352193);
			names[FileStream.ProcessOutline(1435512)] = DeploymentProvider.FindCondition(352216);
			names[FileStream.ProcessOutline(1435516)] = DeploymentProvider.FindCondition(352235);
			names[FileStream.ProcessOutline(1435520)] = DeploymentProvider.FindCondition(352250);
			names[FileStream.ProcessOutline(1435524)] = DeploymentProvider.FindCondition(352255);
			names[FileStream.ProcessOutline(1435528)] = DeploymentProvider.FindCondition(346970);
			names[FileStream.ProcessOutline(1435532)] = DeploymentProvider.FindCondition(347024);
			names[FileStream.ProcessOutline(1435536)] = DeploymentProvider.FindCondition(352272);
			names[FileStream.ProcessOutline(1435540)] = DeploymentProvider.FindCondition(347049);
			names[FileStream.ProcessOutline(1435544)] = DeploymentProvider.FindCondition(347084);
			names[FileStream.ProcessOutline(1435548)] = DeploymentProvider.FindCondition(346740);
			names[FileStream.ProcessOutline(1435552)] = DeploymentProvider.FindCondition(346227);
			names[FileStream.ProcessOutline(1435556)] = DeploymentProvider.FindCondition(347146);
			names[FileStream.ProcessOutline(1435560)] = DeploymentProvider.FindCondition(352283);
			names[FileStream.ProcessOutline(1435564)] = DeploymentProvider.FindCondition(346298);
			names[FileStream.ProcessOutline(1435568)] = DeploymentProvider.FindCondition(352298);
			names[FileStream.ProcessOutline(1435572)] = DeploymentProvider.FindCondition(352321);
			names[FileStream.ProcessOutline(1435576)] = DeploymentProvider.FindCondition(346391);
			names[FileStream.ProcessOutline(1435580)] = DeploymentProvider.FindCondition(346671);
			names[FileStream.ProcessOutline(1435584)] = DeploymentProvider.FindCondition(346700);
			names[FileStream.ProcessOutline(1435588)] = DeploymentProvider.FindCondition(352332);
			names[FileStream.ProcessOutline(1435592)] = DeploymentProvider.FindCondition(347527);
			names[FileStream.ProcessOutline(1435596)] = DeploymentProvider.FindCondition(347551);
			names[FileStream.ProcessOutline(1435600)] = DeploymentProvider.FindCondition(347798);
			names[FileStream.ProcessOutline(1435604)] = DeploymentProvider.FindCondition(347019);
			names[FileStream.ProcessOutline(1435608)] = DeploymentProvider.FindCondition(347097);
			names[FileStream.ProcessOutline(1435612)] = DeploymentProvider.FindCondition(346484);
			names[FileStream.ProcessOutline(1435616)] = DeploymentProvider.FindCondition(346952);
			names[FileStream.ProcessOutline(1435620)] = DeploymentProvider.FindCondition(346366);
			names[FileStream.ProcessOutline(1435624)] = DeploymentProvider.FindCondition(346644);
			names[FileStream.ProcessOutline(1435628)] = DeploymentProvider.FindCondition(346101);
			names[FileStream.ProcessOutline(1435632)] = DeploymentProvider.FindCondition(345618);
			names[FileStream.ProcessOutline(1435636)] = DeploymentProvider.FindCondition(347264);
			names[FileStream.ProcessOutline(1435640)] = DeploymentProvider.FindCondition(352365);
			names[FileStream.ProcessOutline(1435644)] = DeploymentProvider.FindCondition(348370);
			names[FileStream.ProcessOutline(1435648)] = DeploymentProvider.FindCondition(347905);
			names[FileStream.ProcessOutline(1435652)] = DeploymentProvider.FindCondition(346274);
			names[FileStream.ProcessOutline(1435656)] = DeploymentProvider.FindCondition(346326);
			names[FileStream.ProcessOutline(1435660)] = DeploymentProvider.FindCondition(346418);
			names[FileStream.ProcessOutline(1435664)] = DeploymentProvider.FindCondition(346445);
			names[FileStream.ProcessOutline(1435668)] = DeploymentProvider.FindCondition(346474);
			names[FileStream.ProcessOutline(1435672)] = DeploymentProvider.FindCondition(346479);
			names[FileStream.ProcessOutline(1435676)] = DeploymentProvider.FindCondition(346510);
			names[FileStream.ProcessOutline(1435680)] = DeploymentProvider.FindCondition(346529);
			names[FileStream.ProcessOutline(1435684)] = DeploymentProvider.FindCondition(346590);
			names[FileStream.ProcessOutline(1435688)] = DeploymentProvider.FindCondition(346619);
			names[FileStream.ProcessOutline(1435692)] = DeploymentProvider.FindCondition(346717);
			names[FileStream.ProcessOutline(1435696)] = DeploymentProvider.FindCondition(347485);
			names[FileStream.ProcessOutline(1435700)] = DeploymentProvider.FindCondition(347594);
			names[FileStream.ProcessOutline(1435704)] = DeploymentProvider.FindCondition(347472);
			names[FileStream.ProcessOutline(1435708)] = DeploymentProvider.FindCondition(347617);
			names[FileStream.ProcessOutline(1435712)] = DeploymentProvider.FindCondition(347636);
			names[FileStream.ProcessOutline(1435716)] = DeploymentProvider.FindCondition(347649);
			names[FileStream.ProcessOutline(1435720)] = DeploymentProvider.FindCondition(347662);
			names[FileStream.ProcessOutline(1435724)] = DeploymentProvider.FindCondition(347685);
			names[FileStream.ProcessOutline(1435728)] = DeploymentProvider.FindCondition(347704);
			names[FileStream.ProcessOutline(1435732)] = DeploymentProvider.FindCondition(347730);
			names[FileStream.ProcessOutline(1435736)] = DeploymentProvider.FindCondition(347743);
			names[FileStream.ProcessOutline(1435740)] = DeploymentProvider.FindCondition(352380);
			names[FileStream.ProcessOutline(1435744)] = DeploymentProvider.FindCondition(347785);
			names[FileStream.ProcessOutline(1435748)] = DeploymentProvider.FindCondition(347824);
			names[FileStream.ProcessOutline(1435752)] = DeploymentProvider.FindCondition(347837);
			names[FileStream.ProcessOutline(1435756)] = DeploymentProvider.FindCondition(347879);
			names[FileStream.ProcessOutline(1435760)] = DeploymentProvider.FindCondition(347054);
			names[FileStream.ProcessOutline(1435764)] = DeploymentProvider.FindCondition(346787);
			names[FileStream.ProcessOutline(1435768)] = DeploymentProvider.FindCondition(346808);
			names[FileStream.ProcessOutline(1435772)] = DeploymentProvider.FindCondition(346819);
			names[FileStream.ProcessOutline(1435776)] = DeploymentProvider.FindCondition(346832);
			names[FileStream.ProcessOutline(1435780)] = DeploymentProvider.FindCondition(346843);
			names[FileStream.ProcessOutline(1435784)] = DeploymentProvider.FindCondition(346879);
			names[FileStream.ProcessOutline(1435788)] = DeploymentProvider.FindCondition(346888);
			names[FileStream.ProcessOutline(1435792)] = DeploymentProvider.FindCondition(346903);
			names[FileStream.ProcessOutline(1435796)] = DeploymentProvider.FindCondition(346928);
			names[FileStream.ProcessOutline(1435800)] = DeploymentProvider.FindCondition(346941);
			names[FileStream.ProcessOutline(1435804)] = DeploymentProvider.FindCondition(346993);
			names[FileStream.ProcessOutline(1435808)] = DeploymentProvider.FindCondition(347071);
			names[FileStream.ProcessOutline(1435812)] = DeploymentProvider.FindCondition(347811);
			names[FileStream.ProcessOutline(1435816)] = DeploymentProvider.FindCondition(348276);
			names[FileStream.ProcessOutline(1435820)] = DeploymentProvider.FindCondition(347924);
			names[FileStream.ProcessOutline(1435824)] = DeploymentProvider.FindCondition(348389);
			names[FileStream.ProcessOutline(1435828)] = DeploymentProvider.FindCondition(347277);
			names[FileStream.ProcessOutline(1435832)] = DeploymentProvider.FindCondition(347191);
			names[FileStream.ProcessOutline(1435836)] = DeploymentProvider.FindCondition(347402);
			names[FileStream.ProcessOutline(1435840)] = DeploymentProvider.FindCondition(347892);
			names[FileStream.ProcessOutline(1435844)] = DeploymentProvider.FindCondition(348357);
			names[FileStream.ProcessOutline(1435848)] = DeploymentProvider.FindCondition(347232);
			names[FileStream.ProcessOutline(1435852)] = DeploymentProvider.FindCondition(347309);
			names[FileStream.ProcessOutline(1435856)] = DeploymentProvider.FindCondition(347391);
			names[FileStream.ProcessOutline(1435860)] = DeploymentProvider.FindCondition(347409);
			names[FileStream.ProcessOutline(1435864)] = DeploymentProvider.FindCondition(347123);
			names[FileStream.ProcessOutline(1435868)] = DeploymentProvider.FindCondition(347347);
			names[FileStream.ProcessOutline(1435872)] = DeploymentProvider.FindCondition(347426);
			names[FileStream.ProcessOutline(1435876)] = DeploymentProvider.FindCondition(347198);
			names[FileStream.ProcessOutline(1435880)] = DeploymentProvider.FindCondition(347243);
			names[FileStream.ProcessOutline(1435884)] = DeploymentProvider.FindCondition(347320);
			names[FileStream.ProcessOutline(1435888)] = DeploymentProvider.FindCondition(352391);
			// Slots are written by explicit index, so adding or removing a line here shifts
			// nothing else. A gap would instead leave that slot null.
			names[FileStream.ProcessOutline(1435892)] = DeploymentProvider.FindCondition(352402);
			names[FileStream.ProcessOutline(1435896)] = DeploymentProvider.FindCondition(352415);
			names[FileStream.ProcessOutline(1435900)] = DeploymentProvider.FindCondition(352428);
			names[FileStream.ProcessOutline(1435904)] = DeploymentProvider.FindCondition(352449);
			names[FileStream.ProcessOutline(1435908)] = DeploymentProvider.FindCondition(352466);
			names[FileStream.ProcessOutline(1435912)] = DeploymentProvider.FindCondition(352483);
			names[FileStream.ProcessOutline(1435916)] = DeploymentProvider.FindCondition(352496);
			names[FileStream.ProcessOutline(1435920)] = DeploymentProvider.FindCondition(352509);
			names[FileStream.ProcessOutline(1435924)] = DeploymentProvider.FindCondition(352522);
			names[FileStream.ProcessOutline(1435928)] = DeploymentProvider.FindCondition(352535);
			// Published only after every slot is written, so pathHeader is never seen half-filled
			// by code that runs after the static constructor.
			pathHeader = names;
		}

		/// <summary>
		/// Exposes versionAvailable unchanged. A value set here after parsing does not re-run the
		/// name selection in ToggleDirectory.
		/// </summary>
		internal uint UnregisterMethod
		{
			get
			{
				return versionAvailable;
			}
			set
			{
				versionAvailable = value;
			}
		}

		/// <summary>
		/// Pass-through for cancelList, the double read second from the stream.
		/// </summary>
		internal double QuotePath
		{
			get
			{
				return cancelList;
			}
			set
			{
				cancelList = value;
			}
		}

		/// <summary>
		/// Pass-through for timerSet, hidden from IntelliSense but public.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short SplitCondition
		{
			get
			{
				return timerSet;
			}
			set
			{
				timerSet = value;
			}
		}

		/// <summary>
		/// Pass-through for variableInitialized, the second of the two shorts.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short OrderSelection
		{
			get
			{
				return variableInitialized;
			}
			set
			{
				variableInitialized = value;
			}
		}

		/// <summary>
		/// Pass-through for logAvailable, the first uint after the shorts.
		/// </summary>
		internal uint ExtractCommand
		{
			get
			{
				return logAvailable;
			}
			set
			{
				logAvailable = value;
			}
		}

		/// <summary>
		/// Pass-through for namesInitialized, the second uint after the shorts.
		/// </summary>
		internal uint DetachImage
		{
			get
			{
				return namesInitialized;
			}
			set
			{
				namesInitialized = value;
			}
		}

		/// <summary>
		/// Pass-through for uriSet, the third uint after the shorts.
		/// </summary>
		internal uint SplitAssistant
		{
			get
			{
				return uriSet;
			}
			set
			{
				uriSet = value;
			}
		}

		/// <summary>
		/// Pass-through for nextOptions, the fourth uint after the shorts.
		/// </summary>
		internal uint SaveXmlFile
		{
			get
			{
				return nextOptions;
			}
			set
			{
				nextOptions = value;
			}
		}

		/// <summary>
		/// Pass-through for sessionAvailable, the last header value ToggleDirectory reads.
		/// </summary>
		internal uint AllocateAssistant
		{
			get
			{
				return sessionAvailable;
			}
			set
			{
				sessionAvailable = value;
			}
		}

		/// <summary>
		/// Pass-through for outputToken, which parsing leaves at its default of zero.
		/// </summary>
		internal ushort BatchBuildTextFile
		{
			get
			{
				return outputToken;
			}
			set
			{
				outputToken = value;
			}
		}

		/// <summary>
		/// Returns the array reference itself, so callers that change its elements change this
		/// object's data.
		/// </summary>
		internal ushort[] HideOutline
		{
			get
			{
				return cancelSet;
			}
			set
			{
				cancelSet = value;
			}
		}

		/// <summary>
		/// Returns the array reference itself. After ToggleDirectory its length equals the
		/// childCaption passed in, even when fewer names were filled.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] LoadTemplate
		{
			get
			{
				return windowInitialized;
			}
			set
			{
				windowInitialized = value;
			}
		}

		/// <summary>
		/// Parses one record starting at the current stream position. colorInitialized is the
		/// record's declared byte length, used only for the bounds flag; childCaption is how many
		/// name slots to allocate. The reads must run in the exact order below, because each reader
		/// advances the stream and updates lockLength by reference.
		/// </summary>
		internal static ControlList ToggleDirectory(Stream wrapperSet, uint colorInitialized, int childCaption)
		{
			// Captured before any read so the bounds check measures from the record's start rather
			// than from wherever the reads leave the stream.
			long position = wrapperSet.Position;
			ControlList table = new ControlList();
			// The overrun check runs only when the declared length exceeds the constant from
			// FileStream.ProcessOutline. Otherwise HideImage keeps whatever value the base type
			// gives it.
			if (colorInitialized > (uint)FileStream.ProcessOutline(1434772))
			{
				// Adds the declared length to the start position and tests whether the sum passes
				// wrapperSet.Length. That 1 or 0 result is compared with a constant, and the
				// comparison's outcome becomes HideImage. For example, a start of 100 with length
				// 50 on a 120-byte stream gives 1.
				table.HideImage = (position + (long)colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1434776);
			}
			// Every reader receives table.lockLength by reference, so state one read leaves behind
			// is what the next read sees. Swapping any two of these lines would misalign every
			// later field.
			table.versionAvailable = PcitureCollection.DisposeCondition(wrapperSet, ref table.lockLength);
			table.cancelList = PcitureCollection.GenerateBookmark(wrapperSet, ref table.lockLength);
			table.timerSet = PcitureCollection.TestComponent(wrapperSet, ref table.lockLength);
			table.variableInitialized = PcitureCollection.TestComponent(wrapperSet, ref table.lockLength);
			table.logAvailable = PcitureCollection.DisposeCondition(wrapperSet, ref table.lockLength);
			table.namesInitialized = PcitureCollection.DisposeCondition(wrapperSet, ref table.lockLength);
			table.uriSet = PcitureCollection.DisposeCondition(wrapperSet, ref table.lockLength);
			table.nextOptions = PcitureCollection.DisposeCondition(wrapperSet, ref table.lockLength);
			table.sessionAvailable = PcitureCollection.DisposeCondition(wrapperSet, ref table.lockLength);
			// Allocated at the caller's full childCaption before any branch may lower that
			// variable, so the array length always matches the argument.
			table.LoadTemplate = new string[childCaption];
			// Pre-fills every slot with an empty string, so slots that no branch fills, or a
			// version that matches no branch, give "" rather than null.
			for (int i = FileStream.ProcessOutline(1434780); i < table.LoadTemplate.Length; i += FileStream.ProcessOutline(1434784))
			{
				table.LoadTemplate[i] = "";
			}
			// Starts at a constant and is overwritten only in the two branches that read an
			// explicit entry count from the stream.
			int count = FileStream.ProcessOutline(1434788);
			uint version = table.versionAvailable;
			// Versions up to the constant go to the nested checks, and one other exact version is
			// handled further down. Any version that matches none of these returns the table with
			// all names empty.
			if (version <= (uint)FileStream.ProcessOutline(1434792))
			{
				// This version stores no names in the stream; names are taken in order from the
				// start of pathHeader.
				if ((int)version == FileStream.ProcessOutline(1434796))
				{
					// Caps the copy count at a constant. Only the local childCaption is reduced;
					// LoadTemplate keeps its original length, and slots beyond the cap stay empty.
					if (childCaption > FileStream.ProcessOutline(1434812))
					{
						childCaption = FileStream.ProcessOutline(1434816);
					}
					for (int j = FileStream.ProcessOutline(1434820); j < childCaption; j += FileStream.ProcessOutline(1434824))
					{
						// Copies by position, so slot j gets pathHeader[j] without consuming any
						// further bytes from the stream.
						table.LoadTemplate[j] = pathHeader[j];
					}
				}
				else if ((int)version == FileStream.ProcessOutline(1434800))
				{
					// The entry count read from the stream is clamped to the slot count next, so
					// writes to LoadTemplate[j] stay inside the array. For example, a stored 300
					// with childCaption 258 processes 258 entries.
					count = PcitureCollection.ExitNetwork(wrapperSet, ref table.lockLength);
					if (count > childCaption)
					{
						count = childCaption;
					}
					// Maps a custom-name ordinal to the slot that wants it. The names themselves
					// are read only after all indexes, so the slot has to be remembered until
					// then.
					Dictionary<int, int> customIndexes = new Dictionary<int, int>();
					for (int j = FileStream.ProcessOutline(1434828); j < count; j += FileStream.ProcessOutline(1434856))
					{
						// Reads one index per slot. Depending on the range tests below, it either
						// selects a shared pathHeader entry or points at a custom name stored
						// later in the stream.
						int nameIndex = PcitureCollection.ExitNetwork(wrapperSet, ref table.lockLength);
						// If nameIndex is below the first constant, the result is the constant
						// from ProcessOutline(1434844). Otherwise it is 1 when (nameIndex > the
						// second constant) equals the third constant. Any non-zero result takes
						// the name straight from pathHeader.
						if ((nameIndex < FileStream.ProcessOutline(1434832) ? FileStream.ProcessOutline(1434844) : ((nameIndex > FileStream.ProcessOutline(1434836) ? 1 : 0) == FileStream.ProcessOutline(1434840) ? 1 : 0)) != 0)
						{
							table.LoadTemplate[j] = pathHeader[nameIndex];
						}
						// Indexes above this constant refer to custom names. Subtracting the
						// offset below turns the index into a zero-based position in customNames.
						if (nameIndex > FileStream.ProcessOutline(1434848))
						{
							// Uses the indexer rather than Add, so two slots that cite the same
							// custom ordinal do not throw; the later slot overwrites the earlier
							// one, and only it receives that name.
							customIndexes[nameIndex - FileStream.ProcessOutline(1434852)] = j;
						}
					}
					List<string> customNames = new List<string>();
					// One buffer obtained from PcitureCollection.OpenFunction is reused for every
					// custom name. This works because Encoding.ASCII.GetString builds a new string
					// each time instead of keeping a reference to the bytes.
					byte[] buffer = PcitureCollection.OpenFunction;
					// Keeps reading custom names for as long as the lockLength state, updated by
					// each reader call, stays true. The number of names therefore depends on the
					// stream, not on count.
					while (table.lockLength)
					{
						// Reads a length prefix, and then that many bytes are read into the buffer
						// starting at the constant offset.
						int length = PcitureCollection.RegisterAction(wrapperSet, ref table.lockLength);
						PcitureCollection.HideForm(wrapperSet, buffer, FileStream.ProcessOutline(1434860), length, ref table.lockLength);
						// Decodes only the first length bytes as ASCII, so leftover bytes from a
						// longer earlier name in the shared buffer do not leak into this one.
						customNames.Add(Encoding.ASCII.GetString(buffer, FileStream.ProcessOutline(1434864), length));
					}
					// Runs after all custom names are read, because an ordinal stored early may
					// refer to a name that appears late in the stream.
					foreach (KeyValuePair<int, int> entry in customIndexes)
					{
						// Skips ordinals with no matching custom name. Those slots keep their
						// pathHeader name or the empty string.
						if (entry.Key < customNames.Count)
						{
							// Writes through the backing field, which is the same array
							// LoadTemplate returns, so the earlier pathHeader assignments and
							// these stay in one array.
							table.windowInitialized[entry.Value] = customNames[entry.Key];
						}
					}
				}
			}
			else if ((int)version == FileStream.ProcessOutline(1434804))
			{
				// This version stores an entry count followed by one value per entry, with no
				// custom-name strings. The count is clamped to childCaption the same way as in the
				// earlier branch.
				count = PcitureCollection.ExitNetwork(wrapperSet, ref table.lockLength);
				if (count > childCaption)
				{
					count = childCaption;
				}
				for (int j = FileStream.ProcessOutline(1434868); j < count; j += FileStream.ProcessOutline(1434888))
				{
					// The stored value is an offset from the slot number, not an absolute index.
					// For example, a stored 3 at slot 10 selects pathHeader[13].
					int nameIndex = PcitureCollection.RegisterAction(wrapperSet, ref table.lockLength) + j;
					// Same shape of range test as the earlier branch, but with <= on the first
					// comparison. Only a non-zero result reads from pathHeader; other slots remain
					// "".
					if ((nameIndex <= FileStream.ProcessOutline(1434872) ? FileStream.ProcessOutline(1434884) : ((nameIndex > FileStream.ProcessOutline(1434876) ? 1 : 0) == FileStream.ProcessOutline(1434880) ? 1 : 0)) != 0)
					{
						table.LoadTemplate[j] = pathHeader[nameIndex];
					}
				}
			}
			// Returned whether or not any branch matched. Callers can tell an unhandled version
			// only by checking UnregisterMethod or by finding every LoadTemplate entry empty.
			return table;
		}
	}
}
