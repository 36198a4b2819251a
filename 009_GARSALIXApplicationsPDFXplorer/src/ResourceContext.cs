/*
 * Blends source colors into destination pixel buffers in place, one pixel at a time, under a
 * per-pixel mask byte. Each override pairs one destination layout with one source kind. The
 * destinations are packed ints, four-byte pixels, three-byte pixels with a fixed alpha, or
 * one-byte gray. The source is either an array walked in step with the destination or a single
 * packed color reused for every pixel. All of them share one outline: skip pixels whose mask is at
 * or below a threshold, scale the source by a partial mask, skip if the scaled alpha is too small,
 * then blend each channel with a two-branch formula and write back. Every numeric constant,
 * including shifts, field masks, strides, offsets and thresholds, is fetched by calling
 * QueueHelper.SearchFile with an int argument, so an edited formula must keep each call paired
 * with the operand it feeds.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Concrete RegistryOptions that supplies the blending overrides; it declares no fields, so
	/// every call works only from its parameters and leaves nothing behind but the writes into the
	/// destination array.
	/// </summary>
	internal class ResourceContext : RegistryOptions
	{
		/// <summary>
		/// Needs no setup, since none of the overrides read instance state.
		/// </summary>
		public ResourceContext()
		{
		}

		/// <summary>
		/// Blends firstCategory pixels from the packed-int source lastHandler, starting at
		/// previousLock, into the packed-int destination keywordsID, starting at windowAvailable,
		/// with the mask byte for pixel i at uriSet[urlCollection + i]. Source, destination and
		/// mask all advance by the same i, so each run must be at least as long as the loop covers
		/// or the indexing throws IndexOutOfRangeException.
		/// </summary>
		internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
		{
			// These locals live outside the loop, but no value carries from one pixel to the next,
			// because each one is assigned on the current pass before it is read.
			byte dstAlpha;
			byte dstRed;
			byte dstGreen;
			byte dstBlue;
			byte dstRedPremul;
			byte dstGreenPremul;
			byte dstBluePremul;
			byte srcAlpha;
			byte srcRed;
			byte srcGreen;
			byte srcBlue;
			byte srcRedPremul;
			byte srcGreenPremul;
			byte srcBluePremul;
			// The start, the step and the bound firstCategory together decide which pixels are
			// visited, and the same i indexes mask, source and destination, so all three stay in
			// step.
			for (int i = QueueHelper.SearchFile(1105355); i < firstCategory; i += QueueHelper.SearchFile(1105595))
			{
				// When the mask byte is at or below this threshold, the destination pixel is left
				// exactly as it was and nothing else is read for it.
				if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1105359))
				{
					// Each source field is taken by shifting the packed int down and masking it,
					// and the cast to byte keeps the low eight bits of the result.
					srcAlpha = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1105363) & QueueHelper.SearchFile(1105367));
					srcRed = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1105371) & QueueHelper.SearchFile(1105375));
					srcGreen = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1105379) & QueueHelper.SearchFile(1105383));
					srcBlue = (byte)(lastHandler[previousLock + i] & QueueHelper.SearchFile(1105387));
					// Only a mask below this bound scales alpha, so a mask at or above it passes
					// the source alpha through unchanged.
					if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1105391))
					{
						// Mask scaling is done in int as multiply, add a fetched constant, shift
						// right, and only then cast to byte.
						srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1105395)) >> QueueHelper.SearchFile(1105399));
					}
					// A masked alpha at or below this threshold skips the blend, so the
					// destination pixel keeps its old value even though its mask passed the first
					// check.
					if (srcAlpha > (uint)QueueHelper.SearchFile(1105403))
					{
						// Premultiplying by the already masked alpha means a partial mask weakens
						// the source color as well as its coverage.
						srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1105407)) >> QueueHelper.SearchFile(1105411));
						srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1105415)) >> QueueHelper.SearchFile(1105419));
						srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1105423)) >> QueueHelper.SearchFile(1105427));
						// The destination is unpacked with the same shift-and-mask pattern as the
						// source, and only after both source checks pass, so skipped pixels never
						// read keywordsID.
						dstAlpha = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1105431) & QueueHelper.SearchFile(1105435));
						dstRed = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1105439) & QueueHelper.SearchFile(1105443));
						dstGreen = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1105447) & QueueHelper.SearchFile(1105451));
						dstBlue = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1105455));
						// The destination colors are premultiplied by their own alpha, so both
						// inputs of the channel formulas are premultiplied.
						dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1105459)) >> QueueHelper.SearchFile(1105463));
						dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1105467)) >> QueueHelper.SearchFile(1105471));
						dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1105475)) >> QueueHelper.SearchFile(1105479));
						// Each complement subtracts an alpha from a fetched maximum, and the byte
						// cast keeps the low eight bits of that difference.
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1105483) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1105487) - srcAlpha);
						// The condition compares the scaled, still unpremultiplied destination
						// channel with dstAlpha. The first branch sums a scaled product of both
						// premultiplied colors with each color weighted by the other side's
						// complement. The second adds each color weighted by a constant plus the
						// other side's alpha, then subtracts a scaled color product and the alpha
						// product. The whole int is shifted right and cast to byte. Assigning to
						// dstRed is fine because the whole expression is evaluated before the
						// store.
						dstRed = (byte)((QueueHelper.SearchFile(1105491) * dstRed < dstAlpha ? QueueHelper.SearchFile(1105511) * srcRedPremul * dstRedPremul + srcRedPremul * invDstAlpha + dstRedPremul * invSrcAlpha : srcRedPremul * (QueueHelper.SearchFile(1105495) + dstAlpha) + dstRedPremul * (QueueHelper.SearchFile(1105499) + srcAlpha) - QueueHelper.SearchFile(1105503) * dstRedPremul * srcRedPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105507)) >> QueueHelper.SearchFile(1105515));
						// Green and blue repeat the red formula with their own variables and
						// fetched constants, so any change to one channel has to be mirrored in
						// the other two and in each override below.
						dstGreen = (byte)((QueueHelper.SearchFile(1105519) * dstGreen < dstAlpha ? QueueHelper.SearchFile(1105539) * srcGreenPremul * dstGreenPremul + srcGreenPremul * invDstAlpha + dstGreenPremul * invSrcAlpha : srcGreenPremul * (QueueHelper.SearchFile(1105523) + dstAlpha) + dstGreenPremul * (QueueHelper.SearchFile(1105527) + srcAlpha) - QueueHelper.SearchFile(1105531) * dstGreenPremul * srcGreenPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105535)) >> QueueHelper.SearchFile(1105543));
						dstBlue = (byte)((QueueHelper.SearchFile(1105547) * dstBlue < dstAlpha ? QueueHelper.SearchFile(1105567) * srcBluePremul * dstBluePremul + srcBluePremul * invDstAlpha + dstBluePremul * invSrcAlpha : srcBluePremul * (QueueHelper.SearchFile(1105551) + dstAlpha) + dstBluePremul * (QueueHelper.SearchFile(1105555) + srcAlpha) - QueueHelper.SearchFile(1105559) * dstBluePremul * srcBluePremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105563)) >> QueueHelper.SearchFile(1105571));
						// Alpha is combined last because the three channel formulas above read the
						// old dstAlpha; moving this line earlier would feed the new alpha into
						// them. The result is the sum of both alphas minus their scaled product.
						dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1105575)) >> QueueHelper.SearchFile(1105579)));
						// Repacks the pixel with left shifts joined by addition, which matches a
						// bitwise or only while the shifted fields do not overlap; that depends on
						// the fetched shift amounts.
						keywordsID[windowAvailable + i] = (dstAlpha << QueueHelper.SearchFile(1105583)) + (dstRed << QueueHelper.SearchFile(1105587)) + (dstGreen << QueueHelper.SearchFile(1105591)) + dstBlue;
					}
				}
			}
		}

		/// <summary>
		/// Blends one packed color, lastHandler, into firstCategory packed-int destination pixels
		/// starting at windowAvailable. Here previousLock is the mask array and uriSet its base
		/// index, so only the mask byte varies from pixel to pixel.
		/// </summary>
		internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
		{
			byte dstAlpha;
			byte dstRed;
			byte dstGreen;
			byte dstBlue;
			byte dstRedPremul;
			byte dstGreenPremul;
			byte dstBluePremul;
			byte srcAlpha;
			byte srcRed;
			byte srcGreen;
			byte srcBlue;
			byte srcRedPremul;
			byte srcGreenPremul;
			byte srcBluePremul;
			for (int i = QueueHelper.SearchFile(1105599); i < firstCategory; i += QueueHelper.SearchFile(1105839))
			{
				// The mask is read at uriSet + i, because in this overload previousLock holds the
				// mask bytes.
				if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1105603))
				{
					// The single color is unpacked again for every covered pixel. That matters
					// because the partial-mask step below overwrites srcAlpha, and hoisting this
					// unpacking out of the loop would let one pixel's scaled alpha carry into the
					// next.
					srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1105607) & QueueHelper.SearchFile(1105611));
					srcRed = (byte)(lastHandler >> QueueHelper.SearchFile(1105615) & QueueHelper.SearchFile(1105619));
					srcGreen = (byte)(lastHandler >> QueueHelper.SearchFile(1105623) & QueueHelper.SearchFile(1105627));
					srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1105631));
					if (previousLock[uriSet + i] < QueueHelper.SearchFile(1105635))
					{
						// This is the same mask scaling as the array overload, applied to the
						// freshly unpacked alpha.
						srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1105639)) >> QueueHelper.SearchFile(1105643));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1105647))
					{
						srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1105651)) >> QueueHelper.SearchFile(1105655));
						srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1105659)) >> QueueHelper.SearchFile(1105663));
						srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1105667)) >> QueueHelper.SearchFile(1105671));
						// The destination is unpacked only for pixels that passed both checks.
						dstAlpha = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1105675) & QueueHelper.SearchFile(1105679));
						dstRed = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1105683) & QueueHelper.SearchFile(1105687));
						dstGreen = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1105691) & QueueHelper.SearchFile(1105695));
						dstBlue = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1105699));
						dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1105703)) >> QueueHelper.SearchFile(1105707));
						dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1105711)) >> QueueHelper.SearchFile(1105715));
						dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1105719)) >> QueueHelper.SearchFile(1105723));
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1105727) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1105731) - srcAlpha);
						// The channel formulas match the array overload term for term; only the
						// source of srcRed, srcGreen and srcBlue differs.
						dstRed = (byte)((QueueHelper.SearchFile(1105735) * dstRed < dstAlpha ? QueueHelper.SearchFile(1105755) * srcRedPremul * dstRedPremul + srcRedPremul * invDstAlpha + dstRedPremul * invSrcAlpha : srcRedPremul * (QueueHelper.SearchFile(1105739) + dstAlpha) + dstRedPremul * (QueueHelper.SearchFile(1105743) + srcAlpha) - QueueHelper.SearchFile(1105747) * dstRedPremul * srcRedPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105751)) >> QueueHelper.SearchFile(1105759));
						dstGreen = (byte)((QueueHelper.SearchFile(1105763) * dstGreen < dstAlpha ? QueueHelper.SearchFile(1105783) * srcGreenPremul * dstGreenPremul + srcGreenPremul * invDstAlpha + dstGreenPremul * invSrcAlpha : srcGreenPremul * (QueueHelper.SearchFile(1105767) + dstAlpha) + dstGreenPremul * (QueueHelper.SearchFile(1105771) + srcAlpha) - QueueHelper.SearchFile(1105775) * dstGreenPremul * srcGreenPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105779)) >> QueueHelper.SearchFile(1105787));
						dstBlue = (byte)((QueueHelper.SearchFile(1105791) * dstBlue < dstAlpha ? QueueHelper.SearchFile(1105811) * srcBluePremul * dstBluePremul + srcBluePremul * invDstAlpha + dstBluePremul * invSrcAlpha : srcBluePremul * (QueueHelper.SearchFile(1105795) + dstAlpha) + dstBluePremul * (QueueHelper.SearchFile(1105799) + srcAlpha) - QueueHelper.SearchFile(1105803) * dstBluePremul * srcBluePremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105807)) >> QueueHelper.SearchFile(1105815));
						// Alpha is again updated after all three channels, since they depend on
						// the old dstAlpha.
						dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1105819)) >> QueueHelper.SearchFile(1105823)));
						// Only the covered pixel's int is replaced; its neighbours in keywordsID
						// are untouched.
						keywordsID[windowAvailable + i] = (dstAlpha << QueueHelper.SearchFile(1105827)) + (dstRed << QueueHelper.SearchFile(1105831)) + (dstGreen << QueueHelper.SearchFile(1105835)) + dstBlue;
					}
				}
			}
		}

		/// <summary>
		/// Byte-array form: each pixel takes several consecutive bytes in both lastHandler and
		/// keywordsID, found at the base offset plus a fetched stride times i plus a per-channel
		/// offset. The mask still advances one byte per pixel at uriSet[urlCollection + i].
		/// </summary>
		internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
		{
			byte dstAlpha;
			byte dstRed;
			byte dstGreen;
			byte dstBlue;
			byte dstRedPremul;
			byte dstGreenPremul;
			byte dstBluePremul;
			byte srcAlpha;
			byte srcRed;
			byte srcGreen;
			byte srcBlue;
			byte srcRedPremul;
			byte srcGreenPremul;
			byte srcBluePremul;
			for (int i = QueueHelper.SearchFile(1105843); i < firstCategory; i += QueueHelper.SearchFile(1106099))
			{
				if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1105847))
				{
					// The channels are read as separate bytes in the order the variable names
					// show. The stride multiplying i has to match the pixel size of the buffer, or
					// later pixels are read out of step.
					srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1105851) * i];
					srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1105855) * i + QueueHelper.SearchFile(1105859)];
					srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1105863) * i + QueueHelper.SearchFile(1105867)];
					// Alpha is read from its own byte here, so masking below overwrites a copy and
					// never the source buffer.
					srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1105871) * i + QueueHelper.SearchFile(1105875)];
					if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1105879))
					{
						srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1105883)) >> QueueHelper.SearchFile(1105887));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1105891))
					{
						srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1105895)) >> QueueHelper.SearchFile(1105899));
						srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1105903)) >> QueueHelper.SearchFile(1105907));
						srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1105911)) >> QueueHelper.SearchFile(1105915));
						// The destination bytes use the same stride-and-offset addressing as the
						// source, with windowAvailable as base.
						dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1105919) * i];
						dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1105923) * i + QueueHelper.SearchFile(1105927)];
						dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1105931) * i + QueueHelper.SearchFile(1105935)];
						dstAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1105939) * i + QueueHelper.SearchFile(1105943)];
						dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1105947)) >> QueueHelper.SearchFile(1105951));
						dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1105955)) >> QueueHelper.SearchFile(1105959));
						dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1105963)) >> QueueHelper.SearchFile(1105967));
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1105971) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1105975) - srcAlpha);
						dstRed = (byte)((QueueHelper.SearchFile(1105979) * dstRed < dstAlpha ? QueueHelper.SearchFile(1105999) * srcRedPremul * dstRedPremul + srcRedPremul * invDstAlpha + dstRedPremul * invSrcAlpha : srcRedPremul * (QueueHelper.SearchFile(1105983) + dstAlpha) + dstRedPremul * (QueueHelper.SearchFile(1105987) + srcAlpha) - QueueHelper.SearchFile(1105991) * dstRedPremul * srcRedPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1105995)) >> QueueHelper.SearchFile(1106003));
						dstGreen = (byte)((QueueHelper.SearchFile(1106007) * dstGreen < dstAlpha ? QueueHelper.SearchFile(1106027) * srcGreenPremul * dstGreenPremul + srcGreenPremul * invDstAlpha + dstGreenPremul * invSrcAlpha : srcGreenPremul * (QueueHelper.SearchFile(1106011) + dstAlpha) + dstGreenPremul * (QueueHelper.SearchFile(1106015) + srcAlpha) - QueueHelper.SearchFile(1106019) * dstGreenPremul * srcGreenPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1106023)) >> QueueHelper.SearchFile(1106031));
						dstBlue = (byte)((QueueHelper.SearchFile(1106035) * dstBlue < dstAlpha ? QueueHelper.SearchFile(1106055) * srcBluePremul * dstBluePremul + srcBluePremul * invDstAlpha + dstBluePremul * invSrcAlpha : srcBluePremul * (QueueHelper.SearchFile(1106039) + dstAlpha) + dstBluePremul * (QueueHelper.SearchFile(1106043) + srcAlpha) - QueueHelper.SearchFile(1106047) * dstBluePremul * srcBluePremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1106051)) >> QueueHelper.SearchFile(1106059));
						// Combined alpha is computed after the colors for the same reason as in
						// the packed-int overloads.
						dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1106063)) >> QueueHelper.SearchFile(1106067)));
						// All four bytes are written back, including the combined alpha, at the
						// same offsets they were read from.
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106071) * i] = dstRed;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106075) * i + QueueHelper.SearchFile(1106079)] = dstGreen;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106083) * i + QueueHelper.SearchFile(1106087)] = dstBlue;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106091) * i + QueueHelper.SearchFile(1106095)] = dstAlpha;
					}
				}
			}
		}

		/// <summary>
		/// Blends the single packed color lastHandler into a byte-array destination. previousLock
		/// is the mask array, indexed at uriSet + i, and each destination pixel is located by
		/// stride and offset as in the array form.
		/// </summary>
		internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
		{
			byte dstAlpha;
			byte dstRed;
			byte dstGreen;
			byte dstBlue;
			byte dstRedPremul;
			byte dstGreenPremul;
			byte dstBluePremul;
			byte srcAlpha;
			byte srcRed;
			byte srcGreen;
			byte srcBlue;
			byte srcRedPremul;
			byte srcGreenPremul;
			byte srcBluePremul;
			for (int i = QueueHelper.SearchFile(1106103); i < firstCategory; i += QueueHelper.SearchFile(1106359))
			{
				if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1106107))
				{
					// The color is unpacked per covered pixel, because the partial-mask step
					// rewrites srcAlpha for that pixel only.
					srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1106111) & QueueHelper.SearchFile(1106115));
					srcRed = (byte)(lastHandler >> QueueHelper.SearchFile(1106119) & QueueHelper.SearchFile(1106123));
					srcGreen = (byte)(lastHandler >> QueueHelper.SearchFile(1106127) & QueueHelper.SearchFile(1106131));
					srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1106135));
					if (previousLock[uriSet + i] < QueueHelper.SearchFile(1106139))
					{
						srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1106143)) >> QueueHelper.SearchFile(1106147));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1106151))
					{
						srcRedPremul = (byte)((srcRed * srcAlpha + QueueHelper.SearchFile(1106155)) >> QueueHelper.SearchFile(1106159));
						srcGreenPremul = (byte)((srcGreen * srcAlpha + QueueHelper.SearchFile(1106163)) >> QueueHelper.SearchFile(1106167));
						srcBluePremul = (byte)((srcBlue * srcAlpha + QueueHelper.SearchFile(1106171)) >> QueueHelper.SearchFile(1106175));
						// The destination channels are separate bytes, read only after both source
						// checks pass.
						dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1106179) * i];
						dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1106183) * i + QueueHelper.SearchFile(1106187)];
						dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1106191) * i + QueueHelper.SearchFile(1106195)];
						dstAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1106199) * i + QueueHelper.SearchFile(1106203)];
						dstRedPremul = (byte)((dstRed * dstAlpha + QueueHelper.SearchFile(1106207)) >> QueueHelper.SearchFile(1106211));
						dstGreenPremul = (byte)((dstGreen * dstAlpha + QueueHelper.SearchFile(1106215)) >> QueueHelper.SearchFile(1106219));
						dstBluePremul = (byte)((dstBlue * dstAlpha + QueueHelper.SearchFile(1106223)) >> QueueHelper.SearchFile(1106227));
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1106231) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1106235) - srcAlpha);
						dstRed = (byte)((QueueHelper.SearchFile(1106239) * dstRed < dstAlpha ? QueueHelper.SearchFile(1106259) * srcRedPremul * dstRedPremul + srcRedPremul * invDstAlpha + dstRedPremul * invSrcAlpha : srcRedPremul * (QueueHelper.SearchFile(1106243) + dstAlpha) + dstRedPremul * (QueueHelper.SearchFile(1106247) + srcAlpha) - QueueHelper.SearchFile(1106251) * dstRedPremul * srcRedPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1106255)) >> QueueHelper.SearchFile(1106263));
						dstGreen = (byte)((QueueHelper.SearchFile(1106267) * dstGreen < dstAlpha ? QueueHelper.SearchFile(1106287) * srcGreenPremul * dstGreenPremul + srcGreenPremul * invDstAlpha + dstGreenPremul * invSrcAlpha : srcGreenPremul * (QueueHelper.SearchFile(1106271) + dstAlpha) + dstGreenPremul * (QueueHelper.SearchFile(1106275) + srcAlpha) - QueueHelper.SearchFile(1106279) * dstGreenPremul * srcGreenPremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1106283)) >> QueueHelper.SearchFile(1106291));
						dstBlue = (byte)((QueueHelper.SearchFile(1106295) * dstBlue < dstAlpha ? QueueHelper.SearchFile(1106315) * srcBluePremul * dstBluePremul + srcBluePremul * invDstAlpha + dstBluePremul * invSrcAlpha : srcBluePremul * (QueueHelper.SearchFile(1106299) + dstAlpha) + dstBluePremul * (QueueHelper.SearchFile(1106303) + srcAlpha) - QueueHelper.SearchFile(1106307) * dstBluePremul * srcBluePremul - dstAlpha * srcAlpha + QueueHelper.SearchFile(1106311)) >> QueueHelper.SearchFile(1106319));
						// Alpha is combined after the colors, which read the old dstAlpha.
						dstAlpha = (byte)(srcAlpha + dstAlpha - ((srcAlpha * dstAlpha + QueueHelper.SearchFile(1106323)) >> QueueHelper.SearchFile(1106327)));
						// The packed color is never written back; only the destination bytes
						// change.
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106331) * i] = dstRed;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106335) * i + QueueHelper.SearchFile(1106339)] = dstGreen;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106343) * i + QueueHelper.SearchFile(1106347)] = dstBlue;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106351) * i + QueueHelper.SearchFile(1106355)] = dstAlpha;
					}
				}
			}
		}

		/// <summary>
		/// Blends into a destination that stores three color bytes per pixel. Destination alpha is
		/// never read; it is fixed once before the loop, and only the three color bytes are
		/// written. The mask scales all four source values and no premultiply step follows, so the
		/// formula takes the source colors as they come out of that scaling.
		/// </summary>
		internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
		{
			// Because this stays fixed for the whole run, invDstAlpha and the alpha product change
			// only with the source alpha.
			byte dstAlpha = (byte)QueueHelper.SearchFile(1106363);
			byte dstRed;
			byte dstGreen;
			byte dstBlue;
			byte srcAlpha;
			byte srcRed;
			byte srcGreen;
			byte srcBlue;
			for (int i = QueueHelper.SearchFile(1106367); i < firstCategory; i += QueueHelper.SearchFile(1106551))
			{
				if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1106371))
				{
					// The source still carries four bytes per pixel, including its own alpha,
					// found by stride and offset from previousLock.
					srcRed = lastHandler[previousLock + QueueHelper.SearchFile(1106375) * i];
					srcGreen = lastHandler[previousLock + QueueHelper.SearchFile(1106379) * i + QueueHelper.SearchFile(1106383)];
					srcBlue = lastHandler[previousLock + QueueHelper.SearchFile(1106387) * i + QueueHelper.SearchFile(1106391)];
					srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1106395) * i + QueueHelper.SearchFile(1106399)];
					if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1106403))
					{
						// The color channels are scaled with the same mask as alpha, so under a
						// partial mask color and coverage shrink together.
						srcRed = (byte)((srcRed * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106407)) >> QueueHelper.SearchFile(1106411));
						srcGreen = (byte)((srcGreen * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106415)) >> QueueHelper.SearchFile(1106419));
						srcBlue = (byte)((srcBlue * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106423)) >> QueueHelper.SearchFile(1106427));
						srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106431)) >> QueueHelper.SearchFile(1106435));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1106439))
					{
						// Only the three color bytes are read, at the fetched stride and offsets;
						// no destination alpha byte is touched.
						dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1106443) * i];
						dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1106447) * i + QueueHelper.SearchFile(1106451)];
						dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1106455) * i + QueueHelper.SearchFile(1106459)];
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1106463) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1106467) - srcAlpha);
						// The product of the two alphas is formed once per pixel and shared by the
						// second branch of all three channels.
						int alphaProduct = srcAlpha * dstAlpha;
						// The first branch has the same shape as the premultiplied overloads but
						// uses these unpremultiplied inputs. The second branch starts from the
						// alpha product, subtracts a scaled product of each side's distance from
						// its own alpha, then adds both cross terms weighted by the other side's
						// complement.
						dstRed = (byte)((QueueHelper.SearchFile(1106471) * dstRed < dstAlpha ? QueueHelper.SearchFile(1106483) * srcRed * dstRed + srcRed * invDstAlpha + dstRed * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106475) * (dstAlpha - dstRed) * (srcAlpha - srcRed) + srcRed * invDstAlpha + dstRed * invSrcAlpha + QueueHelper.SearchFile(1106479)) >> QueueHelper.SearchFile(1106487));
						dstGreen = (byte)((QueueHelper.SearchFile(1106491) * dstGreen < dstAlpha ? QueueHelper.SearchFile(1106503) * srcGreen * dstGreen + srcGreen * invDstAlpha + dstGreen * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106495) * (dstAlpha - dstGreen) * (srcAlpha - srcGreen) + srcGreen * invDstAlpha + dstGreen * invSrcAlpha + QueueHelper.SearchFile(1106499)) >> QueueHelper.SearchFile(1106507));
						dstBlue = (byte)((QueueHelper.SearchFile(1106511) * dstBlue < dstAlpha ? QueueHelper.SearchFile(1106523) * srcBlue * dstBlue + srcBlue * invDstAlpha + dstBlue * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106515) * (dstAlpha - dstBlue) * (srcAlpha - srcBlue) + srcBlue * invDstAlpha + dstBlue * invSrcAlpha + QueueHelper.SearchFile(1106519)) >> QueueHelper.SearchFile(1106527));
						// Only color bytes are written, so any byte the stride leaves between
						// pixels keeps its value.
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106531) * i] = dstRed;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106535) * i + QueueHelper.SearchFile(1106539)] = dstGreen;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106543) * i + QueueHelper.SearchFile(1106547)] = dstBlue;
					}
				}
			}
		}

		/// <summary>
		/// Blends the single packed color lastHandler into the three-byte destination with the
		/// fixed destination alpha. previousLock is the mask array, indexed at uriSet + i.
		/// </summary>
		internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
		{
			// This is fixed before the loop and never read from the buffer, as in the array
			// overload of this method.
			byte dstAlpha = (byte)QueueHelper.SearchFile(1106555);
			byte dstRed;
			byte dstGreen;
			byte dstBlue;
			byte srcAlpha;
			byte srcRed;
			byte srcGreen;
			byte srcBlue;
			for (int i = QueueHelper.SearchFile(1106559); i < firstCategory; i += QueueHelper.SearchFile(1106743))
			{
				if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1106563))
				{
					// All four source values are unpacked per covered pixel, because a partial
					// mask rewrites all four of them below.
					srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1106567) & QueueHelper.SearchFile(1106571));
					srcRed = (byte)(lastHandler >> QueueHelper.SearchFile(1106575) & QueueHelper.SearchFile(1106579));
					srcGreen = (byte)(lastHandler >> QueueHelper.SearchFile(1106583) & QueueHelper.SearchFile(1106587));
					srcBlue = (byte)(lastHandler & QueueHelper.SearchFile(1106591));
					if (previousLock[uriSet + i] < QueueHelper.SearchFile(1106595))
					{
						// The color and alpha of the single color are scaled by this pixel's mask,
						// so each pixel can receive a different strength of the same color.
						srcRed = (byte)((srcRed * previousLock[uriSet + i] + QueueHelper.SearchFile(1106599)) >> QueueHelper.SearchFile(1106603));
						srcGreen = (byte)((srcGreen * previousLock[uriSet + i] + QueueHelper.SearchFile(1106607)) >> QueueHelper.SearchFile(1106611));
						srcBlue = (byte)((srcBlue * previousLock[uriSet + i] + QueueHelper.SearchFile(1106615)) >> QueueHelper.SearchFile(1106619));
						srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1106623)) >> QueueHelper.SearchFile(1106627));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1106631))
					{
						// The three destination color bytes are read at the fetched stride and
						// offsets, after both checks pass.
						dstRed = keywordsID[windowAvailable + QueueHelper.SearchFile(1106635) * i];
						dstGreen = keywordsID[windowAvailable + QueueHelper.SearchFile(1106639) * i + QueueHelper.SearchFile(1106643)];
						dstBlue = keywordsID[windowAvailable + QueueHelper.SearchFile(1106647) * i + QueueHelper.SearchFile(1106651)];
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1106655) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1106659) - srcAlpha);
						// This uses the fixed dstAlpha, so it varies only with the masked source
						// alpha.
						int alphaProduct = srcAlpha * dstAlpha;
						dstRed = (byte)((QueueHelper.SearchFile(1106663) * dstRed < dstAlpha ? QueueHelper.SearchFile(1106675) * srcRed * dstRed + srcRed * invDstAlpha + dstRed * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106667) * (dstAlpha - dstRed) * (srcAlpha - srcRed) + srcRed * invDstAlpha + dstRed * invSrcAlpha + QueueHelper.SearchFile(1106671)) >> QueueHelper.SearchFile(1106679));
						dstGreen = (byte)((QueueHelper.SearchFile(1106683) * dstGreen < dstAlpha ? QueueHelper.SearchFile(1106695) * srcGreen * dstGreen + srcGreen * invDstAlpha + dstGreen * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106687) * (dstAlpha - dstGreen) * (srcAlpha - srcGreen) + srcGreen * invDstAlpha + dstGreen * invSrcAlpha + QueueHelper.SearchFile(1106691)) >> QueueHelper.SearchFile(1106699));
						dstBlue = (byte)((QueueHelper.SearchFile(1106703) * dstBlue < dstAlpha ? QueueHelper.SearchFile(1106715) * srcBlue * dstBlue + srcBlue * invDstAlpha + dstBlue * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106707) * (dstAlpha - dstBlue) * (srcAlpha - srcBlue) + srcBlue * invDstAlpha + dstBlue * invSrcAlpha + QueueHelper.SearchFile(1106711)) >> QueueHelper.SearchFile(1106719));
						// The result is written to the same three bytes it was read from; no alpha
						// is stored.
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106723) * i] = dstRed;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106727) * i + QueueHelper.SearchFile(1106731)] = dstGreen;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1106735) * i + QueueHelper.SearchFile(1106739)] = dstBlue;
					}
				}
			}
		}

		/// <summary>
		/// Gray form: the source has two bytes per pixel, gray and alpha, found by stride and
		/// offset from previousLock. The destination has one gray byte per pixel with a fixed
		/// destination alpha. The single-channel formula is the same two-branch formula as the
		/// three-color variants.
		/// </summary>
		internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
		{
			// This is fixed for the run, because the one-byte destination has no alpha to read.
			byte dstAlpha = (byte)QueueHelper.SearchFile(1106747);
			byte dstGray;
			byte srcAlpha;
			byte srcGray;
			for (int i = QueueHelper.SearchFile(1106751); i < firstCategory; i += QueueHelper.SearchFile(1106823))
			{
				if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1106755))
				{
					// Gray and alpha sit at the fetched offsets within each source pixel.
					srcGray = lastHandler[previousLock + QueueHelper.SearchFile(1106759) * i];
					srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1106763) * i + QueueHelper.SearchFile(1106767)];
					if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1106771))
					{
						// Gray is scaled with the same mask as alpha, so both stay in proportion
						// under a partial mask.
						srcGray = (byte)((srcGray * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106775)) >> QueueHelper.SearchFile(1106779));
						srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1106783)) >> QueueHelper.SearchFile(1106787));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1106791))
					{
						// The destination advances one byte per pixel, unlike the source, so
						// windowAvailable + i addresses it with no stride.
						dstGray = keywordsID[windowAvailable + i];
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1106795) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1106799) - srcAlpha);
						int alphaProduct = srcAlpha * dstAlpha;
						// This follows the same branch choice and terms as the three-channel
						// variants, applied to the one gray channel.
						dstGray = (byte)((QueueHelper.SearchFile(1106803) * dstGray < dstAlpha ? QueueHelper.SearchFile(1106815) * srcGray * dstGray + srcGray * invDstAlpha + dstGray * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106807) * (dstAlpha - dstGray) * (srcAlpha - srcGray) + srcGray * invDstAlpha + dstGray * invSrcAlpha + QueueHelper.SearchFile(1106811)) >> QueueHelper.SearchFile(1106819));
						// Only the gray byte is stored; the fixed dstAlpha is never written
						// anywhere.
						keywordsID[windowAvailable + i] = dstGray;
					}
				}
			}
		}

		/// <summary>
		/// Blends one packed gray-and-alpha value, lastHandler, into the one-byte gray destination.
		/// previousLock is the mask array, indexed at uriSet + i.
		/// </summary>
		internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
		{
			byte dstAlpha = (byte)QueueHelper.SearchFile(1106827);
			byte dstGray;
			byte srcAlpha;
			byte srcGray;
			for (int i = QueueHelper.SearchFile(1106831); i < firstCategory; i += QueueHelper.SearchFile(1106903))
			{
				if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1106835))
				{
					// Alpha comes from a shifted field and gray from the low field, and both are
					// unpacked again for each covered pixel because masking overwrites them.
					srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1106839) & QueueHelper.SearchFile(1106843));
					srcGray = (byte)(lastHandler & QueueHelper.SearchFile(1106847));
					if (previousLock[uriSet + i] < QueueHelper.SearchFile(1106851))
					{
						// The same mask scaling is applied to the two values just unpacked from
						// the single color.
						srcGray = (byte)((srcGray * previousLock[uriSet + i] + QueueHelper.SearchFile(1106855)) >> QueueHelper.SearchFile(1106859));
						srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1106863)) >> QueueHelper.SearchFile(1106867));
					}
					if (srcAlpha > (uint)QueueHelper.SearchFile(1106871))
					{
						// The destination gray byte is read only after both checks pass, at
						// windowAvailable + i.
						dstGray = keywordsID[windowAvailable + i];
						byte invDstAlpha = (byte)(QueueHelper.SearchFile(1106875) - dstAlpha);
						byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1106879) - srcAlpha);
						int alphaProduct = srcAlpha * dstAlpha;
						// This is the same single-channel formula as the array overload, with the
						// fixed destination alpha and the masked source values.
						dstGray = (byte)((QueueHelper.SearchFile(1106883) * dstGray < dstAlpha ? QueueHelper.SearchFile(1106895) * srcGray * dstGray + srcGray * invDstAlpha + dstGray * invSrcAlpha : alphaProduct - QueueHelper.SearchFile(1106887) * (dstAlpha - dstGray) * (srcAlpha - srcGray) + srcGray * invDstAlpha + dstGray * invSrcAlpha + QueueHelper.SearchFile(1106891)) >> QueueHelper.SearchFile(1106899));
						keywordsID[windowAvailable + i] = dstGray;
					}
				}
			}
		}
	}
}
