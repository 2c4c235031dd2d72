/*
 * Holds one key text and one value text, each in its own FieldStore, and reaches them through
 * paired Set and Get methods that forward to the stores' R overloads. The parameterless
 * constructor runs Clear, which calls v() on both stores and returns 0. The two-argument
 * constructor skips Clear and hands its texts straight to the stores.
 */
using System;

namespace App.Certificates
{
    internal sealed class NameValuePair2:System.ICloneable
    {
        private FieldStore value=new FieldStore();
        private FieldStore key=new FieldStore();

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so reference-typed fields are copied as references
        /// rather than duplicated.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public NameValuePair2()
        {
            Clear();
        }

        public NameValuePair2(string keyText,string valueText)
        {
            value.R(valueText);
            key.R(keyText);
        }

        public int Clear()
        {
            value.v();
            key.v();
            return 0;
        }

        public int SetValue(string valueText)
        {
            return value.R(valueText);
        }

        public int SetKey(string keyText)
        {
            return key.R(keyText);
        }

        public string GetValue()
        {
            return value.R();
        }

        public string GetKey()
        {
            return key.R();
        }
    }
}
