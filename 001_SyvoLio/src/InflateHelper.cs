/*
 * Decompresses a Huffman-coded stream of back-referenced data into an output stream, in blocks
 * similar in shape to DEFLATE. Decompress pulls fixed-size chunks from an Inflater, which reads
 * each block header through a BitReader and then yields either raw stored bytes or decoded
 * literals and length/distance matches. Every produced byte is also appended to an OutputWindow, a
 * circular history from which later matches copy. A match that does not fit in the caller's buffer
 * is remembered in the Inflater and finished on the next Read call.
 */
using System;
using System.IO;

/// <summary>
/// Growable int list: Add doubles the backing array when it is full, starting from 16 slots, and
/// returns the index the value was stored at.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count => this.count;

    public int this[int index] => this.items[index];

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            int[] larger = new int[this.count * 2];
            Array.Copy(this.items, 0, larger, 0, this.count);
            this.items = larger;
        }
        this.items[this.count] = value;
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[this.count];
        Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}

/// <summary>
/// Node of a decoding tree: a 0 bit follows Left and a 1 bit follows Right until a node with IsLeaf
/// set, whose Value is the decoded symbol.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf = false;
    internal ushort Value = 0;
    internal TreeNode Left = null;
    internal TreeNode Right = null;
}

/// <summary>
/// Root pair used while decoding one block: literalTree yields literal, end-of-block and length
/// symbols, and distanceTree yields distance symbols.
/// </summary>
internal sealed class HuffmanTree
{
    internal TreeNode literalTree;
    internal TreeNode distanceTree;
}

internal sealed class InflateHelper
{
    /// <summary>
    /// Copies until Inflater.Read returns 0, which happens only after the final block is finished.
    /// </summary>
    public static void Decompress(Stream input, Stream output)
    {
        byte[] buffer = new byte[4096];
        InflateHelper.Inflater inflater = new InflateHelper.Inflater(input);
        int read;
        while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }
    }

    public sealed class Inflater
    {
        private InflateHelper.BitReader reader;
        /// <summary>
        /// History of recent output for back-references; ReadBlockData rejects any distance greater
        /// than this size.
        /// </summary>
        private InflateHelper.OutputWindow window = new InflateHelper.OutputWindow(32769);

        private HuffmanTree trees;

        /// <summary>
        /// Negative means the next Read must parse a block header before producing data.
        /// </summary>
        private int blockType = -1;
        /// <summary>
        /// Kept in a field, with matchRemaining, so a match cut off by a full buffer resumes with
        /// the same distance on the next call.
        /// </summary>
        private int distance = -1;

        private bool finalBlock;
        private int storedRemaining;
        private long blockStart;
        private long lastPosition;
        private bool endOfStream;
        private int matchRemaining;
        private bool endOfBlock = false;

        public Inflater(Stream input)
        {
            this.reader = new InflateHelper.BitReader(input);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0)
            {
                return 0;
            }
            if (this.endOfStream)
            {
                return 0;
            }
            int total = 0;
            // Fills the caller's buffer across block boundaries; a block that yields 0 bytes is
            // finished, so blockType is reset and the next header is read.
            while (total < count)
            {
                while (this.blockType < 0 && !this.endOfStream)
                {
                    this.endOfStream = !this.ReadBlockHeader();
                }
                if (this.endOfStream)
                {
                    break;
                }
                int read = this.ReadBlockData(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    this.blockType = -1;
                }
            }
            return total;
        }

        private bool ReadBlockHeader()
        {
            // Once the final-flag block has been consumed, reporting false marks the whole stream
            // as ended.
            if (this.finalBlock)
            {
                return false;
            }
            this.blockStart = this.reader.Position;
            this.finalBlock = this.reader.ReadBits(1) > 0;
            this.blockType = this.reader.ReadBits(3);
            if (this.blockType == 5)
            {
                // Stored data starts on a byte boundary, so leftover header bits in the current
                // byte are dropped before the length field.
                this.reader.AlignToByte();
                this.storedRemaining = this.reader.ReadBits(16) ^ 8619;
                this.trees = null;
                // Setting endOfBlock keeps the Huffman branch of ReadBlockData from running for a
                // stored block.
                this.endOfBlock = true;
            }
            else if (this.blockType == 1)
            {
                this.storedRemaining = 0;
                this.trees = HuffmanTables.FixedTrees;
                this.endOfBlock = false;
            }
            else if (this.blockType == 4)
            {
                Bounds[] literals;
                Bounds[] distances;
                this.ReadDynamicTrees(this.reader, out literals, out distances);
                this.storedRemaining = 0;
                this.trees = HuffmanTables.CreateTablePair(literals, distances);
                this.endOfBlock = false;
            }
            this.lastPosition = this.reader.Position;
            return true;
        }

        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;
            // Stored bytes go straight to the caller and into the window; once storedRemaining
            // reaches 0 this returns 0, which makes Read move to the next header.
            if (this.blockType == 5)
            {
                if (this.storedRemaining > 0)
                {
                    int length = this.reader.ReadBytes(buffer, offset, Math.Min(count, this.storedRemaining));
                    this.window.Write(buffer, offset, length);
                    this.storedRemaining -= length;
                    count -= length;
                    offset += length;
                }
            }
            else if (!this.endOfBlock)
            {
                if (this.trees == null)
                {
                    throw new FormatException("Block has no code tables.");
                }
                // A match interrupted on the previous call is finished first, before any new
                // symbol is decoded.
                if (this.matchRemaining > 0)
                {
                    this.CopyMatch(buffer, ref offset, ref count);
                }
                while (count > 0)
                {
                    int symbol = DecodeSymbol(this.reader, this.trees.literalTree);
                    // After the end-of-block symbol every later call returns 0 for this block, so
                    // Read resets blockType.
                    this.endOfBlock = symbol == 256;
                    if (this.endOfBlock)
                    {
                        break;
                    }
                    if (symbol < 256)
                    {
                        buffer[offset++] = (byte)symbol;
                        this.window.WriteByte((byte)symbol);
                        count--;
                    }
                    else if (symbol <= 285)
                    {
                        int length = ReadLength(this.reader, symbol);
                        this.distance = ReadDistance(this.reader, this.trees.distanceTree);
                        if (this.distance <= 0 || this.distance > this.window.size)
                        {
                            throw new FormatException("Invalid back-reference distance.");
                        }
                        // Example: with 10 bytes of room left and a 258-byte match, CopyMatch
                        // writes 10 and leaves matchRemaining at 248 for the next call.
                        this.matchRemaining = length;
                        this.CopyMatch(buffer, ref offset, ref count);
                    }
                }
            }
            this.lastPosition = this.reader.Position;
            return offset - start;
        }

        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            // When distance is less than length the source overlaps the bytes being produced, so
            // only the last distance bytes are fetched and repeated; with distance 2, length 5 and
            // history ending "xy", the loop writes "xy", "xy" and then the final copy writes "x",
            // giving "xyxyx".
            int length = Math.Min(this.matchRemaining, count);
            byte[] chunk = this.window.GetLastBytes(this.distance, Math.Min(length, this.distance));
            count -= length;
            this.matchRemaining -= length;
            while (length > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset += chunk.Length;
                length -= chunk.Length;
                // Each piece is also appended to the window so the history stays in step with the
                // output.
                this.window.Write(chunk, 0, chunk.Length);
            }
            Array.Copy(chunk, 0, buffer, offset, length);
            offset += length;
            this.window.Write(chunk, 0, length);
        }

        public bool Skip(int count)
        {
            // Reads and discards in 1024-byte pieces, returning false when the stream ends before
            // count bytes have been consumed.
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = this.Read(buffer, 0, Math.Min(1024, count))) > 0)
            {
                count -= read;
            }

            // Return the remaining to see if we've skipped enough or not.
            return count <= 0;
        }

        public void Drain()
        {
            // Skip the remaining of the deflated stream we're reading.
            byte[] buffer = new byte[1024];
            while (this.Read(buffer, 0, 1024) > 0)
            {
            }
        }

        private static int DecodeSymbol(InflateHelper.BitReader reader, TreeNode node)
        {
            // Reads one bit per tree level; a missing child means the bit sequence is not a code
            // in this tree.
            while (node != null && !node.IsLeaf)
            {
                node = reader.ReadBits(1) > 0 ? node.Right : node.Left;
            }
            if (node == null)
            {
                throw new FormatException("Invalid code in compressed data.");
            }
            return node.Value;
        }

        private static int ReadLength(InflateHelper.BitReader reader, int symbol)
        {
            int baseLength;
            int extraBits;
            HuffmanTables.GetLengthInfo(symbol, out baseLength, out extraBits);
            if (extraBits > 0)
            {
                // Extra bits come from the bit reader low bit first and are added to the base
                // length from HuffmanTables.GetLengthInfo.
                return baseLength + reader.ReadBits(extraBits);
            }
            return baseLength;
        }

        private static int ReadDistance(InflateHelper.BitReader reader, TreeNode tree)
        {
            int symbol = DecodeSymbol(reader, tree);
            // Checking both table lengths turns a distance symbol beyond the tables into a
            // FormatException instead of an index error.
            if (symbol >= HuffmanTables.DistanceBase.Length || symbol >= HuffmanTables.DistanceExtraBits.Length)
            {
                throw new FormatException("Invalid distance code.");
            }
            int baseDistance = HuffmanTables.DistanceBase[symbol];
            int extraBits = HuffmanTables.DistanceExtraBits[symbol];
            if (extraBits <= 0)
            {
                return baseDistance;
            }
            int extra = reader.ReadBits(extraBits);
            return baseDistance + extra;
        }

        private void ReadDynamicTrees(InflateHelper.BitReader reader, out Bounds[] literals, out Bounds[] distances)
        {
            // Header counts: 257 to 288 literal/length lengths, 1 to 32 distance lengths and 4 to
            // 19 code-length code lengths of 3 bits each.
            int literalCount = reader.ReadBits(5) + 257;
            int distanceCount = reader.ReadBits(5) + 1;
            int codeLengthCount = reader.ReadBits(4) + 4;
            int[] order = HuffmanTables.CodeLengthOrder;
            int[] codeLengthLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                // The code-length code lengths arrive in the permuted order from
                // HuffmanTables.CodeLengthOrder; entries not read stay 0.
                codeLengthLengths[order[i]] = reader.ReadBits(3);
            }
            TreeNode codeLengthTree = HuffmanTables.BuildTree(HuffmanTables.CreateCodes(codeLengthLengths));
            // Literal and distance lengths are read as one run, so a repeat may cross from the
            // literal part into the distance part before the array is split.
            int[] lengths = ReadCodeLengths(reader, codeLengthTree, literalCount + distanceCount);
            literals = new Bounds[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                // Each entry's code length is put into Maximum before HuffmanTables.AssignCodes is
                // called on the array.
                literals[i].Maximum = lengths[i];
            }
            HuffmanTables.AssignCodes(literals);
            distances = new Bounds[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distances[i].Maximum = lengths[i + literalCount];
            }
            HuffmanTables.AssignCodes(distances);
        }

        private static int[] ReadCodeLengths(InflateHelper.BitReader reader, TreeNode tree, int count)
        {
            int[] lengths = new int[count];
            int index = 0;
            while (index < count)
            {
                int symbol = DecodeSymbol(reader, tree);
                // Symbols 0 to 15 are literal code lengths; 16, 17 and 18 are run codes.
                if (symbol < 16)
                {
                    lengths[index] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = reader.ReadBits(2) + 3;
                    // A repeat needs a previous length and must stay inside the array.
                    if (index == 0 || index + repeat > count)
                    {
                        throw new FormatException("Invalid code length repeat.");
                    }
                    for (int i = 0; i < repeat; i++)
                    {
                        lengths[index + i] = lengths[index - 1];
                    }
                    // Together with the index++ below this skips the whole run; from index 5 with
                    // 2 extra bits of value 1, the repeat of 4 fills 5 to 8 and the next length
                    // goes to 9.
                    index += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = reader.ReadBits(3) + 3;
                    // Zero runs only advance the index because new int arrays already hold zeros;
                    // 17 gives 3 to 10 zeros and 18 gives 11 to 138.
                    index += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = reader.ReadBits(7) + 11;
                    index += zeros - 1;
                }
                index++;
            }
            return lengths;
        }
    }

    /// <summary>
    /// Reads bits low bit first from whole bytes pulled from the stream, keeping unread bits in a
    /// 32-bit buffer; Position counts bits consumed, including bytes read by ReadBytes and bits
    /// dropped by AlignToByte.
    /// </summary>
    private sealed class BitReader
    {
        private uint bits;
        private int bitsUsed;
        private int bitsAvailable;
        private Stream stream;
        internal long Position;

        internal BitReader(Stream input)
        {
            this.stream = input;
        }

        internal int ReadBits(int count)
        {
            this.Position += count;
            // needed is how many bits beyond the unread ones must be loaded; each loaded byte is
            // placed just above the bits already held.
            int needed = count - (this.bitsAvailable - this.bitsUsed);
            while (needed > 0)
            {
                // At end of stream ReadByte returns -1, and the checked conversion to uint then
                // throws OverflowException.
                this.bits |= checked((uint)this.stream.ReadByte()) << this.bitsAvailable;
                this.bitsAvailable += 8;
                needed -= 8;
            }
            // Example: with a loaded byte of 0xB5, ReadBits(3) returns the low bits 101, which is
            // 5, and a following ReadBits(1) returns bit 3, which is 0.
            int result = (int)(this.bits >> this.bitsUsed) & ((1 << count) - 1);
            this.bitsUsed += count;
            if (this.bitsAvailable == this.bitsUsed)
            {
                this.bitsAvailable = this.bitsUsed = 0;
                this.bits = 0u;
                return result;
            }
            // The compaction keeps bitsUsed and the leftover below 8 bits, so reads of up to 16
            // bits, as used here, keep the buffer within 32 bits.
            if (this.bitsUsed >= 8)
            {
                this.bits >>= this.bitsUsed;
                this.bitsAvailable -= this.bitsUsed;
                this.bitsUsed = 0;
            }
            return result;
        }

        internal void AlignToByte()
        {
            // Only the unread bits of the current byte are held at this point, so clearing them
            // leaves the stream at the next whole byte for ReadBytes.
            if (this.bitsAvailable != this.bitsUsed)
            {
                this.Position += this.bitsAvailable - this.bitsUsed;
            }
            this.bitsAvailable = this.bitsUsed = 0;
            this.bits = 0u;
        }

        internal int ReadBytes(byte[] buffer, int offset, int count)
        {
            // Reads bypass the bit buffer, so this is only valid right after AlignToByte;
            // Stream.Read may return fewer than count bytes.
            int read = this.stream.Read(buffer, offset, count);
            this.Position += read << 3;
            return read;
        }
    }

    /// <summary>
    /// Circular history of the last size bytes written: position is the next write index and wraps
    /// to 0, and totalWritten counts every byte ever written.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] buffer;
        private int position;
        internal int size;
        internal long totalWritten;

        internal OutputWindow(int windowSize)
        {
            this.size = windowSize;
            this.buffer = new byte[windowSize];
        }

        internal void WriteByte(byte value)
        {
            this.buffer[this.position++] = value;
            if (this.position >= this.size)
            {
                this.position = 0;
            }
            this.totalWritten++;
        }

        /// <summary>
        /// When count is at least the window size, only the last size bytes of data are kept and
        /// the position resets to zero.
        /// </summary>
        internal void Write(byte[] data, int offset, int count)
        {
            this.totalWritten += count;
            if (count >= this.size)
            {
                Array.Copy(data, offset + count - this.size, this.buffer, 0, this.size);
                this.position = 0;
                return;
            }
            // Wrapping write; example: size 10, position 8 and count 5 put 2 bytes at 8 and 9 and
            // 3 bytes at 0 to 2, leaving position at 3.
            if (this.position + count > this.size)
            {
                int first = this.size - this.position;
                int rest = this.position + count - this.size;
                Array.Copy(data, offset, this.buffer, this.position, first);
                Array.Copy(data, offset + first, this.buffer, 0, rest);
                this.position = rest;
                return;
            }
            Array.Copy(data, offset, this.buffer, this.position, count);
            this.position += count;
            if (this.position == this.size)
            {
                this.position = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance bytes behind position; the caller keeps distance
        /// within size and length within distance.
        /// </summary>
        internal byte[] GetLastBytes(int distance, int length)
        {
            byte[] result = new byte[length];
            // A start before index 0 wraps to the end; example: size 10, position 3, distance 5
            // and length 4 give tail 2, so indexes 8 and 9 are copied, then 0 and 1.
            if (this.position < distance)
            {
                int tail = distance - this.position;
                if (tail >= length)
                {
                    Array.Copy(this.buffer, this.size - tail, result, 0, length);
                    return result;
                }
                Array.Copy(this.buffer, this.size - tail, result, 0, tail);
                Array.Copy(this.buffer, 0, result, tail, length - tail);
                return result;
            }
            Array.Copy(this.buffer, this.position - distance, result, 0, length);
            return result;
        }
    }
}
