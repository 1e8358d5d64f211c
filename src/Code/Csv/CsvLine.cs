/*
 * Represents one parsed CSV row as a fixed array of cells, plus the line number the reader
 * assigned.
 */
using System.Collections;
using System.Collections.Generic;

namespace PelvaFen.Code.Csv
{
    public class CsvLine: IReadOnlyList<CsvCell>
    {
        private readonly CsvCell[] _data;
        private readonly int _lineNumber;

        public CsvLine(int lineNumber, List<CsvCell> data) 
        {
            Check.IsNotNull(data, "data");

            _lineNumber = lineNumber;
            // The cells are copied into a private array because CsvReader clears and reuses the
            // same list for the next line right after this constructor returns.
            _data = new CsvCell[data.Count];
            data.CopyTo(_data);
        }

        public int Count
        {
            get
            {
                return _data.Length;
            }
        }

        /// <summary>
        /// This number counts only the lines the reader kept, so it can differ from the physical
        /// line in the file when blank lines were skipped.
        /// </summary>
        public int LineNumber 
        {
            get
            {
                return _lineNumber;
            }
        }

        public IEnumerable<string> Values 
        {
            get
            {
                foreach (var cell in _data)
                    yield return cell.Value;
            }
        }

        public CsvCell this[int index] 
        {
            get
            {
                return _data[index];
            }
        }

        public IEnumerator<CsvCell> GetEnumerator() 
        {
            for (int i = 0; i < _data.Length; i++)
                yield return _data[i];
        }

        /// <summary>
        /// Returns null for an index at or past the end, but a negative index still reaches the
        /// array.
        /// </summary>
        public string GetValue(int index) 
        {
            return index < _data.Length ? _data[index].Value : null;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() 
        {
            return _data.GetEnumerator();
        }
    }
}
