/*
 * Blends a run of source values into a destination buffer under a per-element coverage mask of
 * bytes. It handles several layouts: packed integers with four channels, byte arrays with four
 * channels, three-channel destinations with a fixed destination alpha, single gray bytes, and gray
 * plus alpha pairs. Each layout has one overload that reads a different source value per element
 * and one that applies a single packed colour to every element. All ten overrides follow the same
 * steps: test the mask, scale the source alpha by the mask, skip weak pixels, unpack the
 * destination, combine, and write back in place. The class holds no state, and every threshold,
 * shift, mask, stride and offset comes from AspectSettings.DisposeTreeNode calls.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Overrides the blending hooks of ControlLoader with one arithmetic scheme. Because there are
	/// no fields, calls are independent and can be made in any order. Callers own the buffers and
	/// must size them so that every offset plus index, scaled by the stride, stays in bounds.
	/// </summary>
	internal class FormDesigner : ControlLoader
	{
		/// <summary>
		/// Nothing is set up here, because the instance carries no state to initialise.
		/// </summary>
		public FormDesigner()
		{
		}
		/// <summary>
		/// Packed-integer version with a separate source per element. nextValues from keywordsToken
		/// is the destination, outputCache from parentValues is the source, and childLock from
		/// lastHandler is the mask. All three advance by the same index, and addressPosition bounds
		/// that index. The destination is overwritten in place. If addressPosition does not exceed
		/// the start value, nothing is touched.
		/// </summary>
		internal override void CopyEmulator(int[] nextValues, int keywordsToken, int addressPosition, int[] outputCache, int parentValues, byte[] childLock, int lastHandler)
		{
			byte destAlpha, destRed, destGreen, destBlue, premulRed, premulGreen, premulBlue, srcAlpha, srcRed, srcGreen, srcBlue, scaledRed, scaledGreen, scaledBlue;
			// The start value and step both come from AspectSettings.DisposeTreeNode. The loop
			// therefore visits indexes below addressPosition from that start, not necessarily
			// every index from zero.
			for (int index = AspectSettings.DisposeTreeNode(95671); index < addressPosition; index += AspectSettings.DisposeTreeNode(95855))
			{
				// Elements whose mask byte does not pass this threshold are left exactly as they
				// were, and the rest of the body is skipped.
				if (childLock[lastHandler + index] > AspectSettings.DisposeTreeNode(95675))
				{
					// The four source channels are cut out of one packed integer by shifting and
					// masking. The destination is later rebuilt with the matching shifts, so the
					// two sets of constants must stay in agreement.
					srcAlpha = (byte)((outputCache[parentValues + index] >> AspectSettings.DisposeTreeNode(95679)) & AspectSettings.DisposeTreeNode(95683));
					srcRed = (byte)((outputCache[parentValues + index] >> AspectSettings.DisposeTreeNode(95687)) & AspectSettings.DisposeTreeNode(95691));
					srcGreen = (byte)((outputCache[parentValues + index] >> AspectSettings.DisposeTreeNode(95695)) & AspectSettings.DisposeTreeNode(95699));
					srcBlue = (byte)(outputCache[parentValues + index] & AspectSettings.DisposeTreeNode(95703));
					// A partial mask byte weakens the source alpha by multiplying the two. Mask
					// values at or above this limit leave the alpha as read.
					if (childLock[lastHandler + index] < AspectSettings.DisposeTreeNode(95707))
					{
						srcAlpha = (byte)((srcAlpha * childLock[lastHandler + index] + AspectSettings.DisposeTreeNode(95711)) >> AspectSettings.DisposeTreeNode(95715));
					}
					// If the masked alpha is too small, the destination is not read or written, so
					// faint source pixels cost nothing.
					if (srcAlpha > AspectSettings.DisposeTreeNode(95719))
					{
						// Source colours are weighted by the masked alpha before blending. The
						// else branch below uses the unweighted srcRed, srcGreen and srcBlue
						// instead.
						scaledRed = (byte)((srcRed * srcAlpha + AspectSettings.DisposeTreeNode(95723)) >> AspectSettings.DisposeTreeNode(95727));
						scaledGreen = (byte)((srcGreen * srcAlpha + AspectSettings.DisposeTreeNode(95731)) >> AspectSettings.DisposeTreeNode(95735));
						scaledBlue = (byte)((srcBlue * srcAlpha + AspectSettings.DisposeTreeNode(95739)) >> AspectSettings.DisposeTreeNode(95743));
						// The destination is unpacked with the same shift-and-mask pattern as the
						// source, from nextValues at keywordsToken plus index.
						destAlpha = (byte)((nextValues[keywordsToken + index] >> AspectSettings.DisposeTreeNode(95747)) & AspectSettings.DisposeTreeNode(95751));
						destRed = (byte)((nextValues[keywordsToken + index] >> AspectSettings.DisposeTreeNode(95755)) & AspectSettings.DisposeTreeNode(95759));
						destGreen = (byte)((nextValues[keywordsToken + index] >> AspectSettings.DisposeTreeNode(95763)) & AspectSettings.DisposeTreeNode(95767));
						destBlue = (byte)(nextValues[keywordsToken + index] & AspectSettings.DisposeTreeNode(95771));
						// The full blend runs only when the destination has enough alpha.
						// Otherwise the else branch copies the source over it.
						if (destAlpha > AspectSettings.DisposeTreeNode(95775))
						{
							// The destination colours are weighted by their own alpha, so both
							// sides of the blend formula are in the same weighted form.
							premulRed = (byte)((destRed * destAlpha + AspectSettings.DisposeTreeNode(95779)) >> AspectSettings.DisposeTreeNode(95783));
							premulGreen = (byte)((destGreen * destAlpha + AspectSettings.DisposeTreeNode(95787)) >> AspectSettings.DisposeTreeNode(95791));
							premulBlue = (byte)((destBlue * destAlpha + AspectSettings.DisposeTreeNode(95795)) >> AspectSettings.DisposeTreeNode(95799));
							// Both inverse alphas are taken before destAlpha is overwritten below.
							// The alpha line uses the old destAlpha directly, and inverseDestAlpha
							// must reflect that old value.
							byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(95803) - srcAlpha);
							byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(95807) - destAlpha);
							// Each channel is the product of the weighted source and destination,
							// plus the source weighted by the destination's inverse alpha, plus
							// the destination weighted by the source's inverse alpha. The sum is
							// then shifted back down.
							destRed = (byte)((scaledRed * premulRed + scaledRed * inverseDestAlpha + premulRed * inverseSrcAlpha + AspectSettings.DisposeTreeNode(95811)) >> AspectSettings.DisposeTreeNode(95815));
							destGreen = (byte)((scaledGreen * premulGreen + scaledGreen * inverseDestAlpha + premulGreen * inverseSrcAlpha + AspectSettings.DisposeTreeNode(95819)) >> AspectSettings.DisposeTreeNode(95823));
							destBlue = (byte)((scaledBlue * premulBlue + scaledBlue * inverseDestAlpha + premulBlue * inverseSrcAlpha + AspectSettings.DisposeTreeNode(95827)) >> AspectSettings.DisposeTreeNode(95831));
							// The new alpha is the sum of both alphas minus their shifted product,
							// computed from the values before this update.
							destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + AspectSettings.DisposeTreeNode(95835)) >> AspectSettings.DisposeTreeNode(95839)));
						}
						else
						{
							// When the destination alpha is at or below the threshold, the raw
							// source channels and the masked source alpha replace the destination
							// unchanged. No weighting is applied here.
							destRed = srcRed;
							destGreen = srcGreen;
							destBlue = srcBlue;
							destAlpha = srcAlpha;
						}
						// The channels are shifted back into place and summed into one integer,
						// replacing the destination element.
						nextValues[keywordsToken + index] = (destAlpha << AspectSettings.DisposeTreeNode(95843)) + (destRed << AspectSettings.DisposeTreeNode(95847)) + (destGreen << AspectSettings.DisposeTreeNode(95851)) + destBlue;
					}
				}
			}
		}
		/// <summary>
		/// Packed-integer version that paints one colour. outputCache is a single packed integer
		/// rather than an array, parentValues is the mask array, and childLock is the mask offset.
		/// The loop, the thresholds and the blend are the same as in the per-element overload.
		/// </summary>
		internal override void CopyEmulator(int[] nextValues, int keywordsToken, int addressPosition, int outputCache, byte[] parentValues, int childLock)
		{
			byte destAlpha, destRed, destGreen, destBlue, premulRed, premulGreen, premulBlue, srcAlpha;
			// The colour channels never change, so they are unpacked once before the loop.
			byte srcRed = (byte)((outputCache >> AspectSettings.DisposeTreeNode(95859)) & AspectSettings.DisposeTreeNode(95863));
			byte srcGreen = (byte)((outputCache >> AspectSettings.DisposeTreeNode(95867)) & AspectSettings.DisposeTreeNode(95871));
			byte srcBlue = (byte)(outputCache & AspectSettings.DisposeTreeNode(95875));
			byte scaledRed, scaledGreen, scaledBlue;
			for (int index = AspectSettings.DisposeTreeNode(95879); index < addressPosition; index += AspectSettings.DisposeTreeNode(96043))
			{
				if (parentValues[childLock + index] > AspectSettings.DisposeTreeNode(95883))
				{
					// The alpha is re-extracted on every pass because the mask scaling below
					// overwrites srcAlpha. Reusing the previous pixel's value would compound the
					// masks of earlier elements.
					srcAlpha = (byte)((outputCache >> AspectSettings.DisposeTreeNode(95887)) & AspectSettings.DisposeTreeNode(95891));
					if (parentValues[childLock + index] < AspectSettings.DisposeTreeNode(95895))
					{
						srcAlpha = (byte)((srcAlpha * parentValues[childLock + index] + AspectSettings.DisposeTreeNode(95899)) >> AspectSettings.DisposeTreeNode(95903));
					}
					// Pixels where the masked alpha is at or below this threshold are skipped
					// without reading the destination.
					if (srcAlpha > AspectSettings.DisposeTreeNode(95907))
					{
						scaledRed = (byte)((srcRed * srcAlpha + AspectSettings.DisposeTreeNode(95911)) >> AspectSettings.DisposeTreeNode(95915));
						scaledGreen = (byte)((srcGreen * srcAlpha + AspectSettings.DisposeTreeNode(95919)) >> AspectSettings.DisposeTreeNode(95923));
						scaledBlue = (byte)((srcBlue * srcAlpha + AspectSettings.DisposeTreeNode(95927)) >> AspectSettings.DisposeTreeNode(95931));
						destAlpha = (byte)((nextValues[keywordsToken + index] >> AspectSettings.DisposeTreeNode(95935)) & AspectSettings.DisposeTreeNode(95939));
						destRed = (byte)((nextValues[keywordsToken + index] >> AspectSettings.DisposeTreeNode(95943)) & AspectSettings.DisposeTreeNode(95947));
						destGreen = (byte)((nextValues[keywordsToken + index] >> AspectSettings.DisposeTreeNode(95951)) & AspectSettings.DisposeTreeNode(95955));
						destBlue = (byte)(nextValues[keywordsToken + index] & AspectSettings.DisposeTreeNode(95959));
						// The same destination-alpha test as the per-element version decides
						// between the full blend and a straight copy.
						if (destAlpha > AspectSettings.DisposeTreeNode(95963))
						{
							premulRed = (byte)((destRed * destAlpha + AspectSettings.DisposeTreeNode(95967)) >> AspectSettings.DisposeTreeNode(95971));
							premulGreen = (byte)((destGreen * destAlpha + AspectSettings.DisposeTreeNode(95975)) >> AspectSettings.DisposeTreeNode(95979));
							premulBlue = (byte)((destBlue * destAlpha + AspectSettings.DisposeTreeNode(95983)) >> AspectSettings.DisposeTreeNode(95987));
							byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(95991) - srcAlpha);
							byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(95995) - destAlpha);
							destRed = (byte)((scaledRed * premulRed + scaledRed * inverseDestAlpha + premulRed * inverseSrcAlpha + AspectSettings.DisposeTreeNode(95999)) >> AspectSettings.DisposeTreeNode(96003));
							destGreen = (byte)((scaledGreen * premulGreen + scaledGreen * inverseDestAlpha + premulGreen * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96007)) >> AspectSettings.DisposeTreeNode(96011));
							destBlue = (byte)((scaledBlue * premulBlue + scaledBlue * inverseDestAlpha + premulBlue * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96015)) >> AspectSettings.DisposeTreeNode(96019));
							destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + AspectSettings.DisposeTreeNode(96023)) >> AspectSettings.DisposeTreeNode(96027)));
						}
						else
						{
							// The copy writes the colour's raw channels with the mask-scaled
							// alpha.
							destRed = srcRed;
							destGreen = srcGreen;
							destBlue = srcBlue;
							destAlpha = srcAlpha;
						}
						// The result is packed back with the same shift constants used to unpack
						// the destination.
						nextValues[keywordsToken + index] = (destAlpha << AspectSettings.DisposeTreeNode(96031)) + (destRed << AspectSettings.DisposeTreeNode(96035)) + (destGreen << AspectSettings.DisposeTreeNode(96039)) + destBlue;
					}
				}
			}
		}
		/// <summary>
		/// Byte-array version with four channels per element and a separate source per element.
		/// Channel n of element index sits at the array offset, plus a stride constant times index,
		/// plus a per-channel offset. Source (outputCache from parentValues) and destination
		/// (nextValues from keywordsToken) use this layout. The mask childLock from lastHandler has
		/// one byte per index.
		/// </summary>
		internal override void CopyEmulator(byte[] nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues, byte[] childLock, int lastHandler)
		{
			byte destAlpha, destRed, destGreen, destBlue, premulRed, premulGreen, premulBlue, srcAlpha, srcRed, srcGreen, srcBlue, scaledRed, scaledGreen, scaledBlue;
			for (int index = AspectSettings.DisposeTreeNode(96047); index < addressPosition; index += AspectSettings.DisposeTreeNode(96247))
			{
				if (childLock[lastHandler + index] > AspectSettings.DisposeTreeNode(96051))
				{
					// The source channels are read individually at stride-based positions. The
					// stride and channel offsets here must match those used for the destination
					// reads and writes.
					srcRed = outputCache[parentValues + AspectSettings.DisposeTreeNode(96055) * index];
					srcGreen = outputCache[parentValues + AspectSettings.DisposeTreeNode(96059) * index + AspectSettings.DisposeTreeNode(96063)];
					srcBlue = outputCache[parentValues + AspectSettings.DisposeTreeNode(96067) * index + AspectSettings.DisposeTreeNode(96071)];
					srcAlpha = outputCache[parentValues + AspectSettings.DisposeTreeNode(96075) * index + AspectSettings.DisposeTreeNode(96079)];
					// As in the packed version, a mask below this limit scales the source alpha
					// down before any other test.
					if (childLock[lastHandler + index] < AspectSettings.DisposeTreeNode(96083))
					{
						srcAlpha = (byte)((srcAlpha * childLock[lastHandler + index] + AspectSettings.DisposeTreeNode(96087)) >> AspectSettings.DisposeTreeNode(96091));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96095))
					{
						scaledRed = (byte)((srcRed * srcAlpha + AspectSettings.DisposeTreeNode(96099)) >> AspectSettings.DisposeTreeNode(96103));
						scaledGreen = (byte)((srcGreen * srcAlpha + AspectSettings.DisposeTreeNode(96107)) >> AspectSettings.DisposeTreeNode(96111));
						scaledBlue = (byte)((srcBlue * srcAlpha + AspectSettings.DisposeTreeNode(96115)) >> AspectSettings.DisposeTreeNode(96119));
						// The destination channels are read from nextValues with the same
						// stride-and-offset pattern as the source.
						destRed = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96123) * index];
						destGreen = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96127) * index + AspectSettings.DisposeTreeNode(96131)];
						destBlue = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96135) * index + AspectSettings.DisposeTreeNode(96139)];
						destAlpha = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96143) * index + AspectSettings.DisposeTreeNode(96147)];
						// A destination alpha at or below this threshold sends the pixel to the
						// copy branch instead of the blend.
						if (destAlpha > AspectSettings.DisposeTreeNode(96151))
						{
							premulRed = (byte)((destRed * destAlpha + AspectSettings.DisposeTreeNode(96155)) >> AspectSettings.DisposeTreeNode(96159));
							premulGreen = (byte)((destGreen * destAlpha + AspectSettings.DisposeTreeNode(96163)) >> AspectSettings.DisposeTreeNode(96167));
							premulBlue = (byte)((destBlue * destAlpha + AspectSettings.DisposeTreeNode(96171)) >> AspectSettings.DisposeTreeNode(96175));
							byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96179) - srcAlpha);
							byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96183) - destAlpha);
							destRed = (byte)((scaledRed * premulRed + scaledRed * inverseDestAlpha + premulRed * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96187)) >> AspectSettings.DisposeTreeNode(96191));
							destGreen = (byte)((scaledGreen * premulGreen + scaledGreen * inverseDestAlpha + premulGreen * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96195)) >> AspectSettings.DisposeTreeNode(96199));
							destBlue = (byte)((scaledBlue * premulBlue + scaledBlue * inverseDestAlpha + premulBlue * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96203)) >> AspectSettings.DisposeTreeNode(96207));
							// The alpha update uses srcAlpha and the old destAlpha, so it must
							// stay after the inverse alphas are computed.
							destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + AspectSettings.DisposeTreeNode(96211)) >> AspectSettings.DisposeTreeNode(96215)));
						}
						else
						{
							destRed = srcRed;
							destGreen = srcGreen;
							destBlue = srcBlue;
							destAlpha = srcAlpha;
						}
						// All four channels are written back in place, including the updated
						// alpha.
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96219) * index] = destRed;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96223) * index + AspectSettings.DisposeTreeNode(96227)] = destGreen;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96231) * index + AspectSettings.DisposeTreeNode(96235)] = destBlue;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96239) * index + AspectSettings.DisposeTreeNode(96243)] = destAlpha;
					}
				}
			}
		}
		/// <summary>
		/// Byte-array four-channel version that paints one packed colour. Its colour channels are
		/// unpacked once, and its alpha is re-read for each element before the mask scaling. The
		/// mask array is parentValues, indexed from childLock.
		/// </summary>
		internal override void CopyEmulator(byte[] nextValues, int keywordsToken, int addressPosition, int outputCache, byte[] parentValues, int childLock)
		{
			byte destAlpha, destRed, destGreen, destBlue, premulRed, premulGreen, premulBlue, srcAlpha;
			byte srcRed = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96251)) & AspectSettings.DisposeTreeNode(96255));
			byte srcGreen = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96259)) & AspectSettings.DisposeTreeNode(96263));
			byte srcBlue = (byte)(outputCache & AspectSettings.DisposeTreeNode(96267));
			byte scaledRed, scaledGreen, scaledBlue;
			for (int index = AspectSettings.DisposeTreeNode(96271); index < addressPosition; index += AspectSettings.DisposeTreeNode(96451))
			{
				if (parentValues[childLock + index] > AspectSettings.DisposeTreeNode(96275))
				{
					// srcAlpha is reset from the packed colour on each pass, so each element's
					// mask applies to the original alpha only.
					srcAlpha = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96279)) & AspectSettings.DisposeTreeNode(96283));
					if (parentValues[childLock + index] < AspectSettings.DisposeTreeNode(96287))
					{
						srcAlpha = (byte)((srcAlpha * parentValues[childLock + index] + AspectSettings.DisposeTreeNode(96291)) >> AspectSettings.DisposeTreeNode(96295));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96299))
					{
						scaledRed = (byte)((srcRed * srcAlpha + AspectSettings.DisposeTreeNode(96303)) >> AspectSettings.DisposeTreeNode(96307));
						scaledGreen = (byte)((srcGreen * srcAlpha + AspectSettings.DisposeTreeNode(96311)) >> AspectSettings.DisposeTreeNode(96315));
						scaledBlue = (byte)((srcBlue * srcAlpha + AspectSettings.DisposeTreeNode(96319)) >> AspectSettings.DisposeTreeNode(96323));
						destRed = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96327) * index];
						destGreen = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96331) * index + AspectSettings.DisposeTreeNode(96335)];
						destBlue = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96339) * index + AspectSettings.DisposeTreeNode(96343)];
						// The destination alpha decides between blending and copying, as in the
						// other four-channel versions.
						destAlpha = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96347) * index + AspectSettings.DisposeTreeNode(96351)];
						if (destAlpha > AspectSettings.DisposeTreeNode(96355))
						{
							premulRed = (byte)((destRed * destAlpha + AspectSettings.DisposeTreeNode(96359)) >> AspectSettings.DisposeTreeNode(96363));
							premulGreen = (byte)((destGreen * destAlpha + AspectSettings.DisposeTreeNode(96367)) >> AspectSettings.DisposeTreeNode(96371));
							premulBlue = (byte)((destBlue * destAlpha + AspectSettings.DisposeTreeNode(96375)) >> AspectSettings.DisposeTreeNode(96379));
							byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96383) - srcAlpha);
							byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96387) - destAlpha);
							destRed = (byte)((scaledRed * premulRed + scaledRed * inverseDestAlpha + premulRed * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96391)) >> AspectSettings.DisposeTreeNode(96395));
							destGreen = (byte)((scaledGreen * premulGreen + scaledGreen * inverseDestAlpha + premulGreen * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96399)) >> AspectSettings.DisposeTreeNode(96403));
							destBlue = (byte)((scaledBlue * premulBlue + scaledBlue * inverseDestAlpha + premulBlue * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96407)) >> AspectSettings.DisposeTreeNode(96411));
							destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + AspectSettings.DisposeTreeNode(96415)) >> AspectSettings.DisposeTreeNode(96419)));
						}
						else
						{
							destRed = srcRed;
							destGreen = srcGreen;
							destBlue = srcBlue;
							destAlpha = srcAlpha;
						}
						// The four bytes are stored back at the same stride positions they were
						// read from.
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96423) * index] = destRed;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96427) * index + AspectSettings.DisposeTreeNode(96431)] = destGreen;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96435) * index + AspectSettings.DisposeTreeNode(96439)] = destBlue;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96443) * index + AspectSettings.DisposeTreeNode(96447)] = destAlpha;
					}
				}
			}
		}
		/// <summary>
		/// Three-channel byte-array version with a separate source per element. The destination has
		/// no alpha channel of its own, so a fixed destAlpha constant stands in for it. Only the
		/// three colour bytes of each destination element are read or written. The source still
		/// supplies four channels, and the mask still scales its alpha.
		/// </summary>
		internal override void UncheckView(byte[] nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues, byte[] childLock, int lastHandler)
		{
			// This destAlpha is never changed inside the loop, so inverseDestAlpha is the same for
			// every pixel.
			byte destAlpha = (byte)AspectSettings.DisposeTreeNode(96455);
			byte destRed, destGreen, destBlue, premulRed, premulGreen, premulBlue, srcAlpha, srcRed, srcGreen, srcBlue, scaledRed, scaledGreen, scaledBlue;
			for (int index = AspectSettings.DisposeTreeNode(96459); index < addressPosition; index += AspectSettings.DisposeTreeNode(96607))
			{
				// The mask test and source alpha scaling match the four-channel versions.
				if (childLock[lastHandler + index] > AspectSettings.DisposeTreeNode(96463))
				{
					srcRed = outputCache[parentValues + AspectSettings.DisposeTreeNode(96467) * index];
					srcGreen = outputCache[parentValues + AspectSettings.DisposeTreeNode(96471) * index + AspectSettings.DisposeTreeNode(96475)];
					srcBlue = outputCache[parentValues + AspectSettings.DisposeTreeNode(96479) * index + AspectSettings.DisposeTreeNode(96483)];
					srcAlpha = outputCache[parentValues + AspectSettings.DisposeTreeNode(96487) * index + AspectSettings.DisposeTreeNode(96491)];
					if (childLock[lastHandler + index] < AspectSettings.DisposeTreeNode(96495))
					{
						srcAlpha = (byte)((srcAlpha * childLock[lastHandler + index] + AspectSettings.DisposeTreeNode(96499)) >> AspectSettings.DisposeTreeNode(96503));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96507))
					{
						scaledRed = (byte)((srcRed * srcAlpha + AspectSettings.DisposeTreeNode(96511)) >> AspectSettings.DisposeTreeNode(96515));
						scaledGreen = (byte)((srcGreen * srcAlpha + AspectSettings.DisposeTreeNode(96519)) >> AspectSettings.DisposeTreeNode(96523));
						scaledBlue = (byte)((srcBlue * srcAlpha + AspectSettings.DisposeTreeNode(96527)) >> AspectSettings.DisposeTreeNode(96531));
						// Only three destination channels are read. The per-channel offsets must
						// match those used in the writes below.
						destRed = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96535) * index];
						destGreen = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96539) * index + AspectSettings.DisposeTreeNode(96543)];
						destBlue = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96547) * index + AspectSettings.DisposeTreeNode(96551)];
						// The destination colours are used without alpha weighting, and there is
						// no copy branch. Every pixel that passes the alpha test goes through the
						// blend.
						premulRed = destRed;
						premulGreen = destGreen;
						premulBlue = destBlue;
						byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96555) - srcAlpha);
						// inverseDestAlpha comes from the fixed destAlpha, so the term that
						// weights the source by the destination's inverse alpha is constant across
						// the run.
						byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96559) - destAlpha);
						destRed = (byte)((scaledRed * premulRed + scaledRed * inverseDestAlpha + premulRed * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96563)) >> AspectSettings.DisposeTreeNode(96567));
						destGreen = (byte)((scaledGreen * premulGreen + scaledGreen * inverseDestAlpha + premulGreen * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96571)) >> AspectSettings.DisposeTreeNode(96575));
						destBlue = (byte)((scaledBlue * premulBlue + scaledBlue * inverseDestAlpha + premulBlue * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96579)) >> AspectSettings.DisposeTreeNode(96583));
						// Only the three colour bytes are stored. Any byte between elements that
						// the stride skips is left alone.
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96587) * index] = destRed;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96591) * index + AspectSettings.DisposeTreeNode(96595)] = destGreen;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96599) * index + AspectSettings.DisposeTreeNode(96603)] = destBlue;
					}
				}
			}
		}
		/// <summary>
		/// Three-channel version that paints one packed colour over a fixed-alpha destination. It
		/// combines the single-colour handling of the overloads above with the no-alpha destination
		/// rules of the per-element three-channel version.
		/// </summary>
		internal override void UncheckView(byte[] nextValues, int keywordsToken, int addressPosition, int outputCache, byte[] parentValues, int childLock)
		{
			// This fixed destAlpha plays the same role as in the per-element three-channel
			// version.
			byte destAlpha = (byte)AspectSettings.DisposeTreeNode(96611);
			byte destRed, destGreen, destBlue, premulRed, premulGreen, premulBlue, srcAlpha;
			byte srcRed = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96615)) & AspectSettings.DisposeTreeNode(96619));
			byte srcGreen = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96623)) & AspectSettings.DisposeTreeNode(96627));
			byte srcBlue = (byte)(outputCache & AspectSettings.DisposeTreeNode(96631));
			byte scaledRed, scaledGreen, scaledBlue;
			for (int index = AspectSettings.DisposeTreeNode(96635); index < addressPosition; index += AspectSettings.DisposeTreeNode(96763))
			{
				if (parentValues[childLock + index] > AspectSettings.DisposeTreeNode(96639))
				{
					// srcAlpha is re-extracted for each element, because the mask scaling
					// overwrites it.
					srcAlpha = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96643)) & AspectSettings.DisposeTreeNode(96647));
					if (parentValues[childLock + index] < AspectSettings.DisposeTreeNode(96651))
					{
						srcAlpha = (byte)((srcAlpha * parentValues[childLock + index] + AspectSettings.DisposeTreeNode(96655)) >> AspectSettings.DisposeTreeNode(96659));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96663))
					{
						scaledRed = (byte)((srcRed * srcAlpha + AspectSettings.DisposeTreeNode(96667)) >> AspectSettings.DisposeTreeNode(96671));
						scaledGreen = (byte)((srcGreen * srcAlpha + AspectSettings.DisposeTreeNode(96675)) >> AspectSettings.DisposeTreeNode(96679));
						scaledBlue = (byte)((srcBlue * srcAlpha + AspectSettings.DisposeTreeNode(96683)) >> AspectSettings.DisposeTreeNode(96687));
						// The destination bytes are read at stride positions and blended without
						// any alpha weighting of their own.
						destRed = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96691) * index];
						destGreen = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96695) * index + AspectSettings.DisposeTreeNode(96699)];
						destBlue = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96703) * index + AspectSettings.DisposeTreeNode(96707)];
						premulRed = destRed;
						premulGreen = destGreen;
						premulBlue = destBlue;
						byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96711) - srcAlpha);
						byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96715) - destAlpha);
						destRed = (byte)((scaledRed * premulRed + scaledRed * inverseDestAlpha + premulRed * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96719)) >> AspectSettings.DisposeTreeNode(96723));
						destGreen = (byte)((scaledGreen * premulGreen + scaledGreen * inverseDestAlpha + premulGreen * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96727)) >> AspectSettings.DisposeTreeNode(96731));
						destBlue = (byte)((scaledBlue * premulBlue + scaledBlue * inverseDestAlpha + premulBlue * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96735)) >> AspectSettings.DisposeTreeNode(96739));
						// The three blended channels replace the destination bytes in place.
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96743) * index] = destRed;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96747) * index + AspectSettings.DisposeTreeNode(96751)] = destGreen;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96755) * index + AspectSettings.DisposeTreeNode(96759)] = destBlue;
					}
				}
			}
		}
		/// <summary>
		/// Single-gray-channel destination with a separate source per element. nextValues holds one
		/// byte per index with no stride, and a fixed destAlpha is used as in the three-channel
		/// versions. The source outputCache stores a gray byte and an alpha byte at stride
		/// positions, and the mask scales that alpha.
		/// </summary>
		internal override void ShowBuilder(byte[] nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues, byte[] childLock, int lastHandler)
		{
			// destAlpha is constant for the whole run, so the destination is treated as having the
			// same alpha everywhere.
			byte destAlpha = (byte)AspectSettings.DisposeTreeNode(96767);
			byte destGray, originalGray, srcAlpha, srcGray, scaledGray;
			for (int index = AspectSettings.DisposeTreeNode(96771); index < addressPosition; index += AspectSettings.DisposeTreeNode(96831))
			{
				if (childLock[lastHandler + index] > AspectSettings.DisposeTreeNode(96775))
				{
					// The source is read with a stride and a channel offset, while the destination
					// below is read at keywordsToken plus index directly.
					srcGray = outputCache[parentValues + AspectSettings.DisposeTreeNode(96779) * index];
					srcAlpha = outputCache[parentValues + AspectSettings.DisposeTreeNode(96783) * index + AspectSettings.DisposeTreeNode(96787)];
					// A partial mask scales the source alpha the same way as in the colour
					// versions.
					if (childLock[lastHandler + index] < AspectSettings.DisposeTreeNode(96791))
					{
						srcAlpha = (byte)((srcAlpha * childLock[lastHandler + index] + AspectSettings.DisposeTreeNode(96795)) >> AspectSettings.DisposeTreeNode(96799));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96803))
					{
						scaledGray = (byte)((srcGray * srcAlpha + AspectSettings.DisposeTreeNode(96807)) >> AspectSettings.DisposeTreeNode(96811));
						// originalGray keeps the destination value the formula needs, because
						// destGray is overwritten by the result.
						destGray = nextValues[keywordsToken + index];
						originalGray = destGray;
						byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96815) - srcAlpha);
						byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96819) - destAlpha);
						// This is the same three-term combination as the colour versions, applied
						// to a single gray channel. The destination's own gray is not
						// alpha-weighted first.
						destGray = (byte)((scaledGray * originalGray + scaledGray * inverseDestAlpha + originalGray * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96823)) >> AspectSettings.DisposeTreeNode(96827));
						nextValues[keywordsToken + index] = destGray;
					}
				}
			}
		}
		/// <summary>
		/// Single-gray-channel version that paints one packed value. The gray level and alpha both
		/// come from outputCache, and the mask array is parentValues from childLock. As in the
		/// per-element gray version, the destination is one byte per index with a fixed alpha.
		/// </summary>
		internal override void ShowBuilder(byte[] nextValues, int keywordsToken, int addressPosition, int outputCache, byte[] parentValues, int childLock)
		{
			byte destAlpha = (byte)AspectSettings.DisposeTreeNode(96835);
			byte destGray, originalGray, srcAlpha;
			// The gray level comes from the low bits of the packed value and is fixed for the
			// whole run, so it is taken once.
			byte srcGray = (byte)(outputCache & AspectSettings.DisposeTreeNode(96839));
			byte scaledGray;
			for (int index = AspectSettings.DisposeTreeNode(96843); index < addressPosition; index += AspectSettings.DisposeTreeNode(96899))
			{
				if (parentValues[childLock + index] > AspectSettings.DisposeTreeNode(96847))
				{
					// The alpha comes from a shifted field of the same packed value. It is re-read
					// on each pass because the mask scaling overwrites it.
					srcAlpha = (byte)((outputCache >> AspectSettings.DisposeTreeNode(96851)) & AspectSettings.DisposeTreeNode(96855));
					if (parentValues[childLock + index] < AspectSettings.DisposeTreeNode(96859))
					{
						srcAlpha = (byte)((srcAlpha * parentValues[childLock + index] + AspectSettings.DisposeTreeNode(96863)) >> AspectSettings.DisposeTreeNode(96867));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96871))
					{
						scaledGray = (byte)((srcGray * srcAlpha + AspectSettings.DisposeTreeNode(96875)) >> AspectSettings.DisposeTreeNode(96879));
						destGray = nextValues[keywordsToken + index];
						originalGray = destGray;
						byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96883) - srcAlpha);
						byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96887) - destAlpha);
						// The blend is computed from originalGray and the scaled source gray, then
						// stored back at keywordsToken plus index.
						destGray = (byte)((scaledGray * originalGray + scaledGray * inverseDestAlpha + originalGray * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96891)) >> AspectSettings.DisposeTreeNode(96895));
						nextValues[keywordsToken + index] = destGray;
					}
				}
			}
		}
		/// <summary>
		/// Gray-plus-alpha version with a separate source per element. Unlike ShowBuilder, the
		/// destination carries its own alpha byte at a stride position, and that alpha is both used
		/// in the blend and updated. The source layout is the same stride-based gray and alpha
		/// pair.
		/// </summary>
		internal override void DisposeTreeNode(byte[] nextValues, int keywordsToken, int addressPosition, byte[] outputCache, int parentValues, byte[] childLock, int lastHandler)
		{
			byte destAlpha, destGray, originalGray, srcAlpha, srcGray, scaledGray;
			for (int index = AspectSettings.DisposeTreeNode(96903); index < addressPosition; index += AspectSettings.DisposeTreeNode(96995))
			{
				if (childLock[lastHandler + index] > AspectSettings.DisposeTreeNode(96907))
				{
					// The source gray and alpha are read at stride positions from parentValues.
					// Their stride must match the one used for the destination reads and writes.
					srcGray = outputCache[parentValues + AspectSettings.DisposeTreeNode(96911) * index];
					srcAlpha = outputCache[parentValues + AspectSettings.DisposeTreeNode(96915) * index + AspectSettings.DisposeTreeNode(96919)];
					if (childLock[lastHandler + index] < AspectSettings.DisposeTreeNode(96923))
					{
						srcAlpha = (byte)((srcAlpha * childLock[lastHandler + index] + AspectSettings.DisposeTreeNode(96927)) >> AspectSettings.DisposeTreeNode(96931));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(96935))
					{
						scaledGray = (byte)((srcGray * srcAlpha + AspectSettings.DisposeTreeNode(96939)) >> AspectSettings.DisposeTreeNode(96943));
						// The destination gray and alpha are read together. The alpha drives
						// inverseDestAlpha, unlike the fixed alpha in ShowBuilder.
						destGray = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96947) * index];
						destAlpha = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96951) * index + AspectSettings.DisposeTreeNode(96955)];
						originalGray = destGray;
						byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(96959) - srcAlpha);
						// This is computed from the destination alpha before that alpha is
						// overwritten two lines below.
						byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(96963) - destAlpha);
						destGray = (byte)((scaledGray * originalGray + scaledGray * inverseDestAlpha + originalGray * inverseSrcAlpha + AspectSettings.DisposeTreeNode(96967)) >> AspectSettings.DisposeTreeNode(96971));
						// The alpha update is the same sum-minus-product form as the four-channel
						// versions. There is no copy branch for a low destination alpha, so this
						// always runs for pixels that pass the alpha test.
						destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + AspectSettings.DisposeTreeNode(96975)) >> AspectSettings.DisposeTreeNode(96979)));
						// Both bytes are written back, so the destination's coverage grows with
						// each blend.
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96983) * index] = destGray;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(96987) * index + AspectSettings.DisposeTreeNode(96991)] = destAlpha;
					}
				}
			}
		}
		/// <summary>
		/// Gray-plus-alpha version that paints one packed gray and alpha value through the mask. It
		/// updates the destination's gray and alpha bytes at stride positions, as the per-element
		/// overload does.
		/// </summary>
		internal override void DisposeTreeNode(byte[] nextValues, int keywordsToken, int addressPosition, int outputCache, byte[] parentValues, int childLock)
		{
			byte destAlpha, destGray, originalGray, srcAlpha;
			// The gray level is taken from the low bits once, because it does not vary across
			// elements.
			byte srcGray = (byte)(outputCache & AspectSettings.DisposeTreeNode(96999));
			byte scaledGray;
			for (int index = AspectSettings.DisposeTreeNode(97003); index < addressPosition; index += AspectSettings.DisposeTreeNode(97091))
			{
				if (parentValues[childLock + index] > AspectSettings.DisposeTreeNode(97007))
				{
					// The source alpha is reloaded from the packed value on each pass, before the
					// mask scales it.
					srcAlpha = (byte)((outputCache >> AspectSettings.DisposeTreeNode(97011)) & AspectSettings.DisposeTreeNode(97015));
					if (parentValues[childLock + index] < AspectSettings.DisposeTreeNode(97019))
					{
						srcAlpha = (byte)((srcAlpha * parentValues[childLock + index] + AspectSettings.DisposeTreeNode(97023)) >> AspectSettings.DisposeTreeNode(97027));
					}
					if (srcAlpha > AspectSettings.DisposeTreeNode(97031))
					{
						scaledGray = (byte)((srcGray * srcAlpha + AspectSettings.DisposeTreeNode(97035)) >> AspectSettings.DisposeTreeNode(97039));
						destGray = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(97043) * index];
						// The destination alpha is read per element and feeds both the inverse
						// alpha and the alpha update.
						destAlpha = nextValues[keywordsToken + AspectSettings.DisposeTreeNode(97047) * index + AspectSettings.DisposeTreeNode(97051)];
						originalGray = destGray;
						byte inverseSrcAlpha = (byte)(AspectSettings.DisposeTreeNode(97055) - srcAlpha);
						byte inverseDestAlpha = (byte)(AspectSettings.DisposeTreeNode(97059) - destAlpha);
						destGray = (byte)((scaledGray * originalGray + scaledGray * inverseDestAlpha + originalGray * inverseSrcAlpha + AspectSettings.DisposeTreeNode(97063)) >> AspectSettings.DisposeTreeNode(97067));
						// The new alpha combines the masked source alpha with the destination's
						// old alpha.
						destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + AspectSettings.DisposeTreeNode(97071)) >> AspectSettings.DisposeTreeNode(97075)));
						// Gray and alpha are stored at the same stride positions they were read
						// from.
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(97079) * index] = destGray;
						nextValues[keywordsToken + AspectSettings.DisposeTreeNode(97083) * index + AspectSettings.DisposeTreeNode(97087)] = destAlpha;
					}
				}
			}
		}
	}
}
