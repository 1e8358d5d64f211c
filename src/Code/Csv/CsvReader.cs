/*
 * Parses delimited text one character at a time with a three-state machine: Open for unquoted
 * text, InWord inside quotes, and QuoteReaded just after a quote inside a quoted cell. FinishWord
 * turns the buffered characters into a CsvCell, FinishLine wraps the collected cells into a
 * CsvLine, and Reset clears the line and cell counters at the start of each Read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PelvaFen.Code.Csv
{
    public class CsvReader
    {
        private const char Cr = '\r';
        private const char Lf = '\n';
        private const char Quote = '"';
        private const int StreamReaderBufferSize = 65536;

        private readonly Func<char, char> _binaryReplacement;
        private readonly Encoding _encoding;
        private readonly char _valueSeparator;

        private int _lineNumber = 0;
        private int _cellNumber = 0;

        public CsvReader(char valueSeparator, Encoding defaultEncoding, Func<char, char> binaryReplacement = null)
        {
            if (defaultEncoding == null)
                throw new ArgumentNullException("defaultEncoding");

            _encoding = defaultEncoding;
            _valueSeparator = valueSeparator;
            _binaryReplacement = binaryReplacement;
        }

        public CsvFile Read(Stream stream)
        {
            // A byte order mark overrides the default encoding because detection is on. The last
            // argument keeps the caller's stream open after the reader is disposed.
            using (var reader = new StreamReader(stream, _encoding, true, StreamReaderBufferSize, true))
                return Read(reader);
        }

        public CsvFile Read(TextReader reader)
        {
            Reset();

            // Empty input yields null rather than an empty CsvFile.
            if (reader.Peek() == -1)
                return null;

            var result = new CsvFile();
            var line = new List<CsvCell>();
            var word = new StringBuilder();
            var state = ReadState.Open;

            int c;
            while ((c = reader.Read()) >= 0)
            {
                // NUL characters are dropped in every state before any other handling.
                if (c == 0)
                    continue;

                var ch = (char)c;
                switch (state)
                {
                    case ReadState.Open:
                        // A CR is ignored here and only LF ends a line, so both CRLF and bare LF
                        // endings work.
                        if (ch == Cr)
                        {

                        }
                        else if (ch == Lf)
                        {
                            FinishWord(line, word);
                            FinishLine(result, line);
                        }
                        else if (ch == _valueSeparator)
                        {
                            FinishWord(line, word);
                        }
                        else if (ch == Quote && word.Length == 0)
                        {
                            // A quote opens a quoted cell only at the start of a cell. A quote in
                            // the middle of unquoted text is kept as a literal character.
                            state = ReadState.InWord;
                        }
                        else
                        {
                            // A tab counts as a control character, so unless it is the separator,
                            // a tab in unquoted text goes through HandleBinaryData.
                            if (char.IsControl(ch))
                                ch = HandleBinaryData(ch);
                            word.Append(ch);
                        }
                        break;
                    case ReadState.InWord:
                        if (ch == Quote)
                        {
                            state = ReadState.QuoteReaded;
                        }
                        else
                        {
                            // Inside quotes every character is kept as is, including separators,
                            // line breaks and control characters.
                            word.Append(ch);
                        }
                        break;
                    case ReadState.QuoteReaded:
                        if (ch == Cr)
                        {
                            state = ReadState.Open;
                        }
                        else if (ch == Lf)
                        {
                            FinishWord(line, word);
                            FinishLine(result, line);
                            state = ReadState.Open;
                        }
                        else if (ch == _valueSeparator)
                        {
                            FinishWord(line, word);
                            state = ReadState.Open;
                        }
                        else if (ch == Quote)
                        {
                            // Two quotes in a row yield one literal quote. For example, "a""b",c
                            // gives the cells a"b and c.
                            word.Append(ch);
                            state = ReadState.InWord;
                        }
                        else
                        {
                            if (char.IsControl(ch))
                                ch = HandleBinaryData(ch);

                            // Any text after a closing quote joins the same cell, and parsing
                            // continues unquoted.
                            state = ReadState.Open;
                            word.Append(ch);
                        }
                        break;
                }
            }

            // Flushes the last cell and line when input ends without a newline. An unclosed quote
            // ends the cell with whatever was read.
            FinishWord(line, word);
            FinishLine(result, line);

            return result;
        }

        private void FinishLine(CsvFile result, List<CsvCell> line) 
        {
            // Drops a line made of a single empty cell, such as the empty text after a trailing
            // newline. A line like ,, has three cells and is kept.
            if (line.Count > 1 || (line.Count == 1 && !string.IsNullOrEmpty(line[0].Value)))
                result.Lines.Add(new CsvLine(++_lineNumber, line));

            line.Clear();
            _cellNumber = 0;
        }

        private void FinishWord(List<CsvCell> line, StringBuilder word) 
        {
            // The cell number restarts at one on each line.
            line.Add(new CsvCell(++_cellNumber, word.ToString()));
            word.Clear();
        }

        private char HandleBinaryData(char c) 
        {
            if (_binaryReplacement != null)
                return _binaryReplacement(c);

            // Without a replacement function, a control character in unquoted text aborts the
            // whole Read.
            throw new BinaryDataFoundException();
        }

        private void Reset()
        {
            _lineNumber = 0;
            _cellNumber = 0;
        }

        enum ReadState
        {
            Open, InWord, QuoteReaded
        }
    }
}
