/*
 * Carries the state that text and barcode producers read while one batch of pages is prepared: the
 * current label set, the ordinal of the label being drawn, named counters and the code bar data.
 * The preparer calls StartNewLabelSet for each set and StartNewLabelInstance before each label;
 * the first drops the cached code bar producer and sets the ordinal to -1, the second drops the
 * cached code bar text and unlocks every counter. One StringBuilder is cleared and reused by each
 * text production.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelvaFen.Code.LabelPrinting.Functions;
using PelvaFen.Code.XmlElements;

namespace PelvaFen.Code.LabelPrinting
{
    internal class PrintingContext
    {
        /// <summary>
        /// Shared by all contexts; used when a set has neither a prefix box nor a specimen box.
        /// </summary>
        private static readonly ConstTextProducer _noDataProducer = new ConstTextProducer(CodeBarNoDataText);

        // Maps functions IDs into current data.
        private readonly Dictionary<string, IncrementData> _fnIncrementData;
        private readonly bool _isPreviewMode;
        private readonly TextParser _parser;
        private readonly StringBuilder _sb;
        private string _currentCodeBarData;
        private ITextProducer _currentCodeBarDataProducer;
        private LabelSet _currentLabelSet;
        private int _ordinal;

        public PrintingContext(bool isPreviewMode)
        {
            _isPreviewMode = isPreviewMode;
            _sb = new StringBuilder();
            _parser = new TextParser();
            _fnIncrementData = new Dictionary<string, IncrementData>();
        }

        public const string CodeBarNoDataText = "NO DATA";

        /// <summary>
        /// Gets a value indicating whether the pages are prepared for preview.
        /// </summary>
        public bool IsPreviewMode => _isPreviewMode;

        public int Ordinal => _ordinal;

        public TextParser Parser => _parser;

        /// <summary>
        /// The producer runs only on the first call after a set or instance starts; later calls for
        /// the same label return the cached string.
        /// </summary>
        public string GetCodeBarData()
        {
            if (_currentCodeBarData == null)
            {
                var producer = GetCodeBarDataProducer();
                producer.Produce(this, _sb.Clear());
                _currentCodeBarData = _sb.ToString();
            }

            return _currentCodeBarData;
        }

        // This function will never return null.
        public IncrementData GetIncrementData(string name, int begin)
        {
            IncrementData result;

            // begin matters only on the first request for a name; later calls reuse the stored
            // counter whatever begin they pass, and nothing clears the map between sets, so
            // counters keep running across sets.
            if (!_fnIncrementData.TryGetValue(name, out result))
            {
                result = new IncrementData(begin);
                _fnIncrementData.Add(name, result);
            }

            return result;
        }

        /// <summary>
        /// The text is parsed anew on every call, and the result is copied out of the shared buffer
        /// before the next call clears it.
        /// </summary>
        public string ProcessText(string text)
        {
            var textProducer = _parser.Parse(text);
            textProducer.Produce(this, _sb.Clear());
            return _sb.ToString();
        }

        public void StartNewLabelInstance(int ordinal)
        {
            _ordinal = ordinal;
            _currentCodeBarData = null;

            // Unlocking lets each counter step once for this label: with begin 1, instances 0, 1
            // and 2 read 1, 2 and 3 if each calls GetNext.
            foreach (var incrementData in _fnIncrementData.Values)
                incrementData.Unlock();
        }

        public void StartNewLabelSet(LabelSet labelSet)
        {
            _currentLabelSet = labelSet;
            _currentCodeBarData = null;
            _currentCodeBarDataProducer = null;
            // -1 marks that no label of the new set has started yet.
            _ordinal = -1;
        }

        /// <summary>
        /// When several boxes carry the same flag, the last one in element order wins. The data is
        /// the prefix text followed directly by the specimen text, with no separator; each text is
        /// parsed on its own, so an ordinal never runs across the join.
        /// </summary>
        private ITextProducer GetCodeBarDataProducer()
        {
            if (_currentCodeBarDataProducer != null)
                return _currentCodeBarDataProducer;

            EL_TextBox prefixBox = null;
            EL_TextBox specimenBox = null;

            // A producer is still built with no current set, falling back to the no-data text.
            if (_currentLabelSet != null)
            {
                foreach (var t in _currentLabelSet.Elements.OfType<EL_TextBox>())
                {
                    switch (t.Flag)
                    {
                        case EL_TextBox.FlagValue.Prefix:
                            prefixBox = t;
                            break;
                        case EL_TextBox.FlagValue.SpecimenID:
                            specimenBox = t;
                            break;
                    }
                }
            }

            if (prefixBox != null)
            {
                _currentCodeBarDataProducer = specimenBox != null
                    ? new CompositeTextProducer(new[] { _parser.Parse(prefixBox.Text), _parser.Parse(specimenBox.Text) })
                    : _parser.Parse(prefixBox.Text);
            }
            else if (specimenBox != null)
            {
                _currentCodeBarDataProducer = _parser.Parse(specimenBox.Text);
            }
            else
            {
                _currentCodeBarDataProducer = _noDataProducer;
            }

            return _currentCodeBarDataProducer;
        }
    }
}
