/*
 * Holds a colour as three byte components that the arithmetic treats as red, green and blue, in
 * keywordsID, windowAvailable and firstCategory. Instances come from the constructors, from hex
 * text through AttachTreeNode, or from the many static properties that each build a fresh preset.
 * ConnectDirectory darkens a colour and ChangeGroup lightens it, both returning a new instance and
 * leaving the receiver unchanged. OpenOutline writes the components as fractions into a caller's
 * double array, and AddControl renders them through a format string. Equals and GetHashCode
 * compare all three components, but the public setters let an instance change in place.
 */
using System;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A mutable colour value built on MethodSerializer. Every constructor path passes a new
	/// PaneContext to the base class.
	/// </summary>
	public class ConditionContext : MethodSerializer
	{
		/// <summary>
		/// Red component, exposed as CleanToolbar and read as r by the scaling, parsing and output
		/// methods.
		/// </summary>
		byte keywordsID;
		/// <summary>
		/// Green component, exposed as EnableWindow.
		/// </summary>
		byte windowAvailable;
		/// <summary>
		/// Blue component, exposed as DisconnectBitmap.
		/// </summary>
		byte firstCategory;		

		/// <summary>
		/// Leaves all three components at their default of zero, which gives (0, 0, 0).
		/// </summary>
		public ConditionContext()
			: base(new PaneContext())
		{ }

		/// <summary>
		/// Chains to the parameterless constructor so the base class still gets its PaneContext
		/// before the components are stored.
		/// </summary>
		public ConditionContext(byte keywordsID, byte windowAvailable, byte firstCategory)
			: this()
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
		}

		/// <summary>
		/// The setter changes the instance in place, so a ConditionContext already used as a
		/// dictionary key or set member must not be changed through it, because its hash code would
		/// no longer match.
		/// </summary>
		public byte CleanToolbar
		{
			get { return keywordsID; }
			set { keywordsID = value; }
		}

		public byte EnableWindow
		{
			get { return windowAvailable; }
			set { windowAvailable = value; }
		}

		public byte DisconnectBitmap
		{
			get { return firstCategory; }
			set { firstCategory = value; }
		}	

		/// <summary>
		/// Two instances are equal when all three components match, whatever other state the base
		/// class holds.
		/// </summary>
		public override bool Equals(object obj)
		{
			ConditionContext _obj = obj as ConditionContext;

			// A null argument, or an object that is not a ConditionContext or a subclass, ends the
			// comparison with false.
			if (_obj == null)
				return false;
			else
				return (_obj.CleanToolbar == keywordsID
					&& _obj.EnableWindow == windowAvailable
					&& _obj.DisconnectBitmap == firstCategory);
		}

		/// <summary>
		/// Packs the components into 24 bits, red in bits 16 to 23, green in 8 to 15 and blue in 0
		/// to 7. For example, (1, 2, 3) gives 0x010203, which is 66051. Distinct colours never
		/// collide, which matches Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return (keywordsID << 16 | windowAvailable << 8 | firstCategory).GetHashCode();
		}

		/// <summary>
		/// Returns an independent copy with the same components, so later setter calls on either
		/// object do not affect the other.
		/// </summary>
		public override MethodSerializer ResolvePane()
		{
			ConditionContext res = new ConditionContext(keywordsID, windowAvailable, firstCategory);
			return res;
		}

		/// <summary>
		/// Returns the receiver itself, not a copy, so changes made through the result show up in
		/// this instance.
		/// </summary>
		public override ConditionContext JoinStub()
		{
			return this;
		}

		/// <summary>
		/// Passes red, green and blue as format arguments 0, 1 and 2 to the string that
		/// LineManager.ExtractControl returns. The output layout depends entirely on that string.
		/// </summary>
		internal String AddControl()
		{
            return String.Format(LineManager.ExtractControl(349762), keywordsID, windowAvailable, firstCategory);
		}

		/// <summary>
		/// Darkens by multiplying each component by a factor between 0 and 1. A factor of 0 gives
		/// black and 1 leaves the colour unchanged. The parameter shadows the keywordsID field,
		/// which is why the field is read through this.
		/// </summary>
		internal ConditionContext ConnectDirectory(double keywordsID)
		{
			double r = this.keywordsID;
			double g = this.windowAvailable;
			double b = this.firstCategory;

			// Any factor outside 0 to 1 is replaced by 0.5 instead of being clamped to the nearest
			// end, so 2.0 darkens by half. A NaN factor fails both comparisons and is kept.
			if (keywordsID < 0.0 || keywordsID > 1.0)
				keywordsID = 0.5;

			r *= keywordsID;
			g *= keywordsID;
			b *= keywordsID;

			// Adding 0.5 before the truncating cast rounds to the nearest integer. For example,
			// red 201 with factor 0.5 gives 100.5 + 0.5 = 101, and (200, 100, 50) at 0.5 becomes
			// (100, 50, 25). Results never exceed the original value, so the cast cannot overflow.
			return new ConditionContext((byte)(r + 0.5), (byte)(g + 0.5), (byte)(b + 0.5));
		}

		/// <summary>
		/// Lightens by moving each component the given fraction of the way toward 255. A factor of
		/// 0 keeps the colour and 1 gives white.
		/// </summary>
		internal ConditionContext ChangeGroup(double keywordsID)
		{
			double r = this.keywordsID;
			double g = this.windowAvailable;
			double b = this.firstCategory;
			
			// As in ConnectDirectory, an out-of-range factor becomes 0.5 rather than a clamped end
			// value.
			if (keywordsID < 0.0 || keywordsID > 1.0)
				keywordsID = 0.5;

			// Linear interpolation toward 255. For example, a red of 100 at factor 0.5 gives (155
			// × 0.5) + 100 = 177.5.
			r = (255.0 - r) * keywordsID + r;
			g = (255.0 - g) * keywordsID + g;
			b = (255.0 - b) * keywordsID + b;

			// Rounds half up, so (100, 0, 200) at 0.5 becomes (178, 128, 228). The largest
			// possible value is 255.5, which truncates to 255 and so stays within byte range.
			return new ConditionContext((byte)(r + 0.5), (byte)(g + 0.5), (byte)(b + 0.5));
		}

		/// <summary>
		/// Parses a six-digit hexadecimal colour, two digits each for red, green and blue, in that
		/// order. For example, "FF8000" gives (255, 128, 0).
		/// </summary>
		internal static ConditionContext AttachTreeNode(string keywordsID)
		{
			// Null or empty input gives null rather than a black colour, so callers must check the
			// result.
			if (String.IsNullOrEmpty(keywordsID))
				return null;

			// When the text begins with the prefix string from LineManager.ExtractControl, exactly
			// two characters are cut off the front.
			if (keywordsID.StartsWith(LineManager.ExtractControl(405554)))
				keywordsID = keywordsID.Substring(2);

			// Text shorter than six characters is extended with another string from LineManager
			// before the fixed-position substrings are taken.
			if (keywordsID.Length < 6)
              keywordsID += LineManager.ExtractControl(405557);

			// Characters 0 and 1 are read as red. AllowHexSpecifier accepts hex digits in either
			// case but no prefix or sign, and a failed parse leaves the component at 0 instead of
			// throwing.
			byte r = 0x00;
			byte.TryParse(keywordsID.Substring(0, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out r);

			byte g = 0x00;
			// Characters 2 and 3 are read as green, with the same zero-on-failure behaviour.
			bool gResult = byte.TryParse(keywordsID.Substring(2, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out g);

			byte b = 0x00;
			// Characters 4 and 5 are read as blue. Any characters after the sixth are ignored.
			bool bResult = byte.TryParse(keywordsID.Substring(4, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out b);

			return new ConditionContext(r, g, b);
		}

        /// <summary>
        /// Writes red, green and blue as fractions from 0.0 to 1.0 into the array at the given
        /// offset and the next two slots. For example, 255 becomes 1.0 and 128 becomes about 0.502.
        /// The array must have room for offset + 3 elements.
        /// </summary>
        internal override int OpenOutline(double[] keywordsID, int windowAvailable)
		{
			keywordsID[windowAvailable] = (this.keywordsID / 255.0);

			keywordsID[windowAvailable + 1] = (this.windowAvailable / 255.0);

			keywordsID[windowAvailable + 2] = (this.firstCategory / 255.0);

            // Returns the number of slots written, so a caller filling a shared array can advance
            // its offset by this amount.
            return 3;
		}

		/// <summary>
		/// Each named preset builds a new instance on every read. Changing the returned object
		/// through its setters therefore never alters what later reads of the same property return.
		/// </summary>
		public static ConditionContext JoinDrive
		{
			get
			{
				return new ConditionContext(250, 128, 115);
			}
		}

		public static ConditionContext CloseWindow
		{
			get
			{
				return new ConditionContext(255, 246, 143);
			}
		}

		public static ConditionContext JoinPlugin
		{
			get
			{
				return new ConditionContext(255, 250, 205);
			}
		}

		public static ConditionContext FormatPath
		{
			get
			{
				return new ConditionContext(250, 235, 215);
			}
		}

		public static ConditionContext AllocateXmlFile
		{
			get
			{
				return new ConditionContext(255, 239, 213);
			}
		}

		public static ConditionContext GenerateComponent
		{
			get
			{
				return new ConditionContext(255, 228, 196);
			}
		}

		public static ConditionContext FindDirectory
		{
			get
			{
				return new ConditionContext(255, 235, 205);
			}
		}

		public static ConditionContext AttachProcess
		{
			get
			{
				return new ConditionContext(222, 184, 135);
			}
		}

		public static ConditionContext ChangeContext
		{
			get
			{
				return new ConditionContext(210, 180, 140);
			}
		}

		public static ConditionContext PublishReference
		{
			get
			{
				return new ConditionContext(188, 143, 143);
			}
		}

		public static ConditionContext EditDirectory
		{
			get
			{
				return new ConditionContext(205, 133, 63);
			}
		}

		public static ConditionContext OpenStub
		{
			get
			{
				return new ConditionContext(210, 105, 30);
			}
		}

		public static ConditionContext PrintIcon
		{
			get
			{
				return new ConditionContext(240, 230, 140);
			}
		}

		public static ConditionContext EnableImage
		{
			get
			{
				return new ConditionContext(238, 232, 170);
			}
		}
                
		public static ConditionContext ResolveResource
		{
			get
			{
				return new ConditionContext(189, 183, 107);
			}
		}

		public static ConditionContext ReduceDomain
		{
			get
			{
				return new ConditionContext(139, 69, 19);
			}
		}

		public static ConditionContext EnableActivity
		{
			get
			{
				return new ConditionContext(160, 82, 45);
			}
		}

		public static ConditionContext NavigateMenu
		{
			get
			{
				return new ConditionContext(165, 42, 42);
			}
		}

		/// <summary>
		/// This preset uses only the red channel, at half intensity.
		/// </summary>
		public static ConditionContext SortClient
		{
			get
			{
				return new ConditionContext(128, 0, 0);
			}
		}

		public static ConditionContext GenerateAddin
		{
			get
			{
				return new ConditionContext(255, 160, 122);
			}
		}

		/// <summary>
		/// Differs from JoinDrive by one unit in blue (114 against 115), so the two compare unequal
		/// under Equals.
		/// </summary>
		public static ConditionContext ClearReference
		{
			get
			{
				return new ConditionContext(250, 128, 114);
			}
		}

		public static ConditionContext DisableNode
		{
			get
			{
				return new ConditionContext(233, 150, 122);
			}
		}

		public static ConditionContext DisposeTreeNode
		{
			get
			{
				return new ConditionContext(240, 128, 128);
			}
		}

		public static ConditionContext RebuildImage
		{
			get
			{
				return new ConditionContext(205, 92, 92);
			}
		}

		public static ConditionContext RegisterDockingPane
		{
			get
			{
				return new ConditionContext(255, 99, 71);
			}
		}

		public static ConditionContext ChangeProcess
		{
			get
			{
				return new ConditionContext(255, 127, 80);
			}
		}

		public static ConditionContext FormatDomain
		{
			get
			{
				return new ConditionContext(255, 69, 0);
			}
		}

		/// <summary>
		/// Returns the same components as GenerateAddin and ShowSymbol, so the three results
		/// compare equal under Equals.
		/// </summary>
		public static ConditionContext InsertRegistry
		{
			get
			{
				return new ConditionContext(255, 160, 122);
			}
		}

		public static ConditionContext AttachPage
		{
			get
			{
				return new ConditionContext(255, 0, 0);
			}
		}

		public static ConditionContext ToggleCommand
		{
			get
			{
				return new ConditionContext(255, 215, 0);
			}
		}

		public static ConditionContext EditPciture
		{
			get
			{
				return new ConditionContext(255, 165, 0);
			}
		}

		public static ConditionContext CloneView
		{
			get
			{
				return new ConditionContext(178, 34, 34);
			}
		}

		public static ConditionContext PrintDevice
		{
			get
			{
				return new ConditionContext(255, 140, 0);
			}
		}

		public static ConditionContext ReplaceBitmap
		{
			get
			{
				return new ConditionContext(220, 20, 60);
			}
		}

		public static ConditionContext RemoveRegistry
		{
			get
			{
				return new ConditionContext(255, 127, 80);
			}
		}

		/// <summary>
		/// Pure yellow. JoinConfig returns the same value, and FreeOptions raises blue to 51.
		/// </summary>
		public static ConditionContext IncreaseBuilder
		{
			get
			{
				return new ConditionContext(255, 255, 0);
			}
		}

		public static ConditionContext CloneProject
		{
			get
			{
				return new ConditionContext(210, 105, 30);
			}
		}

		public static ConditionContext ReduceView
		{
			get
			{
				return new ConditionContext(255, 140, 0);
			}
		}

		public static ConditionContext OpenPane
		{
			get
			{
				return new ConditionContext(255, 215, 0);
			}
		}

		public static ConditionContext UpdateDialog
		{
			get
			{
				return new ConditionContext(184, 134, 11);
			}
		}

		public static ConditionContext FreeOptions
		{
			get
			{
				return new ConditionContext(255, 255, 51);
			}
		}

		public static ConditionContext ExtractActivity
		{
			get
			{
				return new ConditionContext(255, 110, 74);
			}
		}

		public static ConditionContext JoinConfig
		{
			get
			{
				return new ConditionContext(255, 255, 0);
			}
		}

		/// <summary>
		/// Differs from ToggleCommand and OpenPane only in green (216 against 215).
		/// </summary>
		public static ConditionContext PrintResource
		{
			get
			{
				return new ConditionContext(255, 216, 0);
			}
		}

		public static ConditionContext CheckConfig
		{
			get
			{
				return new ConditionContext(244, 164, 96);
			}
		}

		public static ConditionContext DisposeControl
		{
			get
			{
				return new ConditionContext(210, 180, 140);
			}
		}

		public static ConditionContext JoinDisk
		{
			get
			{
				return new ConditionContext(222, 184, 135);
			}
		}

		public static ConditionContext JoinTreeNode
		{
			get
			{
				return new ConditionContext(205, 133, 63);
			}
		}

		public static ConditionContext ListQueue
		{
			get
			{
				return new ConditionContext(218, 165, 32);
			}
		}

		public static ConditionContext ListLine
		{
			get
			{
				return new ConditionContext(139, 69, 19);
			}
		}

		public static ConditionContext FormatTextFile
		{
			get
			{
				return new ConditionContext(160, 82, 45);
			}
		}

		public static ConditionContext SortEmulator
		{
			get
			{
				return new ConditionContext(255, 228, 196);
			}
		}

		public static ConditionContext SearchSolution
		{
			get
			{
				return new ConditionContext(255, 222, 173);
			}
		}

		public static ConditionContext ReduceToolbox
		{
			get
			{
				return new ConditionContext(255, 218, 185);
			}
		}

		public static ConditionContext FreeView
		{
			get
			{
				return new ConditionContext(255, 182, 193);
			}
		}

		/// <summary>
		/// From here on the getters are written on one line. Each still constructs a new instance
		/// when it is read.
		/// </summary>
		public static ConditionContext ClearActivity
		{
			get { return new ConditionContext(255, 192, 203); }
		}

		public static ConditionContext AttachLine
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext CheckForm
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		public static ConditionContext BatchBuildNetwork
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext CheckView
		{
			get { return new ConditionContext(230, 230, 250); }
		}

		public static ConditionContext JoinXmlFile
		{
			get { return new ConditionContext(216, 191, 216); }
		}

		public static ConditionContext DisablePane
		{
			get { return new ConditionContext(221, 160, 221); }
		}

		public static ConditionContext SearchStream
		{
			get { return new ConditionContext(238, 130, 238); }
		}

		public static ConditionContext JoinAspect
		{
			get { return new ConditionContext(153, 50, 204); }
		}

		public static ConditionContext JoinFunction
		{
			get { return new ConditionContext(139, 0, 139); }
		}

		public static ConditionContext EnableForm
		{
			get { return new ConditionContext(255, 255, 240); }
		}

		public static ConditionContext RemoveToolbox
		{
			get { return new ConditionContext(245, 245, 220); }
		}

		public static ConditionContext IncreaseEditor
		{
			get { return new ConditionContext(148, 0, 211); }
		}

		public static ConditionContext EnableBookmark
		{
			get { return new ConditionContext(253, 245, 230); }
		}

		public static ConditionContext JoinAddin
		{
			get { return new ConditionContext(238, 232, 170); }
		}

		public static ConditionContext EditMenuItem
		{
            get { return new ConditionContext(255, 210, 185); }
		}

		public static ConditionContext QuotePath
		{
			get { return new ConditionContext(245, 255, 250); }
		}

		public static ConditionContext SearchOptions
		{
			get { return new ConditionContext(113, 12, 131); }
		}

		public static ConditionContext ShowTextFile
		{
			get { return new ConditionContext(75, 0, 130); }
		}

		public static ConditionContext SaveAction
		{
			get { return new ConditionContext(255, 218, 185); }
		}

		public static ConditionContext ReduceBuilder
		{
			get { return new ConditionContext(221, 255, 238); }
		}

		/// <summary>
		/// Unlike the literal presets, the components come from three QueueHelper.SearchFile calls
		/// made on every read and cast to byte. The colour therefore depends entirely on what those
		/// calls return.
		/// </summary>
		public static ConditionContext UnregisterFile
		{
			get { return new ConditionContext((byte)QueueHelper.SearchFile(1381126), (byte)QueueHelper.SearchFile(1381130), (byte)QueueHelper.SearchFile(1381134)); }
		}

		public static ConditionContext PrintReference
		{
			get { return new ConditionContext(248, 80, 60); }
		}

		public static ConditionContext SortActivator
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext FreeAction
		{
			get { return new ConditionContext(193, 238, 204); }
		}

		public static ConditionContext ListToolbox
		{
			get { return new ConditionContext(255, 218, 185); }
		}

		public static ConditionContext HideMenuItem
		{
			get { return new ConditionContext(255, 224, 185); }
		}

		public static ConditionContext FormatProcess
		{
			get { return new ConditionContext(240, 230, 140); }
		}

		public static ConditionContext DeleteActivator
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext JoinWindow
		{
			get { return new ConditionContext(250, 250, 210); }
		}

		public static ConditionContext SaveToolbox
		{
			get { return new ConditionContext(186, 85, 211); }
		}

		public static ConditionContext SortFile
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext SearchToolbox
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		public static ConditionContext SaveSolution
		{
			get { return new ConditionContext(221, 160, 221); }
		}

		/// <summary>
		/// (255, 182, 193) appears under many property names in this class, and all of them compare
		/// equal to one another.
		/// </summary>
		public static ConditionContext DisableAspect
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext JoinImage
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext UpdateControl
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext CheckCommand
		{
			get { return new ConditionContext(248, 80, 60); }
		}

		public static ConditionContext BuildToolbox
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext InsertDevice
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext CleanAssembly
		{
			get { return new ConditionContext(245, 255, 250); }
		}

		public static ConditionContext RebuildPath
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		public static ConditionContext ChangePciture
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext DeployDatabase
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext AddToolbar
		{
			get { return new ConditionContext(255, 140, 0); }
		}

		public static ConditionContext OpenMemory
		{
			get { return new ConditionContext(255, 255, 240); }
		}

		public static ConditionContext ShowSymbol
		{
			get { return new ConditionContext(255, 160, 122); }
		}

		public static ConditionContext BatchBuildFile
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext RebuildConfig
		{
			get { return new ConditionContext(255, 255, 240); }
		}

		/// <summary>
		/// Built from QueueHelper.SearchFile results on every read, like UnregisterFile, with its
		/// own three arguments.
		/// </summary>
		public static ConditionContext UnregisterBitmap
		{
			get { return new ConditionContext((byte)QueueHelper.SearchFile(1381462), (byte)QueueHelper.SearchFile(1381466), (byte)QueueHelper.SearchFile(1381470)); }
		}

		public static ConditionContext RegisterForm
		{
			get { return new ConditionContext(255, 255, 240); }
		}

		public static ConditionContext PublishFunction
		{
			get { return new ConditionContext(245, 255, 250); }
		}

		public static ConditionContext JoinPage
		{
			get { return new ConditionContext(245, 255, 250); }
		}

		public static ConditionContext TestComponent
		{
			get { return new ConditionContext(255, 255, 240); }
		}

		public static ConditionContext DeployMemory
		{
			get { return new ConditionContext(255, 255, 240); }
		}

		public static ConditionContext BatchBuildDockingPane
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		/// <summary>
		/// Another preset whose components are looked up through QueueHelper.SearchFile at each
		/// access rather than fixed in the code.
		/// </summary>
		public static ConditionContext QuoteDockingPane
		{
			get { return new ConditionContext((byte)QueueHelper.SearchFile(1381546), (byte)QueueHelper.SearchFile(1381550), (byte)QueueHelper.SearchFile(1381554)); }
		}

		public static ConditionContext LoadConnection
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext DisableOutline
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext RebuildStub
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		/// <summary>
		/// Matches PrintReference, CheckCommand, HideCommand and OpenStream, so all five compare
		/// equal.
		/// </summary>
		public static ConditionContext AllocateServer
		{
			get { return new ConditionContext(248, 80, 60); }
		}

		public static ConditionContext InsertDatabase
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext ToggleAction
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		public static ConditionContext ReducePartition
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext CleanDatabase
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		public static ConditionContext PublishServer
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext NavigateContext
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext ToggleStub
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext SplitStore
		{
			get { return new ConditionContext(219, 112, 147); }
		}

		public static ConditionContext PublishDirectory
		{
			get { return new ConditionContext(245, 255, 250); }
		}

		public static ConditionContext PublishIcon
		{
			get { return new ConditionContext(245, 255, 250); }
		}

		public static ConditionContext ShowResource
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext ReduceControl
		{
			get { return new ConditionContext(255, 140, 0); }
		}

		public static ConditionContext GenerateFile
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext HideCommand
		{
			get { return new ConditionContext(248, 80, 60); }
		}

		public static ConditionContext LoadPlugin
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext DisconnectIcon
		{
			get { return new ConditionContext(255, 140, 0); }
		}

		public static ConditionContext DeployRegistry
		{
			get { return new ConditionContext(193, 238, 204); }
		}

		public static ConditionContext CopyDockingPane
		{
			get { return new ConditionContext(255, 182, 193); }
		}

		public static ConditionContext OpenStream
		{
			get { return new ConditionContext(248, 80, 60); }
		}

		public static ConditionContext PrintNode
		{
			get { return new ConditionContext(255, 140, 0); }
		}

		public static ConditionContext ReduceFunction
		{
			get { return new ConditionContext(193, 238, 204); }
		}

		public static ConditionContext QuoteMenu
		{
			get { return new ConditionContext(255, 240, 245); }
		}

		/// <summary>
		/// The last of the presets computed through QueueHelper.SearchFile. Each access makes three
		/// calls and truncates every result to a byte.
		/// </summary>
		public static ConditionContext CheckDialog
		{
			get { return new ConditionContext((byte)QueueHelper.SearchFile(1381870), (byte)QueueHelper.SearchFile(1381874), (byte)QueueHelper.SearchFile(1381878)); }
		}

		/// <summary>
		/// Returns (255, 182, 193) again, equal under Equals to the other presets with those
		/// components.
		/// </summary>
		public static ConditionContext FreeDevice
		{
			get { return new ConditionContext(255, 182, 193); }
		}
	}
}
