/*
 * Decodes a stream laid out as a header, then a body. The header is a skipped boolean, a
 * compression flag, a 16-bit length with that many data bytes, and a 4-byte XOR key that unmasks
 * those bytes. ReadBody then returns everything left in the underlying stream, either copied raw
 * or inflated, as a MemoryStream rewound to the start. Both methods run switch-based state loops,
 * and some transitions come from HuffmanTables.Step.
 */
using System.IO;

internal class StreamDecoder {
    public static MemoryStream DecodeStream(Stream input) {
        bool compressed = false;
        int length = 0;
        byte[] data = null, key = null;
        int index = 0;
        BinaryReader reader = new BinaryReader(input);
        // Any state outside the listed cases falls to the default branch, which asks
        // HuffmanTables.Step for another state.
        int state = HuffmanTables.Step(38);
        while (true) {
            switch (state) {
                case 0:
                    // Only advances past the first boolean; its value is dropped.
                    reader.ReadBoolean();
                    state = 8;
                    break;
                case 1:
                    key = new byte[4];
                    state = 7;
                    break;
                case 2:
                    data = new byte[length];
                    state = 5;
                    break;
                case 3:
                    // Reading a UInt16 caps the data block at 65535 bytes.
                    length = reader.ReadUInt16();
                    state = 2;
                    break;
                case 4:
                    // The 4-byte key repeats across the block, so index 5 is XORed with key[1].
                    data[index] = (byte)(data[index] ^ key[index % 4]);
                    state = 10;
                    break;
                case 5:
                    reader.Read(data, 0, length);
                    state = HuffmanTables.Step(32);
                    break;
                case 6:
                    index = 0;
                    state = 9;
                    break;
                case 7:
                    reader.Read(key, 0, 4);
                    state = 6;
                    break;
                case 8:
                    compressed = reader.ReadBoolean();
                    state = 3;
                    break;
                case 9:
                    // Case 6 always arrives here with index 0, so this falls through to the length
                    // test. A zero-length block skips case 4, which would index an empty array.
                    if (index != 0) {
                        state = 4;
                        break;
                    }
                    if (index < length) {
                        state = 4;
                        break;
                    }
                    return ReadBody(reader, data, compressed);
                case 10:
                    index++;
                    if (index < length) {
                        state = 4;
                        break;
                    }
                    return ReadBody(reader, data, compressed);
                default:
                    state = HuffmanTables.Step(38);
                    break;
            }
        }
    }

    /// <summary>
    /// The output stream is null until case 2 creates it, so case 2 must run before case 0 or case
    /// 3 writes to it.
    /// </summary>
    private static MemoryStream ReadBody(BinaryReader reader, byte[] data, bool compressed) {
        MemoryStream output = null;
        int step = HuffmanTables.Step(32);
        while (true) {
            switch (step) {
                case 0:
                    if (!compressed) {
                        CopyStream(reader.BaseStream, output);
                        output.Position = 0L;
                        return output;
                    }
                    step = 3;
                    break;
                case 1:
                    // Parses a length-prefixed string from the unmasked header bytes and discards
                    // the result.
                    new BinaryReader(new MemoryStream(data, false)).ReadString();
                    step = HuffmanTables.Step(37);
                    break;
                case 2:
                    output = new MemoryStream();
                    step = 0;
                    break;
                case 3:
                    // The body is whatever follows the header in the underlying stream, read from
                    // wherever the reader stopped.
                    InflateHelper.Decompress(reader.BaseStream, output);
                    output.Position = 0L;
                    return output;
                default:
                    step = HuffmanTables.Step(32);
                    break;
            }
        }
    }

    private static void CopyStream(Stream source, Stream destination) {
        // Copies in 4096-byte chunks until Read returns 0 at the end of the source.
        byte[] buffer = new byte[4096];
        int count;
        while ((count = source.Read(buffer, 0, buffer.Length)) > 0) {
            destination.Write(buffer, 0, count);
        }
    }
}
