/*
 * Holds a postal address as separate text fields and mirrors each value into an AddressInfo, so
 * callers can read it in either form. Every setter writes both copies, Reset clears the fields and
 * sets the country to "CA" on both sides, and LoadFrom fills the address from an existing
 * AddressInfo.
 */
using System;

namespace Shipping.Tracking
{
    internal sealed class PostalAddress : ICloneable
    {
        /// <summary>
        /// C# runs field initializers before the constructor body, so Reset finds every buffer and
        /// addressInfo already created even though they are declared below.
        /// </summary>
        public PostalAddress()
        {
            Reset();
        }

        private TextBuffer street = new TextBuffer();
        private TextBuffer officeAddress = new TextBuffer();
        private TextBuffer city = new TextBuffer();
        private TextBuffer country = new TextBuffer();
        private TextBuffer province = new TextBuffer();
        private TextBuffer postalCode = new TextBuffer();
        private AddressInfo addressInfo = new AddressInfo();

        /// <summary>
        /// Returns the live mirrored object, not a copy, so changes made through it bypass the text
        /// fields.
        /// </summary>
        public AddressInfo GetSettings()
        {
            return addressInfo;
        }

        public string GetStreet()
        {
            return street.i();
        }

        public string GetOfficeAddress()
        {
            return officeAddress.i();
        }

        public string GetCity()
        {
            return city.i();
        }

        public string GetCountry()
        {
            return country.i();
        }

        public string GetProvince()
        {
            return province.i();
        }

        public string GetPostalCode()
        {
            return postalCode.i();
        }

        /// <summary>
        /// Each setter updates the local buffer and the matching AddressInfo member, which keeps
        /// the two copies in step.
        /// </summary>
        public void SetStreet(string value)
        {
            street.Y(value);
            addressInfo.t(value);
        }

        public void SetOfficeAddress(string value)
        {
            officeAddress.Y(value);
            addressInfo.O(value);
        }

        public void SetCity(string value)
        {
            city.Y(value);
            addressInfo.H(value);
        }

        public void SetCountry(string value)
        {
            country.Y(value);
            addressInfo.u(value);
        }

        public void SetProvince(string value)
        {
            province.Y(value);
            addressInfo.i(value);
        }

        public void SetPostalCode(string value)
        {
            postalCode.Y(value);
            addressInfo.w(value);
        }

        public void Reset()
        {
            street.O();
            officeAddress.O();
            city.O();
            country.Y("CA");
            province.O();
            postalCode.O();
            addressInfo.p();
            addressInfo.u("CA");
        }

        /// <summary>
        /// Copies each field through the setters so that both copies are refreshed, and returns
        /// this to allow chaining.
        /// </summary>
        public PostalAddress LoadFrom(AddressInfo source)
        {
            SetStreet(source.X());
            SetOfficeAddress(source.Q());
            SetCity(source.C());
            SetProvince(source.F());
            SetPostalCode(source.H());
            // When source.i() is false this writes "CA" into the source itself before the country
            // is read from it, so the caller's AddressInfo changes too.
            if (source.i() == false) source.u("CA");
            SetCountry(source.Y());

            return this;
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the same TextBuffer and AddressInfo
        /// instances, so a setter called on either copy changes both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
