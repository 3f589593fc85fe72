/*
 * Converts between arrays of any primitive type and transformed bytes, working in 16-byte blocks,
 * then whole 4-byte words, then 1–3 trailing bytes. TransformBlocks permutes each block's bytes
 * using entries 0–15 of a table from indexProvider, and each word's bytes using entries 16–19,
 * then passes every 4-byte word to WordTransform.ccu with a state word. Trailing bytes skip the
 * permutation and go through WordTransform.ccv. TransformToArray applies the same pieces in the
 * opposite order, ccu first and then a scatter by the table, into an array of T. It can then
 * reverse the byte order of each element. The table is fetched only when at least one whole word
 * exists, and it is cleared before returning.
 */
using System;
using System.Linq;

internal static class BlockTransform
{
    /// <summary>
    /// Returns null for null input and an empty array for an empty one. Otherwise the result has
    /// exactly Buffer.ByteLength(source) bytes, and Buffer.ByteLength throws for arrays of
    /// non-primitive element types.
    /// </summary>
    public static byte[] TransformBlocks(Array source, CipherStateBlock state, Func<byte[]> indexProvider)
    {
        int writeIndex;
        byte[] result, indexTable, sourceBytes;
        int offset, blockStart, wordIndex;
        byte[] scratch;
        int byteLength;
        if (source == null)
        {
            return null;
        }
        if (source.Length == 0)
        {
            return new byte[0];
        }
        byteLength = Buffer.ByteLength(source);
        result = new byte[byteLength];
        scratch = null;
        int count;
        int wordStart;
        // A byte[] source is read in place. Other arrays are copied piece by piece into scratch,
        // because the permutation indexes single bytes.
        byte[] sourceArray = source as byte[];
        if (sourceArray != null)
        {
            sourceBytes = sourceArray;
        }
        else
        {
            scratch = new byte[Math.Min(byteLength, 16)];
            sourceBytes = scratch;
        }
        offset = 0;
        indexTable = null;
        // For example, 23 bytes give one 16-byte block, then (23 - 16) / 4 = 1 word ending at
        // offset 20, then 3 trailing bytes.
        count = byteLength / 16;
        int block;
        if (count > 0)
        {
            indexTable = indexProvider();
            for (block = 0; block < count; block++)
            {
                // blockStart is where the current block begins in sourceBytes: the offset itself
                // when reading the byte array directly, and 0 when scratch holds a copy.
                blockStart = 0;
                if (sourceArray != null)
                {
                    blockStart = offset;
                }
                else
                {
                    Buffer.BlockCopy(source, offset, scratch, 0, 16);
                }
                writeIndex = offset;
                for (int k = 0; k < 16; k++)
                {
                    // This is a gather: output byte k comes from source byte indexTable[k] of the
                    // block. Reads stay inside the block only while those entries are below 16.
                    result[writeIndex++] = sourceBytes[blockStart + indexTable[k]];
                }
                // Each of the four words of the permuted block gets its own state word.
                WordTransform.ccu(result, offset, state.Word0);
                WordTransform.ccu(result, offset + 4, state.Word1);
                WordTransform.ccu(result, offset + 8, state.Word2);
                WordTransform.ccu(result, offset + 12, state.Word3);
                offset += 16;
            }
        }
        int word;
        if (offset < byteLength)
        {
            count = (byteLength - offset) / 4;
            if (count > 0)
            {
                // The table is fetched here when the input was too short for any full block.
                if (indexTable == null)
                {
                    indexTable = indexProvider();
                }
                for (word = 0; word < count; word++)
                {
                    wordStart = 0;
                    if (sourceArray != null)
                    {
                        wordStart = offset;
                    }
                    else
                    {
                        Buffer.BlockCopy(source, offset, scratch, 0, 4);
                    }
                    wordIndex = offset;
                    // Entries 16–19 permute the four bytes of a single word, so they need to be
                    // below 4.
                    for (int k = 16; k < 20; k++)
                    {
                        result[wordIndex++] = sourceBytes[wordStart + indexTable[k]];
                    }
                    WordTransform.ccu(result, offset, state.Word0);
                    offset += 4;
                }
            }
        }
        // Zero to three bytes are left. They are copied without permutation and then passed to ccv
        // with Word0.
        int remaining = byteLength - offset;
        if (remaining > 0)
        {
            Buffer.BlockCopy(source, offset, result, offset, remaining);
            WordTransform.ccv(result, offset, state.Word0);
        }
        // Clear temporary buffers.
        if (indexTable != null)
        {
            Array.Clear(indexTable, 0, indexTable.Length);
        }
        if (scratch != null)
        {
            Array.Clear(scratch, 0, scratch.Length);
        }
        return result;
    }

    /// <summary>
    /// Returns null for null data and an empty array when start is at or past the end. Bytes from
    /// start onward are decoded, and the result holds length / elementSize elements of T.
    /// </summary>
    public static T[] TransformToArray<T>(byte[] data, int start, CipherStateBlock state, Func<byte[]> indexProvider, bool fixEndianness)
    {
        if (data == null)
        {
            return null;
        }
        if (data.Length - start <= 0)
        {
            return new T[0];
        }
        byte[] block;
        int readIndex;
        byte[] target, indexTable;
        int blockStart, offset;
        T[] result;
        int wordReadIndex;
        byte[] scratch;
        int length = data.Length - start;
        int count, wordStart, blockIndex, wordIndex, remaining;
        int elementSize = ElementInfo<T>.amy;
        // For example, 24 bytes decoded as 4-byte elements give 6 elements, processed as one block
        // and then two words.
        result = new T[length / elementSize];
        offset = 0;
        block = new byte[Math.Min(length, 16)];
        scratch = null;
        // When T is byte, bytes are scattered straight into the result. Otherwise they go into
        // scratch first and are block-copied into the result at the same byte offset.
        if ((object)result is byte[])
        {
            target = (object)result as byte[];
        }
        else
        {
            scratch = new byte[block.Length];
            target = scratch;
        }
        indexTable = null;
        count = (length - offset) / 16;
        if (count > 0)
        {
            indexTable = indexProvider();
            for (blockIndex = 0; blockIndex < count; blockIndex++)
            {
                // Unlike TransformBlocks, the words are transformed before the permutation. The
                // permutation is a scatter: block byte k is written to position indexTable[k].
                Array.Copy(data, offset + start, block, 0, 16);
                WordTransform.ccu(block, 0, state.Word0);
                WordTransform.ccu(block, 4, state.Word1);
                WordTransform.ccu(block, 8, state.Word2);
                WordTransform.ccu(block, 12, state.Word3);
                readIndex = 0;
                blockStart = 0;
                if ((object)target == (object)result)
                {
                    blockStart = offset;
                }
                for (int k = 0; k < 16; k++)
                {
                    target[blockStart + indexTable[k]] = block[readIndex++];
                }
                if ((object)target != (object)result)
                {
                    Buffer.BlockCopy(target, 0, result, offset, 16);
                }
                offset += 16;
            }
        }
        count = (length - offset) / 4;
        if (count > 0)
        {
            if (indexTable == null)
            {
                indexTable = indexProvider();
            }
            for (wordIndex = 0; wordIndex < count; wordIndex++)
            {
                // A lone word uses Word0 only, matching the word stage of TransformBlocks.
                Array.Copy(data, offset + start, block, 0, 4);
                WordTransform.ccu(block, 0, state.Word0);
                wordReadIndex = 0;
                wordStart = 0;
                if ((object)target == (object)result)
                {
                    wordStart = offset;
                }
                for (int k = 16; k < 20; k++)
                {
                    target[wordStart + indexTable[k]] = block[wordReadIndex++];
                }
                if ((object)target != (object)result)
                {
                    // Here scratch and target are the same buffer, so this copies the word just
                    // scattered.
                    Buffer.BlockCopy(scratch, 0, result, offset, 4);
                }
                offset += 4;
            }
        }
        remaining = length - offset;
        if (remaining > 0)
        {
            // Trailing bytes are copied through block, passed to ccv and written unpermuted.
            Array.Copy(data, offset + start, block, 0, remaining);
            WordTransform.ccv(block, 0, state.Word0);
            Buffer.BlockCopy(block, 0, result, offset, remaining);
        }
        if (indexTable != null)
        {
            Array.Clear(indexTable, 0, indexTable.Length);
        }
        Array.Clear(block, 0, block.Length);
        if (scratch != null)
        {
            Array.Clear(scratch, 0, scratch.Length);
        }
        // Bytes are swapped only on big-endian hosts, only when requested, and only for elements
        // wider than one byte.
        if (fixEndianness && !BitConverter.IsLittleEndian && result.Length != 0 && elementSize != 1)
        {
            // Reverse endian.
            ReverseEndianness(result);
        }
        return result;
    }

    /// <summary>
    /// Each element's bytes are copied out one at a time. Floats and doubles are rebuilt through
    /// EndianReader when their flags are false, and every other element type has its bytes
    /// mirrored.
    /// </summary>
    private static void ReverseEndianness<T>(T[] values)
    {
        int elementSize = ElementInfo<T>.amy;
        if (elementSize == 1)
        {
            // No reversal needed.
            return;
        }
        int i;
        byte[] source = new byte[elementSize];
        int j;
        byte[] reversed = new byte[elementSize];
        for (i = 0; i < values.Length; i++)
        {
            Buffer.BlockCopy(values, i * elementSize, source, 0, elementSize);
            if (typeof(T) == typeof(float) && !SingleFormat.ant)
            {
                values[i] = (T)(object)EndianReader.bsp(source, 0);
            }
            else if (typeof(T) == typeof(double) && !DoubleFormat.bsg)
            {
                values[i] = (T)(object)EndianReader.bsq(source, 0);
            }
            else
            {
                // For example, the 4-byte element [a, b, c, d] becomes [d, c, b, a].
                for (j = 0; j < elementSize; j++)
                {
                    reversed[elementSize - j - 1] = source[j];
                }
                Buffer.BlockCopy(reversed, 0, values, i * elementSize, elementSize);
            }
        }
        Array.Clear(source, 0, source.Length);
        Array.Clear(reversed, 0, reversed.Length);
    }
}
