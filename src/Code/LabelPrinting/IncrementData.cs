/*
 * Counts upward one step per label: GetNext advances only on its first call after construction or
 * Unlock, so begin 5 returns 5, 5, then 6 after Unlock.
 */
namespace PelvaFen.Code.LabelPrinting
{
    internal class IncrementData
    {
        private bool _isGenerated;
        private int _value;

        public IncrementData(int begin)
        {
            _value = begin - 1;
            _isGenerated = false;
        }

        public int GetNext()
        {
            if (!_isGenerated)
            {
                _value++;
                _isGenerated = true;
            }
            return _value;
        }

        public void Unlock()
        {
            _isGenerated = false;
        }
    }
}
