/*
 * Describes one package as a mix of integer fields, a flag mask and string fields, each string
 * kept in its own TextBuffer. Construction always ends in the fifteen-argument constructor or in
 * ResetDefaults. The shorter constructors only supply fixed defaults for the arguments they omit,
 * and the parameterless one runs ResetDefaults. After that every field is reached through its own
 * getter and setter, and five Is methods each test a single bit of the flag mask. Clone returns a
 * shallow memberwise copy.
 */
namespace Shipping.Tracking
{
    using System;

    internal sealed class PackageInfo : System.ICloneable
    {
        #region Private Instance Variables
        private int kind;
        private int count;
        private int pieces;
        /// <summary>
        /// Bit mask read by the Is methods: 1 hazardous, 2 fragile, 4 oversize, 8 refrigerated, 16
        /// dangerous. Every constructor path starts it at 0, and only SetFlags changes it
        /// afterwards.
        /// </summary>
        private int flags;
        private int sequence;
        private int level;
        private int rank;
        private int length;
        private int width;
        private TextBuffer name = new TextBuffer();
        private TextBuffer description = new TextBuffer();
        private TextBuffer country = new TextBuffer();
        private TextBuffer weightUnit = new TextBuffer();
        private TextBuffer dimensionUnit = new TextBuffer();
        private TextBuffer packageType = new TextBuffer();
        /// <summary>
        /// Filled from sequence only by the fifteen-argument constructor and ResetDefaults;
        /// SetSequence changes just the integer and does not touch this buffer.
        /// </summary>
        private TextBuffer sequenceText = new TextBuffer();
        private TextBuffer unitPrice = new TextBuffer();
        private TextBuffer customsValue = new TextBuffer();
        private TextBuffer insuranceValue = new TextBuffer();
        private TextBuffer declaredValue = new TextBuffer();
        #endregion

        #region Public Instance Constructors

        /// <summary>
        /// Takes the values set by ResetDefaults: pieces, sequence and level 1, country US, type
        /// EA, unit price 1.00, declared value 0.00, and every other integer 0.
        /// </summary>
        public PackageInfo()
        {
            ResetDefaults();
        }

        /// <summary>
        /// Takes only name, country and declared value. It chains with pieces and sequence 1, level
        /// 0, type EA, unit price 1.00, an empty description, zero kind, count, rank, length and
        /// width, and insurance 0.0, so its level differs from the parameterless default of 1.
        /// </summary>
        public PackageInfo(string packageName, string packageCountry, string packageDeclaredValue) : this(packageName, 0, 0, 1, "", packageCountry, 1, 0, "EA", "1.00", packageDeclaredValue, 0, 0, 0, "0.0")
        {
        }

        /// <summary>
        /// Same defaults as the three-argument form, but the caller supplies description, level,
        /// type and unit price, and the declared value is fixed at 0.00.
        /// </summary>
        public PackageInfo(string packageName, string packageDescription, string packageCountry, int packageLevel, string packageTypeCode, string packageUnitPrice) : this(packageName, 0, 0, 1, packageDescription, packageCountry, 1, packageLevel, packageTypeCode, packageUnitPrice, "0.00", 0, 0, 0, "0.0")
        {
        }

        public PackageInfo(string packageName, string packageDescription, string packageCountry, int packageLevel, string packageTypeCode, string packageUnitPrice, string packageDeclaredValue) : this(packageName, 0, 0, 1, packageDescription, packageCountry, 1, packageLevel, packageTypeCode, packageUnitPrice, packageDeclaredValue, 0, 0, 0, "0.0")
        {
        }

        /// <summary>
        /// For callers that set kind, count, rank, dimensions and insurance: country is fixed at
        /// US, description is empty, sequence is 1, level 0, type EA and unit price 1.00.
        /// </summary>
        public PackageInfo(string packageName, int packageKind, int packageCount, int packagePieces, string packageDeclaredValue, int packageRank, int packageLength, int packageWidth, string packageInsuranceValue) : this(packageName, packageKind, packageCount, packagePieces, "", "US", 1, 0, "EA", "1.00", packageDeclaredValue, packageRank, packageLength, packageWidth, packageInsuranceValue)
        {
        }

        /// <summary>
        /// The only shorter form that takes the sequence; that value also seeds sequenceText in the
        /// constructor it chains to.
        /// </summary>
        public PackageInfo(string packageName, string packageDescription, string packageCountry, int packageSequence, int packageLevel, string packageTypeCode, string packageUnitPrice, string packageDeclaredValue) : this(packageName, 0, 0, 1, packageDescription, packageCountry, packageSequence, packageLevel, packageTypeCode, packageUnitPrice, packageDeclaredValue, 0, 0, 0, "0.0")
        {
        }

        /// <summary>
        /// Every other constructor ends here. Flags always start at 0, and no argument feeds the
        /// weight unit, dimension unit or customs value; each of these goes through O instead, so
        /// set them afterwards with their setters.
        /// </summary>
        public PackageInfo(string packageName, int packageKind, int packageCount, int packagePieces, string packageDescription, string packageCountry, int packageSequence, int packageLevel, string packageTypeCode, string packageUnitPrice, string packageDeclaredValue, int packageRank, int packageLength, int packageWidth, string packageInsuranceValue)
        {
            name.Y(packageName);
            pieces = packagePieces;
            description.Y(packageDescription);
            flags = 0;
            country.Y(packageCountry);
            weightUnit.O();
            // sequence must be assigned before the D call below, which reads the field rather than
            // the argument; with packageSequence 3, for example, sequenceText is fed 3.
            sequence = packageSequence;
            dimensionUnit.O();
            level = packageLevel;
            packageType.Y(packageTypeCode);
            sequenceText.D(sequence);
            unitPrice.Y(packageUnitPrice);
            customsValue.O();
            insuranceValue.Y(packageInsuranceValue);
            declaredValue.Y(packageDeclaredValue);
            rank = packageRank;
            length = packageLength;
            width = packageWidth;
            kind = packageKind;
            count = packageCount;
        }
        #endregion

        #region Public Instance Methods
        public string GetName()
        {
            return name.i();
        }

        public int GetKind()
        {
            return kind;
        }

        public int GetCount()
        {
            return count;
        }

        public int GetPieces()
        {
            return pieces;
        }

        public string GetDescription()
        {
            return description.i();
        }

        public int GetFlags()
        {
            return flags;
        }

        /// <summary>
        /// True when bit 1 is set. For example, flags 5 (1 + 4) makes IsHazardous and IsOversize
        /// true, while IsFragile, IsRefrigerated and IsDangerous stay false.
        /// </summary>
        public bool IsHazardous()
        {
            return !((flags & 1) == 0);
        }

        public bool IsFragile()
        {
            return !((flags & 2) == 0);
        }

        public string GetCountry()
        {
            return country.i();
        }

        public string GetWeightUnit()
        {
            return weightUnit.i();
        }

        public int GetSequence()
        {
            return sequence;
        }

        public bool IsOversize()
        {
            return !((flags & 4) == 0);
        }

        public string GetDimensionUnit()
        {
            return dimensionUnit.i();
        }

        public int GetLevel()
        {
            return level;
        }

        public string GetPackageType()
        {
            return packageType.i();
        }

        public bool IsRefrigerated()
        {
            return !((flags & 8) == 0);
        }

        public string GetUnitPrice()
        {
            return unitPrice.i();
        }

        public bool IsDangerous()
        {
            return !((flags & 16) == 0);
        }

        public string GetCustomsValue()
        {
            return customsValue.i();
        }

        public string GetDeclaredValue()
        {
            return declaredValue.i();
        }

        public int GetRank()
        {
            return rank;
        }

        public int GetLength()
        {
            return length;
        }

        public int GetWidth()
        {
            return width;
        }

        public string GetInsuranceValue()
        {
            return insuranceValue.i();
        }

        public void SetName(string value)
        {
            name.Y(value);
        }

        public void SetKind(int value)
        {
            kind = value;
        }

        public void SetCount(int value)
        {
            count = value;
        }

        public void SetPieces(int value)
        {
            pieces = value;
        }

        public void SetDescription(string value)
        {
            description.Y(value);
        }

        /// <summary>
        /// Replaces the whole mask. To turn on one property, pass the old mask OR-ed with its bit,
        /// e.g. GetFlags() | 8 for refrigerated.
        /// </summary>
        public void SetFlags(int value)
        {
            flags = value;
        }

        public void SetCountry(string value)
        {
            country.Y(value);
        }

        public void SetWeightUnit(string value)
        {
            weightUnit.Y(value);
        }

        public void SetSequence(int value)
        {
            sequence = value;
        }

        public void SetDimensionUnit(string value)
        {
            dimensionUnit.Y(value);
        }

        public void SetLevel(int value)
        {
            level = value;
        }

        public void SetPackageType(string value)
        {
            packageType.Y(value);
        }

        public void SetUnitPrice(string value)
        {
            unitPrice.Y(value);
        }

        public void SetCustomsValue(string value)
        {
            customsValue.Y(value);
        }

        public void SetDeclaredValue(string value)
        {
            declaredValue.Y(value);
        }

        public void SetRank(int value)
        {
            rank = value;
        }

        public void SetLength(int value)
        {
            length = value;
        }

        public void SetWidth(int value)
        {
            width = value;
        }

        public void SetInsuranceValue(string value)
        {
            insuranceValue.Y(value);
        }

        /// <summary>
        /// Also run by the parameterless constructor. Here the insurance value goes through O,
        /// whereas the short constructors pass 0.0, and level becomes 1 instead of 0.
        /// </summary>
        public void ResetDefaults()
        {
            name.O();
            pieces = 1;
            description.O();
            flags = 0;
            country.Y("US");
            weightUnit.O();
            // Set before sequenceText.D(sequence) below, so the text buffer is seeded with 1.
            sequence = 1;
            dimensionUnit.O();
            level = 1;
            packageType.Y("EA");
            sequenceText.D(sequence);
            unitPrice.Y("1.00");
            customsValue.O();
            insuranceValue.O();
            declaredValue.Y("0.00");
            rank = 0;
            length = 0;
            width = 0;
            kind = 0;
            count = 0;
        }

        /// <summary>
        /// MemberwiseClone copies the integers and the references to the TextBuffer fields, so the
        /// copy and this instance share those buffers; a string setter on either calls into the
        /// same buffer object.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
