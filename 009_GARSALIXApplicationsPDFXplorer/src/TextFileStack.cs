/*
 * Composites a source layer over a destination buffer in place, pixel by pixel, under a per-pixel
 * byte mask. Each overload reads the destination channels and takes the source either from a
 * second buffer or from one packed int colour. It scales the source opacity by the mask and, only
 * when that opacity passes a threshold, combines both sides with the same branching per-channel
 * formula before writing the result back. The overloads differ in pixel layout (packed ints, or
 * interleaved four-, three-, two- or one-byte pixels) and in whether the destination opacity is
 * read and rewritten or held fixed. Every shift, mask, stride, offset, bound and threshold comes
 * from a QueueHelper.SearchFile call with a fixed argument, and the class keeps no fields, so
 * calls share no state and need no order.
 */
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Overrides the RegistryOptions blend entry points; with no fields, one instance can serve any
	/// number of calls.
	/// </summary>
	public class TextFileStack:RegistryOptions {
		public TextFileStack() {
		}
		/// <summary>
		/// Blends a packed-int source buffer into a packed-int destination buffer. keywordsID and
		/// lastHandler hold one pixel per int from windowAvailable and previousLock, uriSet holds
		/// one mask byte per pixel from urlCollection, and firstCategory bounds the index i. The
		/// arrays are indexed directly, so each offset plus the last index must lie inside its
		/// array or the runtime throws IndexOutOfRangeException.
		/// </summary>
		internal override void ExtractControl(int[] keywordsID,int windowAvailable,int firstCategory,int[] lastHandler,int previousLock,byte[] uriSet,int urlCollection) {
			byte a,b,c,d,p,q,r,s;
			int i = QueueHelper.SearchFile(1096287);
			// When firstCategory is not above the start value, the body never runs and the
			// destination is left untouched.
			for(; i<firstCategory; i+=QueueHelper.SearchFile(1096419)) {
				// A pixel whose mask byte is not above the threshold is skipped, and its
				// destination value stays exactly as it was.
				if(uriSet[urlCollection + i]>(uint)QueueHelper.SearchFile(1096291)) {
					// Shift binds tighter than &, so each channel is (pixel >> shift) & mask. p
					// acts as the source opacity and q, r, s as its colour channels.
					p = (byte)(lastHandler[previousLock + i]>>QueueHelper.SearchFile(1096295)&QueueHelper.SearchFile(1096299));
					q = (byte)(lastHandler[previousLock + i]>>QueueHelper.SearchFile(1096303)&QueueHelper.SearchFile(1096307));
					r = (byte)(lastHandler[previousLock + i]>>QueueHelper.SearchFile(1096311)&QueueHelper.SearchFile(1096315));
					s = (byte)(lastHandler[previousLock + i]&QueueHelper.SearchFile(1096319));
					// Only a mask below this second bound scales the opacity; at or above it, the
					// source opacity is used unchanged.
					if(uriSet[urlCollection + i]<QueueHelper.SearchFile(1096323)) {
						// Addition binds tighter than >>, so this is (p * mask + term) >> shift.
						// The product is brought back into byte range before the cast.
						p = (byte)(p*uriSet[urlCollection + i] + QueueHelper.SearchFile(1096327)>>QueueHelper.SearchFile(1096331));
					}
					// If the scaled opacity is at or below this threshold, the source contributes
					// nothing and the destination pixel is not rewritten.
					if(p>(uint)QueueHelper.SearchFile(1096335)) {
						a = (byte)(keywordsID[windowAvailable + i]>>QueueHelper.SearchFile(1096339)&QueueHelper.SearchFile(1096343));
						b = (byte)(keywordsID[windowAvailable + i]>>QueueHelper.SearchFile(1096347)&QueueHelper.SearchFile(1096351));
						c = (byte)(keywordsID[windowAvailable + i]>>QueueHelper.SearchFile(1096355)&QueueHelper.SearchFile(1096359));
						d = (byte)(keywordsID[windowAvailable + i]&QueueHelper.SearchFile(1096363));
						// e and f are the complements of the destination and source opacities;
						// below they weight the part of each side the other does not cover.
						byte e = (byte)(QueueHelper.SearchFile(1096367) - a);
						byte f = (byte)(QueueHelper.SearchFile(1096371) - p);
						// g, h and j are the destination channels times the source opacity, and l,
						// m and n are the source channels times the destination opacity. o, the
						// product of both opacities, is the bound each sum is compared against.
						int g = b*p;
						int h = c*p;
						int j = d*p;
						int l = q*a;
						int m = r*a;
						int n = s*a;
						int o = p*a;
						// When l+g does not exceed o, only the two complement-weighted terms are
						// kept; otherwise p*(l+g-o)/q is added, multiplying before the truncating
						// integer division. The result of either branch is then shifted down as a
						// whole, because the ternary is parenthesised.
						b = (byte)((l+g<=o?q*e+b*f:p*(l+g-o)/q+q*e+b*f+QueueHelper.SearchFile(1096375))>>QueueHelper.SearchFile(1096379));
						c = (byte)((m+h<=o?r*e+c*f:p*(m+h-o)/r+r*e+c*f+QueueHelper.SearchFile(1096383))>>QueueHelper.SearchFile(1096387));
						d = (byte)((n+j<=o?s*e+d*f:p*(n+j-o)/s+s*e+d*f+QueueHelper.SearchFile(1096391))>>QueueHelper.SearchFile(1096395));
						// The new opacity is p + a minus their shifted product, so the coverage of
						// both sides adds without counting the overlap twice.
						a = (byte)(p + a - (p*a + QueueHelper.SearchFile(1096399) >> QueueHelper.SearchFile(1096403)));
						// The bytes are shifted into place with the unpacking shifts and summed.
						// Because they are added rather than ORed, the shifts must keep the
						// channels from overlapping.
						keywordsID[windowAvailable + i] = (a<<QueueHelper.SearchFile(1096407)) + (b<<QueueHelper.SearchFile(1096411)) + (c<<QueueHelper.SearchFile(1096415)) + d;
					}
				}
			}
		}
		/// <summary>
		/// Same blend as the packed-buffer overload, but the source is the single packed colour
		/// lastHandler applied to every masked pixel. Here previousLock is the mask and uriSet its
		/// offset.
		/// </summary>
		internal override void ExtractControl(int[] keywordsID,int windowAvailable,int firstCategory,int lastHandler,byte[] previousLock,int uriSet) {
			byte a,b,c,d,p;
			// The colour channels never change inside the loop, so they are unpacked once here.
			byte q = (byte)(lastHandler>>QueueHelper.SearchFile(1096423)&QueueHelper.SearchFile(1096427));
			byte r = (byte)(lastHandler>>QueueHelper.SearchFile(1096431)&QueueHelper.SearchFile(1096435));
			byte s = (byte)(lastHandler&QueueHelper.SearchFile(1096439));
			for(int i = QueueHelper.SearchFile(1096443); i<firstCategory; i+=QueueHelper.SearchFile(1096555)) {
				if(previousLock[uriSet + i]>(uint)QueueHelper.SearchFile(1096447)) {
					// The opacity is unpacked again for every pixel because the mask scaling below
					// overwrites p; reusing a scaled value would compound from pixel to pixel.
					p = (byte)(lastHandler>>QueueHelper.SearchFile(1096451)&QueueHelper.SearchFile(1096455));
					if(previousLock[uriSet + i]<QueueHelper.SearchFile(1096459)) {
						p = (byte)(p*previousLock[uriSet + i] + QueueHelper.SearchFile(1096463)>>QueueHelper.SearchFile(1096467));
					}
					if(p>(uint)QueueHelper.SearchFile(1096471)) {
						a = (byte)(keywordsID[windowAvailable + i]>>QueueHelper.SearchFile(1096475)&QueueHelper.SearchFile(1096479));
						b = (byte)(keywordsID[windowAvailable + i]>>QueueHelper.SearchFile(1096483)&QueueHelper.SearchFile(1096487));
						c = (byte)(keywordsID[windowAvailable + i]>>QueueHelper.SearchFile(1096491)&QueueHelper.SearchFile(1096495));
						d = (byte)(keywordsID[windowAvailable + i]&QueueHelper.SearchFile(1096499));
						byte e = (byte)(QueueHelper.SearchFile(1096503) - a);
						byte f = (byte)(QueueHelper.SearchFile(1096507) - p);
						int g = b*p;
						int h = c*p;
						int j = d*p;
						int l = q*a;
						int m = r*a;
						int n = s*a;
						int o = p*a;
						b = (byte)((l+g<=o?q*e+b*f:p*(l+g-o)/q+q*e+b*f+QueueHelper.SearchFile(1096511))>>QueueHelper.SearchFile(1096515));
						c = (byte)((m+h<=o?r*e+c*f:p*(m+h-o)/r+r*e+c*f+QueueHelper.SearchFile(1096519))>>QueueHelper.SearchFile(1096523));
						d = (byte)((n+j<=o?s*e+d*f:p*(n+j-o)/s+s*e+d*f+QueueHelper.SearchFile(1096527))>>QueueHelper.SearchFile(1096531));
						a = (byte)(p + a - (p*a + QueueHelper.SearchFile(1096535) >> QueueHelper.SearchFile(1096539)));
						keywordsID[windowAvailable + i] = (a<<QueueHelper.SearchFile(1096543)) + (b<<QueueHelper.SearchFile(1096547)) + (c<<QueueHelper.SearchFile(1096551)) + d;
					}
				}
			}
		}
		/// <summary>
		/// Byte-buffer version: each pixel is four interleaved bytes, found as a stride times i
		/// plus a per-channel offset, in both source and destination. Here the fourth byte read
		/// plays the opacity role (s in the source, d in the destination) and the first three are
		/// colour, whereas in the packed-int overloads p, unpacked first, is the opacity.
		/// </summary>
		internal override void ExtractControl(byte[] keywordsID,int windowAvailable,int firstCategory,byte[] lastHandler,int previousLock,byte[] uriSet,int urlCollection) {
			byte a,b,c,d,p,q,r,s;
			int i = QueueHelper.SearchFile(1096559);
			for(; i<firstCategory; i+=QueueHelper.SearchFile(1096707)) {
				if(uriSet[urlCollection + i]>(uint)QueueHelper.SearchFile(1096563)) {
					// The source stride and channel offsets come from the helper and are
					// independent of the destination's, which are also read from the helper.
					p = lastHandler[previousLock + QueueHelper.SearchFile(1096567) * i];
					q = lastHandler[previousLock + QueueHelper.SearchFile(1096571) * i + QueueHelper.SearchFile(1096575)];
					r = lastHandler[previousLock + QueueHelper.SearchFile(1096579) * i + QueueHelper.SearchFile(1096583)];
					s = lastHandler[previousLock + QueueHelper.SearchFile(1096587) * i + QueueHelper.SearchFile(1096591)];
					if(uriSet[urlCollection + i]<QueueHelper.SearchFile(1096595)) {
						// Mask scaling applies to s here because s is the source opacity in this
						// layout.
						s = (byte)(s*uriSet[urlCollection + i] + QueueHelper.SearchFile(1096599) >> QueueHelper.SearchFile(1096603));
					}
					if(s>(uint)QueueHelper.SearchFile(1096607)) {
						a = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096611) * i]);
						b = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096615) * i + QueueHelper.SearchFile(1096619)]);
						c = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096623) * i + QueueHelper.SearchFile(1096627)]);
						d = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096631) * i + QueueHelper.SearchFile(1096635)]);
						// e and f complement d and s, mirroring e and f in the packed overloads
						// with the roles moved to the fourth byte.
						byte e = (byte)(QueueHelper.SearchFile(1096639) - d);
						byte f = (byte)(QueueHelper.SearchFile(1096643) - s);
						int g = a*s;
						int h = b*s;
						int j = c*s;
						int l = p*d;
						int m = q*d;
						int n = r*d;
						int o = s*d;
						a = (byte)((l+g<=o?p*e+a*f:s*(l+g-o)/p+p*e+a*f+QueueHelper.SearchFile(1096647))>>QueueHelper.SearchFile(1096651));
						b = (byte)((m+h<=o?q*e+b*f:s*(m+h-o)/q+q*e+b*f+QueueHelper.SearchFile(1096655))>>QueueHelper.SearchFile(1096659));
						c = (byte)((n+j<=o?r*e+c*f:s*(n+j-o)/r+r*e+c*f+QueueHelper.SearchFile(1096663))>>QueueHelper.SearchFile(1096667));
						// The opacity union is written back to the same fourth slot it was read
						// from, and each colour byte to its own slot, so the layout is preserved.
						d = (byte)(s + d - (s*d + QueueHelper.SearchFile(1096671) >> QueueHelper.SearchFile(1096675)));
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096679) * i] = a;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096683) * i + QueueHelper.SearchFile(1096687)] = b;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096691) * i + QueueHelper.SearchFile(1096695)] = c;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096699) * i + QueueHelper.SearchFile(1096703)] = d;
					}
				}
			}
		}
		/// <summary>
		/// Byte-buffer destination with one packed source colour. q, r and s come from lastHandler
		/// once, p is its opacity, and the fourth destination byte d is the destination opacity; a,
		/// b and c blend with q, r and s respectively.
		/// </summary>
		internal override void ExtractControl(byte[] keywordsID,int windowAvailable,int firstCategory,int lastHandler,byte[] previousLock,int uriSet) {
			byte a,b,c,d,p;
			byte q = (byte)(lastHandler>>QueueHelper.SearchFile(1096711)&QueueHelper.SearchFile(1096715));
			byte r = (byte)(lastHandler>>QueueHelper.SearchFile(1096719)&QueueHelper.SearchFile(1096723));
			byte s = (byte)(lastHandler&QueueHelper.SearchFile(1096727));
			for(int i = QueueHelper.SearchFile(1096731); i<firstCategory; i+=QueueHelper.SearchFile(1096859)) {
				if(previousLock[uriSet + i]>(uint)QueueHelper.SearchFile(1096735)) {
					// Reloaded for each pixel because the mask may shrink p in place just below.
					p = (byte)(lastHandler>>QueueHelper.SearchFile(1096739)&QueueHelper.SearchFile(1096743));
					if(previousLock[uriSet + i]<QueueHelper.SearchFile(1096747)) {
						p = (byte)(p*previousLock[uriSet + i] + QueueHelper.SearchFile(1096751)>>QueueHelper.SearchFile(1096755));
					}
					if(p>(uint)QueueHelper.SearchFile(1096759)) {
						a = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096763) * i]);
						b = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096767) * i + QueueHelper.SearchFile(1096771)]);
						c = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096775) * i + QueueHelper.SearchFile(1096779)]);
						d = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096783) * i + QueueHelper.SearchFile(1096787)]);
						byte e = (byte)(QueueHelper.SearchFile(1096791) - d);
						byte f = (byte)(QueueHelper.SearchFile(1096795) - p);
						int g = a*p;
						int h = b*p;
						int j = c*p;
						int l = q*d;
						int m = r*d;
						int n = s*d;
						int o = p*d;
						a = (byte)((l+g<=o?q*e+a*f:p*(l+g-o)/q+q*e+a*f+QueueHelper.SearchFile(1096799))>>QueueHelper.SearchFile(1096803));
						b = (byte)((m+h<=o?r*e+b*f:p*(m+h-o)/r+r*e+b*f+QueueHelper.SearchFile(1096807))>>QueueHelper.SearchFile(1096811));
						c = (byte)((n+j<=o?s*e+c*f:p*(n+j-o)/s+s*e+c*f+QueueHelper.SearchFile(1096815))>>QueueHelper.SearchFile(1096819));
						d = (byte)(p + d - (p*d + QueueHelper.SearchFile(1096823) >> QueueHelper.SearchFile(1096827)));
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096831) * i] = a;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096835) * i + QueueHelper.SearchFile(1096839)] = b;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096843) * i + QueueHelper.SearchFile(1096847)] = c;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096851) * i + QueueHelper.SearchFile(1096855)] = d;
					}
				}
			}
		}
		/// <summary>
		/// Three-byte destination without an opacity byte. a is taken from the helper once and used
		/// as the destination opacity for every pixel, so e is also the same on every iteration.
		/// Source pixels are four bytes with s as the opacity.
		/// </summary>
		internal override void ToggleDialog(byte[] keywordsID,int windowAvailable,int firstCategory,byte[] lastHandler,int previousLock,byte[] uriSet,int urlCollection) {
			byte a = (byte)QueueHelper.SearchFile(1096863);
			byte b,c,d,p,q,r,s;
			int i = QueueHelper.SearchFile(1096867);
			for(; i<firstCategory; i+=QueueHelper.SearchFile(1096991)) {
				if(uriSet[urlCollection + i]>(uint)QueueHelper.SearchFile(1096871)) {
					p = lastHandler[previousLock + QueueHelper.SearchFile(1096875) * i];
					q = lastHandler[previousLock + QueueHelper.SearchFile(1096879) * i + QueueHelper.SearchFile(1096883)];
					r = lastHandler[previousLock + QueueHelper.SearchFile(1096887) * i + QueueHelper.SearchFile(1096891)];
					s = lastHandler[previousLock + QueueHelper.SearchFile(1096895) * i + QueueHelper.SearchFile(1096899)];
					if(uriSet[urlCollection + i]<QueueHelper.SearchFile(1096903)) {
						s = (byte)(s*uriSet[urlCollection + i] + QueueHelper.SearchFile(1096907) >> QueueHelper.SearchFile(1096911));
					}
					if(s>(uint)QueueHelper.SearchFile(1096915)) {
						// Only three destination bytes are read and written per pixel, and a is
						// never updated.
						b = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096919) * i]);
						c = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096923) * i + QueueHelper.SearchFile(1096927)]);
						d = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1096931) * i + QueueHelper.SearchFile(1096935)]);
						byte e = (byte)(QueueHelper.SearchFile(1096939) - a);
						byte f = (byte)(QueueHelper.SearchFile(1096943) - s);
						int g = b*s;
						int h = c*s;
						int j = d*s;
						int l = p*a;
						int m = q*a;
						int n = r*a;
						int o = s*a;
						b = (byte)((l+g<=o?p*e+b*f:s*(l+g-o)/p+p*e+b*f+QueueHelper.SearchFile(1096947))>>QueueHelper.SearchFile(1096951));
						c = (byte)((m+h<=o?q*e+c*f:s*(m+h-o)/q+q*e+c*f+QueueHelper.SearchFile(1096955))>>QueueHelper.SearchFile(1096959));
						d = (byte)((n+j<=o?r*e+d*f:s*(n+j-o)/r+r*e+d*f+QueueHelper.SearchFile(1096963))>>QueueHelper.SearchFile(1096967));
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096971) * i] = b;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096975) * i + QueueHelper.SearchFile(1096979)] = c;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1096983) * i + QueueHelper.SearchFile(1096987)] = d;
					}
				}
			}
		}
		/// <summary>
		/// Three-byte destination blended with a packed source colour and the fixed destination
		/// opacity a. Unlike the other overloads, a partial mask scales all four source components,
		/// colour and opacity alike, not just the opacity.
		/// </summary>
		internal override void ToggleDialog(byte[] keywordsID,int windowAvailable,int firstCategory,int lastHandler,byte[] previousLock,int uriSet) {
			byte a = (byte)QueueHelper.SearchFile(1096995);
			byte b,c,d,p;
			byte q = (byte)(lastHandler>>QueueHelper.SearchFile(1096999)&QueueHelper.SearchFile(1097003));
			byte r = (byte)(lastHandler>>QueueHelper.SearchFile(1097007)&QueueHelper.SearchFile(1097011));
			byte s = (byte)(lastHandler&QueueHelper.SearchFile(1097015));
			for(int i = QueueHelper.SearchFile(1097019); i<firstCategory; i+=QueueHelper.SearchFile(1097147)) {
				if(previousLock[uriSet + i]>(uint)QueueHelper.SearchFile(1097023)) {
					q = (byte)(lastHandler>>QueueHelper.SearchFile(1096999)&QueueHelper.SearchFile(1097003));
					r = (byte)(lastHandler>>QueueHelper.SearchFile(1097007)&QueueHelper.SearchFile(1097011));
					s = (byte)(lastHandler&QueueHelper.SearchFile(1097015));
					p = (byte)(lastHandler>>QueueHelper.SearchFile(1097027)&QueueHelper.SearchFile(1097031));
					if(previousLock[uriSet + i]<QueueHelper.SearchFile(1097035)) {
						// The colour channels are overwritten in place and are restored from
						// the packed colour at the start of each pixel, so the scaling never
						// accumulates.
						q = (byte)(q*previousLock[uriSet + i] + QueueHelper.SearchFile(1097039)>>QueueHelper.SearchFile(1097043));
						r = (byte)(r*previousLock[uriSet + i] + QueueHelper.SearchFile(1097047)>>QueueHelper.SearchFile(1097051));
						s = (byte)(s*previousLock[uriSet + i] + QueueHelper.SearchFile(1097055)>>QueueHelper.SearchFile(1097059));
						p = (byte)(p*previousLock[uriSet + i] + QueueHelper.SearchFile(1097063)>>QueueHelper.SearchFile(1097067));
					}
					if(p>(uint)QueueHelper.SearchFile(1097071)) {
						b = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097075) * i]);
						c = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097079) * i + QueueHelper.SearchFile(1097083)]);
						d = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097087) * i + QueueHelper.SearchFile(1097091)]);
						// With the colour already scaled by the mask, the shared formula runs
						// against the fixed opacity a.
						byte e = (byte)(QueueHelper.SearchFile(1097095) - a);
						byte f = (byte)(QueueHelper.SearchFile(1097099) - p);
						int g = b*p;
						int h = c*p;
						int j = d*p;
						int l = q*a;
						int m = r*a;
						int n = s*a;
						int o = p*a;
						b = (byte)((l+g<=o?q*e+b*f:p*(l+g-o)/q+q*e+b*f+QueueHelper.SearchFile(1097103))>>QueueHelper.SearchFile(1097107));
						c = (byte)((m+h<=o?r*e+c*f:p*(m+h-o)/r+r*e+c*f+QueueHelper.SearchFile(1097111))>>QueueHelper.SearchFile(1097115));
						d = (byte)((n+j<=o?s*e+d*f:p*(n+j-o)/s+s*e+d*f+QueueHelper.SearchFile(1097119))>>QueueHelper.SearchFile(1097123));
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097127) * i] = b;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097131) * i + QueueHelper.SearchFile(1097135)] = c;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097139) * i + QueueHelper.SearchFile(1097143)] = d;
					}
				}
			}
		}
		/// <summary>
		/// Single-byte destination with the fixed opacity a, blended from two-byte source pixels: p
		/// is the source value and c, the second byte, its opacity. Only the one destination byte
		/// per pixel is rewritten.
		/// </summary>
		internal override void SearchFile(byte[] keywordsID,int windowAvailable,int firstCategory,byte[] lastHandler,int previousLock,byte[] uriSet,int urlCollection) {
			byte a = (byte)QueueHelper.SearchFile(1097151);
			byte b,c,p;
			int i = QueueHelper.SearchFile(1097155);
			for(; i<firstCategory; i+=QueueHelper.SearchFile(1097207)) {
				if(uriSet[urlCollection + i]>(uint)QueueHelper.SearchFile(1097159)) {
					p = lastHandler[previousLock + QueueHelper.SearchFile(1097163) * i];
					c = lastHandler[previousLock + QueueHelper.SearchFile(1097167) * i + QueueHelper.SearchFile(1097171)];
					if(uriSet[urlCollection + i]<QueueHelper.SearchFile(1097175)) {
						c = (byte)(c*uriSet[urlCollection + i] + QueueHelper.SearchFile(1097179) >> QueueHelper.SearchFile(1097183));
					}
					if(c>(uint)QueueHelper.SearchFile(1097187)) {
						b = (byte)(keywordsID[windowAvailable + i]);
						byte d = (byte)(QueueHelper.SearchFile(1097191) - a);
						byte e = (byte)(QueueHelper.SearchFile(1097195) - c);
						int f = b*c;
						int g = p*a;
						int h = c*a;
						// Same branch as the colour overloads, reduced to one channel: g + f is
						// compared with h, and the extra term divides by the source value p.
						b = (byte)((g+f<=h?p*d+b*e:c*(g+f-h)/p+p*d+b*e+QueueHelper.SearchFile(1097199))>>QueueHelper.SearchFile(1097203));
						keywordsID[windowAvailable + i] = b;
					}
				}
			}
		}
		/// <summary>
		/// Single-byte destination blended with one packed colour: d is the value and c the opacity
		/// taken from lastHandler, while a is the fixed destination opacity from the helper.
		/// </summary>
		internal override void SearchFile(byte[] keywordsID,int windowAvailable,int firstCategory,int lastHandler,byte[] previousLock,int uriSet) {
			byte a = (byte)QueueHelper.SearchFile(1097211);
			byte b;
			byte c = (byte)(lastHandler>>QueueHelper.SearchFile(1097215)&QueueHelper.SearchFile(1097219));
			byte d = (byte)(lastHandler&QueueHelper.SearchFile(1097223));
			for(int i = QueueHelper.SearchFile(1097227); i<firstCategory; i+=QueueHelper.SearchFile(1097267)) {
				if(previousLock[uriSet + i]>(uint)QueueHelper.SearchFile(1097231)) {
					c = (byte)(lastHandler>>QueueHelper.SearchFile(1097215)&QueueHelper.SearchFile(1097219));
					if(previousLock[uriSet + i]<QueueHelper.SearchFile(1097235)) {
						// The opacity is overwritten in place and reloaded from the packed
						// colour for each pixel, so a partial mask affects only its own pixel.
						c = (byte)(c*previousLock[uriSet + i] + QueueHelper.SearchFile(1097239) >> QueueHelper.SearchFile(1097243));
					}
					if(c>(uint)QueueHelper.SearchFile(1097247)) {
						b = (byte)(keywordsID[windowAvailable + i]);
						byte p = (byte)(QueueHelper.SearchFile(1097251) - a);
						byte q = (byte)(QueueHelper.SearchFile(1097255) - c);
						int r = b*c;
						// s = d * a is the same for every pixel, because both factors are fixed
						// before the loop.
						int s = d*a;
						int t = c*a;
						b = (byte)((s+r<=t?d*p+b*q:c*(s+r-t)/d+d*p+b*q+QueueHelper.SearchFile(1097259))>>QueueHelper.SearchFile(1097263));
						keywordsID[windowAvailable + i] = b;
					}
				}
			}
		}
		/// <summary>
		/// Two-byte destination of value and opacity, blended from two-byte source pixels of value
		/// p and opacity c. Unlike the single-byte overloads, the destination opacity a is read for
		/// each pixel and updated.
		/// </summary>
		internal override void RebuildToolbar(byte[] keywordsID,int windowAvailable,int firstCategory,byte[] lastHandler,int previousLock,byte[] uriSet,int urlCollection) {
			byte a,b,c,p;
			int i = QueueHelper.SearchFile(1097271);
			for(; i<firstCategory; i+=QueueHelper.SearchFile(1097355)) {
				if(uriSet[urlCollection + i]>(uint)QueueHelper.SearchFile(1097275)) {
					p = lastHandler[previousLock + QueueHelper.SearchFile(1097279) * i];
					c = lastHandler[previousLock + QueueHelper.SearchFile(1097283) * i + QueueHelper.SearchFile(1097287)];
					if(uriSet[urlCollection + i]<QueueHelper.SearchFile(1097291)) {
						c = (byte)(c*uriSet[urlCollection + i] + QueueHelper.SearchFile(1097295) >> QueueHelper.SearchFile(1097299));
					}
					if(c>(uint)QueueHelper.SearchFile(1097303)) {
						b = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097307) * i]);
						a = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097311) * i + QueueHelper.SearchFile(1097315)]);
						byte d = (byte)(QueueHelper.SearchFile(1097319) - a);
						byte e = (byte)(QueueHelper.SearchFile(1097323) - c);
						int f = b*c;
						int g = p*a;
						int h = c*a;
						b = (byte)((g+f<=h?p*d+b*e:c*(g+f-h)/p+p*d+b*e+QueueHelper.SearchFile(1097327))>>QueueHelper.SearchFile(1097331));
						// The new opacity is the union of c and a, the same rule the four-channel
						// overloads use.
						a = (byte)(c + a - (c*a + QueueHelper.SearchFile(1097335) >> QueueHelper.SearchFile(1097339)));
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097343) * i] = b;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097347) * i + QueueHelper.SearchFile(1097351)] = a;
					}
				}
			}
		}
		/// <summary>
		/// Packed-colour counterpart of the two-byte overload: the value d and the opacity c come
		/// from lastHandler. a is read from the destination opacity byte for each blended pixel
		/// before it is used.
		/// </summary>
		internal override void RebuildToolbar(byte[] keywordsID,int windowAvailable,int firstCategory,int lastHandler,byte[] previousLock,int uriSet) {
			byte a = (byte)QueueHelper.SearchFile(1097359);
			byte b;
			byte c = (byte)(lastHandler>>QueueHelper.SearchFile(1097363)&QueueHelper.SearchFile(1097367));
			byte d = (byte)(lastHandler&QueueHelper.SearchFile(1097371));
			for(int i = QueueHelper.SearchFile(1097375); i<firstCategory; i+=QueueHelper.SearchFile(1097447)) {
				if(previousLock[uriSet + i]>(uint)QueueHelper.SearchFile(1097379)) {
					c = (byte)(lastHandler>>QueueHelper.SearchFile(1097363)&QueueHelper.SearchFile(1097367));
					if(previousLock[uriSet + i]<QueueHelper.SearchFile(1097383)) {
						// As in the grey-only overload, the colour opacity is reduced in place and
						// reloaded for each pixel.
						c = (byte)(c*previousLock[uriSet + i] + QueueHelper.SearchFile(1097387) >> QueueHelper.SearchFile(1097391));
					}
					if(c>(uint)QueueHelper.SearchFile(1097395)) {
						b = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097399) * i]);
						a = (byte)(keywordsID[windowAvailable + QueueHelper.SearchFile(1097403) * i + QueueHelper.SearchFile(1097407)]);
						byte p = (byte)(QueueHelper.SearchFile(1097411) - a);
						byte q = (byte)(QueueHelper.SearchFile(1097415) - c);
						int r = b*c;
						int s = d*a;
						int t = c*a;
						b = (byte)((s+r<=t?d*p+b*q:c*(s+r-t)/d+d*p+b*q+QueueHelper.SearchFile(1097419))>>QueueHelper.SearchFile(1097423));
						// The opacity union is written back to the destination's second byte,
						// alongside the blended value.
						a = (byte)(c + a - (c*a + QueueHelper.SearchFile(1097427) >> QueueHelper.SearchFile(1097431)));
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097435) * i] = b;
						keywordsID[windowAvailable + QueueHelper.SearchFile(1097439) * i + QueueHelper.SearchFile(1097443)] = a;
					}
				}
			}
		}
	}
}
