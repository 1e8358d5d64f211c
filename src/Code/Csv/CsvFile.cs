/*
 * Holds the parsed lines of one CSV file behind a read-only list interface. Lines still exposes
 * the underlying mutable list so CsvReader can append to it.
 */
using System.Collections;
using System.Collections.Generic;

namespace PelvaFen.Code.Csv
{
    public class CsvFile: IReadOnlyList<CsvLine>
    {
        private readonly List<CsvLine> _lines;

        public CsvFile() 
        {
            _lines = new List<CsvLine>();
        }

        public int Count 
        {
            get
            {
                return _lines.Count;
            }
        }

        public List<CsvLine> Lines
        {
            get { return _lines; }
        }

        public CsvLine this[int index] 
        {
            get
            {
                return _lines[index];
            }
        }

        public IEnumerator<CsvLine> GetEnumerator() 
        {
            return _lines.GetEnumerator();
        }

        /// <summary>
        /// Unlike the indexer, which throws for an index out of range, this returns null for any
        /// index outside 0 to Count - 1.
        /// </summary>
        public CsvLine GetLine(int index) 
        {
            if (index >= 0 && index < _lines.Count)
                return _lines[index];
            
            return null;
        }

        IEnumerator IEnumerable.GetEnumerator() 
        {
            return _lines.GetEnumerator();
        }
    }
}
