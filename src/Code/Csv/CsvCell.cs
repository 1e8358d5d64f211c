/*
 * An immutable pair of a cell number and its text, both set once in the constructor.
 */
namespace PelvaFen.Code.Csv
{
	public class CsvCell
	{
		private readonly int _cellNumber;
		private readonly string _value;

		public CsvCell(int cellNumber, string value)
		{
			_cellNumber = cellNumber;
			_value = value;
		}

		public int CellNumber { get { return _cellNumber; } }

		public string Value { get { return _value; } }
	}
}
