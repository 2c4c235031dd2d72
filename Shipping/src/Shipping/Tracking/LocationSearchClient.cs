/*
 * Builds XML requests for a location search and an address validation, then fills result lists
 * from the matching reply paths. Callers first set the criteria, address, company name, phone,
 * coordinates and a StatusRecord that holds option bit masks. They then call BuildSearchRequest or
 * BuildValidationRequest. The search path turns each option mask into repeated elements and makes
 * one NoteRecord in addressMatches and one WorkRecord in locations for each
 * AddressToLocationRelationships entry. The validation path fills addressMatches through
 * ParseAddressMatches instead. ResetState, which the constructor runs, restores the criteria
 * defaults and sets the distance units to "MI".
 */
using System;
namespace Shipping.Tracking
{
	/// <summary>
	/// Holds one set of search inputs and the last results. Both Build methods read and refill the
	/// same fields, so one instance carries state from one call to the next.
	/// </summary>
	internal sealed class LocationSearchClient : BaseClient 
	{
		/// <summary>
		/// Selects the LocationsSearchCriterion text through GetSearchCriterionName. 0 is address,
		/// 1 is geographic coordinates and 2 is phone number. Any other value sends an empty
		/// criterion.
		/// </summary>
		private int searchCriterion;
		/// <summary>
		/// Selects the SortDetail criterion through GetSortCriterionName. Values 0 to 3 are named,
		/// and any other value sends an empty criterion.
		/// </summary>
		private int sortCriterion;
		private int matchLimit;
		
		private bool stateFlag;
		
		/// <summary>
		/// Set only when the constructor's owner is a NotificationSink. NotifyHost forwards
		/// messages to it.
		/// </summary>
		internal NotificationSink notificationHost;
		
		private TextBuffer companyName = new TextBuffer();
		/// <summary>
		/// ResetState puts "MI" here and ResolveDistanceUnits may replace it. It is written as
		/// Units inside RadiusDistance.
		/// </summary>
		private TextBuffer distanceUnits = new TextBuffer();
		private TextBuffer phoneNumber = new TextBuffer();
		/// <summary>
		/// Raw comma-separated coordinate text. It is reshaped by FormatGeoCoordinates only when
		/// the request is built, so the stored text stays as the caller gave it.
		/// </summary>
		private TextBuffer geoCoordinates = new TextBuffer();
		
		private AddressInfo address = new AddressInfo();
		
		/// <summary>
		/// Packs several request settings into one record. BuildSearchRequest reads GetCount,
		/// GetSequence, GetLevel, GetKind and GetFlags as bit masks. GetLabel is the radius,
		/// GetDescription the express drop-off time, and GetOffset and GetRevision the paging
		/// values.
		/// </summary>
		private StatusRecord searchOptions = new StatusRecord();
		
		/// <summary>
		/// BuildSearchRequest replaces the contents of both lists. BuildValidationRequest replaces
		/// the contents of addressMatches only.
		/// </summary>
		private ItemList locations = new ItemList();
		private ItemList addressMatches = new ItemList();
		
		/// <summary>
		/// Shared by every ReadChanges call and returned as its text. Because it is internal, what
		/// the last call gathered can still be reached after the call.
		/// </summary>
		internal TextBuffer changesBuffer = new TextBuffer();
		
		/// <summary>
		/// The owner doubles as the notification sink when it has that type. Any other owner leaves
		/// notificationHost null, and NotifyHost then does nothing.
		/// </summary>
		public LocationSearchClient(object owner, object context) : base(owner, context)
		{
			if (owner is NotificationSink)
			{
				this.notificationHost = (NotificationSink) owner;
			}
			try
			{
				// A ServiceException from the reset is swallowed, so construction still succeeds.
				// The fields then keep whatever the reset had reached.
				ResetState();
			}
			catch (ServiceException)
			{
			}
		}
		
		/// <summary>
		/// Returns the list object itself, not a snapshot. A later BuildSearchRequest clears and
		/// refills the same list that earlier callers hold.
		/// </summary>
		public ItemList GetLocations()
		{
			return this.locations;
		}
		
		/// <summary>
		/// Same live list that both Build methods clear and refill. Callers that keep it see each
		/// new set of matches.
		/// </summary>
		public ItemList GetAddressMatches()
		{
			return this.addressMatches;
		}
		
		public AddressInfo GetAddress()
		{
			return this.address;
		}
		
		/// <summary>
		/// Replaces the held object outright. ResetState and the request builders then work on the
		/// caller's instance.
		/// </summary>
		public void SetAddress(AddressInfo value)
		{
			this.address = value;
		}
		
		public StatusRecord GetSearchOptions()
		{
			return this.searchOptions;
		}
		
		public void SetSearchOptions(StatusRecord value)
		{
			this.searchOptions = value;
		}
		
		public string GetCompanyName()
		{
			return this.companyName.i();
		}
		
		public string GetGeoCoordinates()
		{
			return this.geoCoordinates.i();
		}
		
		public string GetPhoneNumber()
		{
			return this.phoneNumber.i();
		}
		
		public int GetSearchCriterion()
		{
			return this.searchCriterion;
		}
		
		public int GetSortCriterion()
		{
			return this.sortCriterion;
		}
		
		public int GetMatchLimit()
		{
			return this.matchLimit;
		}
		
		public void SetCompanyName(string value)
		{
			this.companyName.Y(value);
		}
		
		public void SetGeoCoordinates(string value)
		{
			this.geoCoordinates.Y(value);
		}
		
		public void SetPhoneNumber(string value)
		{
			this.phoneNumber.Y(value);
		}
		
		public void SetSearchCriterion(int value)
		{
			this.searchCriterion = value;
		}
		
		public void SetSortCriterion(int value)
		{
			this.sortCriterion = value;
		}
		
		public void SetMatchLimit(int value)
		{
			this.matchLimit = value;
		}
		
		private string GetSearchReplyPath()
		{
			// bdd selects the envelope form. When it is true, replies are rooted under
			// /Envelope/Body/; when it is false, they are rooted at the reply element. The fault
			// paths in both Build methods switch on the same flag.
			return this.bdd?"/Envelope/Body/SearchLocationsReply/":"/SearchLocationsReply/";
		}
		
		private string GetValidationReplyPath()
		{
			return this.bdd?"/Envelope/Body/AddressValidationReply/":"/AddressValidationReply/";
		}
		
		private string GetAddressResultsPath()
		{
			return this.bdd?"/Envelope/Body/AddressValidationReply/AddressResults/":"/AddressValidationReply/AddressResults/";
		}
		
		
		/// <summary>
		/// Callers pass a zero-based match index. q gets it as index + 1, and its result is reduced
		/// by one before D uses it with the field path.
		/// </summary>
		private string GetProposedAddressValue(string path, int index)
		{
			return this.D(this.GetAddressResultsPath(), q(this.GetAddressResultsPath(), "ProposedAddressDetails", index + 1) - 1, path);
		}
		
		/// <summary>
		/// The numbering is not in name order: 1 maps to coordinates and 2 to phone. For example,
		/// searchCriterion 2 gives "PHONE_NUMBER" and 7 gives an empty string.
		/// </summary>
		private string GetSearchCriterionName()
		{
			switch (this.searchCriterion)
			{
				
				case 0: 
					return "ADDRESS";
				
				case 2: 
					return "PHONE_NUMBER";
				
				case 1: 
					return "GEOGRAPHIC_COORDINATES";
				
				default: 
					return "";
				
			}
		}
		
		/// <summary>
		/// Example: the default sortCriterion 0 gives "DISTANCE". An out-of-range value such as 4
		/// gives an empty string, which is still written as the Criterion element.
		/// </summary>
		private string GetSortCriterionName()
		{
			switch (this.sortCriterion)
			{
				
				case 0: 
					return "DISTANCE";
				
				case 1: 
					return "LATEST_EXPRESS_DROPOFF_TIME";
				
				case 2: 
					return "LATEST_GROUND_DROPOFF_TIME";
				
				case 3: 
					return "LOCATION_TYPE";
				
				default: 
					return "";
				
			}
		}
		
		/// <summary>
		/// The carrier code comes from the reply's Carrier text through F in BuildSearchRequest.
		/// Codes 0 to 5 have names, and any other code gives an empty string.
		/// </summary>
		private string GetCarrierName(int carrier)
		{
			switch (carrier)
			{
				
				case 0: 
					return "FedEx Cargo";
				
				case 1: 
					return "FedEx Express";
				
				case 2: 
					return "FedEx Ground";
				
				case 3: 
					return "FedEx Custom Critical";
				
				case 4: 
					return "FedEx Freight";
				
				case 5: 
					return "FedEx Smart Post";
				
				default: 
					return "";
				
			}
		}
		
		/// <summary>
		/// Each set bit of searchOptions.GetCount() adds one RequiredLocationAttributes element;
		/// bits 0 to 24 are checked and higher bits are ignored. For example, mask 5 (1 | 4) writes
		/// ACCEPTS_CASH, then COPY_AND_PRINT_SERVICES. The same bit numbering is used when
		/// ReadLocationAttributes reads the reply. The return value is always 0.
		/// </summary>
		private int WriteRequiredAttributes(XmlWriter writer)
		{
			int attributes = this.searchOptions.GetCount();
			bool unset;
			unset = (attributes & 1) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "ACCEPTS_CASH");
			}
			unset = (attributes & 2) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "ALREADY_OPEN");
			}
			unset = (attributes & 4) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "COPY_AND_PRINT_SERVICES");
			}
			unset = (attributes & 8) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "DANGEROUS_GOODS_SERVICES");
			}
			unset = (attributes & 16) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "DIRECT_MAIL_SERVICES");
			}
			unset = (attributes & 32) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "EXPRESS_FREIGHT_DROPOFFS");
			}
			unset = (attributes & 64) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "EXPRESS_PARCEL_DROPOFFS");
			}
			unset = (attributes & 128) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "FEDEX_FREIGHT_DROPOFFS");
			}
			unset = (attributes & 256) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "GROUND_DROPOFFS");
			}
			unset = (attributes & 512) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "GROUND_HOME_DELIVERY_DROPOFFS");
			}
			unset = (attributes & 1024) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "LOCATION_IS_IN_AIRPORT");
			}
			unset = (attributes & 2048) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "NOTARY_SERVICES");
			}
			unset = (attributes & 4096) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "OBSERVES_DAY_LIGHT_SAVING_TIMES");
			}
			unset = (attributes & 8192) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "OPEN_TWENTY_FOUR_HOURS");
			}
			// Elements come out in the order of these checks. When both bits are set,
			// PACK_AND_SHIP (32768) is written before PACKAGING_SUPPLIES (16384).
			unset = (attributes & 32768) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "PACK_AND_SHIP");
			}
			// When bit 16384 is set, this writes PACKAGING_SUPPLIES.
			unset = (attributes & 16384) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "PACKAGING_SUPPLIES");
			}
			unset = (attributes & 65536) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "PASSPORT_PHOTO_SERVICES");
			}
			unset = (attributes & 131072) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "RETURNS_SERVICES");
			}
			unset = (attributes & 262144) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "SATURDAY_DROPOFFS");
			}
			unset = (attributes & 524288) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "SATURDAY_EXPRESS_HOLD_AT_LOCATION");
			}
			unset = (attributes & 1048576) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "SIGNS_AND_BANNERS_SERVICE");
			}
			unset = (attributes & 2097152) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "SONY_PICTURE_STATION");
			}
			unset = (attributes & 4194304) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "VIDEO_CONFERENCING");
			}
			unset = (attributes & 8388608) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "WEEKDAY_EXPRESS_HOLD_AT_LOCATION");
			}
			unset = (attributes & 16777216) == 0;
			if (!unset)
			{
				writer.v("RequiredLocationAttributes", "WEEKDAY_GROUND_HOLD_AT_LOCATION");
			}
			return 0;
		}
		
		/// <summary>
		/// Reshapes the coordinate text around its comma before it goes into GeographicCoordinates.
		/// When ValueComparer.Y on the input gives 0 or less, no text is added and the new result
		/// buffer's text is returned.
		/// </summary>
		private string FormatGeoCoordinates(string coordinates)
		{
			TextBuffer result = new TextBuffer();
			TextBuffer part;
			int commaIndex;
			bool skip;
			skip = ((ValueComparer) this).Y(coordinates) <= 0;
			if (!skip)
			{
				part = new TextBuffer();
				part.Y(coordinates);
				// A commaIndex of 0 or less covers both a missing comma and a comma in the first
				// position. In either case the input is copied whole and no "/" is added.
				commaIndex = part.Z(',');
				skip = commaIndex <= 0;
				if (!skip)
				{
					part.k(0, commaIndex);
					part.Q();
					// The "+" is added only when g reports neither "-" nor "+" for this piece. The
					// second piece gets the same test below.
					skip = part.g("-") || part.g("+");
					if (!skip)
					{
						result.c("+");
					}
					result.c(part.i());
					// The piece buffer is reloaded from the original input, because the first
					// piece was cut down from it. m then works from commaIndex + 1, past the
					// comma.
					part.Y(coordinates);
					part.m(commaIndex + 1);
					part.Q();
					skip = part.g("-") || part.g("+");
					if (!skip)
					{
						result.c("+");
					}
					result.c(part.i());
					// Only the two-piece form ends with "/". The copied-through form has no
					// trailing "/".
					result.c("/");
				}
				else
				{
					result.Y(coordinates);
				}
			}
			return result.i();
		}
		
		private string GetRelationshipValue(string path, int index)
		{
			// Uses the same position rule as GetProposedAddressValue, but under
			// SearchLocationsReply. The index is zero-based, and a one-based value goes to q.
			return this.D(this.GetSearchReplyPath(), this.q(this.GetSearchReplyPath(), "AddressToLocationRelationships", index + 1) - 1, path);
		}
		
		private int GetRelationshipNumber(string path, int index)
		{
			// Same relationship lookup as GetRelationshipValue, but returns P's integer result. It
			// is used for StoreNumber.
			return this.P(this.GetSearchReplyPath(), this.q(this.GetSearchReplyPath(), "AddressToLocationRelationships", index + 1) - 1, path);
		}
		
		/// <summary>
		/// Resolves one field of the itemIndex-th element inside one relationship's LocationDetail.
		/// index picks the relationship and itemIndex picks the element, and both are zero-based.
		/// The relationship is located again on every call, so each field costs a fresh lookup.
		/// </summary>
		private string GetLocationDetailValue(string element, int index, int itemIndex, string field)
		{
			int relationship = this.q(this.GetSearchReplyPath(), "AddressToLocationRelationships", index + 1) - 1;
			TextBuffer basePath = new TextBuffer();
			basePath.Y(this.GetSearchReplyPath());
			basePath.c("[");
			basePath.D(relationship + 1);
			basePath.c("]/DistanceAndLocationDetails/LocationDetail/");
			// The element position is taken relative to the assembled relationship path, not the
			// reply root. The field is then joined with a leading "/".
			int item = this.q(basePath.i(), element, itemIndex + 1) - 1;
			TextBuffer fieldPath = new TextBuffer();
			fieldPath.c("/");
			fieldPath.c(field);
			return this.D(basePath.i(), item, fieldPath.i());
		}
		
		/// <summary>
		/// Adds a third level to GetLocationDetailValue. index picks the relationship, itemIndex
		/// the element (such as a carrier entry) and detailIndex the drop-off detail under it. The
		/// final field is joined with a leading "/".
		/// </summary>
		private string GetDropOffValue(string element, int index, int itemIndex, string detail, int detailIndex, string field)
		{
			int relationship = this.q(this.GetSearchReplyPath(), "AddressToLocationRelationships", index + 1) - 1;
			TextBuffer basePath = new TextBuffer();
			basePath.Y(this.GetSearchReplyPath());
			basePath.c("[");
			basePath.D(relationship + 1);
			basePath.c("]/DistanceAndLocationDetails/LocationDetail");
			int item = this.q(basePath.i(), element, itemIndex + 1) - 1;
			// The element position is placed into the path before the detail lookup. The detail
			// position is therefore counted inside that single element.
			basePath.c("/[");
			basePath.D(item + 1);
			basePath.c("]/");
			int detailItem = this.q(basePath.i(), detail, detailIndex + 1) - 1;
			TextBuffer fieldPath = new TextBuffer();
			fieldPath.c("/");
			fieldPath.c(field);
			return this.D(basePath.i(), detailItem, fieldPath.i());
		}
		
		/// <summary>
		/// Checks each Attributes entry under path against 25 names in a fixed order. At most one
		/// flag bit is set per entry, and unknown names set nothing. Bits are only ever set, so a
		/// WorkRecord that already has flags keeps them. index is the relationship position
		/// BuildSearchRequest computed. The return value is always 0.
		/// </summary>
		private int ReadLocationAttributes(WorkRecord location, string path, int index)
		{
			
			int attributeCount = this.p(path, "Attributes");
			int attributeNumber = 0;
			while (attributeNumber < attributeCount)
			{
				// Entries are counted from 0 here, but q gets a one-based number and its result is
				// reduced by one.
				int attributeIndex = this.q(path, "Attributes", attributeNumber + 1) - 1;
				string attribute = this.l(this.GetSearchReplyPath(), index, "/DistanceAndLocationDetails/LocationDetail/", attributeIndex);
				bool noMatch;
				noMatch = !(((ValueComparer) this).p(attribute, "ACCEPTS_CASH") == 0);
				if (!noMatch)
					location.SetFlagBit0();
				else
				{
					noMatch = !(((ValueComparer) this).p(attribute, "ALREADY_OPEN") == 0);
					if (!noMatch)
						location.SetFlagBit1();
					else
					{
						noMatch = !(((ValueComparer) this).p(attribute, "COPY_AND_PRINT_SERVICES") == 0);
						if (!noMatch)
							location.SetFlagBit2();
						else
						{
							noMatch = !(((ValueComparer) this).p(attribute, "DANGEROUS_GOODS_SERVICES") == 0);
							if (!noMatch)
								location.SetFlagBit3();
							else
							{
								noMatch = !(((ValueComparer) this).p(attribute, "DIRECT_MAIL_SERVICES") == 0);
								if (!noMatch)
									location.SetFlagBit4();
								else
								{
									noMatch = !(((ValueComparer) this).p(attribute, "EXPRESS_FREIGHT_DROPOFFS") == 0);
									if (!noMatch)
										location.SetFlagBit5();
									else
									{
										noMatch = !(((ValueComparer) this).p(attribute, "EXPRESS_PARCEL_DROPOFFS") == 0);
										if (!noMatch)
											location.SetFlagBit6();
										else
										{
											noMatch = !(((ValueComparer) this).p(attribute, "FEDEX_FREIGHT_DROPOFFS") == 0);
											if (!noMatch)
												location.SetFlagBit7();
											else
											{
												noMatch = !(((ValueComparer) this).p(attribute, "GROUND_DROPOFFS") == 0);
												if (!noMatch)
													location.SetFlagBit8();
												else
												{
													noMatch = !(((ValueComparer) this).p(attribute, "GROUND_HOME_DELIVERY_DROPOFFS") == 0);
													if (!noMatch)
														location.SetFlagBit9();
													else
													{
														noMatch = !(((ValueComparer) this).p(attribute, "LOCATION_IS_IN_AIRPORT") == 0);
														if (!noMatch)
															location.SetFlagBit10();
														else
														{
															noMatch = !(((ValueComparer) this).p(attribute, "NOTARY_SERVICES") == 0);
															if (!noMatch)
																location.SetFlagBit11();
															else
															{
																noMatch = !(((ValueComparer) this).p(attribute, "OBSERVES_DAY_LIGHT_SAVING_TIMES") == 0);
																if (!noMatch)
																	location.SetFlagBit12();
																else
																{
																	noMatch = !(((ValueComparer) this).p(attribute, "OPEN_TWENTY_FOUR_HOURS") == 0);
																	if (!noMatch)
																		location.SetFlagBit13();
																	else
																	{
																		// The string-to-bit mapping here matches
																		// WriteRequiredAttributes, where bit 15 (32768) is
																		// written for PACK_AND_SHIP. This maps
																		// PACKAGING_SUPPLIES to bit 14 and PACK_AND_SHIP to
																		// bit 15.
																		noMatch = !(((ValueComparer) this).p(attribute, "PACKAGING_SUPPLIES") == 0);
																		if (!noMatch)
																			location.SetFlagBit14();
																		else
																		{
																			noMatch = !(((ValueComparer) this).p(attribute, "PACK_AND_SHIP") == 0);
																			if (!noMatch)
																				location.SetFlagBit15();
																			else
																			{
																				noMatch = !(((ValueComparer) this).p(attribute, "PASSPORT_PHOTO_SERVICES") == 0);
																				if (!noMatch)
																					location.SetFlagBit16();
																				else
																				{
																					noMatch = !(((ValueComparer) this).p(attribute, "RETURNS_SERVICES") == 0);
																					if (!noMatch)
																						location.SetFlagBit17();
																					else
																					{
																						noMatch = !(((ValueComparer) this).p(attribute, "SATURDAY_DROPOFFS") == 0);
																						if (!noMatch)
																							location.SetFlagBit18();
																						else
																						{
																							noMatch = !(((ValueComparer) this).p(attribute, "SATURDAY_EXPRESS_HOLD_AT_LOCATION") == 0);
																							if (!noMatch)
																								location.SetFlagBit19();
																							else
																							{
																								noMatch = !(((ValueComparer) this).p(attribute, "SIGNS_AND_BANNERS_SERVICE") == 0);
																								if (!noMatch)
																									location.SetFlagBit20();
																								else
																								{
																									noMatch = !(((ValueComparer) this).p(attribute, "SONY_PICTURE_STATION") == 0);
																									if (!noMatch)
																										location.SetFlagBit21();
																									else
																									{
																										noMatch = !(((ValueComparer) this).p(attribute, "VIDEO_CONFERENCING") == 0);
																										if (!noMatch)
																											location.SetFlagBit22();
																										else
																										{
																											noMatch = !(((ValueComparer) this).p(attribute, "WEEKDAY_EXPRESS_HOLD_AT_LOCATION") == 0);
																											if (!noMatch)
																												location.SetFlagBit23();
																											else
																											{
																												noMatch = !(((ValueComparer) this).p(attribute, "WEEKDAY_GROUND_HOLD_AT_LOCATION") == 0);
																												if (!noMatch)
																													location.SetFlagBit24();
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				attributeNumber++;
			}
			
			return 0;
		}
		
		/// <summary>
		/// Converts a LocationType string into a code from 0 to 7, in the same order as the bits in
		/// WriteLocationTypes. For example, the sixth name gives 5, which matches mask bit 32. An
		/// empty or unknown type also gives 0, so it cannot be told apart from the first type.
		/// </summary>
		private int ParseLocationType(string type)
		{
			TextBuffer text = new TextBuffer();
			text.Y(type);
			bool noMatch;
			noMatch = !text.n("FEDEX_AUTHORIZED_SHIP_CENTER");
			if (!noMatch)
				return 0;
			else
			{
				noMatch = !text.n("FEDEX_EXPRESS_STATION");
				if (!noMatch)
					return 1;
				else
				{
					noMatch = !text.n("FEDEX_FREIGHT_SERVICE_CENTER");
					if (!noMatch)
						return 2;
					else
					{
						noMatch = !text.n("FEDEX_GROUND_TERMINAL");
						if (!noMatch)
							return 3;
						else
						{
							noMatch = !text.n("FEDEX_HOME_DELIVERY_STATION");
							if (!noMatch)
								return 4;
							else
							{
								noMatch = !text.n("FEDEX_OFFICE");
								if (!noMatch)
									return 5;
								else
								{
									noMatch = !text.n("FEDEX_SELF_SERVICE_LOCATION");
									if (!noMatch)
										return 6;
									else
									{
										noMatch = !text.n("FEDEX_SMART_POST_HUB");
										if (!noMatch)
											return 7;
										else
											return 0;
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Each set bit among the low eight of searchOptions.GetSequence() adds one
		/// LocationTypesToInclude element. For example, mask 3 includes the first two types. With
		/// no bits set, no type element is written.
		/// </summary>
		private int WriteLocationTypes(XmlWriter writer)
		{
			int types = this.searchOptions.GetSequence();
			bool unset;
			unset = (types & 1) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_AUTHORIZED_SHIP_CENTER");
			}
			unset = (types & 2) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_EXPRESS_STATION");
			}
			unset = (types & 4) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_FREIGHT_SERVICE_CENTER");
			}
			unset = (types & 8) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_GROUND_TERMINAL");
			}
			unset = (types & 16) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_HOME_DELIVERY_STATION");
			}
			unset = (types & 32) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_OFFICE");
			}
			unset = (types & 64) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_SELF_SERVICE_LOCATION");
			}
			unset = (types & 128) == 0;
			if (!unset)
			{
				writer.v("LocationTypesToInclude", "FEDEX_SMART_POST_HUB");
			}
			return 0;
		}
		
		/// <summary>
		/// Reads the low three bits of searchOptions.GetLevel(). For example, mask 6 requests
		/// LOCATION_DROPOFF_TIMES and MAP_URL but not HOLIDAYS. Without bit 2, no MapUrl is asked
		/// for, and SetLabel later gets whatever the reply holds at that path.
		/// </summary>
		private int WriteContentOptions(XmlWriter writer)
		{
			int options = this.searchOptions.GetLevel();
			bool unset;
			unset = (options & 1) == 0;
			if (!unset)
			{
				writer.v("LocationContentOptions", "HOLIDAYS");
			}
			unset = (options & 2) == 0;
			if (!unset)
			{
				writer.v("LocationContentOptions", "LOCATION_DROPOFF_TIMES");
			}
			unset = (options & 4) == 0;
			if (!unset)
			{
				writer.v("LocationContentOptions", "MAP_URL");
			}
			return 0;
		}
		
		/// <summary>
		/// Only bit 0 of searchOptions.GetKind() has any effect. Every other bit is ignored.
		/// </summary>
		private int WriteResultsFilters(XmlWriter writer)
		{
			int filters = this.searchOptions.GetKind();
			if ((filters & 1) != 0)
			{
				writer.v("ResultsFilters", "EXCLUDE_LOCATIONS_OUTSIDE_STATE_OR_PROVINCE");
			}
			return 0;
		}
		
		/// <summary>
		/// The low three bits of searchOptions.GetFlags() each add one
		/// SupportedRedirectToHoldServices element. For example, mask 5 writes the express and
		/// home-delivery entries.
		/// </summary>
		private int WriteRedirectServices(XmlWriter writer)
		{
			int services = this.searchOptions.GetFlags();
			bool unset;
			unset = (services & 1) == 0;
			if (!unset)
			{
				writer.v("SupportedRedirectToHoldServices", "RHS_FEDEX_EXPRESS");
			}
			unset = (services & 2) == 0;
			if (!unset)
			{
				writer.v("SupportedRedirectToHoldServices", "RHS_FEDEX_GROUND");
			}
			unset = (services & 4) == 0;
			if (!unset)
			{
				writer.v("SupportedRedirectToHoldServices", "RHS_FEDEX_GROUND_HOME_DELIVERY");
			}
			return 0;
		}
		
		/// <summary>
		/// Gathers the Changes entries of one proposed address into a single ", "-separated string;
		/// index is the zero-based match number. The walk goes through azb, so it depends on the
		/// reply state that the last request left there.
		/// </summary>
		public string ReadChanges(int index)
		{
			changesBuffer.O();
			this.azb.YE(this.GetAddressResultsPath());
			int count = 0;
			// The incoming index is raised by 2 before it goes into the bracketed step. For
			// example, match 0 uses step "[2]".
			index += 2;
			TextBuffer step = new TextBuffer();
			step.c("[");
			step.D(index);
			step.c("]");
			this.azb.YE(step.i());
			try
			{
				count = this.azb.EH();
				int child = 1;
				
				// Child positions run from 1 to count inclusive. A count of 0 skips the loop and
				// returns the buffer's current text.
				while (child <= count)
				{
					step.Y("[");
					step.D(child);
					step.c("]");
					this.azb.YE(step.i());
					bool skip;
					skip = !(((ValueComparer) this).p(this.azb.Ec(), "Changes") == 0);
					if (!skip)
					{
						// The separator goes in only when e() is already positive. The first
						// Changes value therefore has no leading ", ".
						skip = this.changesBuffer.e() <= 0;
						if (!skip)
						{
							this.changesBuffer.c(", ");
						}
						this.changesBuffer.c(this.azb.EU());
					}
					this.azb.YE("..");
					child++;
				}
				
				return this.changesBuffer.i();
			}
			catch (ServiceException)
			{
				// A ServiceException anywhere in the walk gives an empty string, even if some
				// Changes text had already been gathered.
				return "";
			}
		}
		
		public
		override void ParseAddressMatches()
		{
			// Results from earlier calls are dropped first. A reply with no ProposedAddressDetails
			// therefore leaves the list empty.
			this.addressMatches.Clear();
			int count = this.p(this.GetAddressResultsPath(), "ProposedAddressDetails");
			int matchIndex = 0;
			while (matchIndex < count)
			{
				// Note02 is never set here. Note03 holds the joined Changes text from ReadChanges,
				// and the other notes hold single fields of the proposed address.
				NoteRecord match = new NoteRecord();
				match.SetNote01(this.GetProposedAddressValue("/Address/StreetLines", matchIndex));
				match.SetNote03(this.ReadChanges(matchIndex));
				match.SetNote04(this.GetProposedAddressValue("/Address/City", matchIndex));
				match.SetNote05(this.GetProposedAddressValue("/CompanyName", matchIndex));
				match.SetNote06(this.GetProposedAddressValue("/Address/CountryCode", matchIndex));
				match.SetNote07(this.GetProposedAddressValue("/Score", matchIndex));
				match.SetNote08(this.GetProposedAddressValue("/ResidentialStatus", matchIndex));
				match.SetNote09(this.GetProposedAddressValue("/Address/StateOrProvinceCode", matchIndex));
				match.SetNote10(this.GetProposedAddressValue("/Address/PostalCode", matchIndex));
				this.addressMatches.Add(match);
				matchIndex++;
			}
		}
		
		public
		override void ResetState()
		{
			// The base reset runs first, and the fields here are set after it. The criteria return
			// to 0, which means ADDRESS search and DISTANCE sort. The result lists, searchOptions,
			// address reference and matchLimit stay as they are.
			base.ResetState();
			this.address.p();
			this.companyName.O();
			this.distanceUnits.Y("MI");
			this.stateFlag = false;
			this.geoCoordinates.O();
			this.searchCriterion = 0;
			this.phoneNumber.O();
			base.r.O();
			this.I.O();
			this.sortCriterion = 0;
		}
		
		public void BuildSearchRequest()
		{
			XmlWriter writer = new XmlWriter();
			// Sends one search and turns the reply into result records. The request is written in
			// a fixed element order: transaction, version, effective date, criteria, address,
			// phone, coordinates, sort and constraints. Address, phone and coordinates are all
			// written whatever the criterion.
			this.R(writer, "SearchLocationsRequest", "http://fedex.com/ws/gsai/v1");
			ri(writer);
			writer.c("<TransactionDetail>\r\n");
			writer.v("CustomerTransactionId", "Find Dropoff Locations US Domestic");
			writer.c("</TransactionDetail>\r\n");
			writer.c("<Version>\r\n");
			writer.v("ServiceId", "gsai");
			writer.v("Major", "1");
			writer.v("Intermediate", "0");
			writer.v("Minor", "0");
			writer.c("</Version>\r\n");
			this.p(writer, "EffectiveDate", true, true);
			writer.v("LocationsSearchCriterion", this.GetSearchCriterionName());
			q(writer, this.address, "Address");
			writer.A("PhoneNumber", this.phoneNumber);
			writer.v("GeographicCoordinates", this.FormatGeoCoordinates(this.geoCoordinates.i()));
			writer.v("MultipleMatchesAction", "RETURN_ALL");
			writer.c("<SortDetail>\r\n");
			writer.v("Criterion", this.GetSortCriterionName());
			writer.v("Order", "LOWEST_TO_HIGHEST");
			writer.c("</SortDetail>\r\n");
			writer.c("<Constraints>\r\n");
			// The RadiusDistance block is written only when ValueComparer.Y on the label gives a
			// positive result. Without it, no radius or distance units are sent.
			bool skip = ((ValueComparer) this).Y(this.searchOptions.GetLabel()) <= 0;
			if (!skip)
			{
				writer.c("<RadiusDistance>\r\n");
				writer.v("Value", this.searchOptions.GetLabel());
				writer.A("Units", this.distanceUnits);
				writer.c("</RadiusDistance>\r\n");
			}
			writer.v("ExpressDropOffTimeNeeded", this.searchOptions.GetDescription());
			this.WriteResultsFilters(writer);
			this.WriteRedirectServices(writer);
			this.WriteRequiredAttributes(writer);
			// The paging values come from searchOptions: GetOffset gives the results to skip and
			// GetRevision the results requested.
			writer.S("ResultsToSkip", this.searchOptions.GetOffset());
			writer.S("ResultsRequested", this.searchOptions.GetRevision());
			this.WriteContentOptions(writer);
			this.WriteLocationTypes(writer);
			writer.c("</Constraints>\r\n");
			i(writer, "SearchLocationsRequest");
			DE(writer.i());
			DY(this.bdd?"/Envelope/Body/Fault/":"/soapenv:Fault/");
			DP(this.GetSearchReplyPath());
			// Counting relationships gives both the error test and the loop bound below.
			int relationshipCount = this.p(this.GetSearchReplyPath(), "AddressToLocationRelationships");
			// The request fails only when no relationships came back and C.e() is positive. Zero
			// relationships with that test not positive is not an error and leaves both lists
			// empty.
			skip = relationshipCount != 0 || !(this.C.e() > 0);
			if (!skip)
			{
				throw new ServiceException(527, this.C.i());
			}
			// The lists are cleared only after the error check. A thrown ServiceException
			// therefore leaves the previous results in place.
			this.locations.Clear();
			this.addressMatches.Clear();
			int matchIndex = 0;
			while (matchIndex < relationshipCount)
			{
				// Note02 and Note03 stay unset for search matches. Each relationship adds exactly
				// one NoteRecord and one WorkRecord, so the two lists stay index-aligned.
				NoteRecord match = new NoteRecord();
				match.SetNote01(this.GetRelationshipValue("/MatchedAddress/StreetLines", matchIndex));
				match.SetNote04(this.GetRelationshipValue("/MatchedAddress/City", matchIndex));
				match.SetNote05(this.GetRelationshipValue("/MatchedAddress/CompanyName", matchIndex));
				match.SetNote06(this.GetRelationshipValue("/MatchedAddress/CountryCode", matchIndex));
				match.SetNote07(this.GetRelationshipValue("/MatchedAddress/Score", matchIndex));
				match.SetNote08(this.GetRelationshipValue("/MatchedAddress/Residential", matchIndex));
				match.SetNote09(this.GetRelationshipValue("/MatchedAddress/StateOrProvinceCode", matchIndex));
				match.SetNote10(this.GetRelationshipValue("/MatchedAddress/PostalCode", matchIndex));
				this.addressMatches.Add(match);
				
				WorkRecord location = new WorkRecord();
				location.SetCode(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationId", matchIndex));
				location.SetSequence(this.GetRelationshipNumber("/DistanceAndLocationDetails/LocationDetail/StoreNumber", matchIndex));
				location.SetLookupLabel(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Contact/CompanyName", matchIndex));
				location.SetLookupKey(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Contact/PersonName", matchIndex));
				location.SetLookupCategory(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Contact/PhoneNumber", matchIndex));
				location.SetLookupSubcategory(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Contact/FaxNumber", matchIndex));
				location.SetLookupNote(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Contact/EMailAddress", matchIndex));
				location.SetParameterName(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Address/StreetLines", matchIndex));
				location.SetParameterValue(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Address/City", matchIndex));
				location.SetParameterUnit(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Address/StateOrProvinceCode", matchIndex));
				location.SetParameterType(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Address/PostalCode", matchIndex));
				location.SetParameterSource(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationContactAndAddress/Address/CountryCode", matchIndex));
				location.SetDescription(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/SpecialInstructions", matchIndex));
				location.SetName(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/GeographicCoordinates", matchIndex));
				// An empty or unknown LocationType becomes code 0 through ParseLocationType.
				location.SetLineNumber(this.ParseLocationType(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/LocationType", matchIndex)));
				location.SetLabel(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/MapUrl", matchIndex));
				location.SetTagText(this.GetRelationshipValue("/DistanceAndLocationDetails/LocationDetail/EntityId", matchIndex));
				
				// Recomputes the same zero-based relationship position that the value helpers use.
				// The path and index are then passed to ReadLocationAttributes.
				int relationship = this.q(this.GetSearchReplyPath(), "AddressToLocationRelationships", matchIndex + 1) - 1;
				TextBuffer detailPath = new TextBuffer();
				detailPath.Y(this.GetSearchReplyPath());
				detailPath.c("[");
				detailPath.D(relationship + 1);
				detailPath.c("]/DistanceAndLocationDetails/LocationDetail/");
				this.ReadLocationAttributes(location, detailPath.i(), relationship);
				
				// LocationHolidays entries fill the normal-hour slots, with Date as the start and
				// Name as the end. The slot count is set from the holiday count before the loop
				// uses it as its bound.
				location.EnsureNormalHourCount(this.p(detailPath.i(), "LocationHolidays"));
				int itemIndex = 0;
				while (itemIndex < location.GetNormalHourCount())
				{
					location.SelectNormalHour(itemIndex);
					location.SetNormalHourStart(this.GetLocationDetailValue("LocationHolidays", matchIndex, itemIndex, "Date"));
					location.SetNormalHourEnd(this.GetLocationDetailValue("LocationHolidays", matchIndex, itemIndex, "Name"));
					itemIndex++;
				}
				
				// One buffer is reused by the three hour loops. Each note is rebuilt from
				// Hours/Begins, the literal " - " and Hours/Ends for every entry.
				TextBuffer hours = new TextBuffer();
				
				// NormalHours entries fill the shift-hour slots: DayofWeek as the start,
				// OperationalHours as the end and the begin-end text as the note.
				location.EnsureShiftHourCount(this.p(detailPath.i(), "NormalHours"));
				itemIndex = 0;
				while (itemIndex < location.GetShiftHourCount())
				{
					location.SelectShiftHour(itemIndex);
					location.SetShiftHourStart(this.GetLocationDetailValue("NormalHours", matchIndex, itemIndex, "DayofWeek"));
					location.SetShiftHourEnd(this.GetLocationDetailValue("NormalHours", matchIndex, itemIndex, "OperationalHours"));
					hours.Y(this.GetLocationDetailValue("NormalHours", matchIndex, itemIndex, "Hours/Begins"));
					hours.c(" - ");
					hours.c(this.GetLocationDetailValue("NormalHours", matchIndex, itemIndex, "Hours/Ends"));
					location.SetShiftHourNote(hours.i());
					itemIndex++;
				}
				
				// ExceptionalHours entries use the same field layout as the shift hours, but go
				// into the exceptional-hour slots.
				location.EnsureExceptionalHourCount(this.p(detailPath.i(), "ExceptionalHours"));
				itemIndex = 0;
				while (itemIndex < location.GetExceptionalHourCount())
				{
					location.SelectExceptionalHour(itemIndex);
					location.SetExceptionalHourStart(this.GetLocationDetailValue("ExceptionalHours", matchIndex, itemIndex, "DayofWeek"));
					location.SetExceptionalHourEnd(this.GetLocationDetailValue("ExceptionalHours", matchIndex, itemIndex, "OperationalHours"));
					hours.Y(this.GetLocationDetailValue("ExceptionalHours", matchIndex, itemIndex, "Hours/Begins"));
					hours.c(" - ");
					hours.c(this.GetLocationDetailValue("ExceptionalHours", matchIndex, itemIndex, "Hours/Ends"));
					location.SetExceptionalHourNote(hours.i());
					itemIndex++;
				}
				
				// HoursForEffectiveDate entries use the same layout again and go into the
				// effective-hour slots.
				location.EnsureEffectiveHourCount(this.p(detailPath.i(), "HoursForEffectiveDate"));
				itemIndex = 0;
				while (itemIndex < location.GetEffectiveHourCount())
				{
					location.SelectEffectiveHour(itemIndex);
					location.SetEffectiveHourStart(this.GetLocationDetailValue("HoursForEffectiveDate", matchIndex, itemIndex, "DayofWeek"));
					location.SetEffectiveHourEnd(this.GetLocationDetailValue("HoursForEffectiveDate", matchIndex, itemIndex, "OperationalHours"));
					hours.Y(this.GetLocationDetailValue("HoursForEffectiveDate", matchIndex, itemIndex, "Hours/Begins"));
					hours.c(" - ");
					hours.c(this.GetLocationDetailValue("HoursForEffectiveDate", matchIndex, itemIndex, "Hours/Ends"));
					location.SetEffectiveHourNote(hours.i());
					itemIndex++;
				}
				
				location.EnsureCarrierCount(this.p(detailPath.i(), "CarrierDetails"));
				itemIndex = 0;
				while (itemIndex < location.GetCarrierCount())
				{
					// This position goes into the path as q returns it, without the minus-one step
					// that the helper methods apply.
					int carrierItem = this.q(detailPath.i(), "CarrierDetails", itemIndex + 1);
					TextBuffer carrierPath = new TextBuffer();
					carrierPath.Y(detailPath.i());
					carrierPath.c("[");
					carrierPath.D(carrierItem);
					carrierPath.c("]/");
					
					// The three drop-off counts are stored after SelectCarrier and are read back
					// as loop bounds below. They go in once the carrier slot is chosen.
					location.SelectCarrier(itemIndex);
					// Third holds the normal drop-off count, Second the exceptional count and
					// First the effective count. Each count bounds one of the loops below.
					location.SetCarrierThirdValue(this.p(carrierPath.i(), "NormalLatestDropOffDetails"));
					location.SetCarrierSecondValue(this.p(carrierPath.i(), "ExceptionalLatestDropOffDetails"));
					location.SetCarrierFirstValue(this.p(carrierPath.i(), "EffectiveLatestDropOffDetails"));
					
					// The Carrier text goes through F to give a numeric code, which GetCarrierName
					// then names. A code outside 0 to 5 leaves CarrierText7 empty.
					location.SetCarrierFlag(this.F(this.GetLocationDetailValue("CarrierDetails", matchIndex, itemIndex, "Carrier")));
					location.SetCarrierText7(this.GetCarrierName(location.GetCarrierFlag()));
					int dropOffIndex = 0;
					// For normal drop-offs, the index goes into SixthValue, DayOfWeek into Text5
					// and Time into Text6.
					while (dropOffIndex < location.GetCarrierThirdValue())
					{
						location.SetCarrierSixthValue(dropOffIndex);
						location.SetCarrierText5(this.GetDropOffValue("CarrierDetails", matchIndex, itemIndex, "NormalLatestDropOffDetails", dropOffIndex, "DayOfWeek"));
						location.SetCarrierText6(this.GetDropOffValue("CarrierDetails", matchIndex, itemIndex, "NormalLatestDropOffDetails", dropOffIndex, "Time"));
						dropOffIndex++;
					}
					
					dropOffIndex = 0;
					// For exceptional drop-offs, the index goes into FifthValue, DayOfWeek into
					// Text3 and Time into Text4.
					while (dropOffIndex < location.GetCarrierSecondValue())
					{
						location.SetCarrierFifthValue(dropOffIndex);
						location.SetCarrierText3(this.GetDropOffValue("CarrierDetails", matchIndex, itemIndex, "ExceptionalLatestDropOffDetails", dropOffIndex, "DayOfWeek"));
						location.SetCarrierText4(this.GetDropOffValue("CarrierDetails", matchIndex, itemIndex, "ExceptionalLatestDropOffDetails", dropOffIndex, "Time"));
						dropOffIndex++;
					}
					
					dropOffIndex = 0;
					// For effective drop-offs, the index goes into FourthValue, DayOfWeek into
					// Text1 and Time into Text2.
					while (dropOffIndex < location.GetCarrierFirstValue())
					{
						location.SetCarrierFourthValue(dropOffIndex);
						location.SetCarrierText1(this.GetDropOffValue("CarrierDetails", matchIndex, itemIndex, "EffectiveLatestDropOffDetails", dropOffIndex, "DayOfWeek"));
						location.SetCarrierText2(this.GetDropOffValue("CarrierDetails", matchIndex, itemIndex, "EffectiveLatestDropOffDetails", dropOffIndex, "Time"));
						dropOffIndex++;
					}
					itemIndex++;
				}
				
				// The record is added only after all its hours and carriers are filled.
				this.locations.Add(location);
				matchIndex++;
			}
		}
		
		public void BuildValidationRequest()
		{
			XmlWriter writer = new XmlWriter();
			// Sends one address validation and refills addressMatches from it. The options are
			// fixed: up to 10 matches, medium street and directional accuracy, loose company name
			// matching, upper-case conversion and alternate city names. The only caller-supplied
			// parts are the company name and the address.
			this.R(writer, "AddressValidationRequest", "http://fedex.com/ws/addressvalidation/v2");
			ri(writer);
			writer.c("<TransactionDetail>\r\n");
			writer.v("CustomerTransactionId", "Address Verification US Domestic");
			writer.c("</TransactionDetail>\r\n");
			writer.c("<Version>\r\n");
			writer.v("ServiceId", "aval");
			writer.v("Major", "2");
			writer.v("Intermediate", "0");
			writer.v("Minor", "0");
			writer.c("</Version>\r\n");
			n(writer, "RequestTimestamp", true);
			writer.c("<Options>\r\n");
			writer.v("VerifyAddresses", "1");
			writer.v("CheckResidentialStatus", "1");
			writer.v("MaximumNumberOfMatches", "10");
			writer.v("StreetAccuracy", "MEDIUM");
			writer.v("DirectionalAccuracy", "MEDIUM");
			writer.v("CompanyNameAccuracy", "LOOSE");
			writer.v("ConvertToUpperCase", "true");
			writer.v("RecognizeAlternateCityNames", "true");
			writer.c("</Options>\r\n<AddressesToValidate>\r\n");
			writer.v("CompanyName", this.companyName.i());
			q(writer, this.address, "Address");
			writer.c("</AddressesToValidate>\r\n");
			i(writer, "AddressValidationRequest");
			DE(writer.i());
			DY(this.bdd?"/Envelope/Body/Fault/":"/soapenv:Fault/");
			DP(this.GetValidationReplyPath());
			// Here the matches are refilled before the error check, unlike BuildSearchRequest.
			// When the exception is thrown, the list has already been replaced.
			ParseAddressMatches();
			// The exception is thrown only when addressMatches.p() is 0 and C.e() is positive. An
			// empty result with a non-positive C.e() returns normally.
			if (!(this.addressMatches.p() != 0 || this.C.e() <= 0))
			{
				throw new ServiceException(527, this.C.i());
			}
		}
		
		/// <summary>
		/// Handles DistanceUnits itself and passes every other name to the base class. When
		/// reader.v() is true, the current units are returned unchanged. Otherwise reader.p() is
		/// given to distanceUnits, and the call still falls through to the base result.
		/// </summary>
		protected internal override string ResolveDistanceUnits(RequestContext reader)
		{
			bool skip = !reader.w("DistanceUnits");
			if (!skip)
			{
				skip = !reader.v();
				if (!skip)
				{
					return this.distanceUnits.i();
				}
				this.distanceUnits.Y(reader.p());
			}
			return base.ResolveDistanceUnits(reader);
		}
		
		public override void NotifyHost(string message)
		{
			// Forwards the message only when xi is null and a notification host was captured in
			// the constructor. In every other case the message is dropped.
			if (!(this.xi != null || (this.notificationHost == null)))
			{
				this.notificationHost.FireNotification(message);
			}
		}
	}
}
