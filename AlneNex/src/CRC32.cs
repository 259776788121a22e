/*
 * Computes the reflected CRC-32 checksum as a HashAlgorithm, so ComputeHash can run it over byte
 * arrays or streams. Each constructor sets the polynomial and calls Initialize, which resets the
 * running register to 0xFFFFFFFF and builds the 256-entry lookup table. HashCore then folds each
 * input byte into the register through the table. HashFinal inverts the register and returns its
 * four bytes in BitConverter order.
 */
using System;
using System.Security.Cryptography;

public partial class Cryptographies
{
    public class CRC32 : HashAlgorithm
    {
        private const uint _DefaultPolynomial = 0xEDB88320; //3988292384

        private uint[] _Table;
        private uint _Polynomial;
        /// <summary>
        /// Running register between HashCore calls; it starts at all ones, so leading zero bytes
        /// still change the result.
        /// </summary>
        private uint _CRC32 = 0xFFFFFFFF;

        // Summary:
        //     Constructor to set initial value for Polynomial
        public CRC32()
        {
            //Hash size must be 32 (size of uint - 32 bit)
            HashSizeValue = 32;

            _Polynomial = _DefaultPolynomial;

            Initialize();
        }

        public CRC32(uint Polynomial)
        {
            HashSizeValue = 32;

            _Polynomial = Polynomial;

            Initialize();
        }

        // Summary:
        //     Override HashCore method
        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            uint idx;

            for (int i = 0; i <= (cbSize - 1); i++)
            {
                // Table index: the register's low byte XOR the input byte, always 0..255.
                idx = ((_CRC32 & 0xFF) ^ array[ibStart + i]);
                // Same as shifting right by eight: 0x12345678 becomes 0x00123456.
                _CRC32 = ((_CRC32 & 0xFFFFFF00) / 0x100) & 0x00FFFFFF;
                _CRC32 ^= _Table[idx];
            }
        }

        // Summary:
        //     Override HashFinal method
        protected override byte[] HashFinal()
        {
            return System.BitConverter.GetBytes(~_CRC32);
        }

        // Summary:
        //     Override Initialize method
        public override void Initialize()
        {
            _CRC32 = 0xFFFFFFFF;
            _Table = BuildTable(_Polynomial);
        }

        // Summary:
        //     Build CRC Table
        private static uint[] BuildTable(uint Polynomial)
        {
            uint[] createTable = new uint[256];
            uint entry;

            for (int i = 0; i <= 0xFF; ++i)
            {
                entry = ((uint)i);
                for (int j = 0; j <= 0x07; ++j)
                {
                    // Reflected form: shift right, and XOR in the polynomial whenever the dropped
                    // bit was 1, eight times per entry.
                    if ((entry & 0x01) == 1)
                        entry = ((entry >> 0x01) ^ Polynomial);
                    else
                        entry >>= 0x01;
                }

                createTable[i] = entry;
            }

            return createTable;

        }
    }

}
