/*
 * Static lookups that turn integer option values into fixed code strings, labels and descriptions.
 * Two further lookups go from a string code through HashStore. Every switch returns an empty
 * string for values it does not list, except GetPackagingCode, which falls back to "00", and
 * GetPackagingDescription, which falls back to "UNKNOWN". The methods keep no state between calls,
 * so callers may use them in any order. FreightShipmentRequest relies on GetBillingCode,
 * GetReferenceTypeCode, GetPrintFormatCode, FindAccessorialIndex and GetAccessorialDescription.
 */
namespace Shipping.Tracking {
	internal sealed class ShipmentCodes {
		/// <summary>
		/// Covers inputs 0 to 5 only; any other input, negative ones included, returns an empty
		/// string.
		/// </summary>
		public static string GetPickupTypeCode(int value) {
			switch (value) {
				case 0:
					return "01";
				case 1:
					return "03";
				case 2 : return "06";
				case 3 : return "07";
				case 4 : return "19";
				case 5:
					return "20";
				default :
					return "";
				}
		}
		public static string GetPaymentCode(int value) {
			switch (value) {
				case 0:
					return "00";
				case 1:
					return "01";
				case 2 : return "04";
				case 3:
					return "53";
				default :
					return "";
				}
		}
		/// <summary>
		/// GetPackagingCode and GetPackagingDescription list the same set of input values, so a
		/// value added to one switch needs a case in the other. An unlisted value such as 5 yields
		/// "00" here and "UNKNOWN" there.
		/// </summary>
		public static string GetPackagingCode(int value) {
			switch (value) {
				case 2:
					return "01";
				case 31 : return "02";
				case 28 : return "03";
				case 11 : return "04";
				case 12 : return "21";
				case 14 : return "24";
				case 13 : return "25";
				case 30 : return "30";
				case 15 : return "2a";
				case 16 : return "2b";
				case 17 : return "2c";
				case 33 : return "56";
				case 34 : return "57";
				case 35 : return "58";
				case 36 : return "59";
				case 37 : return "60";
				case 38 : return "61";
				case 39 : return "62";
				case 40 : return "63";
				case 41 : return "64";
				case 42 : return "65";
				case 43 : return "66";
				case 44:
					return "67";
				default :
					return "00";
				} 
		}
		public static string GetPackagingDescription(int value) {
			switch (value) {
				case 2:
					return "UPS Letter";
				case 28 : return "Tube";
				case 11 : return "Pak";
				case 12 : return "Express Box";
				case 14 : return "25KG Box";
				case 13 : return "10KG Box";
				case 30 : return "Pallet";
				case 15 : return "Small Express Box";
				case 16 : return "Medium Express Box";
				case 17 : return "Large Express Box";
				case 31 : return "Customer Supplied Package";
				case 33 : return "Flats";
				case 34 : return "Parcels";
				case 35 : return "Bound and Printed Matter";
				case 36 : return "First Class";
				case 37 : return "Priority";
				case 38 : return "Machinables";
				case 39 : return "Irregulars";
				case 40 : return "Parcel Post";
				case 41 : return "Bound and Printed Matter Parcel";
				case 42 : return "Media Mail";
				case 43 : return "Bound and Printed Matter Flat";
				case 44:
					return "Standard Flat";
				default :
					return "UNKNOWN";
				}
		}
		/// <summary>
		/// Inputs are not in the order of their outputs: 5 gives "4", 4 gives "1", 2 gives "2" and
		/// 1 gives "3". Inputs 0 and 3 are not listed and return an empty string.
		/// </summary>
		public static string GetWeightUnitCode(int value) {
			switch (value) {
				case 5:
					return "4";
				case 4 : return "1";
				case 2 : return "2";
				case 1 : return "3";
				default :
					return "";
				}
		}
		public static string GetCountryCode(int value) {
			switch (value) {
				case 0:
					return "1";
				case 1 : return "9";
				default :
					return "";
				}
		}
		public static string GetCurrencyCode(int value) {
			switch (value) {
				case 0:
					return "0";
				case 2 : return "8";
				default :
					return "";
				}
		}
		/// <summary>
		/// Bits are tested in the fixed order 1, 2, 4, 16, and only the first set bit counts. For
		/// example, 3 gives "6" because bit 1 wins, 20 (16 + 4) gives "8", and 8 alone matches
		/// nothing and returns an empty string.
		/// </summary>
		public static string GetAccessorialFlagCode(int value) {
			if ((value & 1) != 0) return "6"; else if ((value & 2) != 0) return "7"; else if ((value & 4) != 0) return "8"; else if ((value & 16) != 0) return "2"; else return "";
		}
		public static string GetShipmentPurposeCode(int value) {
			switch (value) {
				case 0:
					return "SALE";
				case 1 : return "GIFT";
				case 7 : return "SAMPLE";
				case 4 : return "RETURN ";
				case 5 : return "REPAIR";
				case 8:
					return "INTERCOMPANYDATA";
				default :
					return "";
				}
		}
		public static string GetYesNoAnswer(int value) {
			switch (value) {
				case 0:
					return "Yes";
				case 1 : return "No[1]";
				case 2 : return "No[2]";
				case 3:
					return "No[3]";
				default :
					return "";
				}
		}
		/// <summary>
		/// Cases are not in numeric order: 0 gives FCA and 1 gives FOB. Any input below 0 or above
		/// 12 returns an empty string.
		/// </summary>
		public static string GetIncotermCode(int value) {
			switch (value) {
				case 3:
					return "CFR";
				case 4:
					return "CIF";
				case 5:
					return "CIP";
				case 6:
					return "CPT ";
				case 7:
					return "DAF";
				case 8:
					return "DDP";
				case 9:
					return "DDU";
				case 10:
					return "DEQ";
				case 11:
					return "DES";
				case 12:
					return "EXW ";
				case 2:
					return "FAS";
				case 0:
					return "FCA";
				case 1:
					return "FOB";
				default :
					return "";
				}
		}
		public static string GetDocumentTypeCode(int value) {
			switch (value) {
				case 0:
					return "D";
				case 1 : return "F";
				case 2:
					return "M";
				default :
					return "";
				}
		}
		public static string GetLabelFormatCode(int value) {
			switch (value) {
				case 0:
					return "GIF";
				case 1 : return "EPL";
				case 2 : return "SPL";
				case 3 : return "ZPL";
				case 4:
					return "STARPL";
				default :
					return "";
				}
		}
		public static string GetSpecialServiceCode(int value) {
			switch (value) {
				case 1:
					return "NLR";
				case 2 : return "AGR";
				case 3 : return "APR";
				case 4 : return "AVS";
				case 5 : return "BAG";
				case 6 : return "CIV";
				case 7 : return "CTP";
				case 8 : return "ENC";
				case 9 : return "GBS";
				case 10 : return "GFT";
				case 11 : return "GOV";
				case 12 : return "KMI";
				case 13 : return "LVS";
				case 14 : return "RPL";
				case 15 : return "TMP";
				case 16 : return "TSPA";
				case 17 : return "TSR";
				case 18:
					return "TSU";
				default :
					return "";
				}
		}
		public static string GetHazmatCode(int value) {
			switch (value) {
				case 0:
					return "70";
				case 1 : return "36";
				case 2 : return "37";
				case 3 : return "62";
				case 4 : return "63";
				case 5 : return "67";
				case 6:
					return "68";
				default :
					return "";
				}
		}
		/// <summary>
		/// Input 2 returns an empty string, the same as an unlisted value, so the result alone
		/// cannot tell the two apart.
		/// </summary>
		public static string GetInsuranceCode(int value) {
			switch (value) {
				case 0:
					return "01";
				case 1 : return "02";
				case 2 : return "";
				case 3:
					return "03";
				default :
					return "";
				}
		}
		public static string GetContainerCode(int value) {
			switch (value) {
				case 0:
					return "01";
				case 1 : return "02";
				case 2:
					return "03";
				default :
					return "";
				}
		}
		public static string GetServiceLevelCode(int value) {
			switch (value) {
				case 0:
					return "10";
				case 1 : return "30";
				case 2:
					return "40";
				default :
					return "";
				}
		}
		/// <summary>
		/// RequestShipment writes this result as the Service Code for the value given to
		/// SetServiceCode. Only 0 and 1 produce a code; any other value writes an empty Code.
		/// </summary>
		public static string GetBillingCode(int value) {
			switch (value) {
				case 0:
					return "308";
				case 1:
					return "309";
				default :
					return "";
				}
		}
		/// <summary>
		/// A new HashStore is filled in this order on every call and the result of codes.b(code) is
		/// returned, so no table is kept between calls.
		/// </summary>
		public static int GetPackagingUnitIndex(string code) {
			HashStore codes = new HashStore();
			codes.F("SKD");
			codes.F("CBY");
			codes.F("PLT");
			codes.F("TOT");
			codes.F("LOO");
			codes.F("OTH");
			return codes.b(code);
		}
		/// <summary>
		/// Inputs 0 to 35 follow the alphabetical order of the codes, which is not the order
		/// GetPackagingUnitIndex uses. For example, SKD is 29 here but the first entry added there,
		/// so the two integers cannot be swapped for each other.
		/// </summary>
		public static string GetPackagingUnitCode(int value) {
			switch (value) {
				case 0:
					return "BAG";
				case 1 : return "BAL";
				case 2 : return "BAR";
				case 3 : return "BDL";
				case 4 : return "BIN";
				case 5 : return "BOX";
				case 6 : return "BSK";
				case 7 : return "BUN";
				case 8 : return "CAB";
				case 9 : return "CAN";
				case 10 : return "CAR";
				case 11 : return "CAS";
				case 12 : return "CBY";
				case 13 : return "CON";
				case 14 : return "CRT";
				case 15 : return "CSK";
				case 16 : return "CTN";
				case 17 : return "CYL";
				case 18 : return "DRM";
				case 19 : return "LOO";
				case 20 : return "OTH";
				case 21 : return "PAL";
				case 22 : return "PCS";
				case 23 : return "PKG";
				case 24 : return "PLN";
				case 25 : return "PLT";
				case 26 : return "RCK";
				case 27 : return "REL";
				case 28 : return "ROL";
				case 29 : return "SKD";
				case 30 : return "SPL";
				case 31 : return "TBE";
				case 32 : return "TNK";
				case 33 : return "UNT";
				case 34 : return "VPK";
				case 35:
					return "WRP";
				default :
					return "";
				}
		}
		public static string GetPaymentTermCode(int value) {
			switch (value) {
				case 1:
					return "C";
				case 2 : return "M";
				case 0:
					return "R";
				default :
					return "";
				}
		}
		public static string GetReturnCode(int value) {
			switch (value) {
				case 1:
					return "01";
				case 0:
					return "02";
				default :
					return "";
				}
		}
		/// <summary>
		/// The 26 codes added here line up with the 26 cases 0 to 25 of GetAccessorialDescription.
		/// ParseResponse passes any result above -1 straight to that method, so adding, removing or
		/// reordering an entry needs the same change in that switch.
		/// </summary>
		public static int FindAccessorialIndex(string code) {
			HashStore codes = new HashStore();
			codes.F("2");
			codes.F("ADV_NOTF");
			codes.F("AFTR_DSCNT");
			codes.F("CA_BORDER");
			codes.F("CA_CSTM_MNFST");
			codes.F("COD");
			codes.F("CON_ST_DEL");
			codes.F("DEFICITRATE");
			codes.F("");
			codes.F("DFCT_AMT");
			codes.F("DSCNT");
			codes.F("DSCNT_RATE");
			codes.F("HAZMAT");
			codes.F("HICST");
			codes.F("HOL_WE_PU_DEL");
			codes.F("INSD_PU_DEL");
			codes.F("L_UPGF_016");
			codes.F("LIFTGATE");
			codes.F("LND_GROSS");
			codes.F("MINCHARGE");
			codes.F("OFUELSURCHG");
			codes.F("RESI_PU_DEL");
			codes.F("RMTLOC");
			codes.F("SORTSEG");
			codes.F("TOTI");
			codes.F("TOTO");
			return codes.b(code);
		}
		/// <summary>
		/// Unlisted values, including -1, return an empty string; ParseResponse never calls this
		/// with -1 and uses the reply's own Description instead.
		/// </summary>
		public static string GetAccessorialDescription(int value) {
			switch (value) {
				case 0:
					return "Fuel Surcharge";
				case 1:
					return "Arrival Notification";
				case 2:
					return "Amount after Discount";
				case 3:
					return "Border Processing Fee";
				case 4:
					return "Custom Manifest Fee";
				case 5:
					return "Collect on Delivery fee";
				case 6:
					return "Construction Site Delivery";
				case 7:
					return "Deficit Rate";
				case 8:
					return "Deficit Weight";
				case 9:
					return "Deficit Charge";
				case 10:
					return "Discounted Amount";
				case 11:
					return "Discount Rate (as a percentage)";
				case 12:
					return "Hazardous Materials Charge";
				case 13:
					return "High Cost Service Area Surcharge";
				case 14:
					return "Holiday/Weekend Pickup or Delivery";
				case 15:
					return "Inside Pickup/Delivery";
				case 16:
					return "Custom Charge";
				case 17:
					return "Liftgate Fee";
				case 18:
					return "Gross Charges";
				case 19:
					return "Minimum Charge Applies";
				case 20:
					return "Ocean Fuel Surcharge";
				case 21:
					return "Residential Pickup/Delivery";
				case 22:
					return "Remote Location Fee";
				case 23:
					return "Sorting and Segregation";
				case 24:
					return "Total Island Charges";
				case 25:
					return "Total Ocean Charges";
				default :
					return "";
				}
		}
		/// <summary>
		/// Both reference writers in FreightShipmentRequest pass ReferenceEntry.C() here, and an
		/// unlisted type writes an empty Code.
		/// </summary>
		public static string GetReferenceTypeCode(int value) {
			switch (value) {
				case 0:
					return "57";
				case 1 : return "28";
				case 2 : return "OTHER";
				case 3 : return "PM";
				case 4 : return "PROJ";
				case 5 : return "QUOTE";
				case 6 : return "SID";
				case 7 : return "TASK";
				case 8:
					return "VPRC";
				default :
					return "";
				}
		}
		/// <summary>
		/// WriteImages passes a document's Status here, and only 0 and 1 give a PrintFormat code.
		/// </summary>
		public static string GetPrintFormatCode(int value) {
			switch (value) {
				case 0:
					return "01";
				case 1:
					return "02";
				default :
					return "";
				}
		}
		public static string GetLabelOrientationCode(int value) {
			switch (value) {
				case 0:
					return "01";
				case 1:
					return "02";
				default :
					return "";
				}
		}
		public static string GetHandlingNote(int value) {
			switch (value) {
				case 0:
					return "Exchange like item only.";
				case 1:
					return "Driver instructions inside";
				default :
					return "";
				}
		}
		public static string GetDeclarationCode(int value) {
			switch (value) {
				case 0:
					return "01";
				case 1:
					return "02";
				default :
					return "";
				}
		}
		public static string GetValueTypeDescription(int value) {
			switch (value) {
				case 0:
					return "Declared Value";
				case 1:
					return "Shipper Declared Value";
				default :
					return "";
				}
		}
		/// <summary>
		/// Input 0 is the only one that omitDefault affects: (0, false) gives "5" and (0, true)
		/// gives an empty string. Inputs 1 to 4 return their own digit either way.
		/// </summary>
		public static string GetLabelCodeForSide(int value, bool omitDefault) {
			switch (value) {
				case 1 : return "1";
				case 2 : return "2";
				case 3 : return "3";
				case 4 : return "4";
				case 0 : {
					if (omitDefault) return "";
					return "5";
				}
				default :
					return "";
				}
		}
		/// <summary>
		/// Unlike GetLabelCodeForSide, input 0 maps to "3" here and there is no flag to suppress
		/// it.
		/// </summary>
		public static string GetPrintSideCode(int value) {
			switch (value) {
				case 1 : return "1";
				case 2 : return "2";
				case 0:
					return "3";
				default :
					return "";
				}
		}
	}
}
