/*
 * Stores a key string and a value string, each in its own TextBuffer, read and written
 * independently. Clone returns a memberwise copy.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class TextPair : System.ICloneable
    {
        #region Private Instance Variables
        private TextBuffer keyText = new TextBuffer();
        private TextBuffer valueText = new TextBuffer();
        #endregion

        #region Public Instance Constructors

        public TextPair()
        {
        }
        #endregion

        #region Public Instance Methods
        public string GetKey()
        {
            return keyText.i();
        }

        public string GetValue()
        {
            return valueText.i();
        }

        public void SetKey(string text)
        {
            keyText.Y(text);
        }

        public void SetValue(string text)
        {
            valueText.Y(text);
        }

        public int MatchesText(string first, string second)
        {
            return first.Equals(second) ? 0 : -1;
        }

        /// <summary>
        /// MemberwiseClone copies the buffer references, so the copy and this instance use the same
        /// key and value TextBuffer objects.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
