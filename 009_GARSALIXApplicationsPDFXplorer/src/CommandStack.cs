/*
 * Blends source pixels into a destination buffer in place, weighting each pixel by a coverage byte
 * from a mask array. Four DisconnectBookmark overloads cover packed-int and interleaved-byte
 * buffers, each taking either a per-pixel source array or one solid color. Each overload walks
 * pixel indices up to count and skips pixels whose mask or mask-scaled source alpha fails a
 * threshold. For the rest it unpacks and normalizes the backdrop, runs the same three-branch
 * formula on each color channel and writes the repacked pixel back. The overloads share no state,
 * and their shift amounts, channel masks, divisors, thresholds and loop steps all come from
 * FileStream.ProcessOutline and FileStream.AllocateMenu.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Only overrides of AssistantProvider's DisconnectBookmark are declared here, and none of them
	/// touches instance state. The blend formula is repeated in full in all four overloads, so a
	/// change to the math must be made in each copy.
	/// </summary>
	class CommandStack : AssistantProvider
	{
		// Methods
		public CommandStack()
		{
		}

		/// <summary>
		/// Blends an int array of packed source pixels into an int array of packed destination
		/// pixels, one mask byte per pixel. Source, destination and mask each have their own offset
		/// but share the running index, so every array must hold at least offset plus count entries
		/// or indexing throws. If count does not exceed the starting index, nothing is written.
		/// </summary>
		internal override void DisconnectBookmark(int[] destination, int destinationOffset, int count, int[] source, int sourceOffset, byte[] mask, int maskOffset)
		{
			// The start index and the step at the loop's end both come from ProcessOutline; count
			// is compared against the same index, so it is measured in pixels.
			int index = FileStream.ProcessOutline(91458);
			while (index < count)
			{
				// Pixels whose mask byte does not exceed this threshold are left untouched in
				// destination.
				if (mask[maskOffset + index] > (uint)FileStream.ProcessOutline(91462))
				{
					// Each channel is pulled out of the packed int by shifting it down and masking
					// off the other bits; the names give the assumed channel for each shift.
					byte sourceAlpha = (byte)((source[sourceOffset + index] >> FileStream.ProcessOutline(91466)) & FileStream.ProcessOutline(91470));
					byte sourceRed = (byte)((source[sourceOffset + index] >> FileStream.ProcessOutline(91474)) & FileStream.ProcessOutline(91478));
					byte sourceGreen = (byte)((source[sourceOffset + index] >> FileStream.ProcessOutline(91482)) & FileStream.ProcessOutline(91486));
					byte sourceBlue = (byte)(source[sourceOffset + index] & FileStream.ProcessOutline(91490));
					// Each source channel is weighted by the mask and divided by a common scale,
					// so a weaker mask byte lowers all four masked values together.
					double maskedRed = (sourceRed * mask[maskOffset + index]) / FileStream.AllocateMenu(91494);
					double maskedGreen = (sourceGreen * mask[maskOffset + index]) / FileStream.AllocateMenu(91502);
					double maskedBlue = (sourceBlue * mask[maskOffset + index]) / FileStream.AllocateMenu(91510);
					double maskedAlpha = (sourceAlpha * mask[maskOffset + index]) / FileStream.AllocateMenu(91518);
					// When the mask-weighted source alpha is at or below this threshold the pixel
					// is skipped, so a nearly transparent source never changes the destination.
					if (maskedAlpha > FileStream.AllocateMenu(91526))
					{
						// The backdrop is unpacked from destination with the same shift-and-mask
						// scheme as the source.
						byte backdropAlpha = (byte)((destination[destinationOffset + index] >> FileStream.ProcessOutline(91534)) & FileStream.ProcessOutline(91538));
						byte backdropRed = (byte)((destination[destinationOffset + index] >> FileStream.ProcessOutline(91542)) & FileStream.ProcessOutline(91546));
						byte backdropGreen = (byte)((destination[destinationOffset + index] >> FileStream.ProcessOutline(91550)) & FileStream.ProcessOutline(91554));
						byte backdropBlue = (byte)(destination[destinationOffset + index] & FileStream.ProcessOutline(91558));
						// The backdrop channels are divided down to the same normalized scale as
						// the masked source values before the formula mixes them.
						double red = backdropRed / FileStream.AllocateMenu(91562);
						double green = backdropGreen / FileStream.AllocateMenu(91570);
						double blue = backdropBlue / FileStream.AllocateMenu(91578);
						// A zero backdrop alpha is replaced by a fixed value before scaling,
						// because alpha is a divisor in red / alpha and the matching green and
						// blue terms below.
						double alpha = (backdropAlpha != 0 ? backdropAlpha : FileStream.ProcessOutline(91586)) / FileStream.AllocateMenu(91590);
						// For a partial mask the integer source alpha is scaled by the mask with a
						// rounding offset and a shift. Only the output alpha on the final lines
						// uses it; the color formulas use maskedAlpha instead.
						if (mask[maskOffset + index] < FileStream.ProcessOutline(91598))
						{
							sourceAlpha = (byte)(((sourceAlpha * mask[maskOffset + index]) + FileStream.ProcessOutline(91602)) >> FileStream.ProcessOutline(91606));
						}
						// The first branch is chosen by comparing a multiple of the masked source
						// red with the masked source alpha. On the right-hand side, red still
						// holds the normalized backdrop, since the assignment happens only after
						// the whole expression is evaluated.
						if ((FileStream.AllocateMenu(91610) * maskedRed) < maskedAlpha)
						{
							// Each branch adds the same two tail terms: the source weighted by one
							// minus the backdrop alpha and the backdrop weighted by one minus the
							// masked source alpha.
							red = red * (maskedAlpha + (FileStream.AllocateMenu(91618) - red / alpha) * (FileStream.AllocateMenu(91626) * maskedRed - maskedAlpha)) + maskedRed * (FileStream.AllocateMenu(91634) - alpha) + red * (FileStream.AllocateMenu(91642) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(91650) * red <= alpha) ? 1 : 0) == FileStream.ProcessOutline(91658))
						{
							// The inner test turns a comparison of a multiple of the backdrop red
							// against alpha into 1 or 0 and matches it against a ProcessOutline
							// value. Which outcome selects this branch therefore depends on that
							// value.
							red = red * (maskedAlpha + (FileStream.AllocateMenu(91662) - red / alpha) * (FileStream.AllocateMenu(91670) * maskedRed - maskedAlpha) * (FileStream.AllocateMenu(91678) - FileStream.AllocateMenu(91686) * red / alpha)) + maskedRed * (FileStream.AllocateMenu(91694) - alpha) + red * (FileStream.AllocateMenu(91702) - maskedAlpha);
						}
						else
						{
							// The last branch replaces the polynomial factor with Math.Sqrt of the
							// backdrop-to-alpha ratio, scaled back by alpha.
							red = red * maskedAlpha + (Math.Sqrt(red / alpha) * alpha - red) * (FileStream.AllocateMenu(91710) * maskedRed - maskedAlpha) + maskedRed * (FileStream.AllocateMenu(91718) - alpha) + red * (FileStream.AllocateMenu(91726) - maskedAlpha);
						}
						// Green repeats the red logic with its own values, and it reads the
						// unchanged alpha, so the red result just computed has no effect on it.
						if ((FileStream.AllocateMenu(91734) * maskedGreen) < maskedAlpha)
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(91742) - green / alpha) * (FileStream.AllocateMenu(91750) * maskedGreen - maskedAlpha)) + maskedGreen * (FileStream.AllocateMenu(91758) - alpha) + green * (FileStream.AllocateMenu(91766) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(91774) * green <= alpha) ? 1 : 0) == FileStream.ProcessOutline(91782))
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(91786) - green / alpha) * (FileStream.AllocateMenu(91794) * maskedGreen - maskedAlpha) * (FileStream.AllocateMenu(91802) - FileStream.AllocateMenu(91810) * green / alpha)) + maskedGreen * (FileStream.AllocateMenu(91818) - alpha) + green * (FileStream.AllocateMenu(91826) - maskedAlpha);
						}
						else
						{
							green = green * maskedAlpha + (Math.Sqrt(green / alpha) * alpha - green) * (FileStream.AllocateMenu(91834) * maskedGreen - maskedAlpha) + maskedGreen * (FileStream.AllocateMenu(91842) - alpha) + green * (FileStream.AllocateMenu(91850) - maskedAlpha);
						}
						// Blue follows the same three branches as red and green.
						if ((FileStream.AllocateMenu(91858) * maskedBlue) < maskedAlpha)
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(91866) - blue / alpha) * (FileStream.AllocateMenu(91874) * maskedBlue - maskedAlpha)) + maskedBlue * (FileStream.AllocateMenu(91882) - alpha) + blue * (FileStream.AllocateMenu(91890) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(91898) * blue <= alpha) ? 1 : 0) == FileStream.ProcessOutline(91906))
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(91910) - blue / alpha) * (FileStream.AllocateMenu(91918) * maskedBlue - maskedAlpha) * (FileStream.AllocateMenu(91926) - FileStream.AllocateMenu(91934) * blue / alpha)) + maskedBlue * (FileStream.AllocateMenu(91942) - alpha) + blue * (FileStream.AllocateMenu(91950) - maskedAlpha);
						}
						else
						{
							blue = blue * maskedAlpha + (Math.Sqrt(blue / alpha) * alpha - blue) * (FileStream.AllocateMenu(91958) * maskedBlue - maskedAlpha) + maskedBlue * (FileStream.AllocateMenu(91966) - alpha) + blue * (FileStream.AllocateMenu(91974) - maskedAlpha);
						}
						// The blended channels are scaled back up, given an additive offset and
						// cast to byte, and the cast drops any fractional part that remains.
						backdropRed = (byte)((red * FileStream.AllocateMenu(91982)) + FileStream.AllocateMenu(91990));
						backdropGreen = (byte)((green * FileStream.AllocateMenu(91998)) + FileStream.AllocateMenu(92006));
						backdropBlue = (byte)((blue * FileStream.AllocateMenu(92014)) + FileStream.AllocateMenu(92022));
						// The output alpha is the sum of the two alphas minus their product after
						// a rounding offset and a shift, so a stronger alpha on either side raises
						// the result.
						backdropAlpha = (byte)((sourceAlpha + backdropAlpha) - (((sourceAlpha * backdropAlpha) + FileStream.ProcessOutline(92030)) >> FileStream.ProcessOutline(92034)));
						// The pixel is repacked with additions of the shifted channels, not
						// bitwise ORs, and written back in place. This is the only write in the
						// method.
						destination[destinationOffset + index] = (backdropAlpha << FileStream.ProcessOutline(92038)) + (backdropRed << FileStream.ProcessOutline(92042)) + (backdropGreen << FileStream.ProcessOutline(92046)) + backdropBlue;
					}
				}
				// The index moves by a step from ProcessOutline, not by a literal increment.
				index += FileStream.ProcessOutline(92050);
			}
		}
		/// <summary>
		/// Same blend as the packed-int overload, but every pixel uses one packed color instead of
		/// a source array, so only destination and mask are indexed per pixel.
		/// </summary>
		internal override void DisconnectBookmark(int[] destination, int destinationOffset, int count, int color, byte[] mask, int maskOffset)
		{
			// The color is unpacked once before the loop because it does not change from pixel to
			// pixel.
			byte colorAlpha = (byte)((color >> FileStream.ProcessOutline(92054)) & FileStream.ProcessOutline(92058));
			byte sourceRed = (byte)((color >> FileStream.ProcessOutline(92062)) & FileStream.ProcessOutline(92066));
			byte sourceGreen = (byte)((color >> FileStream.ProcessOutline(92070)) & FileStream.ProcessOutline(92074));
			byte sourceBlue = (byte)(color & FileStream.ProcessOutline(92078));
			// Count and the start index work as in the array overload: a count at or below the
			// start leaves destination unchanged.
			int index = FileStream.ProcessOutline(92082);
			while (index < count)
			{
				if (mask[maskOffset + index] > (uint)FileStream.ProcessOutline(92086))
				{
					// sourceAlpha is reset from colorAlpha on every pixel. The partial-mask step
					// below overwrites it, and without the reset one pixel's scaling would carry
					// into the next.
					byte sourceAlpha = colorAlpha;
					double maskedRed = (sourceRed * mask[maskOffset + index]) / FileStream.AllocateMenu(92090);
					double maskedGreen = (sourceGreen * mask[maskOffset + index]) / FileStream.AllocateMenu(92098);
					double maskedBlue = (sourceBlue * mask[maskOffset + index]) / FileStream.AllocateMenu(92106);
					double maskedAlpha = (sourceAlpha * mask[maskOffset + index]) / FileStream.AllocateMenu(92114);
					// As in the array overload, a mask-weighted alpha at or below the threshold
					// leaves the pixel as it is.
					if (maskedAlpha > FileStream.AllocateMenu(92122))
					{
						byte backdropAlpha = (byte)((destination[destinationOffset + index] >> FileStream.ProcessOutline(92130)) & FileStream.ProcessOutline(92134));
						byte backdropRed = (byte)((destination[destinationOffset + index] >> FileStream.ProcessOutline(92138)) & FileStream.ProcessOutline(92142));
						byte backdropGreen = (byte)((destination[destinationOffset + index] >> FileStream.ProcessOutline(92146)) & FileStream.ProcessOutline(92150));
						byte backdropBlue = (byte)(destination[destinationOffset + index] & FileStream.ProcessOutline(92154));
						double red = backdropRed / FileStream.AllocateMenu(92158);
						double green = backdropGreen / FileStream.AllocateMenu(92166);
						double blue = backdropBlue / FileStream.AllocateMenu(92174);
						// The zero-alpha substitute keeps the divisions by alpha in the branches
						// below from using a zero backdrop alpha.
						double alpha = (backdropAlpha != 0 ? backdropAlpha : FileStream.ProcessOutline(92182)) / FileStream.AllocateMenu(92186);
						// Only the output alpha uses this mask-scaled source alpha; the channel
						// formulas use maskedAlpha.
						if (mask[maskOffset + index] < FileStream.ProcessOutline(92194))
						{
							sourceAlpha = (byte)(((sourceAlpha * mask[maskOffset + index]) + FileStream.ProcessOutline(92198)) >> FileStream.ProcessOutline(92202));
						}
						// The three-branch formula is identical to the one in the packed-int array
						// overload. The colour's masked values stand in for a per-pixel source.
						if ((FileStream.AllocateMenu(92206) * maskedRed) < maskedAlpha)
						{
							red = red * (maskedAlpha + (FileStream.AllocateMenu(92214) - red / alpha) * (FileStream.AllocateMenu(92222) * maskedRed - maskedAlpha)) + maskedRed * (FileStream.AllocateMenu(92230) - alpha) + red * (FileStream.AllocateMenu(92238) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(92246) * red <= alpha) ? 1 : 0) == FileStream.ProcessOutline(92254))
						{
							red = red * (maskedAlpha + (FileStream.AllocateMenu(92258) - red / alpha) * (FileStream.AllocateMenu(92266) * maskedRed - maskedAlpha) * (FileStream.AllocateMenu(92274) - FileStream.AllocateMenu(92282) * red / alpha)) + maskedRed * (FileStream.AllocateMenu(92290) - alpha) + red * (FileStream.AllocateMenu(92298) - maskedAlpha);
						}
						else
						{
							red = red * maskedAlpha + (Math.Sqrt(red / alpha) * alpha - red) * (FileStream.AllocateMenu(92306) * maskedRed - maskedAlpha) + maskedRed * (FileStream.AllocateMenu(92314) - alpha) + red * (FileStream.AllocateMenu(92322) - maskedAlpha);
						}
						if ((FileStream.AllocateMenu(92330) * maskedGreen) < maskedAlpha)
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(92338) - green / alpha) * (FileStream.AllocateMenu(92346) * maskedGreen - maskedAlpha)) + maskedGreen * (FileStream.AllocateMenu(92354) - alpha) + green * (FileStream.AllocateMenu(92362) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(92370) * green <= alpha) ? 1 : 0) == FileStream.ProcessOutline(92378))
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(92382) - green / alpha) * (FileStream.AllocateMenu(92390) * maskedGreen - maskedAlpha) * (FileStream.AllocateMenu(92398) - FileStream.AllocateMenu(92406) * green / alpha)) + maskedGreen * (FileStream.AllocateMenu(92414) - alpha) + green * (FileStream.AllocateMenu(92422) - maskedAlpha);
						}
						else
						{
							green = green * maskedAlpha + (Math.Sqrt(green / alpha) * alpha - green) * (FileStream.AllocateMenu(92430) * maskedGreen - maskedAlpha) + maskedGreen * (FileStream.AllocateMenu(92438) - alpha) + green * (FileStream.AllocateMenu(92446) - maskedAlpha);
						}
						if ((FileStream.AllocateMenu(92454) * maskedBlue) < maskedAlpha)
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(92462) - blue / alpha) * (FileStream.AllocateMenu(92470) * maskedBlue - maskedAlpha)) + maskedBlue * (FileStream.AllocateMenu(92478) - alpha) + blue * (FileStream.AllocateMenu(92486) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(92494) * blue <= alpha) ? 1 : 0) == FileStream.ProcessOutline(92502))
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(92506) - blue / alpha) * (FileStream.AllocateMenu(92514) * maskedBlue - maskedAlpha) * (FileStream.AllocateMenu(92522) - FileStream.AllocateMenu(92530) * blue / alpha)) + maskedBlue * (FileStream.AllocateMenu(92538) - alpha) + blue * (FileStream.AllocateMenu(92546) - maskedAlpha);
						}
						else
						{
							blue = blue * maskedAlpha + (Math.Sqrt(blue / alpha) * alpha - blue) * (FileStream.AllocateMenu(92554) * maskedBlue - maskedAlpha) + maskedBlue * (FileStream.AllocateMenu(92562) - alpha) + blue * (FileStream.AllocateMenu(92570) - maskedAlpha);
						}
						// The channels are converted back with a scale, an offset and a byte cast,
						// the same way as in the other overloads.
						backdropRed = (byte)((red * FileStream.AllocateMenu(92578)) + FileStream.AllocateMenu(92586));
						backdropGreen = (byte)((green * FileStream.AllocateMenu(92594)) + FileStream.AllocateMenu(92602));
						backdropBlue = (byte)((blue * FileStream.AllocateMenu(92610)) + FileStream.AllocateMenu(92618));
						// The alphas are combined as a sum minus a rounded, shifted product before
						// the pixel is repacked and written over the backdrop.
						backdropAlpha = (byte)((sourceAlpha + backdropAlpha) - (((sourceAlpha * backdropAlpha) + FileStream.ProcessOutline(92626)) >> FileStream.ProcessOutline(92630)));
						destination[destinationOffset + index] = (backdropAlpha << FileStream.ProcessOutline(92634)) + (backdropRed << FileStream.ProcessOutline(92638)) + (backdropGreen << FileStream.ProcessOutline(92642)) + backdropBlue;
					}
				}
				// The step value decides which indices below count are visited.
				index += FileStream.ProcessOutline(92646);
			}
		}
		/// <summary>
		/// Works on interleaved byte buffers: each pixel spans a fixed stride of bytes from its
		/// offset, while the mask still holds one byte per pixel. Destination therefore needs room
		/// for offset plus stride times count bytes, and source needs the same from its own offset.
		/// </summary>
		internal override void DisconnectBookmark(byte[] destination, int destinationOffset, int count, byte[] source, int sourceOffset, byte[] mask, int maskOffset)
		{
			int index = FileStream.ProcessOutline(92650);
			while (index < count)
			{
				if (mask[maskOffset + index] > (uint)FileStream.ProcessOutline(92654))
				{
					// Channel bytes are found at a pixel base of offset plus stride times index,
					// plus a fixed offset per channel. The byte at the base itself is taken as
					// red, unlike the packed overloads, where the channels come from bit
					// positions.
					byte sourceRed = source[sourceOffset + FileStream.ProcessOutline(92658) * index];
					byte sourceGreen = source[sourceOffset + FileStream.ProcessOutline(92662) * index + FileStream.ProcessOutline(92666)];
					byte sourceBlue = source[sourceOffset + FileStream.ProcessOutline(92670) * index + FileStream.ProcessOutline(92674)];
					byte sourceAlpha = source[sourceOffset + FileStream.ProcessOutline(92678) * index + FileStream.ProcessOutline(92682)];
					// The masked values are built the same way as in the int overloads, so both
					// layouts feed identical inputs to the formula.
					double maskedRed = (sourceRed * mask[maskOffset + index]) / FileStream.AllocateMenu(92686);
					double maskedGreen = (sourceGreen * mask[maskOffset + index]) / FileStream.AllocateMenu(92694);
					double maskedBlue = (sourceBlue * mask[maskOffset + index]) / FileStream.AllocateMenu(92702);
					double maskedAlpha = (sourceAlpha * mask[maskOffset + index]) / FileStream.AllocateMenu(92710);
					// At or below this threshold no byte of this pixel is read or written in
					// destination.
					if (maskedAlpha > FileStream.AllocateMenu(92718))
					{
						// The backdrop is read from destination with the same stride and channel
						// offsets as the source, so both buffers must share one layout.
						byte backdropRed = destination[destinationOffset + FileStream.ProcessOutline(92726) * index];
						byte backdropGreen = destination[destinationOffset + FileStream.ProcessOutline(92730) * index + FileStream.ProcessOutline(92734)];
						byte backdropBlue = destination[destinationOffset + FileStream.ProcessOutline(92738) * index + FileStream.ProcessOutline(92742)];
						byte backdropAlpha = destination[destinationOffset + FileStream.ProcessOutline(92746) * index + FileStream.ProcessOutline(92750)];
						double red = backdropRed / FileStream.AllocateMenu(92754);
						double green = backdropGreen / FileStream.AllocateMenu(92762);
						double blue = backdropBlue / FileStream.AllocateMenu(92770);
						// A zero backdrop alpha is replaced here for the same reason as in the int
						// overloads: alpha divides the backdrop channels below.
						double alpha = (backdropAlpha != 0 ? backdropAlpha : FileStream.ProcessOutline(92778)) / FileStream.AllocateMenu(92782);
						// For a partial mask the source alpha is scaled down with integer
						// arithmetic; it feeds only the alpha byte written at the end.
						if (mask[maskOffset + index] < FileStream.ProcessOutline(92790))
						{
							sourceAlpha = (byte)(((sourceAlpha * mask[maskOffset + index]) + FileStream.ProcessOutline(92794)) >> FileStream.ProcessOutline(92798));
						}
						// The same three-branch channel formula as in the int overloads, applied
						// to values read from interleaved bytes.
						if ((FileStream.AllocateMenu(92802) * maskedRed) < maskedAlpha)
						{
							red = red * (maskedAlpha + (FileStream.AllocateMenu(92810) - red / alpha) * (FileStream.AllocateMenu(92818) * maskedRed - maskedAlpha)) + maskedRed * (FileStream.AllocateMenu(92826) - alpha) + red * (FileStream.AllocateMenu(92834) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(92842) * red <= alpha) ? 1 : 0) == FileStream.ProcessOutline(92850))
						{
							red = red * (maskedAlpha + (FileStream.AllocateMenu(92854) - red / alpha) * (FileStream.AllocateMenu(92862) * maskedRed - maskedAlpha) * (FileStream.AllocateMenu(92870) - FileStream.AllocateMenu(92878) * red / alpha)) + maskedRed * (FileStream.AllocateMenu(92886) - alpha) + red * (FileStream.AllocateMenu(92894) - maskedAlpha);
						}
						else
						{
							red = red * maskedAlpha + (Math.Sqrt(red / alpha) * alpha - red) * (FileStream.AllocateMenu(92902) * maskedRed - maskedAlpha) + maskedRed * (FileStream.AllocateMenu(92910) - alpha) + red * (FileStream.AllocateMenu(92918) - maskedAlpha);
						}
						// The green branches mirror red, reading the original normalized backdrop
						// green.
						if ((FileStream.AllocateMenu(92926) * maskedGreen) < maskedAlpha)
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(92934) - green / alpha) * (FileStream.AllocateMenu(92942) * maskedGreen - maskedAlpha)) + maskedGreen * (FileStream.AllocateMenu(92950) - alpha) + green * (FileStream.AllocateMenu(92958) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(92966) * green <= alpha) ? 1 : 0) == FileStream.ProcessOutline(92974))
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(92978) - green / alpha) * (FileStream.AllocateMenu(92986) * maskedGreen - maskedAlpha) * (FileStream.AllocateMenu(92994) - FileStream.AllocateMenu(93002) * green / alpha)) + maskedGreen * (FileStream.AllocateMenu(93010) - alpha) + green * (FileStream.AllocateMenu(93018) - maskedAlpha);
						}
						else
						{
							green = green * maskedAlpha + (Math.Sqrt(green / alpha) * alpha - green) * (FileStream.AllocateMenu(93026) * maskedGreen - maskedAlpha) + maskedGreen * (FileStream.AllocateMenu(93034) - alpha) + green * (FileStream.AllocateMenu(93042) - maskedAlpha);
						}
						// The blue branches mirror red and green.
						if ((FileStream.AllocateMenu(93050) * maskedBlue) < maskedAlpha)
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(93058) - blue / alpha) * (FileStream.AllocateMenu(93066) * maskedBlue - maskedAlpha)) + maskedBlue * (FileStream.AllocateMenu(93074) - alpha) + blue * (FileStream.AllocateMenu(93082) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(93090) * blue <= alpha) ? 1 : 0) == FileStream.ProcessOutline(93098))
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(93102) - blue / alpha) * (FileStream.AllocateMenu(93110) * maskedBlue - maskedAlpha) * (FileStream.AllocateMenu(93118) - FileStream.AllocateMenu(93126) * blue / alpha)) + maskedBlue * (FileStream.AllocateMenu(93134) - alpha) + blue * (FileStream.AllocateMenu(93142) - maskedAlpha);
						}
						else
						{
							blue = blue * maskedAlpha + (Math.Sqrt(blue / alpha) * alpha - blue) * (FileStream.AllocateMenu(93150) * maskedBlue - maskedAlpha) + maskedBlue * (FileStream.AllocateMenu(93158) - alpha) + blue * (FileStream.AllocateMenu(93166) - maskedAlpha);
						}
						// The blended channels return to byte range by scaling, adding an offset
						// and truncating in the cast.
						backdropRed = (byte)((red * FileStream.AllocateMenu(93174)) + FileStream.AllocateMenu(93182));
						backdropGreen = (byte)((green * FileStream.AllocateMenu(93190)) + FileStream.AllocateMenu(93198));
						backdropBlue = (byte)((blue * FileStream.AllocateMenu(93206)) + FileStream.AllocateMenu(93214));
						// The output alpha combines the mask-scaled source alpha with the backdrop
						// alpha as their sum minus a rounded product.
						backdropAlpha = (byte)((sourceAlpha + backdropAlpha) - (((sourceAlpha * backdropAlpha) + FileStream.ProcessOutline(93222)) >> FileStream.ProcessOutline(93226)));
						// The four bytes go back to the same positions they were read from, so the
						// channels keep their order in the buffer.
						destination[destinationOffset + FileStream.ProcessOutline(93230) * index] = backdropRed;
						destination[destinationOffset + FileStream.ProcessOutline(93234) * index + FileStream.ProcessOutline(93238)] = backdropGreen;
						destination[destinationOffset + FileStream.ProcessOutline(93242) * index + FileStream.ProcessOutline(93246)] = backdropBlue;
						destination[destinationOffset + FileStream.ProcessOutline(93250) * index + FileStream.ProcessOutline(93254)] = backdropAlpha;
					}
				}
				// The step comes from ProcessOutline; the stride multiplication above turns each
				// index into a byte position.
				index += FileStream.ProcessOutline(93258);
			}
		}
		/// <summary>
		/// Interleaved-byte form of the solid-color blend: a single packed int color is applied
		/// across count pixels of a byte destination, weighted by the mask.
		/// </summary>
		internal override void DisconnectBookmark(byte[] destination, int destinationOffset, int count, int color, byte[] mask, int maskOffset)
		{
			// The packed color is split into channels once, before the loop, with the same shifts
			// and masks the int overloads use.
			byte colorAlpha = (byte)((color >> FileStream.ProcessOutline(93262)) & FileStream.ProcessOutline(93266));
			byte sourceRed = (byte)((color >> FileStream.ProcessOutline(93270)) & FileStream.ProcessOutline(93274));
			byte sourceGreen = (byte)((color >> FileStream.ProcessOutline(93278)) & FileStream.ProcessOutline(93282));
			byte sourceBlue = (byte)(color & FileStream.ProcessOutline(93286));
			// This overload uses a for loop, but its start, bound and step follow the same pattern
			// as the while loops in the other three overloads.
			for (int i = FileStream.ProcessOutline(93290); i < count; i += FileStream.ProcessOutline(93870))
			{
				if (mask[maskOffset + i] > (uint)FileStream.ProcessOutline(93294))
				{
					// sourceAlpha starts from the unscaled color alpha on each pixel because the
					// partial-mask step may overwrite it within the iteration.
					byte sourceAlpha = colorAlpha;
					double maskedRed = (sourceRed * mask[maskOffset + i]) / FileStream.AllocateMenu(93298);
					double maskedGreen = (sourceGreen * mask[maskOffset + i]) / FileStream.AllocateMenu(93306);
					double maskedBlue = (sourceBlue * mask[maskOffset + i]) / FileStream.AllocateMenu(93314);
					double maskedAlpha = (sourceAlpha * mask[maskOffset + i]) / FileStream.AllocateMenu(93322);
					// Pixels whose mask-weighted color alpha is at or below this threshold are
					// skipped entirely.
					if (maskedAlpha > FileStream.AllocateMenu(93330))
					{
						// The backdrop bytes are read at offset plus stride times i, plus the
						// offset for each channel.
						byte backdropRed = destination[destinationOffset + FileStream.ProcessOutline(93338) * i];
						byte backdropGreen = destination[destinationOffset + FileStream.ProcessOutline(93342) * i + FileStream.ProcessOutline(93346)];
						byte backdropBlue = destination[destinationOffset + FileStream.ProcessOutline(93350) * i + FileStream.ProcessOutline(93354)];
						byte backdropAlpha = destination[destinationOffset + FileStream.ProcessOutline(93358) * i + FileStream.ProcessOutline(93362)];
						double red = backdropRed / FileStream.AllocateMenu(93366);
						double green = backdropGreen / FileStream.AllocateMenu(93374);
						double blue = backdropBlue / FileStream.AllocateMenu(93382);
						// The substitute for a zero backdrop alpha keeps the later divisions by
						// alpha from using zero.
						double alpha = (backdropAlpha != 0 ? backdropAlpha : FileStream.ProcessOutline(93390)) / FileStream.AllocateMenu(93394);
						// The mask-scaled alpha here affects only the alpha byte written back, not
						// the blended color channels.
						if (mask[maskOffset + i] < FileStream.ProcessOutline(93402))
						{
							sourceAlpha = (byte)(((sourceAlpha * mask[maskOffset + i]) + FileStream.ProcessOutline(93406)) >> FileStream.ProcessOutline(93410));
						}
						// The three-branch blend is the same as in the other overloads; here the
						// color's masked values act as the source for every pixel.
						if ((FileStream.AllocateMenu(93414) * maskedRed) < maskedAlpha)
						{
							red = red * (maskedAlpha + (FileStream.AllocateMenu(93422) - red / alpha) * (FileStream.AllocateMenu(93430) * maskedRed - maskedAlpha)) + maskedRed * (FileStream.AllocateMenu(93438) - alpha) + red * (FileStream.AllocateMenu(93446) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(93454) * red <= alpha) ? 1 : 0) == FileStream.ProcessOutline(93462))
						{
							red = red * (maskedAlpha + (FileStream.AllocateMenu(93466) - red / alpha) * (FileStream.AllocateMenu(93474) * maskedRed - maskedAlpha) * (FileStream.AllocateMenu(93482) - FileStream.AllocateMenu(93490) * red / alpha)) + maskedRed * (FileStream.AllocateMenu(93498) - alpha) + red * (FileStream.AllocateMenu(93506) - maskedAlpha);
						}
						else
						{
							red = red * maskedAlpha + (Math.Sqrt(red / alpha) * alpha - red) * (FileStream.AllocateMenu(93514) * maskedRed - maskedAlpha) + maskedRed * (FileStream.AllocateMenu(93522) - alpha) + red * (FileStream.AllocateMenu(93530) - maskedAlpha);
						}
						// Green is blended from the original backdrop green and the shared alpha.
						if ((FileStream.AllocateMenu(93538) * maskedGreen) < maskedAlpha)
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(93546) - green / alpha) * (FileStream.AllocateMenu(93554) * maskedGreen - maskedAlpha)) + maskedGreen * (FileStream.AllocateMenu(93562) - alpha) + green * (FileStream.AllocateMenu(93570) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(93578) * green <= alpha) ? 1 : 0) == FileStream.ProcessOutline(93586))
						{
							green = green * (maskedAlpha + (FileStream.AllocateMenu(93590) - green / alpha) * (FileStream.AllocateMenu(93598) * maskedGreen - maskedAlpha) * (FileStream.AllocateMenu(93606) - FileStream.AllocateMenu(93614) * green / alpha)) + maskedGreen * (FileStream.AllocateMenu(93622) - alpha) + green * (FileStream.AllocateMenu(93630) - maskedAlpha);
						}
						else
						{
							green = green * maskedAlpha + (Math.Sqrt(green / alpha) * alpha - green) * (FileStream.AllocateMenu(93638) * maskedGreen - maskedAlpha) + maskedGreen * (FileStream.AllocateMenu(93646) - alpha) + green * (FileStream.AllocateMenu(93654) - maskedAlpha);
						}
						// Blue is blended the same way, with its own masked value.
						if ((FileStream.AllocateMenu(93662) * maskedBlue) < maskedAlpha)
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(93670) - blue / alpha) * (FileStream.AllocateMenu(93678) * maskedBlue - maskedAlpha)) + maskedBlue * (FileStream.AllocateMenu(93686) - alpha) + blue * (FileStream.AllocateMenu(93694) - maskedAlpha);
						}
						else if ((!(FileStream.AllocateMenu(93702) * blue <= alpha) ? 1 : 0) == FileStream.ProcessOutline(93710))
						{
							blue = blue * (maskedAlpha + (FileStream.AllocateMenu(93714) - blue / alpha) * (FileStream.AllocateMenu(93722) * maskedBlue - maskedAlpha) * (FileStream.AllocateMenu(93730) - FileStream.AllocateMenu(93738) * blue / alpha)) + maskedBlue * (FileStream.AllocateMenu(93746) - alpha) + blue * (FileStream.AllocateMenu(93754) - maskedAlpha);
						}
						else
						{
							blue = blue * maskedAlpha + (Math.Sqrt(blue / alpha) * alpha - blue) * (FileStream.AllocateMenu(93762) * maskedBlue - maskedAlpha) + maskedBlue * (FileStream.AllocateMenu(93770) - alpha) + blue * (FileStream.AllocateMenu(93778) - maskedAlpha);
						}
						// The results are scaled back, offset and truncated to bytes before being
						// written.
						backdropRed = (byte)((red * FileStream.AllocateMenu(93786)) + FileStream.AllocateMenu(93794));
						backdropGreen = (byte)((green * FileStream.AllocateMenu(93802)) + FileStream.AllocateMenu(93810));
						backdropBlue = (byte)((blue * FileStream.AllocateMenu(93818)) + FileStream.AllocateMenu(93826));
						// The union-style alpha combination is the same as in the other overloads.
						backdropAlpha = (byte)((sourceAlpha + backdropAlpha) - (((sourceAlpha * backdropAlpha) + FileStream.ProcessOutline(93834)) >> FileStream.ProcessOutline(93838)));
						// The channels are stored at the positions they were read from, and
						// destination is the only buffer this overload changes.
						destination[destinationOffset + FileStream.ProcessOutline(93842) * i] = backdropRed;
						destination[destinationOffset + FileStream.ProcessOutline(93846) * i + FileStream.ProcessOutline(93850)] = backdropGreen;
						destination[destinationOffset + FileStream.ProcessOutline(93854) * i + FileStream.ProcessOutline(93858)] = backdropBlue;
						destination[destinationOffset + FileStream.ProcessOutline(93862) * i + FileStream.ProcessOutline(93866)] = backdropAlpha;
					}
				}
			}
		}
	}
}
