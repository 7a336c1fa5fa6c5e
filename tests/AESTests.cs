/*
 * Encrypts one 16-byte block under 16-, 24- and 32-byte keys whose bytes count 0, 1, 2, and so on,
 * checks the result against the standard's vectors and decrypts it back. Input decrypt cannot
 * accept must give null.
 */
using System;
using Xunit;

namespace DraroVex
{
  public class AESTests
  {
    private static byte[] hex(string text)
    {
      byte[] result = new byte[text.Length / 2];
      for (int index = 0; index < result.Length; ++index)
        result[index] = Convert.ToByte(text.Substring(2 * index, 2), 16);
      return result;
    }

    private static byte[] countingKey(int length)
    {
      byte[] key = new byte[length];
      for (int index = 0; index < length; ++index)
        key[index] = (byte) index;
      return key;
    }

    // FIPS-197 Appendix C, one vector for each key size.
    [Theory]
    [InlineData(16, "69c4e0d86a7b0430d8cdb78070b4c55a")]
    [InlineData(24, "dda97ca4864cdfe06eaf70a0ec0d7191")]
    [InlineData(32, "8ea2b7ca516745bfeafc49904b496089")]
    public void encryptAndDecryptMatchFipsVectors(int keyLength, string cipherText)
    {
      AESConstants.initAesConstants();
      byte[] plain = hex("00112233445566778899aabbccddeeff");
      byte[] encrypted = AES.encrypt(plain, countingKey(keyLength));
      // A 16-byte input is a whole block, so PKCS#7 adds a full block of sixteen 16s: 16 + 16 =
      // 32.
      Assert.Equal(32, encrypted.Length);
      // Only the first block is the vector; the second is the encrypted padding.
      Assert.Equal(hex(cipherText), new ArraySegment<byte>(encrypted, 0, 16));
      Assert.Equal(plain, AES.decrypt(encrypted, countingKey(keyLength)));
    }

    [Fact]
    public void decryptRefusesBrokenBlocksAndWrongKeys()
    {
      AESConstants.initAesConstants();
      byte[] encrypted = AES.encrypt(new byte[] { 1, 2, 3 }, countingKey(16));
      // Fifteen bytes is not a whole block and zero bytes is empty, so decrypt refuses both before
      // any cipher work.
      Assert.Null(AES.decrypt(new byte[15], countingKey(16)));
      Assert.Null(AES.decrypt(new byte[0], countingKey(16)));
      // A key other than the one used to encrypt is expected to fail the padding check on the last
      // block.
      Assert.Null(AES.decrypt(encrypted, new byte[16]));
    }
  }
}
