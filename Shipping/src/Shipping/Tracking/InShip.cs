/*
 * Holds shipment data for packages, rating rows, payors, export details, exception entries,
 * postage rates and participants. Each type keeps text in TextBuffer fields and numbers or flags
 * in plain fields, reached through get/set pairs. PackageItem adds a bitmask of presence flags,
 * display getters that fall back from a text field to a number, and a list of license exception
 * images chosen by an index. PackageRate keeps six parallel IndexedStrings collections, all
 * addressed by one current respID. ExportDetails range-checks two codes in its setters and throws
 * ServiceException 528 when a value is out of range. Each ICloneable type clones with
 * MemberwiseClone, so a clone shares its buffer and list objects with the source.
 */
using System;

namespace Shipping.Tracking
{
/// <summary>
/// One package's label codes, image texts, customs values and custom fields. Every constructor
/// except the parameterless one ends in the sixteen-argument constructor. The overloads differ in
/// which values they take and in parameter order: some start with int paymentType, others with the
/// String aesTransactionNumber.
/// </summary>
internal sealed class PackageItem : ICloneable
{
/// <summary>
/// Sets the numeric fields by hand instead of chaining to the full constructor. Of the text
/// buffers, only aesTransactionNumber gets a value ("0.0"), so the others stay as their field
/// initializers left them. labelCount starts at 1 here, as it does in the full constructor.
/// </summary>
public PackageItem()
{
paperCode = 0;
paymentType = 0;
aesTransactionNumber.Y("0.0");
labelThreeImageType = 0;
reservedCode = 0;
labelOneSubtype1 = 0;
labelOneSubtype2 = 0;
labelThreeCode = 0;
labelOneCode = 0;
labelTwoCode = 0;
totalDraftImageLength = 0L;
passiveShipperIndicator = false;
valid = 0;
labelTwoImageType = 0;
labelCount = 1;
imageIndex = 0;
originSubtype = 0;
contentIndicationAlternative = 0;
}

/// <summary>
/// Chains with every other text set to "", every other number 0 and passiveShipperIndicator false.
/// </summary>
public PackageItem(int paymentType, String aesTransactionNumber) : this(paymentType, aesTransactionNumber, 0, 0, 0, "", "", 0L, "", false, "", 0, "", 0, "", "")
{
}

/// <summary>
/// paymentType becomes 0 and aesTransactionNumber becomes "0.0", the same default the parameterless
/// constructor uses; all other values are "" or 0.
/// </summary>
public PackageItem(int labelThreeCode, int labelOneSubtype1, int labelOneCode) : this(0, "0.0", labelThreeCode, labelOneSubtype1, labelOneCode, "", "", 0L, "", false, "", 0, "", 0, "", "")
{
}

/// <summary>
/// Same as the three-int overload, but paymentType is taken as the first argument.
/// </summary>
public PackageItem(int paymentType, int labelThreeCode, int labelOneSubtype1, int labelOneCode) : this(paymentType, "0.0", labelThreeCode, labelOneSubtype1, labelOneCode, "", "", 0L, "", false, "", 0, "", 0, "", "")
{
}

public PackageItem(int paymentType, String aesTransactionNumber, int labelThreeCode, int labelOneSubtype1, int labelOneCode) : this(paymentType, aesTransactionNumber, labelThreeCode, labelOneSubtype1, labelOneCode, "", "", 0L, "", false, "", 0, "", 0, "", "")
{
}

/// <summary>
/// totalDraftImageLength arrives as an int and widens to long in the chained call. labelTwoImage,
/// labelThreeImage, reservedField, commodityCode and labelOneTrackingType become "", and
/// passiveShipperIndicator becomes false.
/// </summary>
public PackageItem(int paymentType, String aesTransactionNumber, int labelThreeCode, int labelOneSubtype1,
          int labelOneCode, int totalDraftImageLength, String blankCN22, String paperImage, int paperCode,
          int labelThreeImageType) : this(paymentType, aesTransactionNumber, labelThreeCode, labelOneSubtype1,
          labelOneCode, "", "", totalDraftImageLength, blankCN22, false, paperImage, paperCode, "", labelThreeImageType,
          "", "")
{
}

/// <summary>
/// Takes no paymentType or paperCode, so both become 0. Because the first parameter is a String,
/// overload resolution separates this constructor from the int-first ones.
/// </summary>
public PackageItem(String aesTransactionNumber, int labelThreeCode, int labelOneSubtype1, int labelOneCode, int totalDraftImageLength,
          String blankCN22, String paperImage, bool passiveShipperIndicator, int labelThreeImageType) : this(0, aesTransactionNumber, labelThreeCode, labelOneSubtype1,
          labelOneCode, "", "", totalDraftImageLength, blankCN22, passiveShipperIndicator, paperImage, 0, "",
          labelThreeImageType, "", "")
{
}

/// <summary>
/// reservedField goes into the full constructor's reservedField slot, which comes after paperImage
/// and a paperCode of 0. paymentType becomes 0 and labelOneTrackingType becomes "".
/// </summary>
public PackageItem(String aesTransactionNumber, int labelThreeCode, int labelOneSubtype1, int labelOneCode, String labelTwoImage,
          String labelThreeImage, int totalDraftImageLength, String blankCN22, String paperImage, bool passiveShipperIndicator,
          int labelThreeImageType, String commodityCode, String reservedField) : this(0, aesTransactionNumber, labelThreeCode, labelOneSubtype1,
          labelOneCode, labelTwoImage, labelThreeImage, totalDraftImageLength, blankCN22, passiveShipperIndicator, paperImage, 0, reservedField,
          labelThreeImageType, commodityCode, "")
{
}

/// <summary>
/// Takes labelOneTrackingType but no passiveShipperIndicator or reservedField, so those become
/// false and "".
/// </summary>
public PackageItem(int paymentType, String aesTransactionNumber, int labelThreeCode, int labelOneSubtype1,
          int labelOneCode, String labelTwoImage, String labelThreeImage, int totalDraftImageLength, String blankCN22,
          String paperImage, int paperCode, int labelThreeImageType, String commodityCode,
          String labelOneTrackingType) : this(paymentType, aesTransactionNumber, labelThreeCode, labelOneSubtype1,
          labelOneCode, labelTwoImage, labelThreeImage, totalDraftImageLength, blankCN22, false, paperImage, paperCode, "",
          labelThreeImageType, commodityCode, labelOneTrackingType)
{
}

/// <summary>
/// Target of every chained constructor. Whatever the arguments, labelTwoCode, labelOneSubtype2,
/// reservedCode, labelTwoImageType, imageIndex, originSubtype and contentIndicationAlternative are
/// set to 0 and labelCount to 1. valid starts at 0, so every has* method returns false until
/// setValid is called.
/// </summary>
public PackageItem(int paymentType, String aesTransactionNumber, int labelThreeCode, int labelOneSubtype1,
          int labelOneCode, String labelTwoImage, String labelThreeImage, long totalDraftImageLength, String blankCN22,
          bool passiveShipperIndicator, String paperImage, int paperCode, String reservedField, int labelThreeImageType,
          String commodityCode, String labelOneTrackingType)
{
this.paperCode = paperCode;
this.paymentType = paymentType;
this.blankCN22.Y(blankCN22);
this.aesTransactionNumber.Y(aesTransactionNumber);
this.labelThreeCode = labelThreeCode;
this.labelOneSubtype1 = labelOneSubtype1;
this.labelOneCode = labelOneCode;
// Neither labelTwoCode nor labelOneSubtype2 has a constructor parameter; this chained assignment
// sets both to zero.
labelTwoCode = labelOneSubtype2 = 0;
this.labelTwoImage.Y(labelTwoImage);
this.labelThreeImage.Y(labelThreeImage);
this.totalDraftImageLength = totalDraftImageLength;
this.paperImage.Y(paperImage);
this.passiveShipperIndicator = passiveShipperIndicator;
this.valid = 0;
this.labelThreeImageType = labelThreeImageType;
this.commodityCode.Y(commodityCode);
this.reservedField.Y(reservedField);
this.labelOneTrackingType.Y(labelOneTrackingType);
this.reservedCode = 0;
this.labelTwoImageType = 0;
this.labelCount = 1;
this.imageIndex = 0;
this.originSubtype = 0;
this.contentIndicationAlternative = 0;
}

public String getShipmentReference()
{
return shipmentReference.i();
}

public String getCustomerReference()
{
return customerReference.i();
}

/// <summary>
/// getReference, getReferenceText and getCustomerReference all read the customerReference buffer,
/// so they return the same value. setReference, setReferenceText and setCustomerReference likewise
/// all write that buffer, and the last call wins.
/// </summary>
public String getReference()
{
return customerReference.i();
}

public String getReferenceText()
{
return customerReference.i();
}

public String getPaperImage()
{
return paperImage.i();
}

public String getReservedField()
{
return this.reservedField.i();
}

public byte[] getLabelOneTrackingImage()
{
return this.labelOneTrackingImage.u();
}

public int getPaperCode()
{
return paperCode;
}

public bool getPassiveShipperIndicator()
{
return this.passiveShipperIndicator;
}

public int getValid()
{
return this.valid;
}

public int getLabelTwoImageType()
{
return this.labelTwoImageType;
}

/// <summary>
/// Each of the five has* methods tests one bit of valid: 1, 2, 4, 8 and 16, in the order they
/// appear. For example, setValid(5) sets bits 1 and 4, so hasLabelOneSubtype2 and hasLabelTwoCode
/// return true and the other three return false. No method here reads bits above 16.
/// </summary>
public bool hasLabelOneSubtype2()
{
return ((this.valid & 1) != 0);
}

public bool hasLabelOneSubtype3()
{
return ((this.valid & 2) != 0);
}

public bool hasLabelTwoCode()
{
return ((this.valid & 4) != 0);
}

public bool hasLabelTwoImageType()
{
return ((this.valid & 8) != 0);
}

public bool hasTotalCustomsValue()
{
return ((this.valid & 16) != 0);
}

public String getLabelTwoImage()
{
return this.labelTwoImage.i();
}

public int getLabelTwoCode()
{
return this.labelTwoCode;
}

public String getLabelTwoText()
{
return labelTwoText.i();
}

/// <summary>
/// If labelTwoText's e() is above zero, its i() is returned directly. Otherwise the shared
/// displayText buffer gets O(), then D(labelTwoCode) only when the code is positive, and
/// displayText's i() is returned. So a zero or negative labelTwoCode yields whatever displayText
/// holds after O() alone.
/// </summary>
public String getLabelTwoTextForDisplay()
{
bool b = labelTwoText.e() > 0;
if (b)
return labelTwoText.i();
// displayText is shared by all four ForDisplay getters, so each call runs O() on it before
// writing, and replaces what the previous call left there.
displayText.O();
b = labelTwoCode > 0;
if (b)
displayText.D(labelTwoCode);
return displayText.i();
}

public int getLabelOneCode()
{
return this.labelOneCode;
}

public String getTerminationDate()
{
return this.terminationDate.i();
}

/// <summary>
/// Same fallback as getLabelTwoTextForDisplay, using terminationDate as the text and labelOneCode
/// as the number.
/// </summary>
public String getTerminationDateForDisplay()
{
bool b = this.terminationDate.e() > 0;
if (b)
return this.terminationDate.i();
displayText.O();
b = this.labelOneCode > 0;
if (b)
displayText.D(this.labelOneCode);
return displayText.i();
}

public String getEffectiveTerminationDate()
{
return this.effectiveTerminationDate.i();
}

public String getBlankCN22()
{
return blankCN22.i();
}

public int getLabelThreeCode()
{
return this.labelThreeCode;
}

public String getEffectiveTerminationTime()
{
return this.effectiveTerminationTime.i();
}

/// <summary>
/// Same fallback pattern, using effectiveTerminationTime as the text and labelThreeCode as the
/// number.
/// </summary>
public String getEffectiveTerminationTimeForDisplay()
{
bool b = this.effectiveTerminationTime.e() > 0;
if (b)
return this.effectiveTerminationTime.i();
displayText.O();
b = this.labelThreeCode > 0;
if (b)
displayText.D(this.labelThreeCode);
return displayText.i();
}

public String getShipmentControlNumber()
{
return this.shipmentControlNumber.i();
}

public int getPaymentType()
{
return paymentType;
}

public String getCoffsSign()
{
return coffsSign.i();
}

public String getLabelThreeImage()
{
return this.labelThreeImage.i();
}

public byte[] getPaperImageBytes()
{
return this.paperImageBytes.u();
}

public String getLabelOneTrackingType()
{
return labelOneTrackingType.i();
}

public String getFrenchImageText()
{
return this.frenchImageText.i();
}

/// <summary>
/// With an empty licenseExceptionImages list, the block is skipped and the method returns u() of
/// whatever setLicenseExceptionImage last put in licenseExceptionImage. With a non-empty list, it
/// first runs O() on that buffer, replacing any value set directly. It then loads entry imageIndex
/// and runs T() only when 0 &lt;= imageIndex &lt; count. For example, with count 3 and imageIndex
/// 3, nothing is loaded and u() is read right after O().
/// </summary>
public byte[] getLicenseExceptionImage()
{
bool b = licenseExceptionImages.t() > 0;
if (b)
{
licenseExceptionImage.O();
b = this.imageIndex > -1 && this.imageIndex < licenseExceptionImages.t();
if (b)
{
licenseExceptionImage.Y(licenseExceptionImages.w(imageIndex));
licenseExceptionImage.T();
}
}
            
return licenseExceptionImage.u();
}

/// <summary>
/// The returned count is the exclusive upper bound for imageIndex in getLicenseExceptionImage.
/// </summary>
public int getLicenseExceptionImageCount()
{
return licenseExceptionImages.t();
}

public int getImageIndex()
{
return imageIndex;
}

public int getOriginSubtype()
{
return originSubtype;
}

/// <summary>
/// Only 0 maps to "CONSUMER"; every other value, negatives included, maps to "LICENSEE".
/// </summary>
public String getOriginSubtypeString()
{
if (this.originSubtype == 0)
return "CONSUMER";
return "LICENSEE";
}

/// <summary>
/// Maps 1 to 3 to label names; 0 and every value outside 0 to 3 return "".
/// </summary>
public String getContentIndicationAlternative()
{
switch (this.contentIndicationAlternative)
{
case 0:
return "";
case 1:
return "CONTENT_ON_SHIPPING_LABEL_ONLY";
case 2:
return "CONTENT_ON_SHIPPING_LABEL_PREFERRED";
case 3:
return "CONTENT_ON_SUPPLEMENTAL_LABEL_ONLY";
default:
return "";
}
}

public String getInternationalMessage()
{
return this.internationalMessage.i();
}

public String getCommodityCode()
{
return commodityCode.i();
}

public String getCarrierRouteCode()
{
return this.carrierRouteCode.i();
}

public int getLabelThreeImageType()
{
return this.labelThreeImageType;
}

public int getLabelOneSubtype2()
{
return this.labelOneSubtype2;
}

public long getTotalDraftImageLength()
{
return this.totalDraftImageLength;
}

public String getFinalDestinationRouteCode()
{
return this.finalDestinationRouteCode.i();
}

public String getLabelOneImage()
{
return this.labelOneImage.i();
}

public String getCanadaGenericPaperImage()
{
return this.canadaGenericPaperImage.i();
}

public String getAesTransactionNumber()
{
return aesTransactionNumber.i();
}

public String getSkidTrackingSerialNumber()
{
return this.skidTrackingSerialNumber.i();
}

public int getLabelOneSubtype1()
{
return this.labelOneSubtype1;
}

public String getTerminationTime()
{
return this.terminationTime.i();
}

public String getTerminationTimeForDisplay()
{
bool b = this.terminationTime.e() > 0;
if (b)
return this.terminationTime.i();
displayText.O();
b = this.labelOneSubtype1 > 0;
if (b)
displayText.D(this.labelOneSubtype1);
return displayText.i();
}

public int getLabelCount()
{
return this.labelCount;
}

public int getAdditionalCode()
{
return this.additionalCode;
}

public String getCustomField1()
{
return customField1.i();
}

public String getCustomField2()
{
return customField2.i();
}

public String getCustomField3()
{
return customField3.i();
}

public String getCustomField4()
{
return customField4.i();
}

public String getCustomField5()
{
return customField5.i();
}

public String getCustomField6()
{
return customField6.i();
}

public String getCustomField7()
{
return customField7.i();
}

public String getCustomField8()
{
return customField8.i();
}

public String getCustomField9()
{
return customField9.i();
}

public String getCustomField10()
{
return customField10.i();
}

public String getCustomField11()
{
return customField11.i();
}

public String getCustomField12()
{
return customField12.i();
}

public String getCustomField13()
{
return customField13.i();
}

public String getCustomField14()
{
return customField14.i();
}

public String getCustomField15()
{
return customField15.i();
}

public String getCustomField16()
{
return customField16.i();
}

public String getCustomField17()
{
return customField17.i();
}

public String getCustomField18()
{
return customField18.i();
}

public String getCustomField19()
{
return customField19.i();
}

public String getCustomField20()
{
return customField20.i();
}

public String getCustomField21()
{
return customField21.i();
}

public String getCustomField22()
{
return customField22.i();
}

public String getCustomField23()
{
return customField23.i();
}

public String getCustomField24()
{
return customField24.i();
}

public String getCustomField25()
{
return customField25.i();
}

public bool getAdditionalFlag()
{
return this.additionalFlag;
}

public bool getAlternateFlag()
{
return this.alternateFlag;
}

public String getCustomField26()
{
return customField26.i();
}

public void setShipmentReference(String value)
{
shipmentReference.Y(value);
}

public void setCustomerReference(String value)
{
customerReference.Y(value);
}

public void setReference(String value)
{
customerReference.Y(value);
}

public void setReferenceText(String value)
{
customerReference.Y(value);
}

public void setPaperImage(String value)
{
paperImage.Y(value);
}

public void setReservedField(String value)
{
this.reservedField.Y(value);
}

/// <summary>
/// The one-argument overload passes true, so T() runs after Y(); call the two-argument form with
/// false to store the value without T().
/// </summary>
public void setLabelOneTrackingImage(String value)
{
setLabelOneTrackingImage(value, true);
}

public void setLabelOneTrackingImage(String value, bool encodeBase64)
{
labelOneTrackingImage.Y(value);
if (encodeBase64)
labelOneTrackingImage.T(); 
}

public void setPaperCode(int value)
{
paperCode = value;
}

public void setPassiveShipperIndicator(bool value)
{
this.passiveShipperIndicator = value;
}

/// <summary>
/// Replaces the whole bitmask. To add one flag, combine it with the current value, for example
/// setValid(getValid() | 8), which turns on hasLabelTwoImageType and keeps the other bits.
/// </summary>
public void setValid(int value)
{
this.valid = value;
}

public void setLabelTwoImageType(int value)
{
this.labelTwoImageType = value;
}

public void setLabelTwoImage(String value)
{
this.labelTwoImage.Y(value);
}

public void setLabelTwoCode(int value)
{
this.labelTwoCode = value;
}

public void setLabelTwoText(String value)
{
labelTwoText.Y(value);
}

public void setLabelOneCode(int value)
{
this.labelOneCode = value;
}

public void setTerminationDate(String value)
{
this.terminationDate.Y(value);
}

public void setEffectiveTerminationDate(String value)
{
this.effectiveTerminationDate.Y(value);
}

public void setBlankCN22(String value)
{
blankCN22.Y(value);
}

public void setLabelThreeCode(int value)
{
this.labelThreeCode = value;
}

public void setEffectiveTerminationTime(String value)
{
this.effectiveTerminationTime.Y(value);
}

public void setShipmentControlNumber(String value)
{
this.shipmentControlNumber.Y(value);
}

public void setPaymentType(int value)
{
paymentType = value;
}

public void setCoffsSign(String value)
{
coffsSign.Y(value);
}

public void setLabelThreeImage(String value)
{
this.labelThreeImage.Y(value);
}

/// <summary>
/// Same pattern as setLabelOneTrackingImage: defaults to true, so T() runs on paperImageBytes after
/// Y().
/// </summary>
public void setPaperImageBytes(String value)
{
setPaperImageBytes(value, true);
}

public void setPaperImageBytes(String value, bool encodeBase64)
{
paperImageBytes.Y(value);
if (encodeBase64)
paperImageBytes.T();
}

public void setLabelOneTrackingType(String value)
{
this.labelOneTrackingType.Y(value);
}

public void setFrenchImageText(String value)
{
this.frenchImageText.Y(value);
}

/// <summary>
/// Defaults encodeBase64 to true. This writes the single licenseExceptionImage buffer, which
/// getLicenseExceptionImage returns only while the list is empty.
/// </summary>
public void setLicenseExceptionImage(String value)
{
setLicenseExceptionImage(value, true);
}

/// <summary>
/// Works on the licenseExceptionImages list, not on the single buffer. After E(), the list count is
/// what getLicenseExceptionImage checks to decide between the two sources.
/// </summary>
public void clearLicenseExceptionImages()
{
licenseExceptionImages.E();
}

/// <summary>
/// Appends to the list that imageIndex selects from; the buffer set by setLicenseExceptionImage
/// stays as it is.
/// </summary>
public void addLicenseExceptionImage(String value)
{
licenseExceptionImages.F(value);
}

public void setLicenseExceptionImage(String value, bool encodeBase64)
{
licenseExceptionImage.Y(value);
if (encodeBase64)
licenseExceptionImage.T();
}

/// <summary>
/// No range check here. An out-of-range index only makes getLicenseExceptionImage load no entry.
/// </summary>
public void setImageIndex(int value)
{
imageIndex = value;
}

/// <summary>
/// Unlike the image setters, this one has no flag: T() always follows Y().
/// </summary>
public void setInternationalMessage(String value)
{
this.internationalMessage.Y(value);
this.internationalMessage.T();
}

public void setOriginSubtype(int value)
{
originSubtype = value;
}

public void setCommodityCode(String value)
{
commodityCode.Y(value);
}

public void setCarrierRouteCode(String value)
{
this.carrierRouteCode.Y(value);
}

public void setLabelThreeImageType(int value)
{
this.labelThreeImageType = value;
}

public void setLabelOneSubtype2(int value)
{
this.labelOneSubtype2 = value;
}

public void setTotalDraftImageLength(long value)
{
this.totalDraftImageLength = value;
}

public void setFinalDestinationRouteCode(String value)
{
this.finalDestinationRouteCode.Y(value);
}

public void setLabelOneImage(String value)
{
this.labelOneImage.Y(value);
}

public void setCanadaGenericPaperImage(String value)
{
this.canadaGenericPaperImage.Y(value);
}

public void setAesTransactionNumber(String value)
{
aesTransactionNumber.Y(value);
}

public void setSkidTrackingSerialNumber(String value)
{
this.skidTrackingSerialNumber.Y(value);
}

public void setLabelOneSubtype1(int value)
{
this.labelOneSubtype1 = value;
}

public void setTerminationTime(String value)
{
this.terminationTime.Y(value);
}

/// <summary>
/// Constructors start labelCount at 1 rather than 0; this setter accepts any value.
/// </summary>
public void setLabelCount(int value)
{
this.labelCount = value;
}

public void setAdditionalCode(int value)
{
this.additionalCode = value;
}

public void setCustomField1(String value)
{
customField1.Y(value);
}

public void setCustomField2(String value)
{
customField2.Y(value);
}

public void setCustomField3(String value)
{
customField3.Y(value);
}

public void setCustomField4(String value)
{
customField4.Y(value);
}

public void setCustomField5(String value)
{
customField5.Y(value);
}

public void setCustomField6(String value)
{
customField6.Y(value);
}

public void setCustomField7(String value)
{
customField7.Y(value);
}

public void setCustomField8(String value)
{
customField8.Y(value);
}

public void setCustomField9(String value)
{
customField9.Y(value);
}

public void setCustomField10(String value)
{
customField10.Y(value);
}

public void setCustomField11(String value)
{
customField11.Y(value);
}

public void setCustomField12(String value)
{
customField12.Y(value);
}

public void setCustomField13(String value)
{
customField13.Y(value);
}

public void setCustomField14(String value)
{
customField14.Y(value);
}

public void setCustomField15(String value)
{
customField15.Y(value);
}

public void setCustomField16(String value)
{
customField16.Y(value);
}

public void setCustomField17(String value)
{
customField17.Y(value);
}

public void setCustomField18(String value)
{
customField18.Y(value);
}

public void setCustomField19(String value)
{
customField19.Y(value);
}

public void setCustomField20(String value)
{
customField20.Y(value);
}

public void setCustomField21(String value)
{
customField21.Y(value);
}

public void setCustomField22(String value)
{
customField22.Y(value);
}

public void setCustomField23(String value)
{
customField23.Y(value);
}

public void setCustomField24(String value)
{
customField24.Y(value);
}

public void setCustomField25(String value)
{
customField25.Y(value);
}

public void setAdditionalFlag(bool value)
{
this.additionalFlag = value;
}

public void setAlternateFlag(bool value)
{
this.alternateFlag = value;
}

public void setCustomField26(String value)
{
customField26.Y(value);
}

public String clearShippingInformation()
{
return null;
}

/// <summary>
/// MemberwiseClone makes a shallow copy. Ints and bools are copied, but the clone and the original
/// hold the same TextBuffer and IndexedStrings instances, so a setter called on either one calls Y
/// on objects the other also reads.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private int paperCode;

private int labelTwoCode;

private int labelOneCode;

private int labelThreeCode;

private int paymentType;

private int labelThreeImageType;

private int labelOneSubtype2;

private long totalDraftImageLength;

private int labelOneSubtype1;

private int reservedCode;

/// <summary>
/// Presence bitmask read by the has* methods. Bits 1, 2, 4, 8 and 16 are tested; it is set only
/// through setValid and reset to 0 by constructors.
/// </summary>
private int valid;

private int labelTwoImageType;

private int labelCount;

/// <summary>
/// Position in licenseExceptionImages that getLicenseExceptionImage loads; starts at 0.
/// </summary>
private int imageIndex;

private int originSubtype;

private int contentIndicationAlternative;

private bool passiveShipperIndicator;

/// <summary>
/// These three internal fields are not set by any constructor, so they keep the language defaults
/// (0 and false) until their setters run.
/// </summary>
internal int additionalCode;

internal bool additionalFlag;

internal bool alternateFlag;

private TextBuffer shipmentReference = new TextBuffer();

private TextBuffer customerReference = new TextBuffer();

private TextBuffer paperImage = new TextBuffer();

private TextBuffer reservedField = new TextBuffer();

/// <summary>
/// Public, so code outside the class can reach this buffer without setLabelOneTrackingImage and its
/// T() step.
/// </summary>
public TextBuffer labelOneTrackingImage = new TextBuffer();

private TextBuffer labelTwoImage = new TextBuffer();

private TextBuffer effectiveTerminationDate = new TextBuffer();

private TextBuffer blankCN22 = new TextBuffer();

private TextBuffer shipmentControlNumber = new TextBuffer();

private TextBuffer coffsSign = new TextBuffer();

private TextBuffer labelThreeImage = new TextBuffer();

public TextBuffer paperImageBytes = new TextBuffer();

private TextBuffer labelOneTrackingType = new TextBuffer();

private TextBuffer frenchImageText = new TextBuffer();

public TextBuffer licenseExceptionImage = new TextBuffer();

public TextBuffer internationalMessage = new TextBuffer();

private TextBuffer commodityCode = new TextBuffer();

private TextBuffer carrierRouteCode = new TextBuffer();

private TextBuffer finalDestinationRouteCode = new TextBuffer();

private TextBuffer labelOneImage = new TextBuffer();

private TextBuffer canadaGenericPaperImage = new TextBuffer();

private TextBuffer aesTransactionNumber = new TextBuffer();

private TextBuffer skidTrackingSerialNumber = new TextBuffer();

private TextBuffer terminationTime = new TextBuffer();

private TextBuffer effectiveTerminationTime = new TextBuffer();

private TextBuffer terminationDate = new TextBuffer();

private TextBuffer labelTwoText = new TextBuffer();

/// <summary>
/// Scratch buffer written and returned by the ForDisplay getters; it holds no package value of its
/// own.
/// </summary>
private TextBuffer displayText = new TextBuffer();

/// <summary>
/// List of image texts filled by addLicenseExceptionImage, read by index in
/// getLicenseExceptionImage.
/// </summary>
private IndexedStrings licenseExceptionImages = new IndexedStrings();

/// <summary>
/// The custom fields are internal, so code in the same assembly can reach them directly as well as
/// through the accessors.
/// </summary>
internal TextBuffer customField1 = new TextBuffer();

internal TextBuffer customField2 = new TextBuffer();

internal TextBuffer customField3 = new TextBuffer();

internal TextBuffer customField4 = new TextBuffer();

internal TextBuffer customField5 = new TextBuffer();

internal TextBuffer customField6 = new TextBuffer();

internal TextBuffer customField7 = new TextBuffer();

internal TextBuffer customField8 = new TextBuffer();

internal TextBuffer customField9 = new TextBuffer();

internal TextBuffer customField10 = new TextBuffer();

internal TextBuffer customField11 = new TextBuffer();

internal TextBuffer customField12 = new TextBuffer();

internal TextBuffer customField13 = new TextBuffer();

internal TextBuffer customField14 = new TextBuffer();

internal TextBuffer customField15 = new TextBuffer();

internal TextBuffer customField16 = new TextBuffer();

internal TextBuffer customField17 = new TextBuffer();

internal TextBuffer customField18 = new TextBuffer();

internal TextBuffer customField19 = new TextBuffer();

internal TextBuffer customField20 = new TextBuffer();

internal TextBuffer customField21 = new TextBuffer();

internal TextBuffer customField22 = new TextBuffer();

internal TextBuffer customField23 = new TextBuffer();

internal TextBuffer customField24 = new TextBuffer();

internal TextBuffer customField25 = new TextBuffer();

internal TextBuffer customField26 = new TextBuffer();
}

/// <summary>
/// Keeps per-entry rating values in six parallel IndexedStrings collections. Every accessor except
/// getcount and resizeArray addresses position respID. A caller sizes the collections with
/// resizeArray, then selects an entry with setRespID before reading or writing it.
/// </summary>
internal sealed class PackageRate : ICloneable
{
public PackageRate()
{
// A new instance gets respID -1 from clear, so accessors called before setRespID pass -1 as the
// index.
clear();
}

/// <summary>
/// Sets respID to -1 and runs E() on five of the collections.
/// </summary>
private void clear()
{
respID = -1;
endorsementLicenseCode.E();
chargesLicenseCode.E();
inBondLicenseCode.E();
licenseExceptionCode.E();
policyNumber.E();
}

public void setRespID(int value)
{
respID = value;
}

public int getRespID()
{
return respID;
}

/// <summary>
/// The endorsementLicenseCode count stands in for all six collections, because resizeArray gives
/// each of them the same value.
/// </summary>
public int getcount()
{
return endorsementLicenseCode.t();
}

/// <summary>
/// Passes one size to every collection so that a single respID addresses matching positions in all
/// six.
/// </summary>
public void resizeArray(int value)
{
endorsementLicenseCode.A(value);
chargesLicenseCode.A(value);
inBondLicenseCode.A(value);
licenseExceptionCode.A(value);
packageTypes.A(value);
policyNumber.A(value);
}

/// <summary>
/// Returns the type code that setHeader stored at respID: 0, 1, 2 or 3.
/// </summary>
public int getIsSPPayor()
{
return packageTypes.X(respID);
}

/// <summary>
/// Tests the labels in order: PAYOR_ACCOUNT_PACKAGE gives 0, RATED_ACCOUNT_PACKAGE 1,
/// PAYOR_LIST_PACKAGE 2, RATED_LIST_PACKAGE 3. The first label for which n returns true wins. If n
/// is true for none, type stays 0, the same code as the first label, so getIsSPPayor returns 0 for
/// both cases.
/// </summary>
public void setHeader(String value)
{
int type = 0;
// A new local buffer is used on each call, so the header text is not kept on the instance.
TextBuffer header = new TextBuffer();
header.Y(value);
bool notMatched = !header.n("PAYOR_ACCOUNT_PACKAGE");
if (!notMatched)
{
type = 0;
}
else
{
notMatched = !header.n("RATED_ACCOUNT_PACKAGE");
if (!notMatched)
{
type = 1;
}
else
{
notMatched = !header.n("PAYOR_LIST_PACKAGE");
if (!notMatched)
{
type = 2;
}
else
{
notMatched = !header.n("RATED_LIST_PACKAGE");
if (!notMatched)
{
type = 3;
}
}
}
}
// Stored with g at respID, the int counterpart of the X read in getIsSPPayor.
packageTypes.g(respID, type);
}

/// <summary>
/// policyNumber holds the bill-to value through the int pair g and X. The four string collections
/// use p and w instead.
/// </summary>
public void setBillTo(int value)
{
policyNumber.g(respID, value);
}

public int getBillTo()
{
return policyNumber.X(respID);
}

public String getEndorsement()
{
return endorsementLicenseCode.w(respID);
}

public void setEndorsement(String value)
{
endorsementLicenseCode.p(respID, value);
}

public String getLicense()
{
return chargesLicenseCode.w(respID);
}

public void setLicense(String value)
{
chargesLicenseCode.p(respID, value);
}

public String getLicenseException()
{
return licenseExceptionCode.w(respID);
}

public void setLicenseException(String value)
{
licenseExceptionCode.p(respID, value);
}

public String getInBondCode()
{
return inBondLicenseCode.w(respID);
}

public void setInBondCode(String value)
{
inBondLicenseCode.p(respID, value);
}

/// <summary>
/// The shallow copy shares all six collections with the original, but respID is copied by value.
/// After setRespID on the clone, the two objects can address different entries of the same
/// collections.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private int respID;

private IndexedStrings endorsementLicenseCode = new IndexedStrings();

private IndexedStrings chargesLicenseCode = new IndexedStrings();

private IndexedStrings licenseExceptionCode = new IndexedStrings();

private IndexedStrings inBondLicenseCode = new IndexedStrings();

private IndexedStrings packageTypes = new IndexedStrings();

private IndexedStrings policyNumber = new IndexedStrings();
}

/// <summary>
/// Payor contact details plus signatory text and country; the country code is an int and everything
/// else is text.
/// </summary>
internal sealed class PayorData : ICloneable
{
/// <summary>
/// Defaults are countryCode 0 and signatoryCountry "US"; the other buffers stay as their
/// initializers left them.
/// </summary>
public PayorData()
{
countryCode = 0;
signatoryCountry.Y("US");
}

/// <summary>
/// Sets only these three values; the address and contact buffers stay as initialized.
/// </summary>
public PayorData(int countryCode, String signatoryString, String signatoryCountry)
{
this.countryCode = countryCode;
this.signatoryString.Y(signatoryString);
this.signatoryCountry.Y(signatoryCountry);
}

public String getSignatoryString()
{
return this.signatoryString.i();
}

public String getSignatoryCountry()
{
return signatoryCountry.i();
}

public int getCountryCode()
{
return countryCode;
}

public String getPostalCode()
{
return postalCode.i();
}

public String getEmailAddress()
{
return emailAddress.i();
}

public String getPhoneNumber()
{
return phoneNumber.i();
}

public String getFaxNumber()
{
return faxNumber.i();
}

/// <summary>
/// getStreetAddress and setStreetAddress read and write the field named street.
/// </summary>
public String getStreetAddress()
{
return this.street.i();
}

public String getPOBox()
{
return pobox.i();
}

public String getStreet2()
{
return street2.i();
}

public void setSignatoryString(String value)
{
this.signatoryString.Y(value);
}

public void setSignatoryCountry(String value)
{
signatoryCountry.Y(value);
}

public void setCountryCode(int value)
{
countryCode = value;
}

public void setPostalCode(String value)
{
postalCode.Y(value);
}

public void setEmailAddress(String value)
{
this.emailAddress.Y(value);
}

public void setPhoneNumber(String value)
{
phoneNumber.Y(value);
}

public void setFaxNumber(String value)
{
faxNumber.Y(value);
}

public void setStreetAddress(String value)
{
this.street.Y(value);
}

public void setPOBox(String value)
{
pobox.Y(value);
}

public void setStreet2(String value)
{
street2.Y(value);
}

/// <summary>
/// Restores the parameterless defaults: signatoryCountry goes back to "US" rather than being
/// emptied, and countryCode goes to 0.
/// </summary>
public void clear()
{
this.signatoryString.O();
signatoryCountry.Y("US");
countryCode = 0;
postalCode.O();
emailAddress.O();
phoneNumber.O();
faxNumber.O();
street.O();
}

/// <summary>
/// Shallow copy: the clone shares every TextBuffer with the original.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private int countryCode;

private TextBuffer signatoryString = new TextBuffer();

private TextBuffer signatoryCountry = new TextBuffer();

private TextBuffer postalCode = new TextBuffer();

private TextBuffer emailAddress = new TextBuffer();

private TextBuffer phoneNumber = new TextBuffer();

private TextBuffer faxNumber = new TextBuffer();

private TextBuffer street = new TextBuffer();

private TextBuffer pobox = new TextBuffer();

private TextBuffer street2 = new TextBuffer();
}

/// <summary>
/// Key/value text pair with an int status and error code; the constructor does no work, so both
/// ints start at 0.
/// </summary>
internal sealed class ReferenceEntry : ICloneable
{
public ReferenceEntry()
{
}

public String getKey()
{
return this.key.i();
}

public String getValue()
{
return this.value.i();
}

public int getStatus()
{
return this.status;
}

public int getErrorCode()
{
return this.errorCode;
}

public void setKey(String value)
{
this.key.Y(value);
}

public void setStatus(int value)
{
this.status = value;
}

public void setValue(String value)
{
this.value.Y(value);
}

public void setErrorCode(int value)
{
this.errorCode = value;
}

/// <summary>
/// Shallow copy: the key and value buffers are shared with the clone.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private int status;

private int errorCode;

private TextBuffer key = new TextBuffer();

private TextBuffer value = new TextBuffer();
}

/// <summary>
/// Export declaration details: license flag and code, broker id, number, number type,
/// authorization, hazmat, class of service and transport mode. Every constructor except the
/// parameterless one chains into the ten-argument constructor.
/// </summary>
internal sealed class ExportDetails : ICloneable
{
public ExportDetails()
{
// Defaults are licenseFlag false, mode "Air", and licenseCode and brokerID 0, set together by the
// chained assignment.
licenseFlag = false;
mode.Y("Air");
this.licenseCode = brokerID = 0;
}

/// <summary>
/// number, numberType, authorization and hazmat become "".
/// </summary>
public ExportDetails(bool licenseFlag, String customsItemAlternative, String mode, int brokerID, int licenseCode, String classOfService)
                : this(licenseFlag, customsItemAlternative, mode, brokerID, "", "", "", licenseCode, "", classOfService)
{
}

/// <summary>
/// Like the previous overload, but also takes hazmat; number, numberType and authorization become
/// "".
/// </summary>
public ExportDetails(bool licenseFlag, String customsItemAlternative, String mode, int brokerID, int licenseCode, String hazmat,
                String classOfService)
                : this(licenseFlag, customsItemAlternative, mode, brokerID, "", "", "", licenseCode, hazmat, classOfService)
{
}

/// <summary>
/// licenseCode becomes 0, and number and hazmat become "".
/// </summary>
public ExportDetails(bool licenseFlag, String customsItemAlternative, String mode, int brokerID, String numberType,
                String authorization, String classOfService)
                : this(licenseFlag, customsItemAlternative, mode, brokerID, "", numberType, authorization, 0, "",
                classOfService)
{
}

/// <summary>
/// Takes number but no numberType or authorization; both become "".
/// </summary>
public ExportDetails(bool licenseFlag, String customsItemAlternative, String mode, int brokerID, String number, int licenseCode,
                String hazmat, String classOfService) : this(licenseFlag, customsItemAlternative, mode, brokerID, number,
                "", "", licenseCode, hazmat, classOfService)
{
}

/// <summary>
/// Takes number, numberType and authorization; licenseCode becomes 0 and hazmat "".
/// </summary>
public ExportDetails(bool licenseFlag, String customsItemAlternative, String mode, int brokerID, String number, String numberType,
                String authorization, String classOfService) : this(licenseFlag, customsItemAlternative, mode, brokerID, number, numberType,
                authorization, 0, "", classOfService)
{
}

/// <summary>
/// Assigns licenseCode and brokerID directly, so the range checks in setLicenseCode and setBrokerID
/// do not apply to values given here.
/// </summary>
public ExportDetails(bool licenseFlag, String customsItemAlternative, String mode, int brokerID, String number, String numberType,
                String authorization, int licenseCode, String hazmat, String classOfService)
{
this.licenseFlag = licenseFlag;
this.customsItemAlternative.Y(customsItemAlternative);
this.mode.Y(mode);
this.brokerID = brokerID;
this.number.Y(number);
this.numberType.Y(numberType);
this.authorization.Y(authorization);
this.licenseCode = licenseCode;
this.hazmat.Y(hazmat);
this.classOfService.Y(classOfService);
}

public String getHazmat()
{
return this.hazmat.i();
}

public String getNumber()
{
return this.number.i();
}

public int getLicenseCode()
{
return licenseCode;
}

public bool getLicenseFlag()
{
return this.licenseFlag;
}

public int getBrokerID()
{
return brokerID;
}

public String getAuthorization()
{
return this.authorization.i();
}

public String getNumberType()
{
return this.numberType.i();
}

public String getCustomsItemAlternative()
{
return this.customsItemAlternative.i();
}

public String getClassOfService()
{
return this.classOfService.i();
}

public String getMode()
{
return this.mode.i();
}

public void setHazmat(String value)
{
this.hazmat.Y(value);
}

public void setNumber(String value)
{
this.number.Y(value);
}

/// <summary>
/// Accepts 0 through 18. For example, 18 is stored, while 19 or -1 throws ServiceException 528 and
/// leaves the current licenseCode unchanged.
/// </summary>
public void setLicenseCode(int value)
{
if (value < 0 || value >= 19)
{
throw new ServiceException(528,
                       "Invalid license exception code for the requested SED.");
}
licenseCode = value;
}

public void setLicenseFlag(bool value)
{
this.licenseFlag = value;
}

/// <summary>
/// Accepts 0 through 6; 7 or any negative value throws. Both setters use error code 528 and differ
/// only in the message text.
/// </summary>
public void setBrokerID(int value)
{
if (value < 0 || value >= 7)
{
throw new ServiceException(528, "Invalid InBond code for the requested SED.");
}
brokerID = value;
}

public void setAuthorization(String value)
{
this.authorization.Y(value);
}

public void setNumberType(String value)
{
this.numberType.Y(value);
}

public void setCustomsItemAlternative(String value)
{
this.customsItemAlternative.Y(value);
}

public void setClassOfService(String value)
{
this.classOfService.Y(value);
}

public void setMode(String value)
{
this.mode.Y(value);
}

/// <summary>
/// Restores the parameterless defaults: mode goes back to "Air" rather than being emptied, and the
/// other text buffers get O().
/// </summary>
public void clear()
{
this.hazmat.O();
this.number.O();
this.licenseCode = 0;
this.licenseFlag = false;
this.brokerID = 0;
this.authorization.O();
this.numberType.O();
this.customsItemAlternative.O();
this.classOfService.O();
this.mode.Y("Air");
}

/// <summary>
/// Shallow copy: the seven text buffers are shared between the clone and the original.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private bool licenseFlag;

private int licenseCode;

private int brokerID;

private TextBuffer hazmat = new TextBuffer();

private TextBuffer number = new TextBuffer();

private TextBuffer authorization = new TextBuffer();

private TextBuffer numberType = new TextBuffer();

private TextBuffer customsItemAlternative = new TextBuffer();

private TextBuffer classOfService = new TextBuffer();

private TextBuffer mode = new TextBuffer();
}

/// <summary>
/// Four text fields for one exception record. PostageRate.addException creates these and its
/// ByIndex getters read them. Unlike its neighbours, this type does not implement ICloneable.
/// </summary>
internal sealed class ExceptionEntry
{
public ExceptionEntry()
{
}

public String getTitle()
{
return this.title.i();
}

public String getName()
{
return this.name.i();
}

public String getData()
{
return this.data.i();
}

public String getCode()
{
return this.code.i();
}

public void setTitle(String value)
{
this.title.Y(value);
}

public void setCode(String value)
{
this.code.Y(value);
}

public void setName(String value)
{
this.name.Y(value);
}

public void setData(String value)
{
this.data.Y(value);
}

private TextBuffer name = new TextBuffer();

private TextBuffer data = new TextBuffer();

private TextBuffer code = new TextBuffer();

private TextBuffer title = new TextBuffer();
}

/// <summary>
/// Ship-from and ship-to address fields, status and error codes, eleven custom fields and a list of
/// ExceptionEntry objects reached by position.
/// </summary>
internal sealed class PostageRate : ICloneable
{
public PostageRate()
{
// The chained assignment sets all six int fields to 0.
status = errorCode = shipToStatus = shipToCountry = addressMultiple = shipFromCountry = 0;
}

public String getShipFromName()
{
return this.shipFromName.i();
}

public String getShipFromCompany()
{
return this.shipFromCompany.i();
}

public String getShipFromAddress()
{
return this.shipFromAddress.i();
}

public String getShipFromAddress2()
{
return this.shipFromAddress2.i();
}

public String getShipFromCity()
{
return shipFromCity.i();
}

public int getShipFromCountry()
{
return shipFromCountry;
}

public int getAddressMultiple()
{
return addressMultiple;
}

public String getShipFromState()
{
return shipFromState.i();
}

public String getShipFromZip()
{
return shipFromZip.i();
}

public int getShipToCountry()
{
return shipToCountry;
}

public String getShipToName()
{
return shipToName.i();
}

public String getShipToCompany()
{
return shipToCompany.i();
}

public String getShipToAddress()
{
return this.shipToAddress.i();
}

public String getShipToAddress2()
{
return this.shipToAddress2.i();
}

public String getShipToCity()
{
return this.shipToCity.i();
}

public int getShipToStatus()
{
return this.shipToStatus;
}

public String getShipToState()
{
return shipToState.i();
}

public String getShipToZip()
{
return shipToZip.i();
}

public String getShipFromPhone()
{
return shipFromPhone.i();
}

public String getShipToPhone()
{
return shipToPhone.i();
}

public String getShipFromEmail()
{
return shipFromEmail.i();
}

public String getShipToEmail()
{
return this.shipToEmail.i();
}

public String getShipFromData()
{
return this.shipFromData.i();
}

public String getShipToData()
{
return this.shipToData.i();
}

public String getShipFromKey()
{
return shipFromKey.i();
}

public String getShipToKey()
{
return shipToKey.i();
}

public String getServiceType()
{
return serviceType.i();
}

public String getPackageType()
{
return packageType.i();
}

public int getErrorCode()
{
return errorCode;
}

public int getStatus()
{
return status;
}

public String getSedty()
{
return this.sedty.i();
}

public String getCustomField1()
{
return customField1.i();
}

public String getCustomField2()
{
return customField2.i();
}

public String getCustomField3()
{
return customField3.i();
}

public String getCustomField4()
{
return customField4.i();
}

public String getCustomField5()
{
return customField5.i();
}

public String getCustomField6()
{
return customField6.i();
}

public String getCustomField7()
{
return customField7.i();
}

public String getCustomField8()
{
return customField8.i();
}

public String getCustomField9()
{
return customField9.i();
}

public String getCustomField10()
{
return customField10.i();
}

public String getCustomField11()
{
return customField11.i();
}

public int getExceptionCount()
{
return exceptions.p();
}

/// <summary>
/// Casts the element S returns to ExceptionEntry. addException is the only shown code that adds to
/// exceptions, and it adds only ExceptionEntry objects. Each of the four ByIndex getters fetches
/// the entry again.
/// </summary>
public String getTitleByIndex(int index)
{
ExceptionEntry n = (ExceptionEntry)this.exceptions.S(index);
return n.getTitle();
}

public String getNameByIndex(int index)
{
ExceptionEntry n = (ExceptionEntry)this.exceptions.S(index);
return n.getName();
}

public String getDataByIndex(int index)
{
ExceptionEntry n = (ExceptionEntry)this.exceptions.S(index);
return n.getData();
}

public String getCodeByIndex(int index)
{
ExceptionEntry n = (ExceptionEntry)this.exceptions.S(index);
return n.getCode();
}

public void setShipFromName(String value)
{
this.shipFromName.Y(value);
}

public void setShipFromCompany(String value)
{
this.shipFromCompany.Y(value);
}

public void setShipFromAddress(String value)
{
this.shipFromAddress.Y(value);
}

public void setShipFromAddress2(String value)
{
this.shipFromAddress2.Y(value);
}

public void setShipFromCity(String value)
{
shipFromCity.Y(value);
}

public void setShipFromCountry(int value)
{
shipFromCountry = value;
}

public void setAddressMultiple(int value)
{
addressMultiple = value;
}

public void setShipFromState(String value)
{
shipFromState.Y(value);
}

public void setShipFromZip(String value)
{
shipFromZip.Y(value);
}

public void setShipToCountry(int value)
{
shipToCountry = value;
}

public void setShipToName(String value)
{
shipToName.Y(value);
}

public void setShipToCompany(String value)
{
shipToCompany.Y(value);
}

public void setShipToAddress(String value)
{
this.shipToAddress.Y(value);
}

public void setShipToAddress2(String value)
{
this.shipToAddress2.Y(value);
}

public void setShipToCity(String value)
{
this.shipToCity.Y(value);
}

public void setShipToStatus(int value)
{
this.shipToStatus = value;
}

public void setShipToState(String value)
{
shipToState.Y(value);
}

public void setShipToZip(String value)
{
shipToZip.Y(value);
}

public void setShipFromPhone(String value)
{
shipFromPhone.Y(value);
}

public void setShipToPhone(String value)
{
shipToPhone.Y(value);
}

public void setShipFromEmail(String value)
{
shipFromEmail.Y(value);
}

public void setShipToEmail(String value)
{
this.shipToEmail.Y(value);
}

public void setShipFromData(String value)
{
this.shipFromData.Y(value);
}

public void setShipToData(String value)
{
this.shipToData.Y(value);
}

public void setShipFromKey(String value)
{
shipFromKey.Y(value);
}

public void setShipToKey(String value)
{
shipToKey.Y(value);
}

public void setServiceType(String value)
{
serviceType.Y(value);
}

public void setPackageType(String value)
{
packageType.Y(value);
}

public void setErrorCode(int value)
{
errorCode = value;
}

public void setStatus(int value)
{
status = value;
}

public void setSedty(String value)
{
this.sedty.Y(value);
}

public void setCustomField1(String value)
{
customField1.Y(value);
}

public void setCustomField2(String value)
{
customField2.Y(value);
}

public void setCustomField3(String value)
{
customField3.Y(value);
}

public void setCustomField4(String value)
{
customField4.Y(value);
}

public void setCustomField5(String value)
{
customField5.Y(value);
}

public void setCustomField6(String value)
{
customField6.Y(value);
}

public void setCustomField7(String value)
{
customField7.Y(value);
}

public void setCustomField8(String value)
{
customField8.Y(value);
}

public void setCustomField9(String value)
{
customField9.Y(value);
}

public void setCustomField10(String value)
{
customField10.Y(value);
}

public void setCustomField11(String value)
{
customField11.Y(value);
}

/// <summary>
/// Creates a new ExceptionEntry on each call. Note the argument order is data, name, title, code,
/// which differs from the order of the ByIndex getters.
/// </summary>
public void addException(String dataValue, String nameValue, String titleValue, String codeValue)
{
ExceptionEntry n = new ExceptionEntry();
n.setData(dataValue);
n.setName(nameValue);
n.setTitle(titleValue);
n.setCode(codeValue);
// Each call adds a separate entry, and its position becomes the index that the ByIndex getters
// use.
this.exceptions.Add(n);
}

/// <summary>
/// Runs O() on the text buffers, zeroes five of the int fields and calls Clear on the exception
/// list.
/// </summary>
public void clear()
{
this.shipFromName.O();
this.shipFromCompany.O();
this.shipFromAddress.O();
this.shipFromAddress2.O();
shipFromCity.O();
status = errorCode = shipToStatus = shipToCountry = shipFromCountry = 0;
shipFromState.O();
shipFromZip.O();
shipToName.O();
shipToCompany.O();
this.shipToAddress.O();
this.shipToAddress2.O();
this.shipToCity.O();
shipToState.O();
shipToZip.O();
shipFromPhone.O();
shipToPhone.O();
shipFromEmail.O();
this.shipToEmail.O();
this.shipFromData.O();
this.shipToData.O();
shipFromKey.O();
shipToKey.O();
serviceType.O();
packageType.O();
sedty.O();
customField1.O();
customField2.O();
customField3.O();
customField4.O();
customField5.O();
customField6.O();
customField7.O();
customField8.O();
customField9.O();
customField10.O();
customField11.O();
this.exceptions.Clear();
}

/// <summary>
/// Shallow copy: the clone holds the same exceptions list as the original, so addException on
/// either one calls Add on the one shared ObjectList.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private int shipFromCountry;

private int addressMultiple;

private int shipToCountry;

private int shipToStatus;

private int errorCode;

private int status;

private TextBuffer shipFromName = new TextBuffer();

private TextBuffer shipFromCompany = new TextBuffer();

private TextBuffer shipFromAddress = new TextBuffer();

private TextBuffer shipFromAddress2 = new TextBuffer();

private TextBuffer shipFromCity = new TextBuffer();

private TextBuffer shipFromState = new TextBuffer();

private TextBuffer shipFromZip = new TextBuffer();

private TextBuffer shipToName = new TextBuffer();

private TextBuffer shipToCompany = new TextBuffer();

private TextBuffer shipToAddress = new TextBuffer();

private TextBuffer shipToAddress2 = new TextBuffer();

private TextBuffer shipToCity = new TextBuffer();

private TextBuffer shipToState = new TextBuffer();

private TextBuffer shipToZip = new TextBuffer();

private TextBuffer shipFromPhone = new TextBuffer();

private TextBuffer shipToPhone = new TextBuffer();

private TextBuffer shipFromEmail = new TextBuffer();

private TextBuffer shipToEmail = new TextBuffer();

private TextBuffer shipFromData = new TextBuffer();

private TextBuffer shipToData = new TextBuffer();

private TextBuffer shipFromKey = new TextBuffer();

private TextBuffer shipToKey = new TextBuffer();

private TextBuffer serviceType = new TextBuffer();

private TextBuffer packageType = new TextBuffer();

private TextBuffer sedty = new TextBuffer();

private TextBuffer customField1 = new TextBuffer();

private TextBuffer customField2 = new TextBuffer();

private TextBuffer customField3 = new TextBuffer();

private TextBuffer customField4 = new TextBuffer();

private TextBuffer customField5 = new TextBuffer();

private TextBuffer customField6 = new TextBuffer();

private TextBuffer customField7 = new TextBuffer();

private TextBuffer customField8 = new TextBuffer();

private TextBuffer customField9 = new TextBuffer();

private TextBuffer customField10 = new TextBuffer();

private TextBuffer customField11 = new TextBuffer();

/// <summary>
/// Holds ExceptionEntry objects in the order addException added them; getExceptionCount reports its
/// size through p.
/// </summary>
private ObjectList exceptions = new ObjectList();
}

/// <summary>
/// Two text values for one participant: an address data string and an id string.
/// </summary>
internal sealed class ParticipantData : ICloneable
{
public ParticipantData()
{
}

public String getPackageAddressDataString()
{
return this.packageAddressData.i();
}

public void setPackageAddressDataString(String value)
{
this.packageAddressData.Y(value);
}

public String getParticipantIdString()
{
return this.participantId.i();
}

public void setParticipantIdString(String value)
{
this.participantId.Y(value);
}

/// <summary>
/// Shallow copy: both buffers are shared with the clone.
/// </summary>
public Object Clone()
{
return this.MemberwiseClone();
}

private TextBuffer packageAddressData = new TextBuffer();

private TextBuffer participantId = new TextBuffer();
}
}
