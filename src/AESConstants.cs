/*
 * Builds at run time the lookup tables for AES: the GF(2^8) exp and log tables, the S-box and its
 * inverse, 32-bit word tables that combine the S-box with the mix matrix for both directions, and
 * the round constants. Every array starts zeroed, so initAesConstants must run before any table is
 * read. It fills them in dependency order: exp, then log, then the boxes, then the inverted mix
 * matrix, then the t and u tables, then rCon. The shift helpers emulate 32-bit shifts on long
 * values, and the copy helpers move bytes between buffers.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DraroVex
{
  [StandardModule]
  internal sealed class AESConstants
  {
    /// <summary>
    /// Holds the byte counts 16, 32 and 24, in that index order, once initAesConstants has run.
    /// </summary>
    public static int[] aesKeySize = new int[3];
    /// <summary>
    /// exp[i] is the generator raised to the power i in GF(2^8); exp[255] comes back to 1, so
    /// exponent sums can be reduced mod 255.
    /// </summary>
    public static int[] exp = new int[256];
    /// <summary>
    /// Inverse of exp for nonzero bytes; log[0] stays 0, so callers must test for zero before using
    /// it.
    /// </summary>
    public static int[] log = new int[256];
    public static byte[] sBox = new byte[256];
    public static byte[] sInverseBox = new byte[256];
    /// <summary>
    /// t1..t4 hold sBox[x] times rows 0..3 of the forward mix matrix, packed one product per byte
    /// with column 0 in the top byte; t5..t8 do the same with the inverse box and inverse matrix.
    /// </summary>
    public static long[] t1 = new long[256];
    public static long[] t2 = new long[256];
    public static long[] t3 = new long[256];
    public static long[] t4 = new long[256];
    public static long[] t5 = new long[256];
    public static long[] t6 = new long[256];
    public static long[] t7 = new long[256];
    public static long[] t8 = new long[256];
    /// <summary>
    /// Same packing as t5..t8 but applied to the raw index with no inverse S-box lookup.
    /// </summary>
    public static long[] u1 = new long[256];
    public static long[] u2 = new long[256];
    public static long[] u3 = new long[256];
    public static long[] u4 = new long[256];
    /// <summary>
    /// Thirty successive powers of 2 in the field, starting at 1.
    /// </summary>
    public static byte[] rCon = new byte[30];
    public const int aesBlockSize = 16;

    public static void initAesConstants()
    {
      AESConstants.aesKeySize[0] = 16;
      AESConstants.aesKeySize[1] = 32;
      AESConstants.aesKeySize[2] = 24;
      // Reduction polynomial; XOR-ing it into a 9-bit value clears bit 8 and brings the value back
      // into byte range.
      int polynomial = 283;
      AESConstants.exp[0] = 1;
      int power = 1;
      int value;
      do
      {
        // Multiplies the previous power by 3 as (x*2) XOR x. For example, exp[1] = 2^1 = 3 and
        // exp[2] = 6^3 = 5.
        value = checked ((int) (AESConstants.bitwiseLeftShift(AESConstants.exp[power - 1], 1) ^ AESConstants.exp[power - 1]));
        if ((value & 256) != 0)
          value ^= polynomial;
        AESConstants.exp[power] = value;
        ++power;
      }
      while (power <= 255);
      // Covers 1..254 only: exp[255] is 1 again, and writing it would overwrite log[1] = 0 with
      // 255.
      int logIndex = 1;
      do
      {
        AESConstants.log[AESConstants.exp[logIndex]] = logIndex;
        ++logIndex;
      }
      while (logIndex <= 254);
      object affineMatrix = new int[8, 8]
      {
        { 1, 1, 1, 1, 1, 0, 0, 0 },
        { 0, 1, 1, 1, 1, 1, 0, 0 },
        { 0, 0, 1, 1, 1, 1, 1, 0 },
        { 0, 0, 0, 1, 1, 1, 1, 1 },
        { 1, 0, 0, 0, 1, 1, 1, 1 },
        { 1, 1, 0, 0, 0, 1, 1, 1 },
        { 1, 1, 1, 0, 0, 0, 1, 1 },
        { 1, 1, 1, 1, 0, 0, 0, 1 }
      };
      object affineVector = new int[8] { 0, 1, 1, 0, 0, 0, 1, 1 };
      // Multiplicative inverse of each byte as 8 bits, with index 0 the most significant bit; row
      // 0 stays all zero, so 0 maps to 0.
      byte[,] inverseBits = new byte[256, 8];
      // The inverse of 1 is 1, so only its low bit is set; the loop below starts at 2.
      inverseBits[1, 7] = 1;
      int element = 2;
      int bit;
      do
      {
        // Inverse as exp[255 - log e], because log of the inverse is -log e mod 255.
        value = AESConstants.exp[checked (255 - AESConstants.log[element])];
        bit = 0;
        do
        {
          inverseBits[element, bit] = unchecked ((byte) (AESConstants.bitwiseUnsignedRightShift(value, (byte) (7 - bit)) & 1L));
          ++bit;
        }
        while (bit <= 7);
        ++element;
      }
      while (element <= 255);
      byte[,] affineBits = new byte[256, 8];
      int row = 0;
      do
      {
        int col = 0;
        do
        {
          // Starts each output bit from the constant vector, then XORs in the matrix row dotted
          // with the inverse bits (affine step).
          affineBits[row, col] = Conversions.ToByte(NewLateBinding.LateIndexGet(affineVector, new object[1]
          {
            col
          }, null));
          int k = 0;
          do
          {
            affineBits[row, col] = Conversions.ToByte(Operators.XorObject(affineBits[row, col], Operators.MultiplyObject(NewLateBinding.LateIndexGet(affineMatrix, new object[2]
            {
              col,
              k
            }, null), inverseBits[row, k])));
            ++k;
          }
          while (k <= 7);
          ++col;
        }
        while (col <= 7);
        ++row;
      }
      while (row <= 255);
      int sIndex = 0;
      do
      {
        // Packs the eight bits back into a byte with column 0 as bit 7, matching how inverseBits
        // was unpacked.
        AESConstants.sBox[sIndex] = unchecked ((byte) AESConstants.bitwiseLeftShift(affineBits[sIndex, 0], 7));
        int col = 1;
        do
        {
          AESConstants.sBox[sIndex] = unchecked ((byte) (AESConstants.sBox[sIndex] ^ AESConstants.bitwiseLeftShift(affineBits[sIndex, col], (byte) (7 - col))));
          ++col;
        }
        while (col <= 7);
        // The inverse box is filled by reversing each forward entry, so it depends on sBox being a
        // permutation.
        AESConstants.sInverseBox[AESConstants.sBox[sIndex] & 255] = unchecked ((byte) sIndex);
        ++sIndex;
      }
      while (sIndex <= 255);
      object mixMatrix = new int[4, 4]
      {
        { 2, 1, 1, 3 },
        { 3, 2, 1, 1 },
        { 1, 3, 2, 1 },
        { 1, 1, 3, 2 }
      };
      // Augmented matrix [M | I] for Gauss-Jordan inversion over GF(2^8); once it is reduced,
      // columns 4..7 hold the inverse.
      object[,] augmented = new object[4, 8];
      int clearRow = 0;
      do
      {
        int col = 0;
        do
        {
          augmented[clearRow, col] = 0;
          ++col;
        }
        while (col <= 7);
        ++clearRow;
      }
      while (clearRow <= 3);
      int fillRow = 0;
      do
      {
        int col = 0;
        do
        {
          augmented[fillRow, col] = NewLateBinding.LateIndexGet(mixMatrix, new object[2]
          {
            fillRow,
            col
          }, null);
          ++col;
        }
        while (col <= 3);
        augmented[fillRow, fillRow + 4] = 1;
        ++fillRow;
      }
      while (fillRow <= 3);
      int pivotRow = 0;
      byte swap;
      byte[,] inverseMix;
      byte[,] forwardMix;
      do
      {
        byte pivot = Conversions.ToByte(augmented[pivotRow, pivotRow]);
        // A zero pivot forces a row swap with a later row that has a nonzero entry in this column.
        if (pivot == 0)
        {
          int swapRow = pivotRow + 1;
          while (Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectEqual(augmented[swapRow, pivotRow], 0, false), swapRow < 4)))
            checked { ++swapRow; }
          if (swapRow == 4)
          {
            // Early return leaves the t, u and rCon tables all zero.
            Interaction.MsgBox("La matriz utilizada en AES no es invertible", MsgBoxStyle.OkOnly, null);
            return;
          }
          int col = 0;
          do
          {
            swap = Conversions.ToByte(augmented[pivotRow, col]);
            augmented[pivotRow, col] = augmented[swapRow, col];
            augmented[swapRow, col] = swap;
            ++col;
          }
          while (col <= 7);
          pivot = Conversions.ToByte(augmented[pivotRow, pivotRow]);
        }
        int scaleCol = 0;
        do
        {
          // Divides the pivot row by the pivot using logs: a/p = exp[(255 + log a - log p) mod
          // 255]; the +255 keeps the index non-negative.
          if (Operators.ConditionalCompareObjectNotEqual(augmented[pivotRow, scaleCol], 0, false))
            augmented[pivotRow, scaleCol] = AESConstants.exp[checked (255 + AESConstants.log[Conversions.ToInteger(Operators.AndObject(augmented[pivotRow, scaleCol], 255))] - AESConstants.log[pivot & 255]) % 255];
          ++scaleCol;
        }
        while (scaleCol <= 7);
        int otherRow = 0;
        do
        {
          if (pivotRow != otherRow)
          {
            int col = pivotRow + 1;
            while (col <= 7)
            {
              // Subtracts (XORs) the pivot row scaled by this row's entry in the pivot column.
              // Only columns after the pivot need updating, because the pivot column is zeroed
              // just below.
              augmented[otherRow, col] = Operators.XorObject(augmented[otherRow, col], AESConstants.multiplication(Conversions.ToInteger(augmented[pivotRow, col]), Conversions.ToInteger(augmented[otherRow, pivotRow])));
              checked { ++col; }
            }
            augmented[otherRow, pivotRow] = 0;
          }
          ++otherRow;
        }
        while (otherRow <= 3);
        ++pivotRow;
      }
      while (pivotRow <= 3);
      inverseMix = new byte[4, 4];
      int inverseRow = 0;
      do
      {
        int col = 0;
        do
        {
          // Copies the right half, which now holds the inverse of mixMatrix.
          inverseMix[inverseRow, col] = Conversions.ToByte(augmented[inverseRow, checked (col + 4)]);
          ++col;
        }
        while (col <= 3);
        ++inverseRow;
      }
      while (inverseRow <= 3);
      forwardMix = new byte[4, 4];
      int forwardRow = 0;
      do
      {
        int col = 0;
        do
        {
          forwardMix[forwardRow, col] = Conversions.ToByte(NewLateBinding.LateIndexGet(mixMatrix, new object[2]
          {
            forwardRow,
            col
          }, null));
          ++col;
        }
        while (col <= 3);
        ++forwardRow;
      }
      while (forwardRow <= 3);
      int tableIndex = 0;
      do
      {
        int sValue = AESConstants.sBox[tableIndex];
        // Each call yields one 32-bit word: four field products of the box value with one matrix
        // row.
        AESConstants.t1[tableIndex] = AESConstants.mul4(sValue, forwardMix, 0);
        AESConstants.t2[tableIndex] = AESConstants.mul4(sValue, forwardMix, 1);
        AESConstants.t3[tableIndex] = AESConstants.mul4(sValue, forwardMix, 2);
        AESConstants.t4[tableIndex] = AESConstants.mul4(sValue, forwardMix, 3);
        int sInverseValue = AESConstants.sInverseBox[tableIndex];
        AESConstants.t5[tableIndex] = AESConstants.mul4(sInverseValue, inverseMix, 0);
        AESConstants.t6[tableIndex] = AESConstants.mul4(sInverseValue, inverseMix, 1);
        AESConstants.t7[tableIndex] = AESConstants.mul4(sInverseValue, inverseMix, 2);
        AESConstants.t8[tableIndex] = AESConstants.mul4(sInverseValue, inverseMix, 3);
        AESConstants.u1[tableIndex] = AESConstants.mul4(tableIndex, inverseMix, 0);
        AESConstants.u2[tableIndex] = AESConstants.mul4(tableIndex, inverseMix, 1);
        AESConstants.u3[tableIndex] = AESConstants.mul4(tableIndex, inverseMix, 2);
        AESConstants.u4[tableIndex] = AESConstants.mul4(tableIndex, inverseMix, 3);
        ++tableIndex;
      }
      while (tableIndex <= 255);
      AESConstants.rCon[0] = 1;
      int rConValue = 1;
      int rConIndex = 1;
      do
      {
        // Doubles in the field, so after 128 the next value is 256 XOR 283 = 27.
        rConValue = AESConstants.multiplication(2, rConValue);
        AESConstants.rCon[rConIndex] = unchecked ((byte) rConValue);
        ++rConIndex;
      }
      while (rConIndex <= 29);
    }

    /// <summary>
    /// Arithmetic right shift by floor division, since Conversion.Int rounds toward negative
    /// infinity; for example, -5 shifted by 1 gives Int(-2.5) = -3.
    /// </summary>
    public static long bitwiseRightShift(long value, byte shift)
    {
      long result = value;
      if (shift > 0)
      {
        long divisor = checked ((long) Math.Round(Math.Pow(2.0, shift)));
        result = checked ((long) Conversion.Int((double) result / (double) divisor));
      }
      return result;
    }

    /// <summary>
    /// Emulates a logical right shift of a 32-bit value held in a long, with bit 31 treated as an
    /// unsigned bit rather than a sign.
    /// </summary>
    public static long bitwiseUnsignedRightShift(long value, byte shift)
    {
      long result;
      long signBit = 0;
      if (shift > 0)
      {
        // Records bit 31 as 2^30 so that dividing it by 2^(shift-1) places it at bit 31 - shift.
        if ((value & -2147483648L) != 0L)
          signBit = 1073741824L;
        long divisor = checked ((long) Math.Round(Math.Pow(2.0, shift)));
        // Bits 1..30 are divided by 2^shift. Bit 0 is masked off, which is harmless because any
        // shift of 1 or more drops it. Example: 0x80000000 shifted by 1 gives 0 | 2^30 =
        // 0x40000000.
        result = (value & 2147483646L) / divisor;
        long shiftedSign = signBit / checked ((long) Math.Round(Math.Pow(2.0, shift - 1.0)));
        result |= shiftedSign;
      }
      else
        result = AESConstants.bitwiseRightShift(value, shift);
      return result;
    }

    /// <summary>
    /// Emulates a 32-bit signed left shift one bit at a time, keeping results within the int range
    /// while stored as long.
    /// </summary>
    public static long bitwiseLeftShift(long value, byte shift)
    {
      long result = value;
      if (shift > 0)
      {
        byte index = 1;
        while (index <= shift)
        {
          // Bit 30 moves into bit 31, which is represented by making the long negative; bit 31 of
          // the input is dropped.
          long highBit = result & 1073741824L;
          // Example: 0x80 shifted by 24 reaches 2^30 after 23 steps, and the last step yields
          // -2147483648.
          result = checked ((result & 1073741823L) * 2L);
          if (highBit != 0L)
            result |= -2147483648L;
          index = checked ((byte) (index + 1));
        }
      }
      return result;
    }

    /// <summary>
    /// Field product via logs, (log a + log b) mod 255. Zero operands are handled first because
    /// log[0] is not a real logarithm.
    /// </summary>
    public static int multiplication(int a, int b)
    {
      return a != 0 & b != 0 ? AESConstants.exp[checked (AESConstants.log[a & 255] + AESConstants.log[b & 255]) % 255] : 0;
    }

    /// <summary>
    /// Returns the products a·b[i,0..3] packed big-endian into one word; words whose top byte is
    /// 0x80 or more come out negative, because bitwiseLeftShift places them in bit 31.
    /// </summary>
    public static long mul4(int a, byte[,] b, int i)
    {
      if (a == 0)
        return 0;
      // Takes the log of a once and reuses it for all four products.
      a = AESConstants.log[a & 255];
      int part0 = b[i, 0] == 0 ? 0 : AESConstants.exp[checked (a + AESConstants.log[b[i, 0] & 255]) % 255] & 255;
      int part1 = b[i, 1] == 0 ? 0 : AESConstants.exp[checked (a + AESConstants.log[b[i, 1] & 255]) % 255] & 255;
      int part2 = b[i, 2] == 0 ? 0 : AESConstants.exp[checked (a + AESConstants.log[b[i, 2] & 255]) % 255] & 255;
      int part3 = b[i, 3] == 0 ? 0 : AESConstants.exp[checked (a + AESConstants.log[b[i, 3] & 255]) % 255] & 255;
      long shifted0 = AESConstants.bitwiseLeftShift(part0, 24);
      long shifted1 = AESConstants.bitwiseLeftShift(part1, 16);
      long shifted2 = AESConstants.bitwiseLeftShift(part2, 8);
      long shifted3 = part3;
      return shifted0 | shifted1 | shifted2 | shifted3;
    }

    /// <summary>
    /// Copies from index 0 for as many elements as the shorter array holds; extra source bytes are
    /// skipped and the rest of the destination is left unchanged.
    /// </summary>
    public static void copyArray(byte[] arraySrc, byte[] arrayDest)
    {
      long srcLength = checked (Information.UBound(arraySrc) - Information.LBound(arraySrc) + 1L);
      long destLength = checked (Information.UBound(arrayDest) - Information.LBound(arrayDest) + 1L);
      long lastIndex = checked (srcLength - 1L);
      long index = 0;
      while (index <= lastIndex)
      {
        if (index < destLength)
          checked { arrayDest[(int) index] = arraySrc[(int) index]; }
        checked { ++index; }
      }
    }

    /// <summary>
    /// Copies arrayLength bytes from srcPos onward to destPos onward. A length of zero or less
    /// copies nothing, and positions past either array's end throw IndexOutOfRangeException.
    /// </summary>
    public static void copyArrayOffset(
      byte[] arraySrc,
      long srcPos,
      byte[] arrayDest,
      long destPos,
      long arrayLength)
    {
      long lastIndex = checked (arrayLength - 1L);
      long index = 0;
      while (index <= lastIndex)
      {
        if (index < arrayLength)
          checked { arrayDest[(int) (destPos + index)] = arraySrc[(int) (srcPos + index)]; }
        checked { ++index; }
      }
    }
  }
}
