/*
 * Holds a record of seven integers plus a label and a description, each string in its own
 * TextBuffer, with one getter and one setter per field and no logic between them. The constructor
 * sets revision to 1 and the other integers to 0; the two buffers come only from their field
 * initializers. Clone returns a shallow copy.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class StatusRecord : System.ICloneable
    {
        #region Private Instance Variables
        private int kind;
        private int count;
        private int offset;
        private int revision;
        private int level;
        private int sequence;
        private int flags;
        private TextBuffer label = new TextBuffer();
        private TextBuffer description = new TextBuffer();
        #endregion

        #region Public Instance Constructors

        /// <summary>
        /// A revision of 1 is the only non-zero starting value; neither buffer is touched here.
        /// </summary>
        public StatusRecord()
        {
            kind = 0;
            count = 0;
            level = 0;
            sequence = 0;
            offset = 0;
            revision = 1;
            flags = 0;
        }
        #endregion

        #region Public Instance Methods
        public string GetDescription()
        {
            return description.i();
        }

        public int GetKind()
        {
            return kind;
        }

        public int GetCount()
        {
            return count;
        }

        public int GetLevel()
        {
            return level;
        }

        public int GetSequence()
        {
            return sequence;
        }

        public int GetRevision()
        {
            return revision;
        }

        public int GetOffset()
        {
            return offset;
        }

        public string GetLabel()
        {
            return label.i();
        }

        public int GetFlags()
        {
            return flags;
        }

        public void SetDescription(string value)
        {
            description.Y(value);
        }

        public void SetKind(int value)
        {
            kind = value;
        }

        public void SetCount(int value)
        {
            count = value;
        }

        public void SetLevel(int value)
        {
            level = value;
        }

        public void SetSequence(int value)
        {
            sequence = value;
        }

        public void SetRevision(int value)
        {
            revision = value;
        }

        public void SetOffset(int value)
        {
            offset = value;
        }

        public void SetLabel(string value)
        {
            label.Y(value);
        }

        public void SetFlags(int value)
        {
            flags = value;
        }

        /// <summary>
        /// Compares its two arguments only, ordinally: 0 when they are equal, -1 otherwise, never a
        /// positive result. A null first argument throws NullReferenceException.
        /// </summary>
        public int CompareText(string first, string second)
        {
            return first.Equals(second) ? 0 : -1;
        }

        /// <summary>
        /// The copy shares the label and description TextBuffer objects with this instance, since
        /// MemberwiseClone copies references.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
