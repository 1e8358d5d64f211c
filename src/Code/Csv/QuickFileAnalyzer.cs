/*
 * Guesses the value separator and text encoding from a leading byte sample. DoAnalyze clears
 * earlier results, optionally checks for a byte order mark, and tallies byte values separately for
 * even and odd offsets. It then picks the separator from those tallies and, only if no byte order
 * mark set the encoding, infers the encoding from them. DetectedEncoding stays null when nothing
 * matches.
 */
using System;
using System.Text;

namespace PelvaFen.Code.Csv
{
    public class QuickFileAnalyzer
    {
        public char DataSeparator { get; private set; }
        public Encoding DetectedEncoding { get; private set; }
        public int[] EvenStat { get; private set; }
        public int[] OddStat { get; private set; }

        public const byte HorizontalTab = 0x09;
        public const byte Comma = 0x2C;
        public const byte Semicolon = 0x3B;
        public const byte VerticalBar = 0x7C;

        public void Analyze(byte[] dataSample, bool readBom = true) 
        {
            if (dataSample == null)
                throw new ArgumentNullException("dataSample");

            DoAnalyze(dataSample, dataSample.Length, readBom);
        }

        public void Analyze(byte[] dataSample, int sampleLength, bool readBom = true) 
        {
            if (dataSample == null)
                throw new ArgumentNullException("dataSample");

            if (sampleLength < 0
                || sampleLength > dataSample.Length)
                throw new ArgumentOutOfRangeException("sampleLength");

            DoAnalyze(dataSample, sampleLength, readBom);
        }

        private void CountBytes(byte[] dataSample, int sampleLength) 
        {
            // Each table holds one counter per byte value. The loop advances i twice per pass, so
            // bytes alternate between the two tables: 61 00 62 00 gives EvenStat[0x61]=1,
            // EvenStat[0x62]=1 and OddStat[0]=2.
            EvenStat = new int[byte.MaxValue + 1];
            OddStat = new int[byte.MaxValue + 1];
            for (int i = 0; i < sampleLength; i++) 
            {
                EvenStat[dataSample[i]]++;
                if (++i < sampleLength)
                    OddStat[dataSample[i]]++;
            }
        }

        private void DoAnalyze(byte[] dataSample, int sampleLength, bool readBom)
        {
            Reset();

            if (readBom)
                ReadBom(dataSample, sampleLength);

            CountBytes(dataSample, sampleLength);
            GuessDataSeparator();
            
            if (DetectedEncoding == null)
                GuessEncoding(dataSample, sampleLength);
        }

        private void GuessDataSeparator() 
        {
            // The most frequent candidate wins. Because the comparisons are strict, ties keep the
            // earlier candidate in the order comma, tab, semicolon, vertical bar, and a sample
            // containing none of them gives comma.
            byte result = Comma;
            int count = EvenStat[Comma] + OddStat[Comma];

            int newCount = EvenStat[HorizontalTab] + OddStat[HorizontalTab];
            if (newCount > count) 
            {
                result = HorizontalTab;
                count = newCount;
            }

            newCount = EvenStat[Semicolon] + OddStat[Semicolon];
            if (newCount > count)
            {
                result = Semicolon;
                count = newCount;
            }

            newCount = EvenStat[VerticalBar] + OddStat[VerticalBar];
            if (newCount > count)
                result = VerticalBar;

            DataSeparator = (char)result;
        }

        private void GuessEncoding(byte[] dataSample, int sampleLength) 
        {
            // Samples under 256 bytes get no guess.
            if (sampleLength < 256)
                return;

            // ASCII text in UTF-16 has a zero in every other byte. If more than a quarter of the
            // sample is zeros at even offsets, the result is big-endian, and at odd offsets,
            // little-endian. For 1000 bytes the threshold is 250. Equal zero counts take the
            // odd-offset branch.
            int threshold = sampleLength >> 2;
            if (EvenStat[0] > OddStat[0])
            {
                if (EvenStat[0] > threshold)
                {
                    DetectedEncoding = Encoding.BigEndianUnicode;
                    return;
                }
            }
            else
            {
                if (OddStat[0] > threshold)
                {
                    DetectedEncoding = Encoding.Unicode;
                    return;
                }
            }

            // Sums the continuation bytes that UTF-8 lead bytes predict: one each after C0–DF, two
            // after E0–EF and three after F0–F7.
            int multibyte = 0;
            for (byte b = 0xC0; b <= 0xDF; b++)
                multibyte += EvenStat[b] + OddStat[b];
            for (byte b = 0xE0; b <= 0xEF; b++)
                multibyte += 2 * (EvenStat[b] + OddStat[b]);
            for (byte b = 0xF0; b <= 0xF7; b++)
                multibyte += 3 * (EvenStat[b] + OddStat[b]);

            int singlebyte = 0;
            for (byte b = 0x80; b <= 0xBF; b++)
                singlebyte += EvenStat[b] + OddStat[b];

            int delta = singlebyte - multibyte;
            // UTF-8 is chosen when predicted and actual continuation counts differ by at most
            // multibyte/32 + 1. With 64 predicted and 65 found, maxBinary is 3 and a delta of 1
            // passes. Pure ASCII gives 0 and 0, so it is also reported as UTF-8.
            int maxBinary = (multibyte >> 5) + 1;
            if (delta <= maxBinary && delta >= -maxBinary)
                DetectedEncoding = Encoding.UTF8;
        }

        private void ReadBom(byte[] dataSample, int sampleLength) 
        {
            if (sampleLength < 2)
                return;

            // FF FE followed by 00 00 is read as UTF-32 little-endian, not UTF-16.
            switch (dataSample[0])
            {
                case 0x00:
                    break;
                case 0x2B:
                    if (sampleLength > 2
                        && dataSample[1] == 0x2F
                        && dataSample[2] == 0x76)
                        DetectedEncoding = Encoding.UTF7;
                    break;
                case 0xEF:
                    if (sampleLength > 2
                        && dataSample[1] == 0xBB
                        && dataSample[2] == 0xBF)
                        DetectedEncoding = Encoding.UTF8;
                    break;
                case 0xFE:
                    if (dataSample[1] == 0xFF)
                        DetectedEncoding = Encoding.BigEndianUnicode;
                    break;
                case 0xFF:
                    if (dataSample[1] == 0xFE)
                        DetectedEncoding = sampleLength > 3
                            && dataSample[2] == 0x00
                            && dataSample[3] == 0x00
                                ? Encoding.UTF32
                                : Encoding.Unicode;
                    break;
            }
        }

        private void Reset()
        {
            // DataSeparator is not cleared because GuessDataSeparator always sets it again.
            DetectedEncoding = null;
            EvenStat = null;
            OddStat = null;
        }
    }
}
