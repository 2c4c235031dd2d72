/*
 * Holds two independent strings, each in its own TextBuffer created with the instance; each setter
 * and getter touches only its own buffer.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class DualText
    {
        #region Private Instance Variables
        private TextBuffer firstValue = new TextBuffer();
        private TextBuffer secondValue = new TextBuffer();
        #endregion

        #region Public Instance Constructors

        public DualText()
        {
        }
        #endregion

        #region Public Instance Methods
        public string GetFirstValue()
        {
            return firstValue.i();
        }

        public string GetSecondValue()
        {
            return secondValue.i();
        }

        public void SetFirstValue(string text)
        {
            firstValue.Y(text);
        }

        public void SetSecondValue(string text)
        {
            secondValue.Y(text);
        }

        /// <summary>
        /// Compares only its two arguments, ordinally, and ignores the stored values: equal gives
        /// 0, anything else -1; a null first argument throws NullReferenceException.
        /// </summary>
        public int MatchesText(string first, string second)
        {
            return first.Equals(second) ? 0 : -1;
        }
        #endregion
    }
}
