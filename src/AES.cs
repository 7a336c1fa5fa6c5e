using Microsoft.VisualBasic.CompilerServices;

namespace DraroVex
{
  [StandardModule]
  internal sealed class AES
  {
    /// <summary>
    /// This pads the data with PKCS#7 to whole blocks and encrypts block after block (ECB). The key
    /// holds 16, 24 or 32 bytes, and AESConstants.initAesConstants must have built the tables.
    /// </summary>
    public static byte[] encrypt(byte[] data, byte[] key)
    {
      long[] roundKeys = AES.expandKey(key);
      int padding = AESConstants.aesBlockSize - data.Length % AESConstants.aesBlockSize;
      byte[] padded = new byte[checked (data.Length + padding)];
      AESConstants.copyArrayOffset(data, 0L, padded, 0L, data.Length);
      int index = data.Length;
      while (index < padded.Length)
      {
        padded[index] = checked ((byte) padding);
        checked { ++index; }
      }
      return AES.cipherBlocks(padded, roundKeys, new long[4][]
      {
        AESConstants.t1,
        AESConstants.t2,
        AESConstants.t3,
        AESConstants.t4
      }, AESConstants.sBox, 1);
    }

    /// <summary>
    /// This decrypts whole blocks and removes the PKCS#7 padding. Data that is not whole blocks, or
    /// whose padding is not valid (as with a wrong key), gives Nothing.
    /// </summary>
    public static byte[] decrypt(byte[] data, byte[] key)
    {
      if (data.Length == 0 || data.Length % AESConstants.aesBlockSize != 0)
        return null;
      long[] roundKeys = AES.decryptionKeys(AES.expandKey(key));
      byte[] plain = AES.cipherBlocks(data, roundKeys, new long[4][]
      {
        AESConstants.t5,
        AESConstants.t6,
        AESConstants.t7,
        AESConstants.t8
      }, AESConstants.sInverseBox, 3);
      int padding = plain[checked (plain.Length - 1)];
      if (padding == 0 || padding > AESConstants.aesBlockSize)
        return null;
      int index = checked (plain.Length - padding);
      while (index < plain.Length)
      {
        if (plain[index] != padding)
          return null;
        checked { ++index; }
      }
      byte[] result = new byte[checked (plain.Length - padding)];
      AESConstants.copyArray(plain, result);
      return result;
    }

    /// <summary>
    /// This expands a key of 4 * Nk bytes into 4 * (Nk + 7) words, the encryption round keys of
    /// Nk + 6 rounds. Every Nk-th word takes the rotated, substituted previous word and a round
    /// constant; with 8 key words, the word in the middle of each group is substituted as well.
    /// </summary>
    public static long[] expandKey(byte[] key)
    {
      int keyWords = key.Length / 4;
      long[] words = new long[checked (4 * (keyWords + 7))];
      int index = 0;
      while (index < keyWords)
      {
        words[index] = AES.makeWord(key[checked (4 * index)], key[checked (4 * index + 1)], key[checked (4 * index + 2)], key[checked (4 * index + 3)]);
        checked { ++index; }
      }
      while (index < words.Length)
      {
        long word = words[checked (index - 1)];
        if (index % keyWords == 0)
          word = AES.makeWord(AESConstants.sBox[AES.wordByte(word, 1)], AESConstants.sBox[AES.wordByte(word, 2)], AESConstants.sBox[AES.wordByte(word, 3)], AESConstants.sBox[AES.wordByte(word, 0)]) ^ AESConstants.bitwiseLeftShift(AESConstants.rCon[checked (index / keyWords - 1)], 24);
        else if (keyWords > 6 && index % keyWords == 4)
          word = AES.makeWord(AESConstants.sBox[AES.wordByte(word, 0)], AESConstants.sBox[AES.wordByte(word, 1)], AESConstants.sBox[AES.wordByte(word, 2)], AESConstants.sBox[AES.wordByte(word, 3)]);
        words[index] = words[checked (index - keyWords)] ^ word;
        checked { ++index; }
      }
      return words;
    }

    /// <summary>
    /// This turns encryption round keys into those of the equivalent inverse cipher (FIPS-197,
    /// 5.3.5): the rounds in reverse order, the inner ones through the inverse mix of u1..u4.
    /// </summary>
    public static long[] decryptionKeys(long[] roundKeys)
    {
      int rounds = checked (roundKeys.Length / 4 - 1);
      long[] result = new long[roundKeys.Length];
      int round = 0;
      while (round <= rounds)
      {
        int col = 0;
        do
        {
          long word = roundKeys[checked (4 * (rounds - round) + col)];
          if (round > 0 && round < rounds)
            word = AESConstants.u1[AES.wordByte(word, 0)] ^ AESConstants.u2[AES.wordByte(word, 1)] ^ AESConstants.u3[AES.wordByte(word, 2)] ^ AESConstants.u4[AES.wordByte(word, 3)];
          result[checked (4 * round + col)] = word;
          ++col;
        }
        while (col <= 3);
        checked { ++round; }
      }
      return result;
    }

    /// <summary>
    /// This runs every block of the data through the rounds, moving each block with
    /// copyArrayOffset. Byte k of output column c comes from input column c + k * step, so step 1
    /// shifts the rows to the left for encryption and step 3 to the right for decryption. The
    /// tables mix the inner rounds and the box substitutes the last one.
    /// </summary>
    public static byte[] cipherBlocks(byte[] data, long[] roundKeys, long[][] tables, byte[] box, int step)
    {
      int rounds = checked (roundKeys.Length / 4 - 1);
      byte[] result = new byte[data.Length];
      byte[] block = new byte[AESConstants.aesBlockSize];
      long[] state = new long[4];
      long[] next = new long[4];
      int position = 0;
      while (position < data.Length)
      {
        AESConstants.copyArrayOffset(data, position, block, 0L, AESConstants.aesBlockSize);
        int col = 0;
        do
        {
          state[col] = AES.makeWord(block[4 * col], block[4 * col + 1], block[4 * col + 2], block[4 * col + 3]) ^ roundKeys[col];
          ++col;
        }
        while (col <= 3);
        int round = 1;
        while (round <= rounds)
        {
          col = 0;
          do
          {
            if (round < rounds)
            {
              next[col] = tables[0][AES.wordByte(state[col], 0)] ^ tables[1][AES.wordByte(state[(col + step) % 4], 1)] ^ tables[2][AES.wordByte(state[(col + 2 * step) % 4], 2)] ^ tables[3][AES.wordByte(state[(col + 3 * step) % 4], 3)];
            }
            else
            {
              next[col] = AES.makeWord(box[AES.wordByte(state[col], 0)], box[AES.wordByte(state[(col + step) % 4], 1)], box[AES.wordByte(state[(col + 2 * step) % 4], 2)], box[AES.wordByte(state[(col + 3 * step) % 4], 3)]);
            }
            next[col] ^= roundKeys[checked (4 * round + col)];
            ++col;
          }
          while (col <= 3);
          long[] swap = state;
          state = next;
          next = swap;
          checked { ++round; }
        }
        AESConstants.copyArrayOffset(AES.toBytes(state), 0L, result, position, AESConstants.aesBlockSize);
        checked { position += AESConstants.aesBlockSize; }
      }
      return result;
    }

    /// <summary>
    /// This packs four bytes into a 32-bit word with b0 in the top byte, as a signed value.
    /// </summary>
    public static long makeWord(byte b0, byte b1, byte b2, byte b3)
    {
      return AESConstants.bitwiseLeftShift(b0, 24) | AESConstants.bitwiseLeftShift(b1, 16) | AESConstants.bitwiseLeftShift(b2, 8) | b3;
    }

    /// <summary>
    /// This returns byte k of a 32-bit word, byte 0 being the top one.
    /// </summary>
    public static int wordByte(long word, int k)
    {
      return checked ((int) (AESConstants.bitwiseUnsignedRightShift(word, (byte) (24 - 8 * k)) & byte.MaxValue));
    }

    public static byte[] toBytes(long[] words)
    {
      byte[] result = new byte[checked (4 * words.Length)];
      int index = 0;
      while (index < result.Length)
      {
        result[index] = checked ((byte) AES.wordByte(words[index / 4], index % 4));
        checked { ++index; }
      }
      return result;
    }
  }
}
