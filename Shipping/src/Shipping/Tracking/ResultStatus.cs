/*
 * Pairs an integer code with a text held in a TextBuffer. Both the constructor and Reset set the
 * code to 0 and pass the buffer through O.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class ResultStatus : System.ICloneable
    {
        #region Private Instance Variables
        private int code;
        private TextBuffer text = new TextBuffer();
        #endregion

        #region Public Instance Constructors

        public ResultStatus()
        {
            Reset();
        }
        #endregion

        #region Public Instance Methods
        public void Reset()
        {
            code = 0;
            text.O();
        }

        public string GetText()
        {
            return text.i();
        }

        public int GetCode()
        {
            return code;
        }

        public void SetText(string value)
        {
            text.Y(value);
        }

        public void SetCode(int value)
        {
            code = value;
        }

        public int CompareText(string first, string second)
        {
            return first.Equals(second) ? 0 : -1;
        }

        /// <summary>
        /// Unlike a plain memberwise copy, this gives the copy a fresh TextBuffer holding this
        /// instance's text, so text setters on the copy and on the original go to different
        /// buffers.
        /// </summary>
        public object Clone()
        {
            ResultStatus copy = (ResultStatus)MemberwiseClone();
            copy.text = new TextBuffer();
            copy.text.Y(text.i());
            return copy;
        }
        #endregion
    }
}
