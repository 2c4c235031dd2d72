/*
 * Holds one tracking result as plain data. It keeps integer counts, text fields each in its own
 * TextBuffer, origin and destination AddressInfo objects, and shipper and recipient ContactAddress
 * objects, all created with the instance. Address and contact getters and setters pass straight
 * through to those objects rather than keeping copies here. The constructor runs Reset, which
 * returns most fields to empty or zero, and Clone makes a shallow copy that shares every held
 * object.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class TrackingResult : System.ICloneable
    {
        #region Private Instance Variables
        private int count;
        private int packageCount;
        private int attempts;
        private int pieceCount;
        private int unusedValue;
        private int exceptionCode;
        private int sequence;
        private int weightValue;
        /// <summary>
        /// Each string property keeps its own TextBuffer: its getter returns the buffer's i() and
        /// its setter passes the value to the buffer's Y.
        /// </summary>
        private TextBuffer status = new TextBuffer();
        private TextBuffer originName = new TextBuffer();
        private TextBuffer statusCode = new TextBuffer();
        private TextBuffer serviceType = new TextBuffer();
        private TextBuffer statusDescription = new TextBuffer();
        private TextBuffer serviceName = new TextBuffer();
        private TextBuffer city = new TextBuffer();
        private TextBuffer postalCode = new TextBuffer();
        private TextBuffer countryName = new TextBuffer();
        private TextBuffer signature = new TextBuffer();
        private TextBuffer deliveryDate = new TextBuffer();
        private TextBuffer packagingType = new TextBuffer();
        private TextBuffer specialHandling = new TextBuffer();
        private TextBuffer notes = new TextBuffer();
        /// <summary>
        /// Never reassigned after construction. Reset calls p on both, and every origin or
        /// destination accessor delegates to them.
        /// </summary>
        private AddressInfo origin = new AddressInfo();
        private AddressInfo destination = new AddressInfo();
        /// <summary>
        /// Likewise never reassigned. Reset calls Reset on both, and the shipper and recipient
        /// accessors delegate to them.
        /// </summary>
        private ContactAddress shipper = new ContactAddress();
        private ContactAddress recipient = new ContactAddress();
        #endregion

        #region Public Instance Constructors

        public TrackingResult()
        {
            // A new instance thus starts in the same state that Reset gives a reused one.
            Reset();
        }
        #endregion

        #region Public Instance Methods
        /// <summary>
        /// Resets twelve text buffers, the four address and contact objects and all eight integers.
        /// Only serviceType and originName keep their text.
        /// </summary>
        public void Reset()
        {
            status.O();
            statusCode.O();
            statusDescription.O();
            serviceName.O();
            city.O();
            countryName.O();
            postalCode.O();
            signature.O();
            deliveryDate.O();
            origin.p();
            destination.p();
            shipper.Reset();
            recipient.Reset();
            packagingType.O();
            specialHandling.O();
            notes.O();
            count = 0;
            packageCount = 0;
            attempts = 0;
            pieceCount = 0;
            unusedValue = 0;
            exceptionCode = 0;
            sequence = 0;
            weightValue = 0;
        }

        public string GetStatus()
        {
            return status.i();
        }

        public string GetStatusCode()
        {
            return statusCode.i();
        }

        public int GetCount()
        {
            return count;
        }

        public string GetStatusDescription()
        {
            return statusDescription.i();
        }

        public string GetServiceType()
        {
            return serviceType.i();
        }

        public string GetServiceName()
        {
            return serviceName.i();
        }

        public string GetCity()
        {
            return city.i();
        }

        public string GetPostalCode()
        {
            return postalCode.i();
        }

        public string GetCountryName()
        {
            return countryName.i();
        }

        public string GetSignature()
        {
            return signature.i();
        }

        public int GetPackageCount()
        {
            return packageCount;
        }

        public string GetDeliveryDate()
        {
            return deliveryDate.i();
        }

        public int GetAttempts()
        {
            return attempts;
        }

        public int GetExceptionCode()
        {
            return exceptionCode;
        }

        public int GetSequence()
        {
            return sequence;
        }

        /// <summary>
        /// weightValue is an int, so only whole-number weights can be stored.
        /// </summary>
        public int GetWeightValue()
        {
            return weightValue;
        }

        public int GetPieceCount()
        {
            return pieceCount;
        }

        /// <summary>
        /// Shipper getters read the shipper ContactAddress directly. The name is read through
        /// FormatFullName and written by SetShipperName through firstName2.
        /// </summary>
        public string GetShipperName()
        {
            return shipper.FormatFullName();
        }

        public string GetShipperCompany()
        {
            return shipper.company();
        }

        public string GetShipperPhone()
        {
            return shipper.suffix();
        }

        public string GetShipperAddressLine()
        {
            return shipper.title2();
        }

        public string GetShipperEmail()
        {
            return shipper.email2();
        }

        /// <summary>
        /// Origin getters read the origin AddressInfo on each call; nothing is cached in this
        /// class.
        /// </summary>
        public string GetOriginStreetLines()
        {
            return origin.X();
        }

        public string GetOriginCity()
        {
            return origin.Q();
        }

        public string GetOriginStateCode()
        {
            return origin.C();
        }

        public string GetOriginCountryCode()
        {
            return origin.F();
        }

        public string GetOriginPostalCode()
        {
            return origin.Y();
        }

        public string GetOriginResidential()
        {
            return origin.H();
        }

        public string GetOriginName()
        {
            return originName.i();
        }

        /// <summary>
        /// Recipient getters read the recipient ContactAddress: the name through FormatFullName,
        /// the phone through company.
        /// </summary>
        public string GetRecipientName()
        {
            return recipient.FormatFullName();
        }

        public string GetRecipientPhone()
        {
            return recipient.company();
        }

        /// <summary>
        /// Destination getters read the destination AddressInfo on each call.
        /// </summary>
        public string GetDestinationStreetLines()
        {
            return destination.X();
        }

        public string GetDestinationCity()
        {
            return destination.C();
        }

        public string GetDestinationStateCode()
        {
            return destination.F();
        }

        public string GetDestinationCountryCode()
        {
            return destination.Y();
        }

        public string GetDestinationPostalCode()
        {
            return destination.H();
        }

        public string GetPackagingType()
        {
            return packagingType.i();
        }

        public string GetSpecialHandling()
        {
            return specialHandling.i();
        }

        public string GetNotes()
        {
            return notes.i();
        }

        /// <summary>
        /// Text setters pass the value into the field's TextBuffer. Integer setters store the value
        /// unchecked, so negative counts are accepted.
        /// </summary>
        public void SetStatus(string value)
        {
            status.Y(value);
        }

        public void SetStatusCode(string value)
        {
            statusCode.Y(value);
        }

        public void SetCount(int value)
        {
            count = value;
        }

        public void SetStatusDescription(string value)
        {
            statusDescription.Y(value);
        }

        public void SetServiceType(string value)
        {
            serviceType.Y(value);
        }

        public void SetServiceName(string value)
        {
            serviceName.Y(value);
        }

        public void SetCity(string value)
        {
            city.Y(value);
        }

        public void SetPostalCode(string value)
        {
            postalCode.Y(value);
        }

        public void SetCountryName(string value)
        {
            countryName.Y(value);
        }

        public void SetSignature(string value)
        {
            signature.Y(value);
        }

        public void SetPackageCount(int value)
        {
            packageCount = value;
        }

        public void SetDeliveryDate(string value)
        {
            deliveryDate.Y(value);
        }

        public void SetAttempts(int value)
        {
            attempts = value;
        }

        public void SetExceptionCode(int value)
        {
            exceptionCode = value;
        }

        public void SetSequence(int value)
        {
            sequence = value;
        }

        public void SetWeightValue(int value)
        {
            weightValue = value;
        }

        public void SetPieceCount(int value)
        {
            pieceCount = value;
        }

        /// <summary>
        /// Shipper setters write into the shipper ContactAddress, one member each: the name via
        /// firstName2, the phone via suffix, the address line via title2.
        /// </summary>
        public void SetShipperName(string value)
        {
            shipper.firstName2(value);
        }

        public void SetShipperCompany(string value)
        {
            shipper.company(value);
        }

        public void SetShipperPhone(string value)
        {
            shipper.suffix(value);
        }

        public void SetShipperAddressLine(string value)
        {
            shipper.title2(value);
        }

        public void SetShipperEmail(string value)
        {
            shipper.email2(value);
        }

        /// <summary>
        /// Origin setters write into the origin AddressInfo; the residential value is passed in as
        /// text, not as a bool.
        /// </summary>
        public void SetOriginStreetLines(string value)
        {
            origin.t(value);
        }

        public void SetOriginCity(string value)
        {
            origin.O(value);
        }

        public void SetOriginStateCode(string value)
        {
            origin.H(value);
        }

        public void SetOriginCountryCode(string value)
        {
            origin.i(value);
        }

        public void SetOriginPostalCode(string value)
        {
            origin.u(value);
        }

        public void SetOriginResidential(string value)
        {
            origin.w(value);
        }

        public void SetOriginName(string value)
        {
            originName.Y(value);
        }

        /// <summary>
        /// The recipient name goes in through firstName2, and the phone through company, the same
        /// member that GetRecipientPhone reads.
        /// </summary>
        public void SetRecipientName(string value)
        {
            recipient.firstName2(value);
        }

        public void SetRecipientPhone(string value)
        {
            recipient.company(value);
        }

        /// <summary>
        /// Destination setters write into the destination AddressInfo.
        /// </summary>
        public void SetDestinationStreetLines(string value)
        {
            destination.t(value);
        }

        public void SetDestinationCity(string value)
        {
            destination.H(value);
        }

        public void SetDestinationStateCode(string value)
        {
            destination.i(value);
        }

        public void SetDestinationCountryCode(string value)
        {
            destination.u(value);
        }

        public void SetDestinationPostalCode(string value)
        {
            destination.w(value);
        }

        public void SetPackagingType(string value)
        {
            packagingType.Y(value);
        }

        public void SetSpecialHandling(string value)
        {
            specialHandling.Y(value);
        }

        public void SetNotes(string value)
        {
            notes.Y(value);
        }

        /// <summary>
        /// Compares its arguments only, ordinally: 0 when equal, -1 otherwise. It reads no field,
        /// and a null first argument throws NullReferenceException.
        /// </summary>
        public int CompareValues(string first, string second)
        {
            return first.Equals(second) ? 0 : -1;
        }

        /// <summary>
        /// MemberwiseClone copies the integers and the references to every TextBuffer, AddressInfo
        /// and ContactAddress, so a setter or Reset called on the copy goes to the objects this
        /// instance also holds.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
