/*
 * Groups the values for one payment request: ten text fields, each in its own FieldStore, and two
 * flags, recurring and test. Every string setter returns whatever its store's R overload returns,
 * while the boolean setters return 0. The constructor runs Reset, so a new instance starts with
 * v() applied to every store and both flags false. Clone gives a shallow copy.
 */
using System;

namespace App.Certificates
{
    internal sealed class PaymentParams:System.ICloneable
    {
        private FieldStore payerId=new FieldStore();
        private bool recurring;
        private FieldStore token=new FieldStore();
        private FieldStore street=new FieldStore();
        private bool test;
        private FieldStore city=new FieldStore();
        private FieldStore state=new FieldStore();
        private FieldStore zip=new FieldStore();
        private FieldStore country=new FieldStore();
        private FieldStore phone=new FieldStore();
        private FieldStore email=new FieldStore();
        private FieldStore note=new FieldStore();

        /// <summary>
        /// MemberwiseClone copies each field: the two bools by value, and reference-typed fields as
        /// references, so a clone and its source share those objects.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public PaymentParams()
        {
            Reset();
        }

        /// <summary>
        /// Covers all twelve fields the class declares and returns 0; a field added to the class
        /// has to be added here too, or Reset and the constructor will leave it alone.
        /// </summary>
        public int Reset()
        {
            payerId.v();
            recurring=false;
            this.token.v();
            street.v();
            test=false;
            city.v();
            state.v();
            zip.v();
            country.v();
            this.phone.v();
            this.email.v();
            note.v();
            return 0;
        }

        public int SetPayerId(string value)
        {
            return payerId.R(value);
        }

        /// <summary>
        /// The boolean setters do no checking and return 0 on every call, unlike the string
        /// setters, whose result comes from FieldStore.R.
        /// </summary>
        public int SetRecurring(bool value)
        {
            recurring=value;
            return 0;
        }

        public int SetToken(string value)
        {
            return this.token.R(value);
        }

        public int SetStreet(string value)
        {
            return street.R(value);
        }

        public int SetTest(bool value)
        {
            test=value;
            return 0;
        }

        public int SetCity(string value)
        {
            return city.R(value);
        }

        public int SetState(string value)
        {
            return state.R(value);
        }

        public int SetZip(string value)
        {
            return zip.R(value);
        }

        public int SetCountry(string value)
        {
            return country.R(value);
        }

        public int SetPhone(string value)
        {
            return this.phone.R(value);
        }

        public int SetEmail(string value)
        {
            return this.email.R(value);
        }

        public int SetNote(string value)
        {
            return note.R(value);
        }

        public string GetPayerId()
        {
            return payerId.R();
        }

        public bool IsRecurring()
        {
            return recurring;
        }

        public string GetToken()
        {
            return this.token.R();
        }

        public string GetStreet()
        {
            return street.R();
        }

        public bool IsTest()
        {
            return test;
        }

        public string GetCity()
        {
            return city.R();
        }

        public string GetState()
        {
            return state.R();
        }

        public string GetZip()
        {
            return zip.R();
        }

        public string GetCountry()
        {
            return country.R();
        }

        public string GetPhone()
        {
            return this.phone.R();
        }

        public string GetEmail()
        {
            return this.email.R();
        }

        public string GetNote()
        {
            return note.R();
        }
    }
}
