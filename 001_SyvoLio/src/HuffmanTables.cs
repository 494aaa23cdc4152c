/*
 * Builds and serves the Huffman tables of DEFLATE. A static constructor fills the fixed
 * literal/length and distance codes and turns them into decoding trees, where each Bounds keeps
 * the code bits in Minimum and the bit length in Maximum. Lengths computed at run time take the
 * same path through CreateCodes, AssignCodes and BuildTree. For encoding, symbol frequencies go
 * through LengthBuilder, which sorts them and runs package-merge to get length-limited code
 * lengths; RunLengthEncode then packs those lengths into the 16/17/18 repeat alphabet, and the
 * length and distance helpers map match values to a symbol plus extra bits and back.
 */
using System;

internal sealed class HuffmanTables
{
    /// <summary>
    /// Fixed literal/length codes for symbols 0..287; filled once by the static constructor.
    /// </summary>
    internal static Bounds[] LiteralCodes;
    internal static Bounds[] DistanceCodes;
    /// <summary>
    /// Decoding trees for the fixed codes, built when the type is first used.
    /// </summary>
    internal static HuffmanTree FixedTrees;

    /// <summary>
    /// Order in which a dynamic block header stores the code lengths of the code-length alphabet,
    /// so the first entry read belongs to symbol 16.
    /// </summary>
    internal static readonly int[] CodeLengthOrder =
    {
        16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15
    };

    /// <summary>
    /// Smallest match length for each length symbol 257..285; index 0 is symbol 257.
    /// </summary>
    internal static readonly int[] LengthBase =
    {
        3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
        35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258
    };

    internal static readonly int[] LengthExtraBits;

    /// <summary>
    /// Smallest distance for each distance symbol 0..29, ascending, which the binary search in
    /// GetDistanceCode relies on.
    /// </summary>
    internal static readonly int[] DistanceBase =
    {
        1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193,
        257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
    };

    internal static readonly int[] DistanceExtraBits;

    static HuffmanTables()
    {
        LiteralCodes = new Bounds[288];
        DistanceCodes = new Bounds[32];

        // Indices 0..7 and 28 keep 0 extra bits. From index 8 the count rises by one every fourth
        // entry, so 8..11 get 1 bit and 24..27 get 5 bits.
        LengthExtraBits = new int[29];
        int lengthBits = 0;
        for (int i = 8; i < 28; i++)
        {
            if (i % 4 == 0)
            {
                lengthBits++;
            }
            LengthExtraBits[i] = lengthBits;
        }

        // Indices 0..3 keep 0. From index 4 the count rises every second entry, so 4 and 5 get 1
        // bit and 28 and 29 get 13 bits.
        DistanceExtraBits = new int[30];
        int distanceBits = 0;
        for (int i = 4; i < 30; i++)
        {
            if (i % 2 == 0)
            {
                distanceBits++;
            }
            DistanceExtraBits[i] = distanceBits;
        }

        // The fixed code uses 8, 9, 7 and 8 bit codes for the four symbol ranges. Minimum is the
        // code value, for example symbol 0 gets 48 in 8 bits and symbol 256 gets 0 in 7 bits.
        for (int i = 0; i <= 143; i++)
        {
            LiteralCodes[i].Minimum = 48 + i;
            LiteralCodes[i].Maximum = 8;
        }
        for (int i = 144; i <= 255; i++)
        {
            LiteralCodes[i].Minimum = 400 + i - 144;
            LiteralCodes[i].Maximum = 9;
        }
        for (int i = 256; i <= 279; i++)
        {
            LiteralCodes[i].Minimum = i - 256;
            LiteralCodes[i].Maximum = 7;
        }
        for (int i = 280; i <= 287; i++)
        {
            LiteralCodes[i].Minimum = 192 + i - 280;
            LiteralCodes[i].Maximum = 8;
        }
        // All 32 distance symbols share one 5-bit code equal to the symbol number.
        for (int i = 0; i <= 31; i++)
        {
            DistanceCodes[i].Minimum = i;
            DistanceCodes[i].Maximum = 5;
        }

        FixedTrees = CreateTablePair(LiteralCodes, DistanceCodes);
    }

    /// <summary>
    /// Loops over the length of first, so second must be at least as long.
    /// </summary>
    internal static int DotProduct(int[] first, int[] second)
    {
        int sum = 0;
        for (int i = 0; i < first.Length; i++)
        {
            sum = sum + first[i] * second[i];
        }
        return sum;
    }

    /// <summary>
    /// Sums frequency times fixed code length, giving the bits a block would take with the fixed
    /// codes, without extra bits. The arrays must not be longer than 288 and 32.
    /// </summary>
    internal static int ComputeCost(int[] literalFrequencies, int[] distanceFrequencies)
    {
        int cost = 0;
        for (int i = 0; i < literalFrequencies.Length; i++)
        {
            cost += literalFrequencies[i] * LiteralCodes[i].Maximum;
        }
        for (int i = 0; i < distanceFrequencies.Length; i++)
        {
            cost += distanceFrequencies[i] * DistanceCodes[i].Maximum;
        }
        return cost;
    }

    /// <summary>
    /// Puts each length into Maximum and lets AssignCodes fill the canonical code values into
    /// Minimum.
    /// </summary>
    internal static Bounds[] CreateCodes(int[] lengths)
    {
        Bounds[] codes = new Bounds[lengths.Length];
        for (int i = 0; i < lengths.Length; i++)
        {
            codes[i].Maximum = lengths[i];
        }
        AssignCodes(codes);
        return codes;
    }

    /// <summary>
    /// Canonical Huffman assignment: codes of one length are consecutive in symbol order, and
    /// shorter codes come first. The array must have at least one entry.
    /// </summary>
    internal static void AssignCodes(Bounds[] codes)
    {
        int maxLength = codes[0].Maximum;
        for (int i = 1; i < codes.Length; i++)
        {
            if (maxLength < codes[i].Maximum)
            {
                maxLength = codes[i].Maximum;
            }
        }

        int[] lengthCounts = new int[maxLength + 1];
        for (int i = 0; i < codes.Length; i++)
        {
            lengthCounts[codes[i].Maximum]++;
        }

        int[] nextCode = new int[maxLength + 1];
        int code = 0;
        // Symbols with length 0 are unused and must not shift the first code of length 1.
        lengthCounts[0] = 0;
        for (int bits = 1; bits <= maxLength; bits++)
        {
            // Shift binds looser than plus, so this is (code + count) << 1. For lengths {2,1,3,3},
            // nextCode becomes 0, 2 and 6 for lengths 1, 2 and 3, so the symbols get 10, 0, 110
            // and 111.
            code = code + lengthCounts[bits - 1] << 1;
            nextCode[bits] = code;
        }

        for (int i = 0; i < codes.Length; i++)
        {
            int length = codes[i].Maximum;
            if (length != 0)
            {
                codes[i].Minimum = nextCode[length];
                nextCode[length]++;
            }
        }
    }

    internal static HuffmanTree CreateTablePair(Bounds[] literalCodes, Bounds[] distanceCodes)
    {
        return new HuffmanTree { literalTree = BuildTree(literalCodes), distanceTree = BuildTree(distanceCodes) };
    }

    /// <summary>
    /// Only symbols with a nonzero length enter the tree, and each keeps its index as Value.
    /// </summary>
    internal static TreeNode BuildTree(Bounds[] codes)
    {
        SymbolEntry[] entries = new SymbolEntry[codes.Length];
        int count = 0;
        for (int i = 0; i < codes.Length; i++)
        {
            if (codes[i].Maximum > 0)
            {
                SymbolEntry entry = default(SymbolEntry);
                entry.Code = codes[i];
                entry.Value = (ushort)i;
                entries[count++] = entry;
            }
        }
        return BuildNode(entries, count, 0, 0);
    }

    /// <summary>
    /// Splits the entries at each depth by the next code bit, read from the most significant end,
    /// until one code equals the path prefix. For code 110 of length 3, the bit at depth 0 is bit
    /// 2, which sends it right.
    /// </summary>
    private static TreeNode BuildNode(SymbolEntry[] entries, int count, int prefix, int depth)
    {
        SymbolEntry[] leftEntries = new SymbolEntry[count];
        SymbolEntry[] rightEntries = new SymbolEntry[count];
        TreeNode node = new TreeNode();
        node.IsLeaf = false;
        int rightCount = 0;
        int leftCount = 0;

        for (int i = 0; i < count; i++)
        {
            SymbolEntry entry = entries[i];
            // An entry whose length equals the depth and whose bits equal the prefix ends this
            // path as a leaf. Any other entries are then dropped.
            if (entry.Code.Maximum == depth && entry.Code.Minimum == prefix)
            {
                node.IsLeaf = true;
                node.Value = entry.Value;
            }
            else if ((entry.Code.Minimum >> entry.Code.Maximum - depth - 1 & 1) != 0)
            {
                rightEntries[rightCount++] = entry;
            }
            else
            {
                leftEntries[leftCount++] = entry;
            }
        }

        if (node.IsLeaf)
        {
            return node;
        }
        // A branch with no entries stays null, so a decoder that reaches it finds no symbol.
        if (leftCount > 0)
        {
            node.Left = BuildNode(leftEntries, leftCount, prefix << 1, depth + 1);
        }
        if (rightCount > 0)
        {
            node.Right = BuildNode(rightEntries, rightCount, prefix << 1 | 1, depth + 1);
        }
        return node;
    }

    /// <summary>
    /// Takes a symbol in 257..285 and returns the length base and the count of extra bits; it is
    /// the inverse of GetLengthCode.
    /// </summary>
    internal static void GetLengthInfo(int code, out int baseLength, out int extraBits)
    {
        baseLength = LengthBase[code - 257];
        extraBits = LengthExtraBits[code - 257];
    }

    internal static void GetLengthCode(int length, out int code, out int extraValue, out int extraBits)
    {
        // When no base equals the length, the complement gives the index of the first larger base,
        // and one less gives the largest base below it. Length 12 misses between 11 and 13, gives
        // index 8, symbol 265, extra value 1 in 1 bit.
        int index = Array.BinarySearch<int>(LengthBase, length);
        if (index < 0)
        {
            index = ~index - 1;
        }
        code = index + 257;
        extraValue = length - LengthBase[index];
        extraBits = LengthExtraBits[index];
    }

    internal static void GetDistanceCode(int distance, out int code, out int extraValue, out int extraBits)
    {
        // Same search as for lengths; distance 6 falls after base 5 at index 4, giving symbol 4
        // with extra value 1 in 1 bit.
        int index = Array.BinarySearch<int>(DistanceBase, distance);
        if (index < 0)
        {
            index = ~index - 1;
        }
        code = index;
        extraValue = distance - DistanceBase[index];
        extraBits = DistanceExtraBits[index];
    }

    /// <summary>
    /// Code lengths capped at maxLength; symbols with frequency 0 get length 0.
    /// </summary>
    internal static int[] ComputeLimitedLengths(int[] frequencies, int maxLength)
    {
        return LengthBuilder.ComputeLengths(frequencies, maxLength);
    }

    /// <summary>
    /// 15 is the longest code length DEFLATE allows for literal and distance codes.
    /// </summary>
    internal static int[] ComputeDefaultLengths(int[] frequencies)
    {
        return LengthBuilder.ComputeLengths(frequencies, 15);
    }

    /// <summary>
    /// Width of the value that follows a repeat symbol in RunLengthEncode output.
    /// </summary>
    internal static int GetRepeatExtraBits(int symbol)
    {
        switch (symbol)
        {
            case 16:
                return 2;
            case 17:
                return 3;
            case 18:
                return 7;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The output holds symbols from the code-length alphabet, and each 16, 17 or 18 is followed by
    /// its extra value as a separate entry. For [5,5,5,5,5] the output is 5, 16, 1.
    /// </summary>
    internal static int[] RunLengthEncode(int[] lengths, int offset, int count)
    {
        IntList result = new IntList();
        int position = 0;
        while (position < count)
        {
            if (lengths[offset + position] == 0)
            {
                // A zero run is capped at 138, the most symbol 18 can express (11 plus 127).
                int zeros = 0;
                do
                {
                    zeros++;
                }
                while (position + zeros < count && zeros < 138 && lengths[offset + position + zeros] == 0);

                // Runs of one or two zeros cost less as plain zeros than as a repeat symbol.
                if (zeros < 3)
                {
                    if (zeros >= 1)
                    {
                        result.Add(0);
                    }
                    if (zeros >= 2)
                    {
                        result.Add(0);
                    }
                }
                else if (zeros < 11)
                {
                    result.Add(17);
                    result.Add(zeros - 3);
                }
                else
                {
                    result.Add(18);
                    result.Add(zeros - 11);
                }
                position += zeros;
            }
            else
            {
                // A nonzero length is always written once before any repeat, because 16 only
                // copies the previous length.
                int length = lengths[offset + position++];
                result.Add(length);
                int repeats = 0;
                while (position + repeats < count && repeats < 6 && lengths[offset + position + repeats] == length)
                {
                    repeats++;
                }
                // With fewer than 3 repeats the position is left where it was, so the following
                // equal lengths are written one by one on later passes.
                if (repeats >= 3)
                {
                    result.Add(16);
                    result.Add(repeats - 3);
                    position += repeats;
                }
            }
        }
        return result.ToArray();
    }

    /// <summary>
    /// Quicksort on keys that moves items in step, so indices follow their frequencies. Equal keys
    /// can change order.
    /// </summary>
    private struct ParallelSorter
    {
        private int[] keys;
        private int[] items;

        internal ParallelSorter(int[] keys, int[] items)
        {
            this.keys = keys;
            this.items = items;
        }

        /// <summary>
        /// Swaps only when the first key is larger; the three calls in Sort use it to order left,
        /// middle and right before the middle is taken as pivot.
        /// </summary>
        internal void Swap(int first, int second)
        {
            if (first == second)
            {
                return;
            }
            if (keys[first].CompareTo(keys[second]) <= 0)
            {
                return;
            }
            int key = keys[first];
            keys[first] = keys[second];
            keys[second] = key;
            if (items != null)
            {
                int item = items[first];
                items[first] = items[second];
                items[second] = item;
            }
        }

        internal void Sort(int left, int right)
        {
            do
            {
                int i = left;
                int j = right;
                int middle = i + (j - i >> 1);
                Swap(i, middle);
                Swap(i, j);
                Swap(middle, j);
                int pivot = keys[middle];
                do
                {
                    while (keys[i].CompareTo(pivot) < 0)
                    {
                        i++;
                    }
                    while (pivot.CompareTo(keys[j]) < 0)
                    {
                        j--;
                    }
                    if (i > j)
                    {
                        break;
                    }
                    if (i < j)
                    {
                        int key = keys[i];
                        keys[i] = keys[j];
                        keys[j] = key;
                        if (items != null)
                        {
                            int item = items[i];
                            items[i] = items[j];
                            items[j] = item;
                        }
                    }
                    i++;
                    j--;
                }
                while (i <= j);

                // Recurses into the smaller part and loops on the larger, which keeps the
                // recursion depth near the log of the length.
                if (j - left <= right - i)
                {
                    if (left < j)
                    {
                        Sort(left, j);
                    }
                    left = i;
                }
                else
                {
                    if (i < right)
                    {
                        Sort(i, right);
                    }
                    right = j;
                }
            }
            while (left < right);
        }
    }

    private sealed class LengthBuilder
    {
        /// <summary>
        /// Sorts the frequencies ascending while tracking the original indices. It skips the
        /// leading zeros, computes lengths for the rest and writes each length back to its original
        /// symbol.
        /// </summary>
        internal static int[] ComputeLengths(int[] frequencies, int maxLength)
        {
            int[] indices = new int[frequencies.Length];
            int[] sorted = new int[frequencies.Length];
            for (int i = 0; i < indices.Length; i++)
            {
                indices[i] = i;
            }
            Array.Copy(frequencies, sorted, frequencies.Length);

            ParallelSorter sorter = new ParallelSorter(sorted, indices);
            sorter.Sort(0, sorted.Length - 1);

            int firstUsed = 0;
            while (firstUsed < sorted.Length && sorted[firstUsed] == 0)
            {
                firstUsed++;
            }

            int[] used = new int[sorted.Length - firstUsed];
            Array.Copy(sorted, firstUsed, used, 0, used.Length);

            int[] usedLengths;
            if (used.Length == 0)
            {
                usedLengths = new int[0];
            }
            else if (used.Length == 1)
            {
                usedLengths = new int[] { 1 };
            }
            else
            {
                usedLengths = PackageMerge(used, maxLength);
            }

            int[] lengths = new int[frequencies.Length];
            for (int i = 0; i < usedLengths.Length; i++)
            {
                lengths[indices[i + firstUsed]] = usedLengths[i];
            }
            return lengths;
        }

        /// <summary>
        /// Package-merge on ascending frequencies. For [1,1,2] with limit 15, the top level yields
        /// three symbols and one package, giving length 1 each. The next level takes the two items
        /// [1,1], which raises the first two, so the result is [2,2,1].
        /// </summary>
        private static int[] PackageMerge(int[] frequencies, int maxLength)
        {
            int symbolCount = frequencies.Length;
            int[][] levels = new int[maxLength][];
            levels[0] = frequencies;

            // Pairs adjacent items; an odd last item is left out of the package list.
            int[] packages = new int[frequencies.Length / 2];
            for (int i = 0; i < packages.Length; i++)
            {
                packages[i] = frequencies[i * 2] + frequencies[i * 2 + 1];
            }

            for (int level = 1; level < maxLength; level++)
            {
                int[] merged = Merge(packages, frequencies);
                levels[level] = merged;
                packages = new int[merged.Length / 2];
                for (int i = 0; i < packages.Length; i++)
                {
                    packages[i] = merged[i * 2] + merged[i * 2 + 1];
                }
            }

            int[] lengths = new int[symbolCount];
            // A full code over n symbols needs 2(n-1) items at the top level.
            int active = symbolCount - 1;
            for (int level = maxLength - 1; level >= 0; level--)
            {
                int[] items = levels[level];
                int packageCount = 0;
                int symbol = 0;
                for (int i = 0; i < active * 2; i++)
                {
                    // Items are told apart by value: a match with the next symbol's frequency
                    // counts as that symbol, and anything else counts as a package. This works
                    // because Merge places symbols before packages of equal weight.
                    if (symbol < frequencies.Length && frequencies[symbol] == items[i])
                    {
                        lengths[symbol]++;
                        symbol++;
                    }
                    else
                    {
                        packageCount++;
                    }
                }
                // Each package chosen here stands for two items of the level below, so the next
                // pass scans twice as many items.
                active = packageCount;
            }
            return lengths;
        }

        private static int[] Merge(int[] first, int[] second)
        {
            int[] result = new int[first.Length + second.Length];
            int i = 0;
            int j = 0;
            int k = 0;
            while (i < first.Length && j < second.Length)
            {
                // On a tie the item from second, the symbol frequencies, goes first, which the
                // backward pass in PackageMerge depends on.
                if (first[i] >= second[j])
                {
                    result[k++] = second[j++];
                }
                else
                {
                    result[k++] = first[i++];
                }
            }
            while (i < first.Length)
            {
                result[k++] = first[i++];
            }
            while (j < second.Length)
            {
                result[k++] = second[j++];
            }
            return result;
        }
    }

    /// <summary>
    /// Pairs a code with the symbol index it decodes to, for BuildNode.
    /// </summary>
    private struct SymbolEntry
    {
        internal Bounds Code;
        internal ushort Value;
    }
}
