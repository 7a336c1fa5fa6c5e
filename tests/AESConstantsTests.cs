/*
 * xUnit checks of the shared AES tables and helpers. It compares the S-box with a hex string of
 * the FIPS-197 table, checks the inverse box against it, and tests the round constants, one t1
 * entry and the key sizes. It also checks that the shift helpers keep 32-bit words and that the
 * copy helpers respect array bounds.
 */
using System;
using Xunit;

// The tables are shared static state that initAesConstants rewrites, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraroVex
{
  public class AESConstantsTests
  {
    private const string fipsSBox =
      "637c777bf26b6fc53001672bfed7ab76ca82c97dfa5947f0add4a2af9ca472c0" +
      "b7fd9326363ff7cc34a5e5f171d8311504c723c31896059a071280e2eb27b275" +
      "09832c1a1b6e5aa0523bd6b329e32f8453d100ed20fcb15b6acbbe394a4c58cf" +
      "d0efaafb434d338545f9027f503c9fa851a3408f929d38f5bcb6da2110fff3d2" +
      "cd0c13ec5f974417c4a77e3d645d197360814fdc222a908846eeb814de5e0bdb" +
      "e0323a0a4906245cc2d3ac629195e479e7c8376d8dd54ea96c56f4ea657aae08" +
      "ba78252e1ca6b4c6e8dd741f4bbd8b8a703eb5664803f60e613557b986c11d9e" +
      "e1f8981169d98e949b1e87e9ce5528df8ca1890dbfe6426841992d0fb054bb16";

    [Fact]
    public void initAesConstantsBuildsTheFipsTables()
    {
      AESConstants.initAesConstants();
      int value = 0;
      while (value < 256)
      {
        Assert.Equal(Convert.ToByte(fipsSBox.Substring(2 * value, 2), 16), AESConstants.sBox[value]);
        // Looking up each S-box output in the inverse box must give back the input, so the two
        // boxes are inverses over all 256 values.
        Assert.Equal(value, AESConstants.sInverseBox[AESConstants.sBox[value]]);
        ++value;
      }
      Assert.Equal(new byte[] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80, 0x1B, 0x36 }, new ArraySegment<byte>(AESConstants.rCon, 0, 10));
      Assert.Equal(-966564955L, AESConstants.t1[0]);
      // Sizes are in bytes and in this order, which Form1's size list and its index rely on.
      Assert.Equal(new[] { 16, 32, 24 }, AESConstants.aesKeySize);
    }

    [Fact]
    public void bitwiseHelpersKeepThirtyTwoBitWords()
    {
      // Shifting 0x40000000 left by one sets bit 31, which comes back as a negative long, so words
      // stay in signed 32-bit range.
      Assert.Equal(-2147483648L, AESConstants.bitwiseLeftShift(0x40000000L, 1));
      // The unsigned shift takes that negative value as bit 31 alone: 0x80000000 >> 7 is
      // 0x01000000, with no sign bits carried in.
      Assert.Equal(0x01000000L, AESConstants.bitwiseUnsignedRightShift(-2147483648L, 7));
    }

    [Fact]
    public void copyArrayCopiesOnlyWhatTheDestinationHolds()
    {
      byte[] destination = new byte[2];
      AESConstants.copyArray(new byte[] { 1, 2, 3 }, destination);
      Assert.Equal(new byte[] { 1, 2 }, destination);
      // copyArrayOffset does not clip: 3 bytes from offset 2 of a 4-byte source run past its end
      // and throw.
      Assert.Throws<IndexOutOfRangeException>(() => AESConstants.copyArrayOffset(new byte[4], 2L, new byte[4], 0L, 3L));
    }
  }
}
