/*
 * Plain data holders and two mode-switching dispatchers for shipping requests. ShipmentItem,
 * ContactAddress, ServiceResult and PartyInfo keep each text field in its own TextBuffer and
 * expose it through same-named getter and setter overloads. CarrierDispatcher and
 * MultiCarrierDispatcher each own one provider object per mode and hold an integer mode that
 * routes every property read, property write and Dispatch call to exactly one provider. A caller
 * fills the PartyInfo returned by ShipTo(), picks a mode, and then calls Dispatch, which copies
 * the ShipTo fields into a request object for the active provider and sends it to that provider.
 * Changing the mode first resets every provider.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Shipping.Tracking
{
	/// <summary>
	/// Line item whose defaults come from the constructors. For example, a fresh instance reports
	/// currency "US", amount "0.00", unit "EA", price "1.00", service level 1, piece count 1 and
	/// class code -1.
	/// </summary>
	internal sealed class ShipmentItem : ICloneable
    {
	
    private int packageCountValue;
	private int sequenceNumberValue;
	private int pieceCountValue;
	private int serviceLevelValue;
	private int insuredCountValue;
	private int codCountValue;
	private int extraCountValue;
	private int bundleCountValue;
	private int lengthCountValue;
	private int statusCodeValue;
	/// <summary>
	/// Holds -1 until a class is set; classCodeText turns -1, and any value outside 0 to 19, into
	/// an empty string.
	/// </summary>
	private int classCodeValue;
	private bool verifiedValue;
	private bool hazardousValue;
    /// <summary>
    /// Each text property owns one buffer created with the object, and the getter and setter of a
    /// property always go through that same buffer.
    /// </summary>
    private TextBuffer senderNameBuffer = new TextBuffer();
    private TextBuffer receiverNameBuffer = new TextBuffer();
    private TextBuffer referenceBuffer = new TextBuffer();
    private TextBuffer noteBuffer = new TextBuffer();
    private TextBuffer addressBuffer = new TextBuffer();
    private TextBuffer currencyBuffer = new TextBuffer();
    private TextBuffer descriptionBuffer = new TextBuffer();
    private TextBuffer codeBuffer = new TextBuffer();
    private TextBuffer labelBuffer = new TextBuffer();
    private TextBuffer memoBuffer = new TextBuffer();
    private TextBuffer categoryBuffer = new TextBuffer();
    private TextBuffer unitBuffer = new TextBuffer();
    private TextBuffer originBuffer = new TextBuffer();
    private TextBuffer extraBuffer = new TextBuffer();
    private TextBuffer spareBuffer = new TextBuffer();
    private TextBuffer priceBuffer = new TextBuffer();
    private TextBuffer tagBuffer = new TextBuffer();
    private TextBuffer aliasBuffer = new TextBuffer();
    private TextBuffer amountBuffer = new TextBuffer();
    private TextBuffer summaryBuffer = new TextBuffer();
    /// <summary>
    /// Sender, address, origin, tag, alias, spare, memo and price-related buffers other than those
    /// listed here are left as created; the remaining counters and flags are set explicitly so they
    /// match the ten-argument constructor.
    /// </summary>
    public ShipmentItem()
    {
        currencyBuffer.Y("US");
        amountBuffer.Y("0.00");
        serviceLevelValue = 1;
        this.unitBuffer.Y("EA");
        priceBuffer.Y("1.00");
        pieceCountValue = 1;
        this.packageCountValue = 0;
        insuredCountValue = 0;
        codCountValue = 0;
        extraCountValue = 0;
        hazardousValue = false;
        codeBuffer.O();
        labelBuffer.O();
        statusCodeValue = 0;
        bundleCountValue = 0;
        this.lengthCountValue = 0;
        classCodeValue = -1;
        descriptionBuffer.O();
        receiverNameBuffer.O();
        noteBuffer.O();
        referenceBuffer.O();
        sequenceNumberValue = 0;
        verifiedValue = false;
        categoryBuffer.O();
        extraBuffer.O();
        summaryBuffer.O();
    }
    /// <summary>
    /// Chains to the full constructor with empty address and origin, service level 1, unit "EA",
    /// price "1.00", one piece and zero packages.
    /// </summary>
    public ShipmentItem(string sender, string currency, string amount) : this(sender, currency, "", "", amount, 1, "EA", "1.00", 1, 0)
    {
    }
    /// <summary>
    /// For example, ("A", "US", "Main St", 2, "BOX", "5.00") yields origin "", amount "0.00", level
    /// 2, unit "BOX", price "5.00", one piece and zero packages.
    /// </summary>
    public ShipmentItem(string sender, string currency, string addressText, int level, string unit, string priceText) : this(sender, currency, addressText, "", "0.00", level, unit, priceText, 1, 0)
    {
    }
    public ShipmentItem(string sender, string currency, string addressText, string originText, int level, string unit, string priceText) : this(sender, currency, addressText, originText, "0.00", level, unit, priceText, 1, 0)
    {
    }
    public ShipmentItem(string sender, string currency, string addressText, string originText, string amount, int level, string unit, string priceText) : this(sender, currency, addressText, originText, amount, level, unit, priceText, 1, 0)
    {
    }
    public ShipmentItem(string sender, string currency, string addressText, string originText, string amount, int level, string unit, string priceText, int pieces) : this(sender, currency, addressText, originText, amount, level, unit, priceText, pieces, 0)
    {
    }
    /// <summary>
    /// Every shorter constructor ends here, so the reset steps below apply to all of them except
    /// the parameterless one.
    /// </summary>
    public ShipmentItem(string sender, string currency, string addressText, string originText, string amount, int level, string unit, string priceText, int pieces, int packages)
    {
        senderNameBuffer.Y(sender);
        currencyBuffer.Y(currency);
        addressBuffer.Y(addressText);
        originBuffer.Y(originText);
        amountBuffer.Y(amount);
        serviceLevelValue = level;
        this.unitBuffer.Y(unit);
        priceBuffer.Y(priceText);
        pieceCountValue = pieces;
        this.packageCountValue = packages;
        insuredCountValue = 0;
        codCountValue = 0;
        extraCountValue = 0;
        hazardousValue = false;
        codeBuffer.O();
        labelBuffer.O();
        statusCodeValue = 0;
        bundleCountValue = 0;
        this.lengthCountValue = 0;
        classCodeValue = -1;
        descriptionBuffer.O();
        receiverNameBuffer.O();
        noteBuffer.O();
        referenceBuffer.O();
        sequenceNumberValue = 0;
        verifiedValue = false;
        categoryBuffer.O();
        memoBuffer.O();
        extraBuffer.O();
        summaryBuffer.O();
    }
	public string senderName()
	{
		return senderNameBuffer.i();
	}
	public int packageCount()
	{
		return packageCountValue;
	}
	public string receiverName()
	{
		return receiverNameBuffer.i();
	}
	public bool isVerified()
	{
		return verifiedValue;
	}
	public string note()
	{
		return noteBuffer.i();
	}
	public string reference2()
	{
		return referenceBuffer.i();
	}
	public int sequenceNumber()
	{
		return sequenceNumberValue;
	}
	/// <summary>
	/// Returns the int from the amount buffer's m(), not the amount text; amount2() reads that
	/// text.
	/// </summary>
	public int amountLength()
	{
		return amountBuffer.m();
	}
	public string address()
	{
		return addressBuffer.i();
	}
    public string currency2()
    {
        return currencyBuffer.i();
    }
    public bool isHazardous()
    {
        return hazardousValue;
    }
    public string code()
    {
        return codeBuffer.i();
    }
    public string label()
    {
        return labelBuffer.i();
    }
    public int statusCode()
    {
        return statusCodeValue;
    }
	public int bundleCount()
	{
		return bundleCountValue;
	}
	public int lengthCount2()
	{
		return this.lengthCountValue;
	}
	public string description()
	{
		return descriptionBuffer.i();
	}
	public int pieceCount2()
	{
		return pieceCountValue;
	}
	public string category()
	{
		return categoryBuffer.i();
	}
	public int serviceLevel()
	{
		return serviceLevelValue;
	}
	public string unit2()
	{
		return this.unitBuffer.i();
	}
	public string origin()
	{
		return originBuffer.i();
	}
	public string price()
	{
		return priceBuffer.i();
	}
	public string tag2()
	{
		return tagBuffer.i();
	}
	public string amount2()
	{
		return amountBuffer.i();
	}
	public int insuredCount()
	{
		return insuredCountValue;
	}
	public int codCount()
	{
		return codCountValue;
	}
	public int extraCount()
	{
		return extraCountValue;
	}
	public string alias()
	{
		return aliasBuffer.i();
	}
	public string memo()
	{
		return memoBuffer.i();
	}
	public string extra()
	{
		return extraBuffer.i();
	}
	public int classCode()
	{
		return classCodeValue;
	}
	/// <summary>
	/// Maps the stored class code to a three-letter text. For example, classCode(7) makes this
	/// return "BOX", while classCode(20) or classCode(-5) falls to the default and returns "".
	/// </summary>
	public string classCodeText()
	{
		switch (classCodeValue)
		{
			case -1: return "";
			case 0: return "PCE";
			case 1: return "NMB";
			case 2: return "PAR";
			case 3: return "PKG";
			case 4: return "ENV";
			case 5: return "LTR";
			case 6: return "MLT";
			case 7: return "BOX";
			case 8: return "BAG";
			case 9: return "MTR";
			case 10: return "MMT";
			case 11: return "DZN";
			case 12: return "GRM";
			case 13: return "KGM";
			case 14: return "CTN";
			case 15: return "BIN";
			case 16: return "SET";
			case 17: return "BOT";
			case 18: return "TBE";
			case 19: return "KIT";
			default: return "";
		}
	}
	public string summary()
	{
		return summaryBuffer.i();
	}
	/// <summary>
	/// The setters store the value as given, with no range or null check, so a code such as 25 is
	/// kept and later reads as "" in classCodeText.
	/// </summary>
	public void senderName(string value)
	{
		senderNameBuffer.Y(value);
	}
	public void packageCount(int value)
	{
		this.packageCountValue = value;
	}
	public void receiverName(string value)
	{
		receiverNameBuffer.Y(value);
	}
	public void isVerified(bool value)
	{
		verifiedValue = value;
	}
	public void note(string value)
	{
		noteBuffer.Y(value);
	}
	public void reference2(string value)
	{
		referenceBuffer.Y(value);
	}
	public void sequenceNumber(int value)
	{
		sequenceNumberValue = value;
	}
	public void address(string value)
	{
		addressBuffer.Y(value);
	}
	public void currency2(string value)
	{
		currencyBuffer.Y(value);
	}
	public void isHazardous(bool value)
	{
		hazardousValue = value;
	}
	public void code(string value)
	{
		codeBuffer.Y(value);
	}
	public void label(string value)
	{
		labelBuffer.Y(value);
	}
	public void statusCode(int value)
	{
		statusCodeValue = value;
	}
	public void bundleCount(int value)
	{
		bundleCountValue = value;
	}
	public void lengthCount2(int value)
	{
		this.lengthCountValue = value;
	}
	public void description(string value)
	{
		descriptionBuffer.Y(value);
	}
	public void pieceCount2(int value)
	{
		pieceCountValue = value;
	}
	public void category(string value)
	{
		categoryBuffer.Y(value);
	}
	public void serviceLevel(int value)
	{
		serviceLevelValue = value;
	}
	public void unit2(string value)
	{
		this.unitBuffer.Y(value);
	}
	public void origin(string value)
	{
		originBuffer.Y(value);
	}
	public void price(string value)
	{
		priceBuffer.Y(value);
	}
	public void tag2(string value)
	{
		tagBuffer.Y(value);
	}
	public void amount2(string value)
	{
		amountBuffer.Y(value);
	}
	public void insuredCount(int value)
	{
		insuredCountValue = value;
	}
	public void codCount(int value)
	{
		codCountValue = value;
	}
	public void extraCount(int value)
	{
		extraCountValue = value;
	}
	public void alias(string value)
	{
		aliasBuffer.Y(value);
	}
	public void memo(string value)
	{
		memoBuffer.Y(value);
	}
	public void extra(string value)
	{
		extraBuffer.Y(value);
	}
	public void classCode(int value)
	{
		classCodeValue = value;
	}
	public void summary(string value)
	{
		summaryBuffer.Y(value);
	}
	#region ICloneable Members

	/// <summary>
	/// MemberwiseClone is a shallow copy: the clone and the original hold the same TextBuffer
	/// instances, so a text setter called on either object goes to the shared buffer, while the int
	/// and bool fields are copied.
	/// </summary>
	public object Clone()
	{
		return this.MemberwiseClone();
	}

	#endregion
}
}
namespace Shipping.Tracking
{
	/// <summary>
	/// Person and company contact details; the full name is derived on demand rather than stored
	/// through a setter.
	/// </summary>
	internal sealed class ContactAddress : ICloneable
    {
	
    private TextBuffer companyBuffer = new TextBuffer();
    private TextBuffer emailBuffer = new TextBuffer();
    private TextBuffer titleBuffer = new TextBuffer();
    private TextBuffer firstNameBuffer = new TextBuffer();
    private TextBuffer lastNameBuffer = new TextBuffer();
    private TextBuffer middleNameBuffer = new TextBuffer();
    private TextBuffer fullNameBuffer = new TextBuffer();
    private TextBuffer suffixBuffer = new TextBuffer();
    public ContactAddress()
    {
    }
    /// <summary>
    /// Passes empty strings for any missing email and company arguments to the five-argument
    /// constructor.
    /// </summary>
    public ContactAddress(string firstName, string lastName, string suffixText) : this(firstName, lastName, suffixText, "", "")
    {
    }
    public ContactAddress(string firstName, string lastName, string suffixText, string email) : this(firstName, lastName, suffixText, email, "")
    {
    }
    public ContactAddress(string firstName, string lastName, string suffixText, string email, string companyName)
    {
        firstNameBuffer.Y(firstName);
        lastNameBuffer.Y(lastName);
        suffixBuffer.Y(suffixText);
        emailBuffer.Y(email);
        companyBuffer.Y(companyName);
    }
	public string company()
	{
		return companyBuffer.i();
	}
	public string email2()
	{
		return emailBuffer.i();
	}
	public string title2()
	{
		return titleBuffer.i();
	}
	public string firstName2()
	{
		return firstNameBuffer.i();
	}
	public string lastName2()
	{
		return lastNameBuffer.i();
	}
	public string middleName()
	{
		return middleNameBuffer.i();
	}
	public string suffix()
	{
		return suffixBuffer.i();
	}
	/// <summary>
	/// Rebuilds fullNameBuffer on each call: the first name is written with Y, then the middle and
	/// last names are each added through c after a single space, but only when that part's e() is
	/// above zero. Title and suffix are never included.
	/// </summary>
	public string FormatFullName()
	{
		this.fullNameBuffer.Y(firstNameBuffer.i());
		bool hasText = middleNameBuffer.e() > 0;
		if(hasText)
		{
			this.fullNameBuffer.c(" ");
			this.fullNameBuffer.c(middleNameBuffer.i());
		}
		hasText = lastNameBuffer.e() > 0;
		if(hasText)
		{
			this.fullNameBuffer.c(" ");
			this.fullNameBuffer.c(lastNameBuffer.i());
		}
		return this.fullNameBuffer.i();
	}
	public void company(string value)
	{
		companyBuffer.Y(value);
	}
	public void email2(string value)
	{
		emailBuffer.Y(value);
	}
	public void title2(string value)
	{
		titleBuffer.Y(value);
	}
	public void firstName2(string value)
	{
		firstNameBuffer.Y(value);
	}
	public void lastName2(string value)
	{
		lastNameBuffer.Y(value);
	}
	public void middleName(string value)
	{
		middleNameBuffer.Y(value);
	}
	public void suffix(string value)
	{
		suffixBuffer.Y(value);
	}
	/// <summary>
	/// fullNameBuffer is not cleared here, but the next FormatFullName call rewrites it from the
	/// cleared parts.
	/// </summary>
	public void Reset()
	{
		companyBuffer.O();
		emailBuffer.O();
		titleBuffer.O();
		firstNameBuffer.O();
		lastNameBuffer.O();
		middleNameBuffer.O();
		suffixBuffer.O();
	}
	#region ICloneable Members

	/// <summary>
	/// Shallow copy, so the clone shares every TextBuffer, fullNameBuffer included, with the
	/// original.
	/// </summary>
	public object Clone()
	{
		return this.MemberwiseClone();
	}

	#endregion
}
}
namespace Shipping.Tracking
{
	/// <summary>
	/// Result of a service call: a status, an error code, a service type, a mode, a message and a
	/// byte payload, plus code lookups derived from the type and mode.
	/// </summary>
	internal sealed class ServiceResult : ICloneable
    {
	
    private int statusValue;
    private int errorCodeValue;
    private int serviceTypeValue;
    private int modeValue;
    private TextBuffer payloadBuffer = new TextBuffer();
    private TextBuffer messageBuffer = new TextBuffer();
    /// <summary>
    /// statusValue and errorCodeValue keep the language default of 0; with type 0 a new result
    /// reports IsSuccess true and ServiceCode "30", and with mode 0 it reports ModeCode "1".
    /// </summary>
    public ServiceResult()
    {
        modeValue = 0;
        serviceTypeValue = 0;
    }
	public byte[] Payload()
	{
		return payloadBuffer.u();
	}
	public string Message()
	{
		return messageBuffer.i();
	}
	public int Status()
	{
		return statusValue;
	}
	public int ErrorCode()
	{
		return errorCodeValue;
	}
	public int ServiceType()
	{
		return serviceTypeValue;
	}
	public int Mode()
	{
		return modeValue;
	}
	/// <summary>
	/// Hands the bytes to the payload buffer's F and returns its int unchanged.
	/// </summary>
	public int ReadPayload(byte[] data)
	{
		return payloadBuffer.F(data);
	}
	public void Message(string value)
	{
		messageBuffer.Y(value);
	}
	public void Status(int value)
	{
		statusValue = value;
	}
	public void ErrorCode(int value)
	{
		errorCodeValue = value;
	}
	public void ServiceType(int value)
	{
		serviceTypeValue = value;
	}
	public void Mode(int value)
	{
		modeValue = value;
	}
	/// <summary>
	/// Always returns null, whatever state the result holds.
	/// </summary>
	public string LegacyText()
	{
		return null;
	}
    /// <summary>
    /// Success and failure are read only from the service type: 0 means success, 4 means failed,
    /// and types 1 to 3 are neither.
    /// </summary>
    public bool IsSuccess()
    {
        return serviceTypeValue == 0;
    }
    public bool IsFailed()
    {
        return serviceTypeValue == 4;
    }
	/// <summary>
	/// Type 1 gives "10", type 2 gives "20" and type 3 gives "21". Type 0 and every other value,
	/// including the failed type 4, give "30".
	/// </summary>
	public string ServiceCode()
	{
        switch (serviceTypeValue)
        {
            case 1:
                return "10";
            case 2:
                return "20";
            case 3:
                return "21";
            case 0:
                return "30";
        }
        return "30";
	}
	/// <summary>
	/// Mode 0 gives "1" and mode 1 gives "2". Mode 2 and any other value give "4".
	/// </summary>
	public string ModeCode()
	{
        switch (modeValue)
        {
            case 0:
                return "1";
            case 1:
                return "2";
            case 2:
                return "4";
        }
        return "4";
	}
	#region ICloneable Members

	public object Clone()
	{
		return this.MemberwiseClone();
	}

	#endregion
	}
}
namespace Shipping.Tracking
{
	/// <summary>
	/// Name, street, city, state, postal code, country and phone of one party; the dispatchers read
	/// these fields when they build a request.
	/// </summary>
	internal sealed class PartyInfo : ICloneable
    {
	
    private TextBuffer nameBuffer = new TextBuffer();
    private TextBuffer streetBuffer = new TextBuffer();
    private TextBuffer cityBuffer = new TextBuffer();
    private TextBuffer stateBuffer = new TextBuffer();
    private TextBuffer postalCodeBuffer = new TextBuffer();
    private TextBuffer countryBuffer = new TextBuffer();
    private TextBuffer phoneBuffer = new TextBuffer();
    public PartyInfo()
    {
    }
	public string Name()
	{
		return this.nameBuffer.i();
	}
	public string Street()
	{
		return streetBuffer.i();
	}
	public string City()
	{
		return cityBuffer.i();
	}
	public string State()
	{
		return stateBuffer.i();
	}
	public string PostalCode()
	{
		return postalCodeBuffer.i();
	}
	public string Country()
	{
		return countryBuffer.i();
	}
	public string Phone()
	{
		return phoneBuffer.i();
	}
	public void Name(string value)
	{
		this.nameBuffer.Y(value);
	}
	public void Street(string value)
	{
		streetBuffer.Y(value);
	}
	public void City(string value)
	{
		cityBuffer.Y(value);
	}
	public void State(string value)
	{
		stateBuffer.Y(value);
	}
	public void PostalCode(string value)
	{
		postalCodeBuffer.Y(value);
	}
	public void Country(string value)
	{
		countryBuffer.Y(value);
	}
	public void Phone(string value)
	{
		phoneBuffer.Y(value);
	}
	/// <summary>
	/// Called by both dispatchers' Initialize, so it runs on whatever instance is currently set as
	/// ShipTo.
	/// </summary>
	public void Clear()
	{
		this.nameBuffer.O();
		streetBuffer.O();
		cityBuffer.O();
		stateBuffer.O();
		postalCodeBuffer.O();
		countryBuffer.O();
		phoneBuffer.O();
	}
	#region ICloneable Members

	/// <summary>
	/// Shallow copy; the clone shares its buffers with the original.
	/// </summary>
	public object Clone()
	{
		return this.MemberwiseClone();
	}

	#endregion
}
}
namespace Shipping.Tracking
{
	/// <summary>
	/// Routes address work to one of three providers chosen by currentMode: 0 for locationClient, 1
	/// for fedExProvider and 2 for addressVerifier. Getters send every mode other than 1 and 2 to
	/// locationClient, while setters ignore any mode without a case.
	/// </summary>
	internal sealed class CarrierDispatcher : TimeoutSettings
    {
	
    private LocationSearchClient locationClient;
    private FedExProvider fedExProvider;
    private AddressVerifier addressVerifier;
    private int currentMode;
    private int requestState;
    /// <summary>
    /// Set only when the owner passed to the constructor implements IErrorListener; otherwise it
    /// stays null and RaiseError does nothing.
    /// </summary>
    internal IErrorListener ErrorHandler;
    /// <summary>
    /// Shared with callers by reference through ShipTo(), so edits made to the returned object are
    /// what Dispatch later reads.
    /// </summary>
    private PartyInfo shipTo = new PartyInfo();
    /// <summary>
    /// The providers are built before Initialize runs, because Initialize calls SwitchMode, which
    /// resets all three.
    /// </summary>
    public CarrierDispatcher(object owner, object settings) : base(settings)
    {
        if (owner is IErrorListener)
        {
            ErrorHandler = (IErrorListener)owner;
        }
        locationClient = new LocationSearchClient(owner, settings);
        fedExProvider = new FedExProvider(owner, settings);
        addressVerifier = new AddressVerifier(owner, settings);
        // A ServiceException thrown during the initial reset is swallowed, so construction still
        // completes and currentMode keeps its default of 0.
        try
        {
            this.Initialize();
        }
        catch (ServiceException)
        {
        }
    }
	/// <summary>
	/// Mode 0, mode 3 and any unknown mode all read from locationClient.
	/// </summary>
	public AddressInfo Destination()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.X();
			case 2: return addressVerifier.GetAddress();
		}
		return locationClient.GetAddress();
	}
	/// <summary>
	/// Unlike the getter, modes outside 0 to 2 make this a no-op.
	/// </summary>
	public void Destination(AddressInfo value)
	{
		switch (currentMode)
		{
			case 0: locationClient.SetAddress(value); break;
			case 1: fedExProvider.u(value); break;
			case 2: addressVerifier.SetAddress(value); break;
		}
	}
	public FirewallData Product()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.th();
			case 2: return addressVerifier.th();
		}
		return locationClient.th();
	}
	public void Product(FirewallData value)
	{
		switch (currentMode)
		{
			case 0: locationClient.UY(value); break;
			case 1: fedExProvider.UY(value); break;
			case 2: addressVerifier.UY(value); break;
		}
	}
	public ItemList Charge()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.u();
			case 2: return addressVerifier.GetResults();
		}
		return locationClient.GetAddressMatches();
	}
	public ProxyData Package()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.mo();
			case 2: return addressVerifier.mo();
		}
		return ((ProviderCore)locationClient).mo();
	}
	public void Package(ProxyData value)
	{
		switch (currentMode)
		{
			case 0: locationClient.vE(value); break;
			case 1: fedExProvider.vE(value); break;
			case 2: addressVerifier.vE(value); break;
		}
	}
	public CertificateData Insurance()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.tF();
			case 2: return addressVerifier.tF();
		}
		return locationClient.tF();
	}
	public void Insurance(CertificateData value)
	{
		switch (currentMode)
		{
			case 0: locationClient.Ug(value); break;
			case 1: fedExProvider.Ug(value); break;
			case 2: addressVerifier.Ug(value); break;
		}
	}
	public CertificateData Surcharge()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.so();
			case 2: return addressVerifier.so();
		}
		return locationClient.so();
	}
	public void Surcharge(CertificateData value)
	{
		switch (currentMode)
		{
			case 0: locationClient.so(value); break;
			case 1: fedExProvider.so(value); break;
			case 2: addressVerifier.so(value); break;
		}
	}
	public CertificateData Tax()
	{
		switch (currentMode)
		{
			case 1: return fedExProvider.tK();
			case 2: return addressVerifier.tK();
		}
		return locationClient.tK();
	}
	/// <summary>
	/// Returns the live instance rather than a copy.
	/// </summary>
	public PartyInfo ShipTo()
	{
		return shipTo;
	}
	/// <summary>
	/// Replaces the instance; a later Initialize then clears the object passed here.
	/// </summary>
	public void ShipTo(PartyInfo value)
	{
		shipTo = value;
	}
	public int Mode()
	{
		return currentMode;
	}
	/// <summary>
	/// Every provider is reset, not only the outgoing one, before the new mode is stored. The value
	/// is not range-checked, so 3 or any other number is accepted and only matters where a switch
	/// handles it.
	/// </summary>
	public void SwitchMode(int value)
	{
		locationClient.ResetState();
		fedExProvider.sV();
		addressVerifier.Reset();
		currentMode = value;
	}
	/// <summary>
	/// Clears the ship-to fields, zeroes requestState and returns to mode 0, resetting all
	/// providers.
	/// </summary>
	public void Initialize()
	{
		shipTo.Clear();
		requestState = 0;
		this.SwitchMode(0);
	}
	/// <summary>
	/// Builds all three request objects, fills only the one for the current mode from shipTo, then
	/// hands it to that provider and calls the provider's request method. Modes outside 0 to 3 do
	/// nothing.
	/// </summary>
	public void Dispatch()
	{
		AccountData request = new AccountData();
		UpsAccountData account = new UpsAccountData();
		AddressFields fields = new AddressFields();
		switch (currentMode)
		{
			// Street, city, state, postal code and country go into AccountData; name and phone are
			// not used in this mode.
			case 0:
				request.R(shipTo.Street());
				request.b(shipTo.City());
				request.Q(shipTo.State());
				request.C(shipTo.PostalCode());
				request.F(shipTo.Country());
				locationClient.rF(request);
				locationClient.BuildValidationRequest();
				break;
			// Name, street, postal code, country and phone go into UpsAccountData; city and state
			// are not used.
			case 1:
				account.X(shipTo.Name());
				account.F(shipTo.Street());
				account.O(shipTo.PostalCode());
				account.S(shipTo.Country());
				account.Y(shipTo.Phone());
				fedExProvider.mU(account);
				fedExProvider.i();
				break;
			// Only postal code, country and phone are copied, into SetLine2, SetCity and
			// SetStateProvince in that order.
			case 2:
				fields.SetLine2(shipTo.PostalCode());
				fields.SetCity(shipTo.Country());
				fields.SetStateProvince(shipTo.Phone());
				addressVerifier.J(fields);
				addressVerifier.RouteRequest();
				break;
			// This dispatcher has no provider for mode 3, so Dispatch throws here instead.
			case 3:
				throw new ServiceException(593, "ValidateAddress is not available for Canada Post.");
		}
	}
	#region EventSupport
	/// <summary>
	/// Forwards to the owner's listener when there is one; otherwise the error is dropped silently.
	/// </summary>
	public override void RaiseError(int code, string message)
	{
		if (ErrorHandler != null)
		{
			ErrorHandler.FireError(code, message);
		}
	}
    /// <summary>
    /// Modes 0 to 2 defer to their provider's lookup, and any other mode, 3 included, falls back to
    /// the base TimeoutSettings lookup.
    /// </summary>
    protected internal override string ResolveValue(RequestContext setting)
    {
        switch (currentMode)
        {
            case 0:
                return locationClient.ResolveDistanceUnits(setting);
            case 1:
                return fedExProvider.D(setting);
            case 2:
                return addressVerifier.GetValue(setting);
            default:
                return base.ResolveValue(setting);
        }
    }
    #endregion
    }
}
namespace Shipping.Tracking
{
	/// <summary>
	/// Rate requests routed by currentMode to one of four providers: 0 for rateClient, 1 for
	/// upsRequest, 2 for rateClient2 and 3 for canadaPost. As in CarrierDispatcher, getters default
	/// to rateClient, and setters ignore modes that have no case.
	/// </summary>
	internal sealed class MultiCarrierDispatcher : TimeoutSettings
    {
	
    private ShipmentRateClient rateClient;
    private UpsRateRequest upsRequest;
    private RateClient2 rateClient2;
    private CanadaPostProvider canadaPost;
    private int currentMode;
    private int requestState;
    internal IErrorNotifier ErrorNotifier;
    private PartyInfo shipTo = new PartyInfo();
    private TextBuffer scratchBuffer = new TextBuffer();
    /// <summary>
    /// Builds all four providers before Initialize, because Mode(0) resets each of them; a
    /// ServiceException from that reset is swallowed.
    /// </summary>
    public MultiCarrierDispatcher(object owner, object settings) : base(settings)
    {
        if (owner is IErrorNotifier)
        {
            ErrorNotifier = (IErrorNotifier)owner;
        }
        rateClient = new ShipmentRateClient(owner, settings);
        upsRequest = new UpsRateRequest(owner, settings);
        rateClient2 = new RateClient2(owner, settings);
        canadaPost = new CanadaPostProvider(owner, settings);
        try
        {
            Initialize();
        }
        catch (ServiceException)
        {
        }
    }
	public FirewallData Product()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.th();
			case 2: return rateClient2.th();
			case 3: return canadaPost.th();
		}
		return rateClient.th();
	}
	public void Product(FirewallData value)
	{
		switch (currentMode)
		{
			case 0: rateClient.UY(value); break;
			case 1: upsRequest.UY(value); break;
			case 2: rateClient2.UY(value); break;
			case 3: canadaPost.UY(value); break;
		}
	}
	public ProxyData Package()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.mo();
			case 2: return rateClient2.mo();
			case 3: return canadaPost.mo();
		}
		return rateClient.mo();
	}
	public void Package(ProxyData value)
	{
		switch (currentMode)
		{
			case 0: rateClient.vE(value); break;
			case 1: upsRequest.vE(value); break;
			case 2: rateClient2.vE(value); break;
			case 3: canadaPost.vE(value); break;
		}
	}
	/// <summary>
	/// In mode 3 the address is read through canadaPost.l().H(), the same path Dispatch uses to
	/// send it back.
	/// </summary>
	public AddressInfo Destination()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.t();
			case 2: return rateClient2.GetDestinationAddress();
			case 3: return canadaPost.l().H();
		}
		return rateClient.GetRecipientParty();
	}
	public void Destination(AddressInfo value)
	{
		switch (currentMode)
		{
			case 0: rateClient.SetRecipientParty(value); break;
			case 1: upsRequest.mh(value); break;
			case 2: rateClient2.SetDestinationAddress(value); break;
			// When value.i() is false, value.u("CA") is called first, so this mutates the caller's
			// AddressInfo before it is handed to canadaPost.F.
			case 3:
				if (!value.i())
                    value.u("CA");
				canadaPost.F(value);
				break;
		}
	}
	public int Quantity()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.GetServiceType();
			case 2: return rateClient2.GetServiceType();
			case 3: return canadaPost.v();
		}
		return rateClient.GetReplyMode();
	}
	public void Quantity(int value)
	{
		switch (currentMode)
		{
			case 0: rateClient.SetReplyMode(value); break;
			case 1: upsRequest.SetServiceType(value); break;
			case 2: rateClient2.SetServiceType(value); break;
			case 3: canadaPost.A(value); break;
		}
	}
	public long Weight()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.Xk();
			case 2: return ((IShipPostageOptions)rateClient2).O();
			case 3: return canadaPost.m();
		}
		return rateClient.ey();
	}
	public void Weight(long value)
	{
		switch (currentMode)
		{
			case 0: rateClient.rB(value); break;
			case 1: upsRequest.mT(value); break;
			case 2: rateClient2.w(value); break;
			case 3: canadaPost.O(value); break;
		}
	}
	public AddressInfo Origin()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.w();
			case 2: return rateClient2.GetOriginAddress();
			case 3: return canadaPost.k().H();
		}
		return rateClient.GetPayorParty();
	}
	public void Origin(AddressInfo value)
	{
		switch (currentMode)
		{
			case 0: rateClient.SetPayorParty(value); break;
			case 1: upsRequest.mf(value); break;
			case 2: rateClient2.SetOriginAddress(value); break;
			// Same pre-step as Destination, but the result goes to canadaPost.H.
			case 3:
				if (!value.i())
                    value.u("CA");
				canadaPost.H(value);
				break;
		}
	}
	public CertificateData Insurance()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.tF();
			case 2: return rateClient2.tF();
			case 3: return canadaPost.tF();
		}
		return rateClient.tF();
	}
	public void Insurance(CertificateData value)
	{
		switch (currentMode)
		{
			case 0: rateClient.Ug(value); break;
			case 1: upsRequest.Ug(value); break;
			case 2: rateClient2.Ug(value); break;
			case 3: canadaPost.Ug(value); break;
		}
	}
	public CertificateData Surcharge()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.so();
			case 2: return rateClient2.so();
			case 3: return canadaPost.so();
		}
		return rateClient.so();
	}
	public void Surcharge(CertificateData value)
	{
		switch (currentMode)
		{
			case 0: rateClient.so(value); break;
			case 1: upsRequest.so(value); break;
			case 2: rateClient2.so(value); break;
			case 3: canadaPost.so(value); break;
		}
	}
	public CertificateData Tax()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.tK();
			case 2: return rateClient2.tK();
			case 3: return canadaPost.tK();
		}
		return rateClient.tK();
	}
	/// <summary>
	/// Only modes 0 and 1 have a zone: the getter in mode 2 or 3 returns rateClient's value, and
	/// the setter in those modes does nothing.
	/// </summary>
	public string Zone()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.GetWeight();
		}
		return rateClient.el();
	}
	public void Zone(string value)
	{
		switch (currentMode)
		{
			case 0: rateClient.rA(value); break;
			case 1: upsRequest.SetWeight(value); break;
		}
	}
	public ItemList Charge()
	{
		switch (currentMode)
		{
			case 1: return ((ApiClientBase)upsRequest).v();
			case 2: return rateClient2.GetPackages();
			case 3: return canadaPost.d();
		}
		return rateClient.eT();
	}
	public ItemList Fee()
	{
		switch (currentMode)
		{
			case 1: return upsRequest.GetServices();
			case 2: return rateClient2.GetCurrentServicePackage();
			case 3: return canadaPost.w();
		}
		return rateClient.GetRatedServices();
	}
	public PartyInfo ShipTo()
	{
		return shipTo;
	}
	public void ShipTo(PartyInfo value)
	{
		shipTo = value;
	}
	public int Mode()
	{
		return currentMode;
	}
	/// <summary>
	/// Setting the mode resets all four providers, so any provider state set earlier is cleared
	/// even when the same mode is set again.
	/// </summary>
	public void Mode(int value)
	{
		rateClient.ResetState();
		upsRequest.ResetState();
		rateClient2.Reset();
		canadaPost.sV();
		currentMode = value;
	}
	/// <summary>
	/// Clears ship-to, zeroes requestState and selects mode 0 through the resetting setter.
	/// </summary>
	public void Initialize()
	{
		shipTo.Clear();
		requestState = 0;
		this.Mode(0);
	}
	/// <summary>
	/// Builds every request object but fills and sends only the one for the current mode; modes
	/// outside 0 to 3 send nothing.
	/// </summary>
	public void Dispatch()
	{
		AccountData request = new AccountData();
		UpsAccountData account = new UpsAccountData();
		AddressFields fields = new AddressFields();
		ShipmentPackage parcel = new ShipmentPackage();
		switch (currentMode)
		{
			case 0:
				request.R(shipTo.Street());
				request.b(shipTo.City());
				request.Q(shipTo.State());
				request.C(shipTo.PostalCode());
				request.F(shipTo.Country());
				rateClient.rF(request);
				rateClient.GetCollectionTypeCode();
				break;
			case 1:
				account.X(shipTo.Name());
				account.F(shipTo.Street());
				account.O(shipTo.PostalCode());
				account.S(shipTo.Country());
				account.Y(shipTo.Phone());
				upsRequest.mU(account);
				upsRequest.RequestRates();
				break;
			case 2:
				fields.SetLine2(shipTo.PostalCode());
				fields.SetCity(shipTo.Country());
				fields.SetStateProvince(shipTo.Phone());
				// Unlike CarrierDispatcher's mode 2, this mode also passes the street, through
				// fields.t.
				fields.t(shipTo.Street());
				rateClient2.J(fields);
				rateClient2.RequestRates();
				break;
			// Postal code, country, phone and street go into the ShipmentPackage; name, city and
			// state are not used.
			case 3:
				parcel.m(shipTo.PostalCode());
				parcel.C(shipTo.Country());
				parcel.Y(shipTo.Phone());
				parcel.X(shipTo.Street());
				// Passes canadaPost's current origin and destination, read the same way Origin()
				// and Destination() read them, back through H and F, without the "CA" step the
				// public setters add.
				canadaPost.H(canadaPost.k().H());
				canadaPost.F(canadaPost.l().H());
				canadaPost.t(parcel);
				canadaPost.S();
				break;
		}
	}
	#region EventSupport
	public override void RaiseError(int code, string message)
	{
		if (ErrorNotifier != null)
		{
			ErrorNotifier.FireError(code, message);
		}
	}
    /// <summary>
    /// Named settings are checked before the mode: PostageProvider always goes to rateClient2,
    /// CODType to rateClient, and ContractId or CanadaContractId to canadaPost, whatever the
    /// current mode. Other names are routed by mode, with rateClient as the default.
    /// </summary>
    protected internal override string ResolveValue(RequestContext setting)
    {
        // When setting.v() is true the value is returned from rateClient2 via S(); otherwise
        // setting.k() is passed to rateClient2.Y and the method ends by returning "".
        if (setting.w("PostageProvider"))
        {
            if (setting.v())
            {
                return String.Concat("",((IShipPostageOptions)rateClient2).S());
            }
            rateClient2.Y(setting.k());
        }
        else
        {
            // Handled only in modes 0 and 3. For example, in mode 1 or 2 neither the read nor the
            // write branch matches a case, so nothing is stored and "" is returned.
            if (setting.w("CODTotalAmount"))
            {
                if (setting.v())
                {
                    switch (currentMode)
                    {
                        case 0:
                            return rateClient.GetCodAmount();
                        case 3:
                            return canadaPost.R();
                    }
                }
                else
                {
                    switch (currentMode)
                    {
                        case 0:
                            rateClient.SetCodAmount(setting.A());
                            break;
                        case 3:
                            canadaPost.G(setting.p());
                            break;
                    }
                }
            }
            else
            {
                // Read through a cast to RateReplyParser; the write goes to rateClient directly.
                if (setting.w("CODType"))
                {
                    if (setting.v())
                    {
                        return String.Concat("", ((RateReplyParser)rateClient).GetCollectionTypeCode());
                    }
                    rateClient.SetCollectionTypeCode(setting.k());
                }
                else if (setting.w("ContractId") || setting.w("CanadaContractId"))
                {
                    if (setting.v())
                    {
                        return canadaPost.Q();
                    }
                    canadaPost.p(setting.p());
                }
                else
                {
                    // Unlike the named cases, this branch returns the provider's answer for both
                    // reads and writes, so it never reaches the final "".
                    switch (currentMode)
                    {
                        case 1:
                            return upsRequest.GetOptionValue(setting);
                        case 2:
                            return rateClient2.GetResponseValue(setting);
                        case 3:
                            return canadaPost.D(setting);
                        default:
                            return rateClient.ReadParameter(setting);
                    }
                }
            }
        }
        // Reached after every write branch and after a COD total request in a mode other than 0 or
        // 3.
        return "";
    }
    #endregion
    }
}
