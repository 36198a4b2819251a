/*
 * Reads bytes one at a time from the MenuLayout held by each DeploymentInfo and sorts each byte
 * into classes by comparing it with integers fetched from AspectSettings.DisposeTreeNode. Accepted
 * bytes go into a caller-supplied buffer, and the methods return how many were written.
 * FormatSelection is the entry point: it reads a lead byte, then either sets a NetworkAttribute
 * directly, skips input through DetachView or AllocateQueue, or hands the buffer fill to
 * GenerateOutline, PublishPciture, UnregisterPage or LoadMenu. After PublishPciture, UncheckView
 * turns the filled buffer and its length into a NetworkAttribute. The methods share no state
 * except the read position of the MenuLayout, so the order of ReadByte and Seek calls decides what
 * each following method sees.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer;
/// <summary>
/// Every instance method consumes bytes from the same MenuLayout, so an instance is tied to one
/// read position and keeps no other state between calls.
/// </summary>
internal class DeploymentInfo
{
	/// <summary>
	/// Source read through ReadByte and repositioned through Seek. Several methods take a buffer
	/// parameter with the same name, so inside them this.nextValues is this source and a bare
	/// nextValues is the output buffer.
	/// </summary>
	private MenuLayout nextValues;

	internal DeploymentInfo(MenuLayout nextValues)
	{
		this.nextValues = nextValues;
	}

	/// <summary>
	/// Returns one looked-up flag when the value lies inside either of two inclusive windows whose
	/// bounds come from lookups. Outside both windows, the result comes from the mixed test below.
	/// </summary>
	internal static bool ShowBuilder(int nextValues)
	{
		bool result;
		if ((nextValues < AspectSettings.DisposeTreeNode(1582281) || nextValues > AspectSettings.DisposeTreeNode(1582285)) && (nextValues < AspectSettings.DisposeTreeNode(1582289) || nextValues > AspectSettings.DisposeTreeNode(1582293)))
		{
			// Below the first bound the outcome is a fixed looked-up flag. Otherwise the outcome
			// is whether "value above the second bound", taken as 1 or 0, equals another looked-up
			// number. The same pattern recurs throughout this class.
			result = nextValues < AspectSettings.DisposeTreeNode(1582297) ? AspectSettings.DisposeTreeNode(1582309) != 0 : (nextValues > AspectSettings.DisposeTreeNode(1582301) ? 1 : 0) == AspectSettings.DisposeTreeNode(1582305);
		}
		else
		{
			result = AspectSettings.DisposeTreeNode(1582313) != 0;
		}
		return result;
	}

	/// <summary>
	/// Converts one byte value to a number. The first of three tests that passes subtracts that
	/// test's base, and the second and third also add an offset. A value that passes none of the
	/// tests gets a fixed looked-up result. LoadMenu applies this to every byte it keeps.
	/// </summary>
	internal static int DisposeTreeNode(int nextValues)
	{
		if (nextValues < AspectSettings.DisposeTreeNode(1582317) ? AspectSettings.DisposeTreeNode(1582329) != 0 : (nextValues > AspectSettings.DisposeTreeNode(1582321) ? 1 : 0) == AspectSettings.DisposeTreeNode(1582325))
		{
			return nextValues - AspectSettings.DisposeTreeNode(1582333);
		}
		if (nextValues < AspectSettings.DisposeTreeNode(1582337) ? AspectSettings.DisposeTreeNode(1582349) != 0 : (nextValues > AspectSettings.DisposeTreeNode(1582341) ? 1 : 0) == AspectSettings.DisposeTreeNode(1582345))
		{
			return nextValues - AspectSettings.DisposeTreeNode(1582353) + AspectSettings.DisposeTreeNode(1582357);
		}
		if (nextValues < AspectSettings.DisposeTreeNode(1582361) ? AspectSettings.DisposeTreeNode(1582373) != 0 : (nextValues > AspectSettings.DisposeTreeNode(1582365) ? 1 : 0) == AspectSettings.DisposeTreeNode(1582369))
		{
			return nextValues - AspectSettings.DisposeTreeNode(1582377) + AspectSettings.DisposeTreeNode(1582381);
		}
		return AspectSettings.DisposeTreeNode(1582385);
	}

	/// <summary>
	/// Names a token from the bytes already placed in the buffer and the count written to it.
	/// Counts not above the first bound, and contents matching no pattern, fall through to the
	/// single default at the end, so a value is always returned.
	/// </summary>
	internal static NetworkAttribute UncheckView(byte[] nextValues, int keywordsToken)
	{
		if (keywordsToken > AspectSettings.DisposeTreeNode(1582389))
		{
			// One byte at a looked-up index selects the branch. Each candidate then compares the
			// count and further bytes with expected values.
			int num = nextValues[AspectSettings.DisposeTreeNode(1582393)];
			if (num <= AspectSettings.DisposeTreeNode(1582397))
			{
				if (num == AspectSettings.DisposeTreeNode(1582401))
				{
					// When the count differs from the expected one, the outcome is a looked-up
					// flag rather than plain false. The byte is compared only when the count
					// matches.
					if (keywordsToken != AspectSettings.DisposeTreeNode(1582421) ? AspectSettings.DisposeTreeNode(1582433) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582425)] == AspectSettings.DisposeTreeNode(1582429))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582437);
					}
				}
				else if (num == AspectSettings.DisposeTreeNode(1582405))
				{
					// The && chain stops at the first mismatch. On any mismatch the outcome is a
					// looked-up flag, and only a full match leads to the final byte comparison.
					// Tests sharing a lead byte are tried in order, and the first one that passes
					// returns.
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582685) && nextValues[AspectSettings.DisposeTreeNode(1582689)] == AspectSettings.DisposeTreeNode(1582693) && nextValues[AspectSettings.DisposeTreeNode(1582697)] == AspectSettings.DisposeTreeNode(1582701) && nextValues[AspectSettings.DisposeTreeNode(1582705)] == AspectSettings.DisposeTreeNode(1582709) && nextValues[AspectSettings.DisposeTreeNode(1582713)] == AspectSettings.DisposeTreeNode(1582717) && nextValues[AspectSettings.DisposeTreeNode(1582721)] == AspectSettings.DisposeTreeNode(1582725)) ? AspectSettings.DisposeTreeNode(1582737) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582729)] == AspectSettings.DisposeTreeNode(1582733))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582741);
					}
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582745) && nextValues[AspectSettings.DisposeTreeNode(1582749)] == AspectSettings.DisposeTreeNode(1582753) && nextValues[AspectSettings.DisposeTreeNode(1582757)] == AspectSettings.DisposeTreeNode(1582761) && nextValues[AspectSettings.DisposeTreeNode(1582765)] == AspectSettings.DisposeTreeNode(1582769) && nextValues[AspectSettings.DisposeTreeNode(1582773)] == AspectSettings.DisposeTreeNode(1582777) && nextValues[AspectSettings.DisposeTreeNode(1582781)] == AspectSettings.DisposeTreeNode(1582785) && nextValues[AspectSettings.DisposeTreeNode(1582789)] == AspectSettings.DisposeTreeNode(1582793) && nextValues[AspectSettings.DisposeTreeNode(1582797)] == AspectSettings.DisposeTreeNode(1582801) && nextValues[AspectSettings.DisposeTreeNode(1582805)] == AspectSettings.DisposeTreeNode(1582809)) ? AspectSettings.DisposeTreeNode(1582821) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582813)] == AspectSettings.DisposeTreeNode(1582817))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582825);
					}
				}
			}
			else if (num == AspectSettings.DisposeTreeNode(1582409))
			{
				if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582553) && nextValues[AspectSettings.DisposeTreeNode(1582557)] == AspectSettings.DisposeTreeNode(1582561) && nextValues[AspectSettings.DisposeTreeNode(1582565)] == AspectSettings.DisposeTreeNode(1582569) && nextValues[AspectSettings.DisposeTreeNode(1582573)] == AspectSettings.DisposeTreeNode(1582577) && nextValues[AspectSettings.DisposeTreeNode(1582581)] == AspectSettings.DisposeTreeNode(1582585)) ? AspectSettings.DisposeTreeNode(1582597) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582589)] == AspectSettings.DisposeTreeNode(1582593))
				{
					return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582601);
				}
			}
			else
			{
				// Offsets from a looked-up base pick the case. Offsets 0, 1, 5 and 6 carry
				// patterns, offsets 2 to 4 go straight to the default, and any other offset gets
				// one more equality check.
				switch (num - AspectSettings.DisposeTreeNode(1582413))
				{
				case 0:
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582605) && nextValues[AspectSettings.DisposeTreeNode(1582609)] == AspectSettings.DisposeTreeNode(1582613) && nextValues[AspectSettings.DisposeTreeNode(1582617)] == AspectSettings.DisposeTreeNode(1582621) && nextValues[AspectSettings.DisposeTreeNode(1582625)] == AspectSettings.DisposeTreeNode(1582629)) ? AspectSettings.DisposeTreeNode(1582641) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582633)] == AspectSettings.DisposeTreeNode(1582637))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582645);
					}
					break;
				case 1:
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582649) && nextValues[AspectSettings.DisposeTreeNode(1582653)] == AspectSettings.DisposeTreeNode(1582657) && nextValues[AspectSettings.DisposeTreeNode(1582661)] == AspectSettings.DisposeTreeNode(1582665)) ? AspectSettings.DisposeTreeNode(1582677) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582669)] == AspectSettings.DisposeTreeNode(1582673))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582681);
					}
					break;
				case 5:
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582829) && nextValues[AspectSettings.DisposeTreeNode(1582833)] == AspectSettings.DisposeTreeNode(1582837) && nextValues[AspectSettings.DisposeTreeNode(1582841)] == AspectSettings.DisposeTreeNode(1582845) && nextValues[AspectSettings.DisposeTreeNode(1582849)] == AspectSettings.DisposeTreeNode(1582853) && nextValues[AspectSettings.DisposeTreeNode(1582857)] == AspectSettings.DisposeTreeNode(1582861) && nextValues[AspectSettings.DisposeTreeNode(1582865)] == AspectSettings.DisposeTreeNode(1582869)) ? AspectSettings.DisposeTreeNode(1582881) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582873)] == AspectSettings.DisposeTreeNode(1582877))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582885);
					}
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582889) && nextValues[AspectSettings.DisposeTreeNode(1582893)] == AspectSettings.DisposeTreeNode(1582897) && nextValues[AspectSettings.DisposeTreeNode(1582901)] == AspectSettings.DisposeTreeNode(1582905) && nextValues[AspectSettings.DisposeTreeNode(1582909)] == AspectSettings.DisposeTreeNode(1582913) && nextValues[AspectSettings.DisposeTreeNode(1582917)] == AspectSettings.DisposeTreeNode(1582921) && nextValues[AspectSettings.DisposeTreeNode(1582925)] == AspectSettings.DisposeTreeNode(1582929) && nextValues[AspectSettings.DisposeTreeNode(1582933)] == AspectSettings.DisposeTreeNode(1582937) && nextValues[AspectSettings.DisposeTreeNode(1582941)] == AspectSettings.DisposeTreeNode(1582945) && nextValues[AspectSettings.DisposeTreeNode(1582949)] == AspectSettings.DisposeTreeNode(1582953)) ? AspectSettings.DisposeTreeNode(1582965) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582957)] == AspectSettings.DisposeTreeNode(1582961))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582969);
					}
					break;
				case 6:
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582441) && nextValues[AspectSettings.DisposeTreeNode(1582445)] == AspectSettings.DisposeTreeNode(1582449) && nextValues[AspectSettings.DisposeTreeNode(1582453)] == AspectSettings.DisposeTreeNode(1582457) && nextValues[AspectSettings.DisposeTreeNode(1582461)] == AspectSettings.DisposeTreeNode(1582465)) ? AspectSettings.DisposeTreeNode(1582477) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582469)] == AspectSettings.DisposeTreeNode(1582473))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582481);
					}
					if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582485) && nextValues[AspectSettings.DisposeTreeNode(1582489)] == AspectSettings.DisposeTreeNode(1582493) && nextValues[AspectSettings.DisposeTreeNode(1582497)] == AspectSettings.DisposeTreeNode(1582501) && nextValues[AspectSettings.DisposeTreeNode(1582505)] == AspectSettings.DisposeTreeNode(1582509) && nextValues[AspectSettings.DisposeTreeNode(1582513)] == AspectSettings.DisposeTreeNode(1582517) && nextValues[AspectSettings.DisposeTreeNode(1582521)] == AspectSettings.DisposeTreeNode(1582525) && nextValues[AspectSettings.DisposeTreeNode(1582529)] == AspectSettings.DisposeTreeNode(1582533)) ? AspectSettings.DisposeTreeNode(1582545) != 0 : nextValues[AspectSettings.DisposeTreeNode(1582537)] == AspectSettings.DisposeTreeNode(1582541))
					{
						return (NetworkAttribute)AspectSettings.DisposeTreeNode(1582549);
					}
					break;
				case 2:
				case 3:
				case 4:
					break;
				default:
					// Reached for offsets outside 0 to 6; the subtraction can be negative, and
					// such values land here too.
					if (num == AspectSettings.DisposeTreeNode(1582417))
					{
						if (!(keywordsToken == AspectSettings.DisposeTreeNode(1582973) && nextValues[AspectSettings.DisposeTreeNode(1582977)] == AspectSettings.DisposeTreeNode(1582981) && nextValues[AspectSettings.DisposeTreeNode(1582985)] == AspectSettings.DisposeTreeNode(1582989) && nextValues[AspectSettings.DisposeTreeNode(1582993)] == AspectSettings.DisposeTreeNode(1582997)) ? AspectSettings.DisposeTreeNode(1583009) != 0 : nextValues[AspectSettings.DisposeTreeNode(1583001)] == AspectSettings.DisposeTreeNode(1583005))
						{
							return (NetworkAttribute)AspectSettings.DisposeTreeNode(1583013);
						}
					}
					break;
				}
			}
		}
		return (NetworkAttribute)AspectSettings.DisposeTreeNode(1583017);
	}

	/// <summary>
	/// Reads and discards bytes for as long as DomainStream.UncheckView accepts them. The first
	/// rejected byte has also been consumed by ReadByte, so the trailing test decides whether to
	/// Seek with a looked-up offset and origin.
	/// </summary>
	internal void DetachView()
	{
		int num;
		do
		{
			num = nextValues.ReadByte();
		}
		while (DomainStream.UncheckView(num));
		// The comparison result, as 1 or 0, is matched against a looked-up value. That value
		// decides whether a match or a mismatch triggers the Seek.
		if ((num == AspectSettings.DisposeTreeNode(1583021) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583025))
		{
			nextValues.Seek(AspectSettings.DisposeTreeNode(1583029), (SeekOrigin)AspectSettings.DisposeTreeNode(1583033));
		}
	}

	/// <summary>
	/// Consumes bytes in a loop whose continuation is recomputed from each byte. Nothing is written
	/// and no Seek is made, so the byte that ends the loop stays consumed.
	/// </summary>
	internal void AllocateQueue()
	{
		bool again;
		do
		{
			int num = nextValues.ReadByte();
			// Either of two byte values yields a looked-up flag. Any other byte continues the loop
			// only if its equality with a third value, as 1 or 0, matches another lookup.
			again = (num == AspectSettings.DisposeTreeNode(1583037) || num == AspectSettings.DisposeTreeNode(1583041)) ? AspectSettings.DisposeTreeNode(1583053) != 0 : (num == AspectSettings.DisposeTreeNode(1583045) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583049);
		}
		while (again);
	}

	/// <summary>
	/// Fills the buffer in up to two phases. A first byte is classified, then the flag2 loop and
	/// after it the flag loop copy further bytes, each stopping on its own terminators or when the
	/// buffer is full. Returns the count written, and assigns keywordsToken at the start so every
	/// path sets it.
	/// </summary>
	internal int GenerateOutline(byte[] nextValues, out NetworkAttribute keywordsToken)
	{
		int num = AspectSettings.DisposeTreeNode(1583057);
		keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583061);
		bool flag = AspectSettings.DisposeTreeNode(1583065) != 0;
		bool flag2 = AspectSettings.DisposeTreeNode(1583069) != 0;
		// The first byte chooses the phases. Offset 3 from the base is written and enables the
		// flag phase with a new token. Offsets 0, 2 and 5 to 14 are written and enable the flag2
		// phase. A byte equal to the value tested first is dropped, leaving both flags at their
		// initial lookups.
		int num2 = this.nextValues.ReadByte();
		if (num2 != AspectSettings.DisposeTreeNode(1583073))
		{
			switch (num2 - AspectSettings.DisposeTreeNode(1583077))
			{
			case 3:
				nextValues[num] = (byte)num2;
				num += AspectSettings.DisposeTreeNode(1583081);
				keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583085);
				flag = AspectSettings.DisposeTreeNode(1583089) != 0;
				break;
			case 0:
			case 2:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
				nextValues[num] = (byte)num2;
				num += AspectSettings.DisposeTreeNode(1583093);
				flag2 = AspectSettings.DisposeTreeNode(1583097) != 0;
				break;
			default:
				// Any other first byte is not stored. The source is repositioned with a looked-up
				// Seek, and the count stays at its initial value unless a later phase still runs
				// from its initial flag.
				this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583101), (SeekOrigin)AspectSettings.DisposeTreeNode(1583105));
				break;
			}
		}
		if (flag2)
		{
			// Continues the first phase. Meeting offset 3 here writes the byte, turns on the flag
			// phase and ends this loop, so the flag loop below resumes writing at the same count.
			bool done = AspectSettings.DisposeTreeNode(1583109) != 0;
			while (num < nextValues.Length)
			{
				num2 = this.nextValues.ReadByte();
				if (num2 != AspectSettings.DisposeTreeNode(1583113))
				{
					switch (num2 - AspectSettings.DisposeTreeNode(1583117))
					{
					case 3:
						nextValues[num] = (byte)num2;
						num += AspectSettings.DisposeTreeNode(1583121);
						keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583125);
						flag = AspectSettings.DisposeTreeNode(1583129) != 0;
						done = AspectSettings.DisposeTreeNode(1583133) != 0;
						break;
					case 0:
					case 2:
						nextValues[num] = (byte)num2;
						num += AspectSettings.DisposeTreeNode(1583137);
						break;
					case 5:
					case 6:
					case 7:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
						nextValues[num] = (byte)num2;
						num += AspectSettings.DisposeTreeNode(1583141);
						break;
					default:
						// An unlisted byte is not stored. After the Seek, this phase ends.
						this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583145), (SeekOrigin)AspectSettings.DisposeTreeNode(1583149));
						done = AspectSettings.DisposeTreeNode(1583153) != 0;
						break;
					}
				}
				else
				{
					// A byte equal to the value tested first ends this phase without being
					// written.
					done = AspectSettings.DisposeTreeNode(1583157) != 0;
				}
				if (done)
				{
					break;
				}
			}
		}
		if (flag)
		{
			// Copies bytes in the range checked below and skips the second tested value without
			// storing it. It stops without storing on the first tested value, or after a Seek on
			// any byte outside the range.
			bool done = AspectSettings.DisposeTreeNode(1583161) != 0;
			while (num < nextValues.Length)
			{
				num2 = this.nextValues.ReadByte();
				if (num2 != AspectSettings.DisposeTreeNode(1583165))
				{
					if (num2 != AspectSettings.DisposeTreeNode(1583169))
					{
						// The unsigned cast makes this one inclusive range test. A byte below the
						// base gives a negative difference that turns into a huge uint: base - 1
						// becomes 4294967295, which fails the test.
						if ((uint)(num2 - AspectSettings.DisposeTreeNode(1583173)) <= (uint)AspectSettings.DisposeTreeNode(1583177))
						{
							nextValues[num] = (byte)num2;
							num += AspectSettings.DisposeTreeNode(1583181);
						}
						else
						{
							this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583185), (SeekOrigin)AspectSettings.DisposeTreeNode(1583189));
							done = AspectSettings.DisposeTreeNode(1583193) != 0;
						}
					}
				}
				else
				{
					done = AspectSettings.DisposeTreeNode(1583197) != 0;
				}
				if (done)
				{
					break;
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Copies bytes until flag becomes true or the buffer is full. Each byte is an end, a byte that
	/// triggers a Seek, an escape that starts a multi-byte sequence, or an ordinary byte copied as
	/// is. Returns the number of bytes written.
	/// </summary>
	internal int PublishPciture(byte[] nextValues)
	{
		int num = AspectSettings.DisposeTreeNode(1583201);
		bool flag = AspectSettings.DisposeTreeNode(1583205) != 0;
		while (num < nextValues.Length)
		{
			int num2 = this.nextValues.ReadByte();
			bool isEnd = false;
			bool isRewind = false;
			bool isEscape = false;
			// Nested bounds narrow the byte before the equality and range tests. A byte of 0 that
			// reaches the inner test takes the Seek path.
			if (num2 <= AspectSettings.DisposeTreeNode(1583209))
			{
				if (num2 <= AspectSettings.DisposeTreeNode(1583213))
				{
					if (num2 == AspectSettings.DisposeTreeNode(1583217))
					{
						isEnd = true;
					}
					else if (num2 == 0 || (uint)(num2 - AspectSettings.DisposeTreeNode(1583221)) <= (uint)AspectSettings.DisposeTreeNode(1583225))
					{
						isRewind = true;
					}
				}
				else if ((uint)(num2 - AspectSettings.DisposeTreeNode(1583229)) <= (uint)AspectSettings.DisposeTreeNode(1583233) || num2 == AspectSettings.DisposeTreeNode(1583237))
				{
					isRewind = true;
				}
				else
				{
					// Offset 0 from the base marks an escape, and offsets 2, 5 and 6 take the Seek
					// path. Other offsets, such as 1, 3 and 4, set no class and are copied as
					// ordinary bytes.
					switch (num2 - AspectSettings.DisposeTreeNode(1583241))
					{
					case 0:
						isEscape = true;
						break;
					case 2:
					case 5:
					case 6:
						isRewind = true;
						break;
					}
				}
			}
			else if (num2 <= AspectSettings.DisposeTreeNode(1583245))
			{
				isRewind = num2 == AspectSettings.DisposeTreeNode(1583249) || num2 == AspectSettings.DisposeTreeNode(1583253) || num2 == AspectSettings.DisposeTreeNode(1583257);
			}
			else if (num2 <= AspectSettings.DisposeTreeNode(1583261))
			{
				isRewind = num2 == AspectSettings.DisposeTreeNode(1583265) || num2 == AspectSettings.DisposeTreeNode(1583269);
			}
			else
			{
				isRewind = num2 == AspectSettings.DisposeTreeNode(1583273) || num2 == AspectSettings.DisposeTreeNode(1583277);
			}
			if (isEnd)
			{
				flag = AspectSettings.DisposeTreeNode(1583281) != 0;
			}
			else if (isRewind)
			{
				// The byte is not stored. The source is repositioned, and flag takes a looked-up
				// value that decides whether the loop stops.
				this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583285), (SeekOrigin)AspectSettings.DisposeTreeNode(1583289));
				flag = AspectSettings.DisposeTreeNode(1583293) != 0;
			}
			else if (isEscape)
			{
				// Escape handling: num3 will hold the shifted value of the first following byte,
				// and num2 the value of a second byte. The escape byte itself is lost once num2 is
				// reassigned.
				bool flag2 = AspectSettings.DisposeTreeNode(1583297) != 0;
				int num3 = AspectSettings.DisposeTreeNode(1583301);
				num2 = AspectSettings.DisposeTreeNode(1583305);
				int num4 = this.nextValues.ReadByte();
				bool endMarker = false;
				bool literal = false;
				// The first byte after the escape falls into one of three ranges, each with its
				// own base and offset before the shift, or else it is an end byte or a literal.
				if (num4 <= AspectSettings.DisposeTreeNode(1583309))
				{
					if (num4 == AspectSettings.DisposeTreeNode(1583313))
					{
						endMarker = true;
					}
					else if ((uint)(num4 - AspectSettings.DisposeTreeNode(1583317)) <= (uint)AspectSettings.DisposeTreeNode(1583321))
					{
						num3 = num4 - AspectSettings.DisposeTreeNode(1583341) << AspectSettings.DisposeTreeNode(1583345);
					}
					else
					{
						literal = true;
					}
				}
				else if ((uint)(num4 - AspectSettings.DisposeTreeNode(1583325)) <= (uint)AspectSettings.DisposeTreeNode(1583329))
				{
					// In C# the shift binds more loosely than + and -, so this is ((num4 - base) +
					// offset) << shift. With difference 2, offset 10 and shift 4, the result is 12
					// << 4 = 192.
					num3 = num4 - AspectSettings.DisposeTreeNode(1583361) + AspectSettings.DisposeTreeNode(1583365) << AspectSettings.DisposeTreeNode(1583369);
				}
				else if ((uint)(num4 - AspectSettings.DisposeTreeNode(1583333)) <= (uint)AspectSettings.DisposeTreeNode(1583337))
				{
					num3 = num4 - AspectSettings.DisposeTreeNode(1583349) + AspectSettings.DisposeTreeNode(1583353) << AspectSettings.DisposeTreeNode(1583357);
				}
				else
				{
					literal = true;
				}
				// An end byte right after the escape stores a fixed byte plus the byte just read, when
				// the buffer has room, then stops the token.
				if (endMarker)
				{
					nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583377);
					num += AspectSettings.DisposeTreeNode(1583373);
					if (num < nextValues.Length)
					{
						nextValues[num] = (byte)num4;
						num += AspectSettings.DisposeTreeNode(1583381);
					}
					flag = AspectSettings.DisposeTreeNode(1583385) != 0;
				}
				else if (literal)
				{
					// A first byte outside every range stores a fixed byte followed by that byte.
					// flag2 then decides whether a second byte is still read.
					nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583393);
					num += AspectSettings.DisposeTreeNode(1583389);
					if (num < nextValues.Length)
					{
						nextValues[num] = (byte)num4;
						num += AspectSettings.DisposeTreeNode(1583397);
					}
					flag2 = AspectSettings.DisposeTreeNode(1583401) != 0;
				}
				// Runs only while the token is still open, and reads the second byte only when
				// flag2 allows it.
				if (!flag)
				{
					if (flag2)
					{
						int num5 = this.nextValues.ReadByte();
						bool secondEnd = false;
						bool secondLiteral = false;
						if (num5 <= AspectSettings.DisposeTreeNode(1583405))
						{
							if (num5 == AspectSettings.DisposeTreeNode(1583409))
							{
								secondEnd = true;
							}
							else if ((uint)(num5 - AspectSettings.DisposeTreeNode(1583413)) <= (uint)AspectSettings.DisposeTreeNode(1583417))
							{
								// Unlike num3, the second value is not shifted; the two are added
								// when they are written below.
								num2 = num5 - AspectSettings.DisposeTreeNode(1583437);
							}
							else
							{
								secondLiteral = true;
							}
						}
						else if ((uint)(num5 - AspectSettings.DisposeTreeNode(1583421)) <= (uint)AspectSettings.DisposeTreeNode(1583425))
						{
							num2 = num5 - AspectSettings.DisposeTreeNode(1583449) + AspectSettings.DisposeTreeNode(1583453);
						}
						else if ((uint)(num5 - AspectSettings.DisposeTreeNode(1583429)) <= (uint)AspectSettings.DisposeTreeNode(1583433))
						{
							num2 = num5 - AspectSettings.DisposeTreeNode(1583441) + AspectSettings.DisposeTreeNode(1583445);
						}
						else
						{
							secondLiteral = true;
						}
						if (secondEnd)
						{
							// On an end byte here, the fixed byte is stored together with the
							// first escape byte num4, not with the end byte, and the token ends.
							nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583461);
							num += AspectSettings.DisposeTreeNode(1583457);
							if (num < nextValues.Length)
							{
								nextValues[num] = (byte)num4;
								num += AspectSettings.DisposeTreeNode(1583465);
							}
							flag = AspectSettings.DisposeTreeNode(1583469) != 0;
						}
						else if (secondLiteral)
						{
							// If the second byte is not in an accepted range, all three bytes are
							// kept as far as the buffer has room.
							nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583477);
							num += AspectSettings.DisposeTreeNode(1583473);
							if (num < nextValues.Length)
							{
								nextValues[num] = (byte)num4;
								num += AspectSettings.DisposeTreeNode(1583481);
							}
							if (num < nextValues.Length)
							{
								nextValues[num] = (byte)num5;
								num += AspectSettings.DisposeTreeNode(1583485);
							}
						}
					}
					// The combined byte is written only if the token is still open and the
					// looked-up test on num3 and num2 passes. The sum is cast to byte, which keeps
					// its low 8 bits: 192 + 75 = 267 is written as 11.
					if (!flag && (num3 == AspectSettings.DisposeTreeNode(1583489) ? AspectSettings.DisposeTreeNode(1583501) != 0 : (num2 == AspectSettings.DisposeTreeNode(1583493) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583497)))
					{
						nextValues[num] = (byte)(num3 + num2);
						num += AspectSettings.DisposeTreeNode(1583505);
					}
				}
			}
			else
			{
				// Ordinary bytes are copied unchanged; the loop condition leaves room for this
				// single write.
				nextValues[num] = (byte)num2;
				num += AspectSettings.DisposeTreeNode(1583509);
			}
			if (flag)
			{
				break;
			}
		}
		return num;
	}

	/// <summary>
	/// Copies bytes while tracking a nesting depth in num3. One value raises the depth and is
	/// stored; another lowers it and is stored unless the depth reaches a looked-up value, which
	/// ends the copy. A third value starts an escape that maps the next byte to a fixed
	/// replacement, to a number built from up to three bytes, or to a plain copy. Returns the count
	/// at the terminating byte; if the buffer fills first, it returns the initial lookup in num2.
	/// </summary>
	internal int UnregisterPage(byte[] nextValues)
	{
		int num = AspectSettings.DisposeTreeNode(1583513);
		int num2 = AspectSettings.DisposeTreeNode(1583517);
		int num3 = AspectSettings.DisposeTreeNode(1583521);
		int num4 = AspectSettings.DisposeTreeNode(1583525);
		int num5 = AspectSettings.DisposeTreeNode(1583529);
		// Terminators end the loop by saving the count in num2 and then setting num to the buffer
		// length.
		while (num < nextValues.Length)
		{
			num5 = this.nextValues.ReadByte();
			// Each branch first compares the byte with the same bound, so an equality value on the
			// wrong side of that bound can never match its branch.
			if (num5 <= AspectSettings.DisposeTreeNode(1583533) && num5 == AspectSettings.DisposeTreeNode(1583537))
			{
				num2 = num;
				num = nextValues.Length;
			}
			else if (num5 <= AspectSettings.DisposeTreeNode(1583533) && num5 == AspectSettings.DisposeTreeNode(1583541))
			{
				num3 += AspectSettings.DisposeTreeNode(1583553);
				nextValues[num] = (byte)num5;
				num += AspectSettings.DisposeTreeNode(1583557);
			}
			else if (num5 > AspectSettings.DisposeTreeNode(1583533) && num5 == AspectSettings.DisposeTreeNode(1583545))
			{
				// The closing byte that brings the depth to the stop value is not stored; inner
				// closing bytes are stored.
				num3 -= AspectSettings.DisposeTreeNode(1583561);
				if (num3 == AspectSettings.DisposeTreeNode(1583565))
				{
					num2 = num;
					num = nextValues.Length;
				}
				else
				{
					nextValues[num] = (byte)num5;
					num += AspectSettings.DisposeTreeNode(1583569);
				}
			}
			else if (num5 > AspectSettings.DisposeTreeNode(1583533) && num5 == AspectSettings.DisposeTreeNode(1583549))
			{
				// The escaped byte replaces num5. The branches below either write a replacement,
				// build a number, skip the byte, or fall through to the plain copy at the end.
				num5 = this.nextValues.ReadByte();
				bool copy = false;
				if (num5 <= AspectSettings.DisposeTreeNode(1583573))
				{
					if (num5 <= AspectSettings.DisposeTreeNode(1583577))
					{
						if (num5 == AspectSettings.DisposeTreeNode(1583581))
						{
							num2 = num;
							num = nextValues.Length;
						}
						else if (num5 != AspectSettings.DisposeTreeNode(1583585))
						{
							// Any other byte here is copied. A byte equal to the value tested just
							// above is dropped, because copy stays false.
							copy = true;
						}
					}
					else if (num5 == AspectSettings.DisposeTreeNode(1583589))
					{
						// This escape reads one more byte and writes nothing; the comparison
						// result decides whether the source is repositioned.
						num5 = this.nextValues.ReadByte();
						if (num5 == AspectSettings.DisposeTreeNode(1583777) ? AspectSettings.DisposeTreeNode(1583789) != 0 : (num5 == AspectSettings.DisposeTreeNode(1583781) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583785))
						{
							this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583793), (SeekOrigin)AspectSettings.DisposeTreeNode(1583797));
						}
					}
					else
					{
						// Offsets 0 and 1 write fixed bytes, offsets 2 to 7 copy the escaped byte,
						// and offsets 8 to 17 start a number. Any other offset gets one equality
						// test in default.
						switch (num5 - AspectSettings.DisposeTreeNode(1583593))
						{
						case 0:
							nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583669);
							num += AspectSettings.DisposeTreeNode(1583665);
							break;
						case 1:
							nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583677);
							num += AspectSettings.DisposeTreeNode(1583673);
							break;
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
							copy = true;
							break;
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
							// Builds a number from this byte and up to two more. Each further byte
							// that passes the test turns the running value into num4 * multiplier
							// + (byte - base). A byte that fails the test is consumed, and a
							// comparison decides whether the source is repositioned. With
							// multiplier 8 and values 1, 2 and 3, the result is (1*8+2)*8+3 = 83.
							num4 = num5 - AspectSettings.DisposeTreeNode(1583689);
							num5 = this.nextValues.ReadByte();
							if (num5 < AspectSettings.DisposeTreeNode(1583693) ? AspectSettings.DisposeTreeNode(1583705) != 0 : (num5 > AspectSettings.DisposeTreeNode(1583697) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583701))
							{
								num4 = num4 * AspectSettings.DisposeTreeNode(1583709) + (num5 - AspectSettings.DisposeTreeNode(1583713));
								num5 = this.nextValues.ReadByte();
								if (num5 < AspectSettings.DisposeTreeNode(1583717) ? AspectSettings.DisposeTreeNode(1583729) != 0 : (num5 > AspectSettings.DisposeTreeNode(1583721) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583725))
								{
									num4 = num4 * AspectSettings.DisposeTreeNode(1583733) + (num5 - AspectSettings.DisposeTreeNode(1583737));
								}
								else if ((num5 == AspectSettings.DisposeTreeNode(1583741) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583745))
								{
									this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583749), (SeekOrigin)AspectSettings.DisposeTreeNode(1583753));
								}
							}
							else if ((num5 == AspectSettings.DisposeTreeNode(1583757) ? 1 : 0) == AspectSettings.DisposeTreeNode(1583761))
							{
								this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583765), (SeekOrigin)AspectSettings.DisposeTreeNode(1583769));
							}
							// The cast keeps only the low 8 bits, so a total of 300 is stored as
							// 44.
							nextValues[num] = (byte)num4;
							num += AspectSettings.DisposeTreeNode(1583773);
							break;
						default:
							if (num5 == AspectSettings.DisposeTreeNode(1583597))
							{
								nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583685);
								num += AspectSettings.DisposeTreeNode(1583681);
							}
							else
							{
								copy = true;
							}
							break;
						}
					}
				}
				else if (num5 <= AspectSettings.DisposeTreeNode(1583601))
				{
					if (num5 == AspectSettings.DisposeTreeNode(1583605))
					{
						nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583653);
						num += AspectSettings.DisposeTreeNode(1583649);
					}
					else if (num5 == AspectSettings.DisposeTreeNode(1583609))
					{
						nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583661);
						num += AspectSettings.DisposeTreeNode(1583657);
					}
					else
					{
						copy = true;
					}
				}
				else if (num5 == AspectSettings.DisposeTreeNode(1583613))
				{
					nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583629);
					num += AspectSettings.DisposeTreeNode(1583625);
				}
				else if (num5 == AspectSettings.DisposeTreeNode(1583617))
				{
					nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583637);
					num += AspectSettings.DisposeTreeNode(1583633);
				}
				else if (num5 == AspectSettings.DisposeTreeNode(1583621))
				{
					nextValues[num] = (byte)AspectSettings.DisposeTreeNode(1583645);
					num += AspectSettings.DisposeTreeNode(1583641);
				}
				else
				{
					copy = true;
				}
				if (copy)
				{
					nextValues[num] = (byte)num5;
					num += AspectSettings.DisposeTreeNode(1583801);
				}
			}
			else
			{
				nextValues[num] = (byte)num5;
				num += AspectSettings.DisposeTreeNode(1583805);
			}
		}
		// num2 holds the count at the terminator, or its initial lookup when the buffer filled
		// without one.
		return num2;
	}

	/// <summary>
	/// Combines kept bytes in pairs. The first byte of a pair is converted by DisposeTreeNode into
	/// num3, and the second writes num3 * multiplier plus its own converted value. Bytes that are
	/// neither kept nor an end marker are skipped without writing. Returns the count at the end
	/// marker, or the initial num2 lookup if the buffer fills first.
	/// </summary>
	internal int LoadMenu(byte[] nextValues)
	{
		int num = AspectSettings.DisposeTreeNode(1583809);
		int num2 = AspectSettings.DisposeTreeNode(1583813);
		bool flag = AspectSettings.DisposeTreeNode(1583817) != 0;
		int num3 = AspectSettings.DisposeTreeNode(1583821);
		while (num < nextValues.Length)
		{
			int num4 = this.nextValues.ReadByte();
			bool isEnd = false;
			bool isDigit = false;
			// Bytes not above the first bound can only be an end marker, and bytes between the two
			// bounds are ignored.
			if (num4 <= AspectSettings.DisposeTreeNode(1583825))
			{
				isEnd = num4 == AspectSettings.DisposeTreeNode(1583829);
			}
			else if (num4 > AspectSettings.DisposeTreeNode(1583841))
			{
				// Offsets 0 to 9 and 17 to 22 are kept, offset 14 ends the input, and offsets 10
				// to 13, 15 and 16 are skipped. Other offsets are kept if they fall in one more
				// range.
				switch (num4 - AspectSettings.DisposeTreeNode(1583857))
				{
				case 0:
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					isDigit = true;
					break;
				case 14:
					isEnd = true;
					break;
				case 10:
				case 11:
				case 12:
				case 13:
				case 15:
				case 16:
					break;
				default:
					isDigit = (uint)(num4 - AspectSettings.DisposeTreeNode(1583861)) <= (uint)AspectSettings.DisposeTreeNode(1583865);
					break;
				}
			}
			if (isDigit)
			{
				if (flag)
				{
					// With multiplier 16, a first value of 4 and a second of 10, the byte written
					// is 4 * 16 + 10 = 74.
					nextValues[num] = (byte)(num3 * AspectSettings.DisposeTreeNode(1583869) + DisposeTreeNode(num4));
					num += AspectSettings.DisposeTreeNode(1583873);
				}
				else
				{
					num3 = DisposeTreeNode(num4);
				}
				// flag is recomputed after every kept byte by comparing its 1-or-0 form with a
				// lookup. This decides whether the next kept byte starts a pair or completes one.
				flag = (flag ? 1 : 0) == AspectSettings.DisposeTreeNode(1583877);
			}
			else if (isEnd)
			{
				num2 = num;
				num = nextValues.Length;
			}
		}
		return num2;
	}

	/// <summary>
	/// Entry point for one token. It reads lead bytes until it can either set a NetworkAttribute at
	/// once or hand the buffer fill to another method. DetachView and AllocateQueue skip input and
	/// the loop goes on. GenerateOutline, PublishPciture, UnregisterPage and LoadMenu fill the
	/// buffer, and their count is returned. Tokens that carry no bytes return the initial lookup in
	/// num.
	/// </summary>
	internal int FormatSelection(byte[] nextValues, out NetworkAttribute keywordsToken)
	{
		int num = AspectSettings.DisposeTreeNode(1583881);
		int num2 = AspectSettings.DisposeTreeNode(1583885);
		bool flag = AspectSettings.DisposeTreeNode(1583889) != 0;
		// The loop runs while flag holds. Cases 9 and 30 recompute flag from a lookup, and if the
		// loop ends that way, the fixed token and count after the loop are returned.
		while (flag)
		{
			num2 = this.nextValues.ReadByte();
			bool detach = false;
			if (num2 <= AspectSettings.DisposeTreeNode(1583893))
			{
				if (num2 <= AspectSettings.DisposeTreeNode(1583897))
				{
					if (num2 == AspectSettings.DisposeTreeNode(1583901))
					{
						keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583945);
						return num;
					}
					detach = num2 == 0;
				}
				else
				{
					// Two unsigned range tests; a byte passing either one is sent to DetachView.
					detach = (uint)(num2 - AspectSettings.DisposeTreeNode(1583905)) <= (uint)AspectSettings.DisposeTreeNode(1583909) || (uint)(num2 - AspectSettings.DisposeTreeNode(1583913)) <= (uint)AspectSettings.DisposeTreeNode(1583917);
				}
			}
			else if (num2 <= AspectSettings.DisposeTreeNode(1583921))
			{
				// Offsets from the base select the handler. Offset 5 skips input via
				// AllocateQueue, 8 goes to UnregisterPage, and 15 goes to PublishPciture. Offset
				// 28 leads to LoadMenu or a direct token, and 30 to a direct token or a flag
				// change. The group 11 to 25 goes to GenerateOutline, while the no-op group falls
				// to the Seek and PublishPciture path below.
				switch (num2 - AspectSettings.DisposeTreeNode(1583925))
				{
				case 0:
					detach = true;
					break;
				case 5:
					AllocateQueue();
					continue;
				case 8:
					num = UnregisterPage(nextValues);
					keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583953);
					return num;
				case 9:
					keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583957);
					flag = AspectSettings.DisposeTreeNode(1583961) != 0;
					continue;
				case 11:
				case 13:
				case 14:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
				case 25:
					// The source is repositioned before GenerateOutline reads, and its out value
					// becomes this method's token.
					this.nextValues.Seek(AspectSettings.DisposeTreeNode(1584017), (SeekOrigin)AspectSettings.DisposeTreeNode(1584021));
					num = GenerateOutline(nextValues, out keywordsToken);
					return num;
				case 15:
					num = PublishPciture(nextValues);
					keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583949);
					return num;
				case 28:
					// A second byte decides between a direct token with no buffer data and
					// LoadMenu. For LoadMenu, the source is repositioned first.
					num2 = this.nextValues.ReadByte();
					if (num2 == AspectSettings.DisposeTreeNode(1583965))
					{
						keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583969);
					}
					else
					{
						this.nextValues.Seek(AspectSettings.DisposeTreeNode(1583973), (SeekOrigin)AspectSettings.DisposeTreeNode(1583977));
						num = LoadMenu(nextValues);
						keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583981);
					}
					// When the second byte matches, num still holds its initial lookup, since
					// nothing was written.
					return num;
				case 30:
					num2 = this.nextValues.ReadByte();
					if (num2 == AspectSettings.DisposeTreeNode(1583985))
					{
						keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583989);
						return num;
					}
					// Otherwise a token is set and flag is recomputed. If the loop continues, a
					// later path assigns keywordsToken again.
					keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1583993);
					flag = AspectSettings.DisposeTreeNode(1583997) != 0;
					continue;
				case 1:
				case 2:
				case 3:
				case 4:
				case 6:
				case 7:
				case 10:
				case 12:
				case 26:
				case 27:
				case 29:
					break;
				default:
					if (num2 == AspectSettings.DisposeTreeNode(1583929))
					{
						keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1584001);
						return num;
					}
					break;
				}
			}
			else if (num2 == AspectSettings.DisposeTreeNode(1583933))
			{
				keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1584005);
				return num;
			}
			else if (num2 == AspectSettings.DisposeTreeNode(1583937))
			{
				keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1584009);
				return num;
			}
			else if (num2 == AspectSettings.DisposeTreeNode(1583941))
			{
				keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1584013);
				return num;
			}
			// DetachView consumes bytes, and the loop then reads a new lead byte.
			if (detach)
			{
				DetachView();
				continue;
			}
			// Any byte not handled above starts ordinary data. After the Seek, PublishPciture
			// fills the buffer, and UncheckView names the token from those bytes and their count.
			this.nextValues.Seek(AspectSettings.DisposeTreeNode(1584025), (SeekOrigin)AspectSettings.DisposeTreeNode(1584029));
			num = PublishPciture(nextValues);
			keywordsToken = UncheckView(nextValues, num);
			return num;
		}
		// Reached only when flag ends the loop; both the token and the count are fixed lookups.
		keywordsToken = (NetworkAttribute)AspectSettings.DisposeTreeNode(1584033);
		return AspectSettings.DisposeTreeNode(1584037);
	}
}
