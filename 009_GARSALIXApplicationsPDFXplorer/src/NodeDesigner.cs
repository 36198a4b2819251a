namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Holds only RegistryOptions overrides and an empty constructor, with no fields. Every blend
  /// therefore works purely on the arrays and offsets passed in and mutates nothing but the
  /// destination array.
  /// </summary>
  public class NodeDesigner : RegistryOptions
  {
    public NodeDesigner()
    {
    }

    /// <summary>
    /// The int[]-to-int[] overload. keywordsID and lastHandler each hold one packed element per
    /// index, read at windowAvailable + i and previousLock + i, and uriSet holds the coverage byte
    /// at urlCollection + i. For example, with windowAvailable = 10, previousLock = 4,
    /// urlCollection = 0 and i = 3, keywordsID[13] is blended with lastHandler[7] under coverage
    /// uriSet[3]. Each array must reach its offset plus the last i, or the indexer throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
    {
      // Every one of these locals is assigned inside the loop before it is read, so no value
      // carries over from one element to the next.
      byte destAlpha, destC0, destC1, destC2, srcAlpha, srcC0, srcC1, srcC2;
      // Each iteration reads and writes only its own index of keywordsID, so elements are
      // independent. If firstCategory is not above the start value, the body never runs and the
      // buffer is left untouched.
      for (int i = QueueHelper.SearchFile(1097451); i < firstCategory; i += QueueHelper.SearchFile(1097631))
      {
        // An element whose coverage does not exceed this threshold is skipped entirely, and its
        // destination value stays exactly as it was.
        if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1097455))
        {
          // Each source channel is pulled out of the packed int by shifting it down and masking
          // it. The byte cast then keeps only the low eight bits of the masked value.
          srcAlpha = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1097459) & QueueHelper.SearchFile(1097463));
          srcC0 = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1097467) & QueueHelper.SearchFile(1097471));
          srcC1 = (byte)(lastHandler[previousLock + i] >> QueueHelper.SearchFile(1097475) & QueueHelper.SearchFile(1097479));
          srcC2 = (byte)(lastHandler[previousLock + i] & QueueHelper.SearchFile(1097483));
          // Coverage at or above this bound leaves srcAlpha at its stored value. Below it,
          // srcAlpha is multiplied by the coverage, offset by a constant and shifted down, so
          // weaker coverage yields a weaker source.
          if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1097487))
          {
            srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1097491)) >> QueueHelper.SearchFile(1097495));
          }
          // This test runs after the coverage scaling, so a source made faint by low coverage is
          // also skipped. srcAlpha is later used as a divisor in the channel formulas, and only
          // values passing this test reach that division.
          if (srcAlpha > (uint)QueueHelper.SearchFile(1097499))
          {
            // The destination channels are unpacked with the same shift-and-mask pattern as the
            // source, from keywordsID at windowAvailable + i.
            destAlpha = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1097503) & QueueHelper.SearchFile(1097507));
            destC0 = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1097511) & QueueHelper.SearchFile(1097515));
            destC1 = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1097519) & QueueHelper.SearchFile(1097523));
            destC2 = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1097527));
            // These are each alpha subtracted from a constant. They weight the cross terms below,
            // where each layer contributes where the other is absent.
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1097531) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1097535) - srcAlpha);
            // These products are compared per channel below: srcC·destAlpha + destC·srcAlpha
            // against srcAlpha·destAlpha decides which branch of the channel formula applies.
            int destC0Weighted = (destC0 * srcAlpha);
            int destC1Weighted = (destC1 * srcAlpha);
            int destC2Weighted = (destC2 * srcAlpha);
            int srcC0Weighted = (srcC0 * destAlpha);
            int srcC1Weighted = (srcC1 * destAlpha);
            int srcC2Weighted = (srcC2 * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            // When the weighted sum reaches alphaProduct, the channel becomes alphaProduct plus
            // both cross terms, offset and shifted down. Otherwise destC0Weighted is divided by a
            // constant minus (srcC0 shifted up, divided by srcAlpha), and the offset, shifted
            // cross terms are added. The result is an int cast to byte, so only its low eight bits
            // survive. The same expression repeats for C1 and C2 and in every overload, so any
            // change must be copied to all of them.
            destC0 = (byte)(srcC0Weighted + destC0Weighted >= alphaProduct ? (alphaProduct + srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1097555)) >> QueueHelper.SearchFile(1097559) : (destC0Weighted / (QueueHelper.SearchFile(1097539) - (srcC0 << QueueHelper.SearchFile(1097543)) / srcAlpha)) + ((srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1097547)) >> QueueHelper.SearchFile(1097551)));
            destC1 = (byte)(srcC1Weighted + destC1Weighted >= alphaProduct ? (alphaProduct + srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1097579)) >> QueueHelper.SearchFile(1097583) : (destC1Weighted / (QueueHelper.SearchFile(1097563) - (srcC1 << QueueHelper.SearchFile(1097567)) / srcAlpha)) + ((srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1097571)) >> QueueHelper.SearchFile(1097575)));
            destC2 = (byte)(srcC2Weighted + destC2Weighted >= alphaProduct ? (alphaProduct + srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1097603)) >> QueueHelper.SearchFile(1097607) : (destC2Weighted / (QueueHelper.SearchFile(1097587) - (srcC2 << QueueHelper.SearchFile(1097591)) / srcAlpha)) + ((srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1097595)) >> QueueHelper.SearchFile(1097599)));
            // The new alpha is the sum of both alphas minus their offset, shifted product. It
            // overwrites destAlpha only after every value derived from the old destAlpha has
            // already been computed, which is why it comes last.
            destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1097611)) >> QueueHelper.SearchFile(1097615)));
            // The four channels are shifted back into their positions and added into one int,
            // replacing the destination element, so the next call reads the element in the same
            // packed form.
            keywordsID[windowAvailable + i] = (destAlpha << QueueHelper.SearchFile(1097619)) + (destC0 << QueueHelper.SearchFile(1097623)) + (destC1 << QueueHelper.SearchFile(1097627)) + destC2;
          }
        }
      }
    }
    /// <summary>
    /// Same blend as the int[] source overload, but lastHandler is one packed color applied to
    /// every element. Here previousLock is the coverage byte array and uriSet is its offset, read
    /// at uriSet + i.
    /// </summary>
    internal override void ExtractControl(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
    {
      byte destAlpha, destC0, destC1, destC2, srcAlpha, srcC0, srcC1, srcC2;
      for (int i = QueueHelper.SearchFile(1097635); i < firstCategory; i += QueueHelper.SearchFile(1097815))
      {
        // The coverage gate is identical to the first overload; only the array and offset names
        // change.
        if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1097639))
        {
          // The color is unpacked again on every iteration rather than once before the loop,
          // because srcAlpha is scaled by coverage in place and must be reset to the color's own
          // alpha for each element.
          srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1097643) & QueueHelper.SearchFile(1097647));
          srcC0 = (byte)(lastHandler >> QueueHelper.SearchFile(1097651) & QueueHelper.SearchFile(1097655));
          srcC1 = (byte)(lastHandler >> QueueHelper.SearchFile(1097659) & QueueHelper.SearchFile(1097663));
          srcC2 = (byte)(lastHandler & QueueHelper.SearchFile(1097667));
          // The coverage scaling uses previousLock[uriSet + i] in the role that
          // uriSet[urlCollection + i] plays in the first overload.
          if (previousLock[uriSet + i] < QueueHelper.SearchFile(1097671))
          {
            srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1097675)) >> QueueHelper.SearchFile(1097679));
          }
          if (srcAlpha > (uint)QueueHelper.SearchFile(1097683))
          {
            // Destination channels come from keywordsID[windowAvailable + i], exactly as in the
            // first overload.
            destAlpha = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1097687) & QueueHelper.SearchFile(1097691));
            destC0 = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1097695) & QueueHelper.SearchFile(1097699));
            destC1 = (byte)(keywordsID[windowAvailable + i] >> QueueHelper.SearchFile(1097703) & QueueHelper.SearchFile(1097707));
            destC2 = (byte)(keywordsID[windowAvailable + i] & QueueHelper.SearchFile(1097711));
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1097715) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1097719) - srcAlpha);
            int destC0Weighted = (destC0 * srcAlpha);
            int destC1Weighted = (destC1 * srcAlpha);
            int destC2Weighted = (destC2 * srcAlpha);
            int srcC0Weighted = (srcC0 * destAlpha);
            int srcC1Weighted = (srcC1 * destAlpha);
            int srcC2Weighted = (srcC2 * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            // The channel formulas are the same as in the first overload, with the constant color
            // as srcC0 to srcC2.
            destC0 = (byte)(srcC0Weighted + destC0Weighted >= alphaProduct ? (alphaProduct + srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1097739)) >> QueueHelper.SearchFile(1097743) : (destC0Weighted / (QueueHelper.SearchFile(1097723) - (srcC0 << QueueHelper.SearchFile(1097727)) / srcAlpha)) + ((srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1097731)) >> QueueHelper.SearchFile(1097735)));
            destC1 = (byte)(srcC1Weighted + destC1Weighted >= alphaProduct ? (alphaProduct + srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1097763)) >> QueueHelper.SearchFile(1097767) : (destC1Weighted / (QueueHelper.SearchFile(1097747) - (srcC1 << QueueHelper.SearchFile(1097751)) / srcAlpha)) + ((srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1097755)) >> QueueHelper.SearchFile(1097759)));
            destC2 = (byte)(srcC2Weighted + destC2Weighted >= alphaProduct ? (alphaProduct + srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1097787)) >> QueueHelper.SearchFile(1097791) : (destC2Weighted / (QueueHelper.SearchFile(1097771) - (srcC2 << QueueHelper.SearchFile(1097775)) / srcAlpha)) + ((srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1097779)) >> QueueHelper.SearchFile(1097783)));
            destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1097795)) >> QueueHelper.SearchFile(1097799)));
            // The result is repacked into one int in the same way as the first overload, replacing
            // the destination element.
            keywordsID[windowAvailable + i] = (destAlpha << QueueHelper.SearchFile(1097803)) + (destC0 << QueueHelper.SearchFile(1097807)) + (destC1 << QueueHelper.SearchFile(1097811)) + destC2;
          }
        }
      }
    }
    /// <summary>
    /// Byte-buffer overload. Each element of keywordsID and lastHandler spans several bytes,
    /// addressed as offset plus a multiplier times i plus a per-channel offset, all taken from
    /// QueueHelper.SearchFile values, while coverage is still one byte per element at urlCollection
    /// + i. Both buffers must be long enough for the last element's highest channel index.
    /// </summary>
    internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
    {
      byte destAlpha, destC0, destC1, destC2, srcAlpha, srcC0, srcC1, srcC2;
      for (int i = QueueHelper.SearchFile(1097819); i < firstCategory; i += QueueHelper.SearchFile(1098015))
      {
        if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1097823))
        {
          // The source channels are read as separate bytes, so no shifting or masking is needed
          // here, unlike the int overloads.
          srcC0 = lastHandler[previousLock + QueueHelper.SearchFile(1097827) * i];
          srcC1 = lastHandler[previousLock + QueueHelper.SearchFile(1097831) * i + QueueHelper.SearchFile(1097835)];
          srcC2 = lastHandler[previousLock + QueueHelper.SearchFile(1097839) * i + QueueHelper.SearchFile(1097843)];
          srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1097847) * i + QueueHelper.SearchFile(1097851)];
          // Coverage gating and scaling match the int overloads exactly.
          if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1097855))
          {
            srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1097859)) >> QueueHelper.SearchFile(1097863));
          }
          // As before, only a scaled srcAlpha that passes this test reaches the divisions in the
          // channel formulas.
          if (srcAlpha > (uint)QueueHelper.SearchFile(1097867))
          {
            // The destination element's bytes are read with the same pattern: windowAvailable plus
            // a multiplier times i plus a channel offset.
            destC0 = keywordsID[windowAvailable + QueueHelper.SearchFile(1097871) * i];
            destC1 = keywordsID[windowAvailable + QueueHelper.SearchFile(1097875) * i + QueueHelper.SearchFile(1097879)];
            destC2 = keywordsID[windowAvailable + QueueHelper.SearchFile(1097883) * i + QueueHelper.SearchFile(1097887)];
            destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1097891) * i + QueueHelper.SearchFile(1097895)];
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1097899) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1097903) - srcAlpha);
            int destC0Weighted = (destC0 * srcAlpha);
            int destC1Weighted = (destC1 * srcAlpha);
            int destC2Weighted = (destC2 * srcAlpha);
            int srcC0Weighted = (srcC0 * destAlpha);
            int srcC1Weighted = (srcC1 * destAlpha);
            int srcC2Weighted = (srcC2 * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            // The channel math is unchanged from the int overloads; only the way values are
            // fetched and stored differs.
            destC0 = (byte)(srcC0Weighted + destC0Weighted >= alphaProduct ? (alphaProduct + srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1097923)) >> QueueHelper.SearchFile(1097927) : (destC0Weighted / (QueueHelper.SearchFile(1097907) - (srcC0 << QueueHelper.SearchFile(1097911)) / srcAlpha)) + ((srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1097915)) >> QueueHelper.SearchFile(1097919)));
            destC1 = (byte)(srcC1Weighted + destC1Weighted >= alphaProduct ? (alphaProduct + srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1097947)) >> QueueHelper.SearchFile(1097951) : (destC1Weighted / (QueueHelper.SearchFile(1097931) - (srcC1 << QueueHelper.SearchFile(1097935)) / srcAlpha)) + ((srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1097939)) >> QueueHelper.SearchFile(1097943)));
            destC2 = (byte)(srcC2Weighted + destC2Weighted >= alphaProduct ? (alphaProduct + srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1097971)) >> QueueHelper.SearchFile(1097975) : (destC2Weighted / (QueueHelper.SearchFile(1097955) - (srcC2 << QueueHelper.SearchFile(1097959)) / srcAlpha)) + ((srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1097963)) >> QueueHelper.SearchFile(1097967)));
            // The composite alpha is computed after the channels, for the same reason as in the
            // first overload.
            destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1097979)) >> QueueHelper.SearchFile(1097983)));
            // Each blended channel is stored back as its own byte. The casts on values that are
            // already bytes leave them unchanged.
            keywordsID[windowAvailable + QueueHelper.SearchFile(1097987) * i] = (byte)destC0;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1097991) * i + QueueHelper.SearchFile(1097995)] = (byte)destC1;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1097999) * i + QueueHelper.SearchFile(1098003)] = (byte)destC2;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098007) * i + QueueHelper.SearchFile(1098011)] = (byte)destAlpha;
          }
        }
      }
    }
    /// <summary>
    /// Byte-buffer overload with one packed source color in lastHandler and coverage bytes in
    /// previousLock at uriSet + i. It unpacks the source like the second overload and addresses the
    /// destination like the third.
    /// </summary>
    internal override void ExtractControl(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
    {
      byte destAlpha, destC0, destC1, destC2, srcAlpha, srcC0, srcC1, srcC2;
      for (int i = QueueHelper.SearchFile(1098019); i < firstCategory; i += QueueHelper.SearchFile(1098215))
      {
        if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1098023))
        {
          // The packed color is unpacked inside the loop because the coverage scaling below
          // overwrites srcAlpha for each element.
          srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1098027) & QueueHelper.SearchFile(1098031));
          srcC0 = (byte)(lastHandler >> QueueHelper.SearchFile(1098035) & QueueHelper.SearchFile(1098039));
          srcC1 = (byte)(lastHandler >> QueueHelper.SearchFile(1098043) & QueueHelper.SearchFile(1098047));
          srcC2 = (byte)(lastHandler & QueueHelper.SearchFile(1098051));
          if (previousLock[uriSet + i] < QueueHelper.SearchFile(1098055))
          {
            srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1098059)) >> QueueHelper.SearchFile(1098063));
          }
          if (srcAlpha > (uint)QueueHelper.SearchFile(1098067))
          {
            // The destination bytes for element i are fetched as in the other byte-buffer
            // overload.
            destC0 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098071) * i];
            destC1 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098075) * i + QueueHelper.SearchFile(1098079)];
            destC2 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098083) * i + QueueHelper.SearchFile(1098087)];
            destAlpha = keywordsID[windowAvailable + QueueHelper.SearchFile(1098091) * i + QueueHelper.SearchFile(1098095)];
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1098099) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1098103) - srcAlpha);
            int destC0Weighted = (destC0 * srcAlpha);
            int destC1Weighted = (destC1 * srcAlpha);
            int destC2Weighted = (destC2 * srcAlpha);
            int srcC0Weighted = (srcC0 * destAlpha);
            int srcC1Weighted = (srcC1 * destAlpha);
            int srcC2Weighted = (srcC2 * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            destC0 = (byte)(srcC0Weighted + destC0Weighted >= alphaProduct ? (alphaProduct + srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1098123)) >> QueueHelper.SearchFile(1098127) : (destC0Weighted / (QueueHelper.SearchFile(1098107) - (srcC0 << QueueHelper.SearchFile(1098111)) / srcAlpha)) + ((srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1098115)) >> QueueHelper.SearchFile(1098119)));
            destC1 = (byte)(srcC1Weighted + destC1Weighted >= alphaProduct ? (alphaProduct + srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1098147)) >> QueueHelper.SearchFile(1098151) : (destC1Weighted / (QueueHelper.SearchFile(1098131) - (srcC1 << QueueHelper.SearchFile(1098135)) / srcAlpha)) + ((srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1098139)) >> QueueHelper.SearchFile(1098143)));
            destC2 = (byte)(srcC2Weighted + destC2Weighted >= alphaProduct ? (alphaProduct + srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1098171)) >> QueueHelper.SearchFile(1098175) : (destC2Weighted / (QueueHelper.SearchFile(1098155) - (srcC2 << QueueHelper.SearchFile(1098159)) / srcAlpha)) + ((srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1098163)) >> QueueHelper.SearchFile(1098167)));
            // The alpha is computed last, so the channel lines use only values derived from the
            // old destAlpha.
            destAlpha = (byte)(srcAlpha + destAlpha - ((srcAlpha * destAlpha + QueueHelper.SearchFile(1098179)) >> QueueHelper.SearchFile(1098183)));
            // The four bytes are written back separately, one per channel.
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098187) * i] = (byte)destC0;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098191) * i + QueueHelper.SearchFile(1098195)] = (byte)destC1;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098199) * i + QueueHelper.SearchFile(1098203)] = (byte)destC2;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098207) * i + QueueHelper.SearchFile(1098211)] = (byte)destAlpha;
          }
        }
      }
    }
    /// <summary>
    /// Blends three channels per element with a destination alpha fixed before the loop. Only three
    /// bytes of each destination element are read and written, and no composite alpha is computed
    /// or stored. The source is a byte array that carries its own alpha, and coverage is read from
    /// uriSet at urlCollection + i.
    /// </summary>
    internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
    {
      // destAlpha is never reassigned in this method, so every element is blended as though its
      // destination had this one alpha. invDestAlpha and the srcC·destAlpha products therefore use
      // the same weight for all elements.
      byte destAlpha = (byte)QueueHelper.SearchFile(1098219);
      byte destC0, destC1, destC2, srcAlpha, srcC0, srcC1, srcC2;
      // As in ExtractControl, elements are independent, and a firstCategory not above the start
      // value leaves the buffer unchanged.
      for (int i = QueueHelper.SearchFile(1098223); i < firstCategory; i += QueueHelper.SearchFile(1098395))
      {
        if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1098227))
        {
          srcC0 = lastHandler[previousLock + QueueHelper.SearchFile(1098231) * i];
          srcC1 = lastHandler[previousLock + QueueHelper.SearchFile(1098235) * i + QueueHelper.SearchFile(1098239)];
          srcC2 = lastHandler[previousLock + QueueHelper.SearchFile(1098243) * i + QueueHelper.SearchFile(1098247)];
          // The source alpha is read from its own byte in the element and still drives both the
          // coverage scaling and the gate below.
          srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1098251) * i + QueueHelper.SearchFile(1098255)];
          if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1098259))
          {
            srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1098263)) >> QueueHelper.SearchFile(1098267));
          }
          // Passing this test is what lets srcAlpha act as a divisor in the channel formulas.
          if (srcAlpha > (uint)QueueHelper.SearchFile(1098271))
          {
            // Only three destination bytes are fetched; the fixed destAlpha stands in for an alpha
            // byte.
            destC0 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098275) * i];
            destC1 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098279) * i + QueueHelper.SearchFile(1098283)];
            destC2 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098287) * i + QueueHelper.SearchFile(1098291)];
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1098295) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1098299) - srcAlpha);
            int destC0Weighted = (destC0 * srcAlpha);
            int destC1Weighted = (destC1 * srcAlpha);
            int destC2Weighted = (destC2 * srcAlpha);
            int srcC0Weighted = (srcC0 * destAlpha);
            int srcC1Weighted = (srcC1 * destAlpha);
            int srcC2Weighted = (srcC2 * destAlpha);
            // alphaProduct varies from element to element only through srcAlpha, since destAlpha
            // is fixed.
            int alphaProduct = (srcAlpha * destAlpha);
            // This is the same two-branch formula as ExtractControl, evaluated with the fixed
            // destAlpha.
            destC0 = (byte)(srcC0Weighted + destC0Weighted >= alphaProduct ? (alphaProduct + srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1098319)) >> QueueHelper.SearchFile(1098323) : (destC0Weighted / (QueueHelper.SearchFile(1098303) - (srcC0 << QueueHelper.SearchFile(1098307)) / srcAlpha)) + ((srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1098311)) >> QueueHelper.SearchFile(1098315)));
            destC1 = (byte)(srcC1Weighted + destC1Weighted >= alphaProduct ? (alphaProduct + srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1098343)) >> QueueHelper.SearchFile(1098347) : (destC1Weighted / (QueueHelper.SearchFile(1098327) - (srcC1 << QueueHelper.SearchFile(1098331)) / srcAlpha)) + ((srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1098335)) >> QueueHelper.SearchFile(1098339)));
            destC2 = (byte)(srcC2Weighted + destC2Weighted >= alphaProduct ? (alphaProduct + srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1098367)) >> QueueHelper.SearchFile(1098371) : (destC2Weighted / (QueueHelper.SearchFile(1098351) - (srcC2 << QueueHelper.SearchFile(1098355)) / srcAlpha)) + ((srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1098359)) >> QueueHelper.SearchFile(1098363)));
            // Only the three blended channels are stored, and any other bytes of the element are
            // left as they were.
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098375) * i] = (byte)destC0;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098379) * i + QueueHelper.SearchFile(1098383)] = (byte)destC1;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098387) * i + QueueHelper.SearchFile(1098391)] = (byte)destC2;
          }
        }
      }
    }
    /// <summary>
    /// The constant-color form of the previous method: one packed color in lastHandler, coverage
    /// bytes in previousLock at uriSet + i, a fixed destAlpha, and three destination bytes written
    /// per element.
    /// </summary>
    internal override void ToggleDialog(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
    {
      // The fixed destination alpha is set once here and shared by every element, as in the other
      // ToggleDialog overload.
      byte destAlpha = (byte)QueueHelper.SearchFile(1098399);
      byte destC0, destC1, destC2, srcAlpha, srcC0, srcC1, srcC2;
      for (int i = QueueHelper.SearchFile(1098403); i < firstCategory; i += QueueHelper.SearchFile(1098575))
      {
        if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1098407))
        {
          // The color is unpacked per element because the coverage scaling below rescales srcAlpha
          // in place.
          srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1098411) & QueueHelper.SearchFile(1098415));
          srcC0 = (byte)(lastHandler >> QueueHelper.SearchFile(1098419) & QueueHelper.SearchFile(1098423));
          srcC1 = (byte)(lastHandler >> QueueHelper.SearchFile(1098427) & QueueHelper.SearchFile(1098431));
          srcC2 = (byte)(lastHandler & QueueHelper.SearchFile(1098435));
          // Coverage below the upper bound scales srcAlpha; coverage at or above it keeps the
          // color's alpha unchanged.
          if (previousLock[uriSet + i] < QueueHelper.SearchFile(1098439))
          {
            srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1098443)) >> QueueHelper.SearchFile(1098447));
          }
          if (srcAlpha > (uint)QueueHelper.SearchFile(1098451))
          {
            // The three destination channel bytes are addressed with the multiplier-times-i
            // pattern of the other byte overloads.
            destC0 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098455) * i];
            destC1 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098459) * i + QueueHelper.SearchFile(1098463)];
            destC2 = keywordsID[windowAvailable + QueueHelper.SearchFile(1098467) * i + QueueHelper.SearchFile(1098471)];
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1098475) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1098479) - srcAlpha);
            int destC0Weighted = (destC0 * srcAlpha);
            int destC1Weighted = (destC1 * srcAlpha);
            int destC2Weighted = (destC2 * srcAlpha);
            int srcC0Weighted = (srcC0 * destAlpha);
            int srcC1Weighted = (srcC1 * destAlpha);
            int srcC2Weighted = (srcC2 * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            // The channel formula is unchanged; only the source of srcC0 to srcC2 differs.
            destC0 = (byte)(srcC0Weighted + destC0Weighted >= alphaProduct ? (alphaProduct + srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1098499)) >> QueueHelper.SearchFile(1098503) : (destC0Weighted / (QueueHelper.SearchFile(1098483) - (srcC0 << QueueHelper.SearchFile(1098487)) / srcAlpha)) + ((srcC0 * invDestAlpha + destC0 * invSrcAlpha + QueueHelper.SearchFile(1098491)) >> QueueHelper.SearchFile(1098495)));
            destC1 = (byte)(srcC1Weighted + destC1Weighted >= alphaProduct ? (alphaProduct + srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1098523)) >> QueueHelper.SearchFile(1098527) : (destC1Weighted / (QueueHelper.SearchFile(1098507) - (srcC1 << QueueHelper.SearchFile(1098511)) / srcAlpha)) + ((srcC1 * invDestAlpha + destC1 * invSrcAlpha + QueueHelper.SearchFile(1098515)) >> QueueHelper.SearchFile(1098519)));
            destC2 = (byte)(srcC2Weighted + destC2Weighted >= alphaProduct ? (alphaProduct + srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1098547)) >> QueueHelper.SearchFile(1098551) : (destC2Weighted / (QueueHelper.SearchFile(1098531) - (srcC2 << QueueHelper.SearchFile(1098535)) / srcAlpha)) + ((srcC2 * invDestAlpha + destC2 * invSrcAlpha + QueueHelper.SearchFile(1098539)) >> QueueHelper.SearchFile(1098543)));
            // No alpha is written; the element keeps whatever its other bytes held.
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098555) * i] = (byte)destC0;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098559) * i + QueueHelper.SearchFile(1098563)] = (byte)destC1;
            keywordsID[windowAvailable + QueueHelper.SearchFile(1098567) * i + QueueHelper.SearchFile(1098571)] = (byte)destC2;
          }
        }
      }
    }
    /// <summary>
    /// Blends one value per element. The destination is one byte per element at windowAvailable +
    /// i, while the source byte array holds a value and its alpha at a multiplier-times-i layout,
    /// and destAlpha is fixed as in ToggleDialog. For example, with windowAvailable = 5 and i = 2,
    /// the result lands in keywordsID[7] whatever the source layout is.
    /// </summary>
    internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, byte[] lastHandler, int previousLock, byte[] uriSet, int urlCollection)
    {
      // This fixed destination alpha weights every element alike, because the destination has no
      // alpha byte of its own.
      byte destAlpha = (byte)QueueHelper.SearchFile(1098579);
      byte destValue, srcAlpha, srcValue;
      for (int i = QueueHelper.SearchFile(1098583); i < firstCategory; i += QueueHelper.SearchFile(1098651))
      {
        if (uriSet[urlCollection + i] > (uint)QueueHelper.SearchFile(1098587))
        {
          // The source value and its alpha come from separate bytes of the same source element.
          srcValue = lastHandler[previousLock + QueueHelper.SearchFile(1098591) * i];
          srcAlpha = lastHandler[previousLock + QueueHelper.SearchFile(1098595) * i + QueueHelper.SearchFile(1098599)];
          // The coverage scaling of srcAlpha matches every other overload.
          if (uriSet[urlCollection + i] < QueueHelper.SearchFile(1098603))
          {
            srcAlpha = (byte)((srcAlpha * uriSet[urlCollection + i] + QueueHelper.SearchFile(1098607)) >> QueueHelper.SearchFile(1098611));
          }
          // Only a scaled srcAlpha passing this test is used as a divisor in the formula below.
          if (srcAlpha > (uint)QueueHelper.SearchFile(1098615))
          {
            // The destination is a single byte per element, indexed directly by i without a
            // multiplier.
            destValue = keywordsID[windowAvailable + i];
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1098619) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1098623) - srcAlpha);
            int destWeighted = (destValue * srcAlpha);
            int srcWeighted = (srcValue * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            // The single-value form of the two-branch formula: srcValue·destAlpha +
            // destValue·srcAlpha is compared with alphaProduct, and either the cross-term sum or
            // the division branch is taken. The result is cast to byte.
            destValue = (byte)(srcWeighted + destWeighted >= alphaProduct ? (alphaProduct + srcValue * invDestAlpha + destValue * invSrcAlpha + QueueHelper.SearchFile(1098643)) >> QueueHelper.SearchFile(1098647) : (destWeighted / (QueueHelper.SearchFile(1098627) - (srcValue << QueueHelper.SearchFile(1098631)) / srcAlpha)) + ((srcValue * invDestAlpha + destValue * invSrcAlpha + QueueHelper.SearchFile(1098635)) >> QueueHelper.SearchFile(1098639)));
            // Only the blended value is written back; no alpha is stored.
            keywordsID[windowAvailable + i] = destValue;
          }
        }
      }
    }
    /// <summary>
    /// The constant-source form of SearchFile: lastHandler packs an alpha and one value,
    /// previousLock holds coverage at uriSet + i, and the destination is one byte per element.
    /// </summary>
    internal override void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, byte[] previousLock, int uriSet)
    {
      byte destAlpha = (byte)QueueHelper.SearchFile(1098655);
      byte destValue, srcAlpha, srcValue;
      for (int i = QueueHelper.SearchFile(1098659); i < firstCategory; i += QueueHelper.SearchFile(1098727))
      {
        // Elements whose coverage does not pass this threshold keep their destination byte
        // unchanged.
        if (previousLock[uriSet + i] > (uint)QueueHelper.SearchFile(1098663))
        {
          // Both fields are extracted inside the loop because the coverage scaling below
          // overwrites srcAlpha for each element.
          srcAlpha = (byte)(lastHandler >> QueueHelper.SearchFile(1098667) & QueueHelper.SearchFile(1098671));
          srcValue = (byte)(lastHandler & QueueHelper.SearchFile(1098675));
          if (previousLock[uriSet + i] < QueueHelper.SearchFile(1098679))
          {
            srcAlpha = (byte)((srcAlpha * previousLock[uriSet + i] + QueueHelper.SearchFile(1098683)) >> QueueHelper.SearchFile(1098687));
          }
          if (srcAlpha > (uint)QueueHelper.SearchFile(1098691))
          {
            // Destination bytes are read and written at windowAvailable + i, one per element.
            destValue = keywordsID[windowAvailable + i];
            byte invDestAlpha = (byte)(QueueHelper.SearchFile(1098695) - destAlpha);
            byte invSrcAlpha = (byte)(QueueHelper.SearchFile(1098699) - srcAlpha);
            int destWeighted = (destValue * srcAlpha);
            int srcWeighted = (srcValue * destAlpha);
            int alphaProduct = (srcAlpha * destAlpha);
            // This is the same single-value formula as the other SearchFile overload, applied with
            // the constant source value.
            destValue = (byte)(srcWeighted + destWeighted >= alphaProduct ? (alphaProduct + srcValue * invDestAlpha + destValue * invSrcAlpha + QueueHelper.SearchFile(1098719)) >> QueueHelper.SearchFile(1098723) : (destWeighted / (QueueHelper.SearchFile(1098703) - (srcValue << QueueHelper.SearchFile(1098707)) / srcAlpha)) + ((srcValue * invDestAlpha + destValue * invSrcAlpha + QueueHelper.SearchFile(1098711)) >> QueueHelper.SearchFile(1098715)));
            keywordsID[windowAvailable + i] = destValue;
          }
        }
      }
    }
  }
}
