/*
 * Holds six lookup tables of MenuItemToken pairs, each pair built from two integers, and nothing
 * else; the class has no methods. Every table is filled by a field initializer. In each table an
 * ordinary entry repeats over a run of slots whose length is a power of two set by the pair's
 * first value, and each run starts at a multiple of its own length. Slots with no ordinary entry
 * hold negative pairs, (-1, -1) or (12, -2). The only link between tables is that the first half
 * of categoryList repeats reasonCount with every slot doubled, so editing one means editing the
 * other.
 */
using System.Drawing.Imaging;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// The arrays are instance fields, so each new BitmapHelper runs all six initializers and
    /// allocates over a thousand entries of its own; keeping one instance avoids repeating that
    /// work. The fields are neither static nor readonly, so any code in the assembly holding an
    /// instance can replace an array or overwrite a slot, and every later read through that
    /// instance sees the change. Indexing any table beyond its length throws
    /// IndexOutOfRangeException; no slot past the end stands in for a missing entry.
    /// </summary>
    internal class BitmapHelper
    {
        /// <summary>
        /// Before its trailing run of (1, 2), an entry with first value n fills 2^(7−n) consecutive
        /// slots starting at a multiple of that count. (7, 8) and (7, 7) sit alone at indexes 2 and
        /// 3. (6, 6) fills 4–5 and (6, 5) fills 6–7. (4, 0) fills 8–15, and (3, 1), (3, 4) and (3,
        /// 3) fill 16–31, 32–47 and 48–63. Indexes 0 and 1 hold (-1, -1), the only negative pairs
        /// in this table. Every index from 64 up to the end returns (1, 2), so past 63 the exact
        /// index makes no difference.
        /// </summary>
        internal MenuItemToken[] lastTimer = new MenuItemToken[]{new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(7, 8), new MenuItemToken(7, 7), 
    new MenuItemToken(6, 6), new MenuItemToken(6, 6), new MenuItemToken(6, 5), new MenuItemToken(6, 5), 
    new MenuItemToken(4, 0), new MenuItemToken(4, 0), new MenuItemToken(4, 0), new MenuItemToken(4, 0), 
    new MenuItemToken(4, 0), new MenuItemToken(4, 0), new MenuItemToken(4, 0), new MenuItemToken(4, 0), 
    new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), 
    new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), 
    new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), 
    new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), 
    new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), 
    new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), 
    new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), 
    new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), 
    new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), 
    new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), 
    new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), 
    new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), new MenuItemToken(3, 3), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), 
    new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2), new MenuItemToken(1, 2)};

        /// <summary>
        /// Thirty-two slots in eight rows of four, where an entry with first value n fills 2^(12−n)
        /// aligned slots. The 11-valued pairs each take two slots: (11, 1792) at 16–17, (11, 1856)
        /// at 24–25 and (11, 1920) at 26–27. Each 12-valued pair takes one slot. Index 1 holds (12,
        /// -2), and indexes 0 and 2–15 hold (-1, -1), so only indexes 16–31 give non-negative
        /// pairs. Their second values are all multiples of 64, from 1792 (28 × 64) to 2560 (40 ×
        /// 64). categoryList depends on this table slot for slot, so any change here must be
        /// matched there.
        /// </summary>
        internal MenuItemToken[] reasonCount = new MenuItemToken[]{new MenuItemToken(-1, -1), new MenuItemToken(12, -2), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(11, 1792), new MenuItemToken(11, 1792), new MenuItemToken(12, 1984), new MenuItemToken(12, 2048), 
    new MenuItemToken(12, 2112), new MenuItemToken(12, 2176), new MenuItemToken(12, 2240), new MenuItemToken(12, 2304), 
    new MenuItemToken(11, 1856), new MenuItemToken(11, 1856), new MenuItemToken(11, 1920), new MenuItemToken(11, 1920), 
    new MenuItemToken(12, 2368), new MenuItemToken(12, 2432), new MenuItemToken(12, 2496), new MenuItemToken(12, 2560)};

        /// <summary>
        /// 512 slots in 64 rows of eight, where an entry with first value n fills 2^(9−n) slots
        /// starting at a multiple of that count. For example, (8, 29) fills 4–5 and (6, 13) fills
        /// 24–31. (5, 10) fills 112–127, (4, 2) fills 224–255, and each 9-valued pair such as (9,
        /// 1472) fills one slot. Indexes 0–3 hold (-1, -1); every other slot has a first value from
        /// 4 to 9. Second values run from 0 to 1728, and every value above 63 is a multiple of 64.
        /// </summary>
        internal MenuItemToken[] sessionList = new MenuItemToken[]{new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(8, 29), new MenuItemToken(8, 29), new MenuItemToken(8, 30), new MenuItemToken(8, 30), 
    new MenuItemToken(8, 45), new MenuItemToken(8, 45), new MenuItemToken(8, 46), new MenuItemToken(8, 46), new MenuItemToken(7, 22), new MenuItemToken(7, 22), new MenuItemToken(7, 22), new MenuItemToken(7, 22), 
    new MenuItemToken(7, 23), new MenuItemToken(7, 23), new MenuItemToken(7, 23), new MenuItemToken(7, 23), new MenuItemToken(8, 47), new MenuItemToken(8, 47), new MenuItemToken(8, 48), new MenuItemToken(8, 48), 
    new MenuItemToken(6, 13), new MenuItemToken(6, 13), new MenuItemToken(6, 13), new MenuItemToken(6, 13), new MenuItemToken(6, 13), new MenuItemToken(6, 13), new MenuItemToken(6, 13), new MenuItemToken(6, 13), 
    new MenuItemToken(7, 20), new MenuItemToken(7, 20), new MenuItemToken(7, 20), new MenuItemToken(7, 20), new MenuItemToken(8, 33), new MenuItemToken(8, 33), new MenuItemToken(8, 34), new MenuItemToken(8, 34), 
    new MenuItemToken(8, 35), new MenuItemToken(8, 35), new MenuItemToken(8, 36), new MenuItemToken(8, 36), new MenuItemToken(8, 37), new MenuItemToken(8, 37), new MenuItemToken(8, 38), new MenuItemToken(8, 38), 
    new MenuItemToken(7, 19), new MenuItemToken(7, 19), new MenuItemToken(7, 19), new MenuItemToken(7, 19), new MenuItemToken(8, 31), new MenuItemToken(8, 31), new MenuItemToken(8, 32), new MenuItemToken(8, 32), 
    new MenuItemToken(6, 1), new MenuItemToken(6, 1), new MenuItemToken(6, 1), new MenuItemToken(6, 1), new MenuItemToken(6, 1), new MenuItemToken(6, 1), new MenuItemToken(6, 1), new MenuItemToken(6, 1), 
    new MenuItemToken(6, 12), new MenuItemToken(6, 12), new MenuItemToken(6, 12), new MenuItemToken(6, 12), new MenuItemToken(6, 12), new MenuItemToken(6, 12), new MenuItemToken(6, 12), new MenuItemToken(6, 12), 
    new MenuItemToken(8, 53), new MenuItemToken(8, 53), new MenuItemToken(8, 54), new MenuItemToken(8, 54), new MenuItemToken(7, 26), new MenuItemToken(7, 26), new MenuItemToken(7, 26), new MenuItemToken(7, 26), 
    new MenuItemToken(8, 39), new MenuItemToken(8, 39), new MenuItemToken(8, 40), new MenuItemToken(8, 40), new MenuItemToken(8, 41), new MenuItemToken(8, 41), new MenuItemToken(8, 42), new MenuItemToken(8, 42), 
    new MenuItemToken(8, 43), new MenuItemToken(8, 43), new MenuItemToken(8, 44), new MenuItemToken(8, 44), new MenuItemToken(7, 21), new MenuItemToken(7, 21), new MenuItemToken(7, 21), new MenuItemToken(7, 21), 
    new MenuItemToken(7, 28), new MenuItemToken(7, 28), new MenuItemToken(7, 28), new MenuItemToken(7, 28), new MenuItemToken(8, 61), new MenuItemToken(8, 61), new MenuItemToken(8, 62), new MenuItemToken(8, 62), 
    new MenuItemToken(8, 63), new MenuItemToken(8, 63), new MenuItemToken(8, 0), new MenuItemToken(8, 0), new MenuItemToken(8, 320), new MenuItemToken(8, 320), new MenuItemToken(8, 384), new MenuItemToken(8, 384), 
    new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), 
    new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), new MenuItemToken(5, 10), 
    new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), 
    new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), new MenuItemToken(5, 11), 
    new MenuItemToken(7, 27), new MenuItemToken(7, 27), new MenuItemToken(7, 27), new MenuItemToken(7, 27), new MenuItemToken(8, 59), new MenuItemToken(8, 59), new MenuItemToken(8, 60), new MenuItemToken(8, 60), 
    new MenuItemToken(9, 1472), new MenuItemToken(9, 1536), new MenuItemToken(9, 1600), new MenuItemToken(9, 1728), new MenuItemToken(7, 18), new MenuItemToken(7, 18), new MenuItemToken(7, 18), new MenuItemToken(7, 18), 
    new MenuItemToken(7, 24), new MenuItemToken(7, 24), new MenuItemToken(7, 24), new MenuItemToken(7, 24), new MenuItemToken(8, 49), new MenuItemToken(8, 49), new MenuItemToken(8, 50), new MenuItemToken(8, 50), 
    new MenuItemToken(8, 51), new MenuItemToken(8, 51), new MenuItemToken(8, 52), new MenuItemToken(8, 52), new MenuItemToken(7, 25), new MenuItemToken(7, 25), new MenuItemToken(7, 25), new MenuItemToken(7, 25), 
    new MenuItemToken(8, 55), new MenuItemToken(8, 55), new MenuItemToken(8, 56), new MenuItemToken(8, 56), new MenuItemToken(8, 57), new MenuItemToken(8, 57), new MenuItemToken(8, 58), new MenuItemToken(8, 58), 
    new MenuItemToken(6, 192), new MenuItemToken(6, 192), new MenuItemToken(6, 192), new MenuItemToken(6, 192), new MenuItemToken(6, 192), new MenuItemToken(6, 192), new MenuItemToken(6, 192), new MenuItemToken(6, 192), 
    new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), new MenuItemToken(6, 1664), 
    new MenuItemToken(8, 448), new MenuItemToken(8, 448), new MenuItemToken(8, 512), new MenuItemToken(8, 512), new MenuItemToken(9, 704), new MenuItemToken(9, 768), new MenuItemToken(8, 640), new MenuItemToken(8, 640), 
    new MenuItemToken(8, 576), new MenuItemToken(8, 576), new MenuItemToken(9, 832), new MenuItemToken(9, 896), new MenuItemToken(9, 960), new MenuItemToken(9, 1024), new MenuItemToken(9, 1088), new MenuItemToken(9, 1152), 
    new MenuItemToken(9, 1216), new MenuItemToken(9, 1280), new MenuItemToken(9, 1344), new MenuItemToken(9, 1408), new MenuItemToken(7, 256), new MenuItemToken(7, 256), new MenuItemToken(7, 256), new MenuItemToken(7, 256), 
    new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), 
    new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), 
    new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), 
    new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), new MenuItemToken(4, 2), 
    new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), 
    new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), 
    new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), 
    new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), new MenuItemToken(4, 3), 
    new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), 
    new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), new MenuItemToken(5, 128), 
    new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), 
    new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), new MenuItemToken(5, 8), 
    new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), 
    new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), new MenuItemToken(5, 9), 
    new MenuItemToken(6, 16), new MenuItemToken(6, 16), new MenuItemToken(6, 16), new MenuItemToken(6, 16), new MenuItemToken(6, 16), new MenuItemToken(6, 16), new MenuItemToken(6, 16), new MenuItemToken(6, 16), 
    new MenuItemToken(6, 17), new MenuItemToken(6, 17), new MenuItemToken(6, 17), new MenuItemToken(6, 17), new MenuItemToken(6, 17), new MenuItemToken(6, 17), new MenuItemToken(6, 17), new MenuItemToken(6, 17), 
    new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), 
    new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), 
    new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), 
    new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), new MenuItemToken(4, 4), 
    new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), 
    new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), 
    new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), 
    new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), 
    new MenuItemToken(6, 14), new MenuItemToken(6, 14), new MenuItemToken(6, 14), new MenuItemToken(6, 14), new MenuItemToken(6, 14), new MenuItemToken(6, 14), new MenuItemToken(6, 14), new MenuItemToken(6, 14), 
    new MenuItemToken(6, 15), new MenuItemToken(6, 15), new MenuItemToken(6, 15), new MenuItemToken(6, 15), new MenuItemToken(6, 15), new MenuItemToken(6, 15), new MenuItemToken(6, 15), new MenuItemToken(6, 15), 
    new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), 
    new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), new MenuItemToken(5, 64), 
    new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), 
    new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), 
    new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), 
    new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), 
    new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), 
    new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), 
    new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), 
    new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7), new MenuItemToken(4, 7)};

        /// <summary>
        /// 128 slots in sixteen rows of eight, where an entry with first value n fills 2^(13−n)
        /// aligned slots. Thus (10, 18) fills 64–71, (10, 64) fills 120–127, and each 13-valued
        /// pair fills one slot. For indexes 0–63, slot i equals reasonCount[i / 2]. Indexes 0–1 and
        /// 4–31 hold (-1, -1), 2–3 hold (12, -2), and 32–63 repeat reasonCount's 16–31 in doubled
        /// form. For example, slot 38 is (12, 2048), the same as reasonCount[19]. The second half,
        /// 64–127, has no counterpart in reasonCount.
        /// </summary>
        internal MenuItemToken[] categoryList = new MenuItemToken[]{new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(12, -2), new MenuItemToken(12, -2), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(11, 1792), new MenuItemToken(11, 1792), new MenuItemToken(11, 1792), new MenuItemToken(11, 1792), new MenuItemToken(12, 1984), new MenuItemToken(12, 1984), new MenuItemToken(12, 2048), new MenuItemToken(12, 2048), 
    new MenuItemToken(12, 2112), new MenuItemToken(12, 2112), new MenuItemToken(12, 2176), new MenuItemToken(12, 2176), new MenuItemToken(12, 2240), new MenuItemToken(12, 2240), new MenuItemToken(12, 2304), new MenuItemToken(12, 2304), 
    new MenuItemToken(11, 1856), new MenuItemToken(11, 1856), new MenuItemToken(11, 1856), new MenuItemToken(11, 1856), new MenuItemToken(11, 1920), new MenuItemToken(11, 1920), new MenuItemToken(11, 1920), new MenuItemToken(11, 1920), 
    new MenuItemToken(12, 2368), new MenuItemToken(12, 2368), new MenuItemToken(12, 2432), new MenuItemToken(12, 2432), new MenuItemToken(12, 2496), new MenuItemToken(12, 2496), new MenuItemToken(12, 2560), new MenuItemToken(12, 2560), 
    new MenuItemToken(10, 18), new MenuItemToken(10, 18), new MenuItemToken(10, 18), new MenuItemToken(10, 18), new MenuItemToken(10, 18), new MenuItemToken(10, 18), new MenuItemToken(10, 18), new MenuItemToken(10, 18), 
    new MenuItemToken(12, 52), new MenuItemToken(12, 52), new MenuItemToken(13, 640), new MenuItemToken(13, 704), new MenuItemToken(13, 768), new MenuItemToken(13, 832), new MenuItemToken(12, 55), new MenuItemToken(12, 55), 
    new MenuItemToken(12, 56), new MenuItemToken(12, 56), new MenuItemToken(13, 1280), new MenuItemToken(13, 1344), new MenuItemToken(13, 1408), new MenuItemToken(13, 1472), new MenuItemToken(12, 59), new MenuItemToken(12, 59), 
    new MenuItemToken(12, 60), new MenuItemToken(12, 60), new MenuItemToken(13, 1536), new MenuItemToken(13, 1600), new MenuItemToken(11, 24), new MenuItemToken(11, 24), new MenuItemToken(11, 24), new MenuItemToken(11, 24), 
    new MenuItemToken(11, 25), new MenuItemToken(11, 25), new MenuItemToken(11, 25), new MenuItemToken(11, 25), new MenuItemToken(13, 1664), new MenuItemToken(13, 1728), new MenuItemToken(12, 320), new MenuItemToken(12, 320), 
    new MenuItemToken(12, 384), new MenuItemToken(12, 384), new MenuItemToken(12, 448), new MenuItemToken(12, 448), new MenuItemToken(13, 512), new MenuItemToken(13, 576), new MenuItemToken(12, 53), new MenuItemToken(12, 53), 
    new MenuItemToken(12, 54), new MenuItemToken(12, 54), new MenuItemToken(13, 896), new MenuItemToken(13, 960), new MenuItemToken(13, 1024), new MenuItemToken(13, 1088), new MenuItemToken(13, 1152), new MenuItemToken(13, 1216), 
    new MenuItemToken(10, 64), new MenuItemToken(10, 64), new MenuItemToken(10, 64), new MenuItemToken(10, 64), new MenuItemToken(10, 64), new MenuItemToken(10, 64), new MenuItemToken(10, 64), new MenuItemToken(10, 64)};

        /// <summary>
        /// 192 slots in 48 rows of four, where an entry with first value n fills 2^(12−n) aligned
        /// slots, and no slot holds a negative pair. (8, 13) fills 0–15 and (8, 14) fills 48–63.
        /// (7, 10), (7, 11) and (7, 12) fill 64–95, 96–127 and 160–191, and (9, 15) fills 128–135.
        /// The rest are 10-, 11- and 12-valued pairs taking four, two or one slot; for example,
        /// (10, 16) fills 28–31 and (10, 0) fills 156–159. Index 100, for instance, falls inside
        /// the (7, 11) run. Second values are below 64 except 128, 192 and 256.
        /// </summary>
        internal MenuItemToken[] handlerAvailable = new MenuItemToken[]{new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), 
    new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), 
    new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), 
    new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), new MenuItemToken(8, 13), 
    new MenuItemToken(11, 23), new MenuItemToken(11, 23), new MenuItemToken(12, 50), new MenuItemToken(12, 51), 
    new MenuItemToken(12, 44), new MenuItemToken(12, 45), new MenuItemToken(12, 46), new MenuItemToken(12, 47), 
    new MenuItemToken(12, 57), new MenuItemToken(12, 58), new MenuItemToken(12, 61), new MenuItemToken(12, 256), 
    new MenuItemToken(10, 16), new MenuItemToken(10, 16), new MenuItemToken(10, 16), new MenuItemToken(10, 16), 
    new MenuItemToken(10, 17), new MenuItemToken(10, 17), new MenuItemToken(10, 17), new MenuItemToken(10, 17), 
    new MenuItemToken(12, 48), new MenuItemToken(12, 49), new MenuItemToken(12, 62), new MenuItemToken(12, 63), 
    new MenuItemToken(12, 30), new MenuItemToken(12, 31), new MenuItemToken(12, 32), new MenuItemToken(12, 33), 
    new MenuItemToken(12, 40), new MenuItemToken(12, 41), new MenuItemToken(11, 22), new MenuItemToken(11, 22), 
    new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), 
    new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), 
    new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), 
    new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), new MenuItemToken(8, 14), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), new MenuItemToken(7, 10), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), new MenuItemToken(7, 11), 
    new MenuItemToken(9, 15), new MenuItemToken(9, 15), new MenuItemToken(9, 15), new MenuItemToken(9, 15), 
    new MenuItemToken(9, 15), new MenuItemToken(9, 15), new MenuItemToken(9, 15), new MenuItemToken(9, 15), 
    new MenuItemToken(12, 128), new MenuItemToken(12, 192), new MenuItemToken(12, 26), new MenuItemToken(12, 27), 
    new MenuItemToken(12, 28), new MenuItemToken(12, 29), new MenuItemToken(11, 19), new MenuItemToken(11, 19), 
    new MenuItemToken(11, 20), new MenuItemToken(11, 20), new MenuItemToken(12, 34), new MenuItemToken(12, 35), 
    new MenuItemToken(12, 36), new MenuItemToken(12, 37), new MenuItemToken(12, 38), new MenuItemToken(12, 39), 
    new MenuItemToken(11, 21), new MenuItemToken(11, 21), new MenuItemToken(12, 42), new MenuItemToken(12, 43), 
    new MenuItemToken(10, 0), new MenuItemToken(10, 0), new MenuItemToken(10, 0), new MenuItemToken(10, 0), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), 
    new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12), new MenuItemToken(7, 12)};
        /// <summary>
        /// Sixty-four slots in sixteen rows of four, where an entry with first value n fills
        /// 2^(6−n) slots starting at a multiple of that count. (6, 9) and (6, 8) sit alone at
        /// indexes 4 and 5, and (5, 7) fills 6–7. (4, 6) and (4, 5) fill 8–11 and 12–15, and (3, 1)
        /// and (3, 4) fill 16–23 and 24–31. (2, 3) and (2, 2) fill 32–47 and 48–63. Indexes 0–3
        /// hold (-1, -1). So any index from 12 to 15 returns (4, 5), and any index from 48 up
        /// returns (2, 2).
        /// </summary>
        internal MenuItemToken[] currentData = new MenuItemToken[]{new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), new MenuItemToken(-1, -1), 
    new MenuItemToken(6, 9), new MenuItemToken(6, 8), new MenuItemToken(5, 7), new MenuItemToken(5, 7), 
    new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), new MenuItemToken(4, 6), 
    new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), new MenuItemToken(4, 5), 
    new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), 
    new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), new MenuItemToken(3, 1), 
    new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), 
    new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), new MenuItemToken(3, 4), 
    new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), 
    new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), 
    new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), 
    new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), new MenuItemToken(2, 3), 
    new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), 
    new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), 
    new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), 
    new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2), new MenuItemToken(2, 2)};
    }
}
