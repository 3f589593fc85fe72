/*
 * Sizes the header and trailer of a block from the bit length that Initialize reads out of the
 * parameters, so Initialize must run before any other member. The two sizes swap with the
 * direction: with 1024 bits, encryption gives a header of (1024 - 1) / 8 = 127 and a trailer of
 * (1024 + 7) / 8 = 128, and decryption gives 128 and 127. WriteFinalBlock left-pads the output
 * with zeros so the block always fills the trailer size.
 */
using System;
using System.Diagnostics.CodeAnalysis;

internal sealed class CipherPadding
{
    private CipherParameters parameters;

    private int blockBits;

    private int headerSize;

    private int trailerSize;

    public void Initialize(bool forEncryption, CipherParameters settings)
    {
        parameters = settings;
        // The bit count is read once here. Later parameter changes do not update the sizes.
        blockBits = parameters.bvd().byp();
        SetHeaderSize(ComputeHeaderSize(blockBits, forEncryption));
        SetTrailerSize(ComputeTrailerSize(blockBits, forEncryption));
    }

    public int GetHeaderSize()
    {
        return headerSize;
    }

    private void SetHeaderSize(int size)
    {
        headerSize = size;
    }

    public int GetTrailerSize()
    {
        return trailerSize;
    }

    private void SetTrailerSize(int size)
    {
        trailerSize = size;
    }

    private static int ComputeHeaderSize(int bits, bool forEncryption)
    {
        if (!forEncryption)
        {
            return (bits + 7) / 8;
        }
        return (bits - 1) / 8;
    }

    private static int ComputeTrailerSize(int bits, bool forEncryption)
    {
        if (!forEncryption)
        {
            return (bits - 1) / 8;
        }
        return (bits + 7) / 8;
    }

    public CipherBlock CreateBlock(byte[] buffer, int offset, int count)
    {
        return new CipherBlock(1, buffer, offset, count);
    }

    public int WriteFinalBlock(CipherBlock block, byte[] output, int offset)
    {
        // padding is the gap between the trailer size and what bzm reports. The gap is zeroed, bzn
        // writes the block after it, and the caller advances by the full trailer size.
        int padding = GetTrailerSize() - block.bzm();
        Array.Clear(output, offset, padding);
        offset += padding;
        block.bzn(output, offset);
        return GetTrailerSize();
    }

    public CipherBlock AttachSettings(CipherBlock block)
    {
        // The block is combined with the two values taken from the stored parameters.
        return block.byw(parameters.bve(), parameters.bvd());
    }
}
