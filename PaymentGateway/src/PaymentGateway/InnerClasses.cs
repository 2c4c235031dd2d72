/*
 * Holds the data records of a payment gateway client: bank account, customer, gateway response,
 * query options, extended order fields, addresses, line items, card data, connection settings and
 * Level 2 data. Each record keeps its text values in TextBuffer instances behind Set/Get pairs,
 * has a Reset that sets its defaults, and makes copies with MemberwiseClone, which is a shallow
 * copy. CustomerAggregate writes and reads an EPCustomer XML element. Level2Data writes and reads
 * a Level2Aggregate element, and the special fields it writes come from its Entries list of
 * NameValuePair objects. FormFieldParser takes start tag, end tag and content callbacks and
 * gathers input names, their values and any text outside script elements. ErrorForwardingClient
 * and Level2Data pass errors on to their owner only when the owner implements the matching
 * interface.
 */
using System;
using System.ComponentModel;

namespace PaymentGateway
{
		/// <summary>
		/// Keeps three results from the callbacks its reader base makes: input names, the values at
		/// the same positions, and text seen while collection is on.
		/// </summary>
		internal sealed class FormFieldParser: XmlDocumentReader
		{
				/// <summary>
				/// A script start tag sets this to false and a script end tag sets it back to true,
				/// and QC passes content on only while it is true. Nesting is not counted, so the
				/// first script end tag turns collection back on even inside nested script tags.
				/// </summary>
				private bool collectText;
				private TextBuffer text = new TextBuffer ();
				/// <summary>
				/// X always adds to names and values together, one value for each name, so index i
				/// in both lists refers to the same input tag; NameCount serves as the count for
				/// both.
				/// </summary>
				private FieldList names = new FieldList ();
				private FieldList values = new FieldList ();

				/// <summary>
				/// The reader base gets null as its first argument plus the caller's context, and
				/// collection starts on.
				/// </summary>
				internal FormFieldParser (object context): base (null, context)
				{
						this.collectText = true;
				}

				/// <summary>
				/// Clears earlier results so each parse starts empty. Text collection starts on
				/// until a script start tag turns it off.
				/// </summary>
				public override void QE ()
				{
						// The results are prepared and the flag is set back to true before base.n
						// runs, so a parse that stopped inside a script element does not leave
						// collection off for the next call.
						this.names.A ();
						values.A ();
						text.j ();
						this.collectText = true;
						// A GatewayException from base.n is swallowed, so whatever names, values
						// and text were gathered before the failure can still be read through the
						// accessors afterwards.
						try
						{
								base.n ();
						}
						catch (GatewayException) {
						}
				}

				/// <summary>
				/// Uses the same index as ValueAt; valid indexes run from 0 up to NameCount() minus
				/// one.
				/// </summary>
				internal string NameAt (int index)
				{
						return this.names.P (index);
				}

				internal string ValueAt (int index)
				{
						return values.P (index);
				}

				internal int NameCount ()
				{
						return this.names.P ();
				}

				/// <summary>
				/// Returns the collected text, which has a trailing space after each chunk that QC
				/// received.
				/// </summary>
				internal string OutputText ()
				{
						return text.G ();
				}

				/// <summary>
				/// Each content chunk is followed by a single space so that neighbouring chunks
				/// stay apart. For the chunks "Pay" and "now" the buffer receives "Pay", " ",
				/// "now", " ".
				/// </summary>
				public override void QC (string content)
				{
						if (this.collectText)
						{
								text.P (content);
								text.P (" ");
						}
				}

				/// <summary>
				/// A script start tag stops text collection. An input tag adds one name/value pair
				/// when a name key is found. All other tags are ignored, and prefix, fullName and
				/// isEmpty are not used.
				/// </summary>
				public override void X (string prefix, string tagName, string fullName, bool isEmpty)
				{
						int nameIndex;
						int valueIndex;
						bool check = !StringUtil.i (tagName, "script");
						if (!check)
								this.collectText = false;
						else
						{
								check = !StringUtil.i (tagName, "input");
								if (!check)
								{
										// Each key is looked up in lower case first. The
										// upper-case form is tried only when the lower-case lookup
										// gives -1.
										nameIndex = this.w ().IndexOf ("name");
										valueIndex = this.w ().IndexOf ("value");
										check = !(nameIndex == -1);
										if (!check)
												nameIndex = this.w ().IndexOf ("NAME");
										check = !(valueIndex == -1);
										if (!check)
												valueIndex = this.w ().IndexOf ("VALUE");
										// An input without a name adds nothing to either list,
										// which keeps the two lists the same length.
										check = nameIndex == -1;
										if (!check)
										{
												this.names.g (((HtmlNode)this.w ().A (nameIndex)).QY ());
												check = !(valueIndex == -1);
												// A named input without a value still adds an empty
												// string, so ValueAt(i) stays paired with NameAt(i).
												if (!check)
														values.g ("");
												else
														values.g (((HtmlNode)this.w ().A (valueIndex)).QY ());
										}
								}
						}
				}

				/// <summary>
				/// Only a script end tag matters here: it turns text collection back on.
				/// </summary>
				public override void S (string prefix, string tagName, string fullName, bool isEmpty)
				{
						if (StringUtil.i (tagName, "script"))
								this.collectText = true;
				}
		}

		/// <summary>
		/// Bank account details for a payment. The two integer codes must be 0 or 1, and the four
		/// text fields are kept in buffers with no checks in this class.
		/// </summary>
		internal sealed class BankAccount: AmountConverter, System.ICloneable
		{
				private int accountClass;
				private int accountType;

				/// <summary>
				/// MemberwiseClone is shallow, so the clone shares every reference-typed field with
				/// this object.
				/// </summary>
				public object Clone ()
				{
						return MemberwiseClone ();
				}

				/// <summary>
				/// Empty strings and the codes 0 and 0 pass every setter check, so the default
				/// constructor cannot throw on validation.
				/// </summary>
				public BankAccount () : this ("", "", 0, 0, "", "")
				{ 
				}

				public BankAccount (string accountHolder, string routingNumber, int accountClass, int accountType) : this (accountHolder, routingNumber, accountClass, accountType, "", "")
				{
				}

				/// <summary>
				/// Field initializers run before any constructor body even though they are declared
				/// after the constructors, so the setters called from the constructor find these
				/// buffers already created.
				/// </summary>
				private TextBuffer accountNumber = new TextBuffer ();
				private TextBuffer routingNumber = new TextBuffer ();
				private TextBuffer checkNumber = new TextBuffer ();
				private TextBuffer accountHolder = new TextBuffer ();

				/// <summary>
				/// The setters run in this order. The class and type setters throw GatewayException
				/// 503 for values outside 0..1, which aborts construction after the holder and
				/// routing number have already been passed to their buffers.
				/// </summary>
				public BankAccount (string accountHolder, string routingNumber, int accountClass, int accountType, string checkNumber, string accountNumber) : base (new object())
				{
						SetAccountHolder (accountHolder);
						SetRoutingNumber (routingNumber);
						SetAccountClass (accountClass);
						SetAccountType (accountType);
						SetCheckNumber (checkNumber);
						this.SetAccountNumber (accountNumber);
				}

				/// <summary>
				/// Returns whatever the buffer's H call returns; the other text setters in these
				/// classes follow the same pattern unless noted.
				/// </summary>
				public int SetAccountNumber (string value)
				{
						return accountNumber.H (value);
				}

				public int SetRoutingNumber (string value)
				{
						return this.routingNumber.H (value);
				}

				/// <summary>
				/// Only 0 and 1 are accepted. The conditional gives false for negative values and
				/// otherwise tests value &lt; 2, so -1 and 2 both throw GatewayException 503 and
				/// leave the stored code unchanged.
				/// </summary>
				public int SetAccountClass (int value)
				{
						if (!(value < 0 ? false : value < 2))
								throw new GatewayException (503, "Invalid AccountClass.");
						accountClass = value;
						return 0;
				}

				/// <summary>
				/// Same 0..1 rule and error code as SetAccountClass, with its own message.
				/// </summary>
				public int SetAccountType (int value)
				{
						if (!(value < 0 ? false : value < 2))
								throw new GatewayException (503, "Invalid AccountType.");
						accountType = value;
						return 0;
				}

				public int SetCheckNumber (string value)
				{
						return checkNumber.H (value);
				}

				public int SetAccountHolder (string value)
				{
						return this.accountHolder.H (value);
				}

				public string GetAccountNumber ()
				{
						return accountNumber.G ();
				}

				public string GetRoutingNumber ()
				{
						return this.routingNumber.G ();
				}

				public int GetAccountClass ()
				{
						return accountClass;
				}

				public int GetAccountType ()
				{
						return accountType;
				}

				public string GetCheckNumber ()
				{
						return checkNumber.G ();
				}

				public string GetAccountHolder ()
				{
						return this.accountHolder.G ();
				}

				/// <summary>
				/// Puts the object back to the default constructor state. The codes get 0, which
				/// passes the range checks, and the result is always 0.
				/// </summary>
				public int Reset ()
				{
						int result = 0;
						this.SetAccountNumber ("");
						SetRoutingNumber ("");
						SetAccountClass (0);
						SetAccountType (0);
						SetCheckNumber ("");
						SetAccountHolder ("");
						return result;
				}
		}

		/// <summary>
		/// Customer contact fields, converted to and from an EPCustomer XML element that has one
		/// child element per field.
		/// </summary>
		internal sealed class CustomerAggregate: AmountConverter, System.ICloneable
		{
				public object Clone ()
				{
						return MemberwiseClone ();
				}

				private TextBuffer fullName = new TextBuffer ();
				private TextBuffer firstName = new TextBuffer ();
				private TextBuffer lastName = new TextBuffer ();
				private TextBuffer address = new TextBuffer ();
				private TextBuffer address2 = new TextBuffer ();
				private TextBuffer city = new TextBuffer ();
				private TextBuffer state = new TextBuffer ();
				private TextBuffer country = new TextBuffer ();
				private TextBuffer zip = new TextBuffer ();
				private TextBuffer email = new TextBuffer ();
				private TextBuffer fax = new TextBuffer ();
				private TextBuffer phone = new TextBuffer ();
				private TextBuffer id = new TextBuffer ();
				/// <summary>
				/// Every ToXml call reuses this one buffer. A clone made with MemberwiseClone
				/// shares it with its source.
				/// </summary>
				internal TextBuffer XmlBuffer = new TextBuffer ();
				internal FieldFormatter XmlWriter = new FieldFormatter ();

				/// <summary>
				/// Reset runs through the thirteen setters with empty strings.
				/// </summary>
				public CustomerAggregate () : base(new object())
				{
						Reset ();
				}

				public int SetFullName (string value)
				{
						return fullName.H (value);
				}

				public int SetFirstName (string value)
				{
						return firstName.H (value);
				}

				public int SetLastName (string value)
				{
						return lastName.H (value);
				}

				public int SetAddress (string value)
				{
						return address.H (value);
				}

				public int SetAddress2 (string value)
				{
						return address2.H (value);
				}

				public int SetCity (string value)
				{
						return city.H (value);
				}

				public int SetState (string value)
				{
						return state.H (value);
				}

				public int SetZip (string value)
				{
						return zip.H (value);
				}

				public int SetCountry (string value)
				{
						return country.H (value);
				}

				public int SetEmail (string value)
				{
						return email.H (value);
				}

				public int SetFax (string value)
				{
						return fax.H (value);
				}

				public int SetPhone (string value)
				{
						return phone.H (value);
				}

				public int SetId (string value)
				{
						return id.H (value);
				}

				public string GetFullName ()
				{
						return fullName.G ();
				}

				public string GetFirstName ()
				{
						return firstName.G ();
				}

				public string GetLastName ()
				{
						return lastName.G ();
				}

				public string GetAddress ()
				{
						return address.G ();
				}

				public string GetAddress2 ()
				{
						return address2.G ();
				}

				public string GetCity ()
				{
						return city.G ();
				}

				public string GetState ()
				{
						return state.G ();
				}

				public string GetZip ()
				{
						return zip.G ();
				}

				public string GetCountry ()
				{
						return country.G ();
				}

				public string GetEmail ()
				{
						return email.G ();
				}

				public string GetFax ()
				{
						return fax.G ();
				}

				public string GetPhone ()
				{
						return phone.G ();
				}

				public string GetId ()
				{
						return id.G ();
				}

				/// <summary>
				/// Passes an empty string to every setter and always returns 0.
				/// </summary>
				public int Reset ()
				{
						int result;
						result = 0;
						SetFullName ("");
						SetFirstName ("");
						SetLastName ("");
						SetAddress ("");
						SetAddress2 ("");
						this.SetCity ("");
						SetState ("");
						SetZip ("");
						SetCountry ("");
						SetEmail ("");
						SetFax ("");
						SetPhone ("");
						this.SetId ("");
						return result;
				}

				/// <summary>
				/// Returns customer aggregate.
				/// </summary>
				public string ToXml ()
				{
						// The buffer is reset with j and the writer set with v(true) before
						// anything is written. The elements are then written in a fixed order,
						// FullName through Id, inside EPCustomer, using the names that FromXml
						// looks up. The returned string is read from the shared buffer.
						this.XmlBuffer.j ();
						XmlWriter.v (true);
						this.XmlBuffer.P ("<EPCustomer>");
						XmlWriter.r (this.XmlBuffer, "FullName", GetFullName ());
						XmlWriter.r (this.XmlBuffer, "FirstName", GetFirstName ());
						XmlWriter.r (this.XmlBuffer, "LastName", GetLastName ());
						XmlWriter.r (this.XmlBuffer, "Address", GetAddress ());
						XmlWriter.r (this.XmlBuffer, "Address2", GetAddress2 ());
						XmlWriter.r (this.XmlBuffer, "City", GetCity ());
						XmlWriter.r (this.XmlBuffer, "State", GetState ());
						XmlWriter.r (this.XmlBuffer, "Zip", this.GetZip ());
						XmlWriter.r (this.XmlBuffer, "Country", this.GetCountry ());
						XmlWriter.r (this.XmlBuffer, "Email", this.GetEmail ());
						XmlWriter.r (this.XmlBuffer, "Fax", GetFax ());
						XmlWriter.r (this.XmlBuffer, "Phone", this.GetPhone ());
						XmlWriter.r (this.XmlBuffer, "Id", this.GetId ());
						this.XmlBuffer.P ("</EPCustomer>");
						return this.XmlBuffer.G ();
				}

				/// <summary>
				/// Sets customer aggregate.
				/// </summary>
				public int FromXml (string xml)
				{
						// If xml is null, or B gives 0 for it, the method returns 0 without
						// reading anything, so the current field values are kept.
						if (!((object)xml == null ? false : !(B (xml) == 0)))
						{
								return 0;
						}
						else
						{
								// The reader is built with this object and a new context, set with
								// v(true), and given the whole string by D before any path lookups
								// run.
								XmlDocumentReader reader = new XmlDocumentReader (this, new object());
								XmlPathReader pathReader = new XmlPathReader ();
								try
								{
										reader.v (true);
										reader.D (xml);
										// Each path is handed together with its matching private
										// buffer. The paths mirror the element names that ToXml
										// writes.
										pathReader.T (reader, "/EPCustomer/FullName", fullName);
										pathReader.T (reader, "/EPCustomer/FirstName", firstName);
										pathReader.T (reader, "/EPCustomer/LastName", lastName);
										pathReader.T (reader, "/EPCustomer/Address", address);
										pathReader.T (reader, "/EPCustomer/Address2", address2);
										pathReader.T (reader, "/EPCustomer/City", city);
										pathReader.T (reader, "/EPCustomer/State", state);
										pathReader.T (reader, "/EPCustomer/Zip", zip);
										pathReader.T (reader, "/EPCustomer/Country", country);
										pathReader.T (reader, "/EPCustomer/Email", email);
										pathReader.T (reader, "/EPCustomer/Fax", fax);
										pathReader.T (reader, "/EPCustomer/Phone", phone);
										pathReader.T (reader, "/EPCustomer/Id", id);
								}
								catch (GatewayException)
								{
										// Any GatewayException from loading or from a lookup is
										// replaced by code 592. Fields whose paths were handled
										// before the failing one are not restored.
										throw new GatewayException (592, "Error parsing customer aggregate. Aggregate is empty or missing elements.");
								}
								return 0;
						}
				}
		}

		/// <summary>
		/// Result of a gateway call: twelve text fields, a numeric response code and a success
		/// flag. Unlike most records here, it does not derive from AmountConverter.
		/// </summary>
		internal sealed class GatewayResponse: System.ICloneable
		{
				private int responseCode;
				private bool success;

				public object Clone ()
				{
						return MemberwiseClone ();
				}

				private TextBuffer responseText = new TextBuffer ();
				private TextBuffer referenceNumber = new TextBuffer ();
				private TextBuffer authorizationCode = new TextBuffer ();
				private TextBuffer transactionId = new TextBuffer ();
				private TextBuffer avsResult = new TextBuffer ();
				private TextBuffer cvvResult = new TextBuffer ();
				private TextBuffer status = new TextBuffer ();
				private TextBuffer message = new TextBuffer ();
				private TextBuffer cardType = new TextBuffer ();
				private TextBuffer maskedCardNumber = new TextBuffer ();
				private TextBuffer expirationDate = new TextBuffer ();
				private TextBuffer errorDescription = new TextBuffer ();

				/// <summary>
				/// After construction the response code is 0 and success is false until the setters
				/// run.
				/// </summary>
				public GatewayResponse ()
				{
						this.Reset ();
				}

				public string GetResponseText ()
				{
						return responseText.G ();
				}

				public string GetReferenceNumber ()
				{
						return referenceNumber.G ();
				}

				public string GetAuthorizationCode ()
				{
						return authorizationCode.G ();
				}

				public string GetTransactionId ()
				{
						return transactionId.G ();
				}

				public string GetAvsResult ()
				{
						return avsResult.G ();
				}

				public string GetCvvResult ()
				{
						return cvvResult.G ();
				}

				public int GetResponseCode ()
				{
						return responseCode;
				}

				public bool IsSuccess ()
				{
						return success;
				}

				public string GetStatus ()
				{
						return this.status.G ();
				}

				public string GetMessage ()
				{
						return message.G ();
				}

				public string GetCardType ()
				{
						return cardType.G ();
				}

				public string GetMaskedCardNumber ()
				{
						return this.maskedCardNumber.G ();
				}

				public string GetExpirationDate ()
				{
						return this.expirationDate.G ();
				}

				public string GetErrorDescription ()
				{
						return errorDescription.G ();
				}

				public int SetResponseText (string value)
				{
						return responseText.H (value);
				}

				public int SetReferenceNumber (string value)
				{
						return referenceNumber.H (value);
				}

				public int SetAuthorizationCode (string value)
				{
						return authorizationCode.H (value);
				}

				public int SetTransactionId (string value)
				{
						return transactionId.H (value);
				}

				public int SetAvsResult (string value)
				{
						return avsResult.H (value);
				}

				public int SetCvvResult (string value)
				{
						return cvvResult.H (value);
				}

				/// <summary>
				/// No range check: any int, including negative values, is stored as given.
				/// </summary>
				public int SetResponseCode (int value)
				{
						responseCode = value;
						return 0;
				}

				public int SetSuccess (bool value)
				{
						success = value;
						return 0;
				}

				public int SetStatus (string value)
				{
						return this.status.H (value);
				}

				public int SetMessage (string value)
				{
						return message.H (value);
				}

				public int SetCardType (string value)
				{
						return cardType.H (value);
				}

				public int SetMaskedCardNumber (string value)
				{
						return this.maskedCardNumber.H (value);
				}

				public int SetExpirationDate (string value)
				{
						return this.expirationDate.H (value);
				}

				public int SetErrorDescription (string value)
				{
						return errorDescription.H (value);
				}

				/// <summary>
				/// Each buffer is reset with j rather than through the setters, then the code is
				/// set to 0 and success to false. The result is always 0.
				/// </summary>
				public int Reset ()
				{
						int result;
						result = 0;
						responseText.j ();
						referenceNumber.j ();
						authorizationCode.j ();
						transactionId.j ();
						avsResult.j ();
						cvvResult.j ();
						this.status.j ();
						message.j ();
						cardType.j ();
						this.maskedCardNumber.j ();
						this.expirationDate.j ();
						errorDescription.j ();
						responseCode = 0;
						success = false;
						return result;
				}
		}

		/// <summary>
		/// Sort, filter and paging options. The text options go into buffers and the page values
		/// are stored without checks.
		/// </summary>
		internal sealed class QueryOptions: AmountConverter, System.ICloneable
		{
				private int pageIndex;
				private int pageSize;

				public object Clone ()
				{
						return MemberwiseClone ();
				}

				private TextBuffer sortField = new TextBuffer ();
				private TextBuffer sortOrder = new TextBuffer ();
				private TextBuffer keyword = new TextBuffer ();
				private TextBuffer category = new TextBuffer ();
				private TextBuffer region = new TextBuffer ();
				private TextBuffer tag = new TextBuffer ();
				internal FieldFormatter XmlWriter = new FieldFormatter ();

				public QueryOptions () : base (new object())
				{
						Reset ();
				}

				public int SetSortField (string value)
				{
						return sortField.H (value);
				}

				public int SetSortOrder (string value)
				{
						return sortOrder.H (value);
				}

				public int SetKeyword (string value)
				{
						return keyword.H (value);
				}

				public int SetCategory (string value)
				{
						return this.category.H (value);
				}

				public int SetRegion (string value)
				{
						return region.H (value);
				}

				public int SetTag (string value)
				{
						return tag.H (value);
				}

				/// <summary>
				/// No range check, so a negative or zero page index is stored as given. 0 is also
				/// the value Reset uses.
				/// </summary>
				public int SetPageIndex (int value)
				{
						pageIndex = value;
						return 0;
				}

				/// <summary>
				/// Like the page index, any int is accepted, including 0, which is the reset value.
				/// </summary>
				public int SetPageSize (int value)
				{
						pageSize = value;
						return 0;
				}

				public string GetSortField ()
				{
						return sortField.G ();
				}

				public string GetSortOrder ()
				{
						return sortOrder.G ();
				}

				public string GetKeyword ()
				{
						return keyword.G ();
				}

				public string GetCategory ()
				{
						return this.category.G ();
				}

				public string GetRegion ()
				{
						return region.G ();
				}

				public string GetTag ()
				{
						return tag.G ();
				}

				public int GetPageIndex ()
				{
						return pageIndex;
				}

				public int GetPageSize ()
				{
						return pageSize;
				}

				/// <summary>
				/// Resets every buffer with j and both paging values to 0. The order of the steps
				/// does not matter because none of them depends on another.
				/// </summary>
				public int Reset ()
				{
						int result;
						result = 0;
						sortField.j ();
						sortOrder.j ();
						keyword.j ();
						region.j ();
						tag.j ();
						SetPageIndex (0);
						this.category.j ();
						this.SetPageSize (0);
						return result;
				}
		}

		/// <summary>
		/// Optional order fields with an IsEnabled switch. Its setters ignore the buffer's return
		/// value and always return 0, whereas most other records here pass that value on.
		/// </summary>
		internal sealed class ExtendedFields: System.ICloneable
		{
				/// <summary>
				/// False after construction and after Reset. Only SetIsEnabled or direct internal
				/// access changes it.
				/// </summary>
				protected internal bool IsEnabled;

				public object Clone ()
				{
						return MemberwiseClone ();
				}

				protected internal TextBuffer OrderId = new TextBuffer ();
				protected internal TextBuffer InvoiceNumber = new TextBuffer ();
				protected internal TextBuffer PoNumber = new TextBuffer ();
				protected internal TextBuffer Description = new TextBuffer ();
				protected internal TextBuffer Comments = new TextBuffer ();
				protected internal TextBuffer ReferenceCode = new TextBuffer ();
				protected internal TextBuffer Industry = new TextBuffer ();
				protected internal TextBuffer ProductCode = new TextBuffer ();
				protected internal TextBuffer Currency = new TextBuffer ();
				protected internal TextBuffer CustomerCode = new TextBuffer ();
				protected internal TextBuffer ShippingMethod = new TextBuffer ();
				protected internal TextBuffer Custom = new TextBuffer ();

				public ExtendedFields ()
				{
						Reset ();
				}

				public int SetIsEnabled (bool value)
				{
						IsEnabled = value;
						return 0;
				}

				/// <summary>
				/// The buffer's result is dropped, so the caller always gets 0 here and in every
				/// other text setter of this class.
				/// </summary>
				public int SetOrderId (string value)
				{
						OrderId.H (value);
						return 0;
				}

				public int SetInvoiceNumber (string value)
				{
						InvoiceNumber.H (value);
						return 0;
				}

				public int SetPoNumber (string value)
				{
						PoNumber.H (value);
						return 0;
				}

				public int SetDescription (string value)
				{
						Description.H (value);
						return 0;
				}

				public int SetComments (string value)
				{
						Comments.H (value);
						return 0;
				}

				public int SetReferenceCode (string value)
				{
						ReferenceCode.H (value);
						return 0;
				}

				public int SetIndustry (string value)
				{
						this.Industry.H (value);
						return 0;
				}

				public int SetProductCode (string value)
				{
						ProductCode.H (value);
						return 0;
				}

				public int SetCurrency (string value)
				{
						Currency.H (value);
						return 0;
				}

				public int SetCustomerCode (string value)
				{
						this.CustomerCode.H (value);
						return 0;
				}

				public int SetShippingMethod (string value)
				{
						ShippingMethod.H (value);
						return 0;
				}

				public int SetCustom (string value)
				{
						Custom.H (value);
						return 0;
				}

				public bool GetIsEnabled ()
				{
						return IsEnabled;
				}

				public string GetOrderId ()
				{
						return OrderId.G ();
				}

				public string GetInvoiceNumber ()
				{
						return InvoiceNumber.G ();
				}

				public string GetPoNumber ()
				{
						return PoNumber.G ();
				}

				public string GetDescription ()
				{
						return Description.G ();
				}

				public string GetComments ()
				{
						return Comments.G ();
				}

				public string GetReferenceCode ()
				{
						return ReferenceCode.G ();
				}

				public string GetIndustry ()
				{
						return this.Industry.G ();
				}

				public string GetProductCode ()
				{
						return ProductCode.G ();
				}

				public string GetCurrency ()
				{
						return Currency.G ();
				}

				public string GetCustomerCode ()
				{
						return this.CustomerCode.G ();
				}

				public string GetShippingMethod ()
				{
						return ShippingMethod.G ();
				}

				public string GetCustom ()
				{
						return Custom.G ();
				}

				/// <summary>
				/// Also sets IsEnabled to false, so a newly built object starts out disabled.
				/// </summary>
				protected internal int Reset ()
				{
						IsEnabled = false;
						OrderId.j ();
						InvoiceNumber.j ();
						PoNumber.j ();
						Description.j ();
						Comments.j ();
						ReferenceCode.j ();
						this.Industry.j ();
						ProductCode.j ();
						Currency.j ();
						this.CustomerCode.j ();
						ShippingMethod.j ();
						Custom.j ();
						return 0;
				}

				/// <summary>
				/// Passes eleven of the buffers, in a fixed order, one by one to a new local
				/// formatter, then returns 0.
				/// </summary>
				protected internal int CollectFields ()
				{
						int result;
						result = 0;
						FieldFormatter formatter = new FieldFormatter ();
						formatter.F (OrderId);
						formatter.F (InvoiceNumber);
						formatter.F (PoNumber);
						formatter.F (Description);
						formatter.F (ReferenceCode);
						formatter.F (this.Industry);
						formatter.F (ProductCode);
						formatter.F (Currency);
						formatter.F (this.CustomerCode);
						formatter.F (ShippingMethod);
						formatter.F (Custom);
						return result;
				}
		}

		/// <summary>
		/// Billing and shipping address fields with an IsEnabled switch. As in ExtendedFields, the
		/// setters return 0 whatever the buffer reports.
		/// </summary>
		internal sealed class AddressDetails: System.ICloneable
		{
				/// <summary>
				/// False after construction and Reset; only SetIsEnabled changes it through the
				/// public members.
				/// </summary>
				protected internal bool IsEnabled;

				public object Clone ()
				{
						return MemberwiseClone ();
				}

				protected internal TextBuffer BillingName = new TextBuffer ();
				protected internal TextBuffer BillingAddress = new TextBuffer ();
				protected internal TextBuffer BillingCity = new TextBuffer ();
				protected internal TextBuffer BillingState = new TextBuffer ();
				protected internal TextBuffer BillingZip = new TextBuffer ();
				protected internal TextBuffer BillingCountry = new TextBuffer ();
				protected internal TextBuffer ShippingName = new TextBuffer ();
				protected internal TextBuffer ShippingAddress = new TextBuffer ();
				protected internal TextBuffer ShippingCity = new TextBuffer ();
				protected internal TextBuffer ShippingState = new TextBuffer ();
				protected internal TextBuffer ShippingZip = new TextBuffer ();
				protected internal TextBuffer ShippingCountry = new TextBuffer ();

				public AddressDetails ()
				{
						Reset ();
				}

				public int SetIsEnabled (bool value)
				{
						IsEnabled = value;
						return 0;
				}

				public int SetBillingName (string value)
				{
						BillingName.H (value);
						return 0;
				}

				public int SetBillingAddress (string value)
				{
						BillingAddress.H (value);
						return 0;
				}

				public int SetBillingCity (string value)
				{
						this.BillingCity.H (value);
						return 0;
				}

				public int SetBillingState (string value)
				{
						BillingState.H (value);
						return 0;
				}

				public int SetBillingZip (string value)
				{
						BillingZip.H (value);
						return 0;
				}

				public int SetBillingCountry (string value)
				{
						BillingCountry.H (value);
						return 0;
				}

				/// <summary>
				/// Byte-array variant of SetBillingCountry: it hands the bytes to the buffer's u
				/// call instead of H, and the result is read back with GetBillingCountry like the
				/// string form.
				/// </summary>
				public int SetBillingCountryBytes (byte [] value)
				{
						BillingCountry.u (value);
						return 0;
				}

				public int SetShippingName (string value)
				{
						this.ShippingName.H (value);
						return 0;
				}

				public int SetShippingAddress (string value)
				{
						ShippingAddress.H (value);
						return 0;
				}

				public int SetShippingCity (string value)
				{
						ShippingCity.H (value);
						return 0;
				}

				public int SetShippingState (string value)
				{
						ShippingState.H (value);
						return 0;
				}

				public int SetShippingZip (string value)
				{
						ShippingZip.H (value);
						return 0;
				}

				public int SetShippingCountry (string value)
				{
						ShippingCountry.H (value);
						return 0;
				}

				public bool GetIsEnabled ()
				{
						return IsEnabled;
				}

				public string GetBillingName ()
				{
						return BillingName.G ();
				}

				public string GetBillingAddress ()
				{
						return BillingAddress.G ();
				}

				public string GetBillingCity ()
				{
						return this.BillingCity.G ();
				}

				public string GetBillingState ()
				{
						return BillingState.G ();
				}

				public string GetBillingZip ()
				{
						return BillingZip.G ();
				}

				public string GetBillingCountry ()
				{
						return BillingCountry.G ();
				}

				public string GetShippingName ()
				{
						return this.ShippingName.G ();
				}

				public string GetShippingAddress ()
				{
						return ShippingAddress.G ();
				}

				public string GetShippingCity ()
				{
						return ShippingCity.G ();
				}

				public string GetShippingState ()
				{
						return ShippingState.G ();
				}

				public string GetShippingZip ()
				{
						return ShippingZip.G ();
				}

				public string GetShippingCountry ()
				{
						return ShippingCountry.G ();
				}

				/// <summary>
				/// Sets IsEnabled to false and resets all twelve buffers with j; it always returns
				/// 0.
				/// </summary>
				protected internal int Reset ()
				{
						IsEnabled = false;
						BillingName.j ();
						BillingAddress.j ();
						this.BillingCity.j ();
						BillingState.j ();
						BillingZip.j ();
						BillingCountry.j ();
						this.ShippingName.j ();
						ShippingAddress.j ();
						ShippingCity.j ();
						ShippingState.j ();
						ShippingZip.j ();
						ShippingCountry.j ();
						return 0;
				}

				/// <summary>
				/// Passes eleven of the buffers, in a fixed order, to a new local formatter and
				/// returns 0.
				/// </summary>
				protected internal int CollectFields ()
				{
						int result;
						result = 0;
						FieldFormatter formatter = new FieldFormatter ();
						formatter.F (BillingName);
						formatter.F (BillingAddress);
						formatter.F (this.BillingCity);
						formatter.F (BillingState);
						formatter.F (BillingZip);
						formatter.F (this.ShippingName);
						formatter.F (ShippingAddress);
						formatter.F (ShippingCity);
						formatter.F (ShippingState);
						formatter.F (ShippingZip);
						formatter.F (ShippingCountry);
						return result;
				}
		}

		/// <summary>
		/// One order line item. Price, quantity, tax rate, discount and total are all kept as
		/// strings, and nothing here parses them or checks them as numbers.
		/// </summary>
		internal sealed class LineItem: AmountConverter, System.ICloneable
		{
				public object Clone ()
				{
						return MemberwiseClone ();
				}

				private TextBuffer itemName = new TextBuffer ();
				private TextBuffer itemDescription = new TextBuffer ();
				private TextBuffer itemCode = new TextBuffer ();
				private TextBuffer unitPrice = new TextBuffer ();
				private TextBuffer quantity = new TextBuffer ();
				private TextBuffer unitOfMeasure = new TextBuffer ();
				private TextBuffer taxRate = new TextBuffer ();
				private TextBuffer discountAmount = new TextBuffer ();
				private TextBuffer commodityCode = new TextBuffer ();
				private TextBuffer totalAmount = new TextBuffer ();

				public LineItem () : base(new object())
				{
						Reset ();
				}

				public int SetItemName (string value)
				{
						return itemName.H (value);
				}

				public int SetItemDescription (string value)
				{
						return itemDescription.H (value);
				}

				public int SetItemCode (string value)
				{
						return itemCode.H (value);
				}

				public int SetUnitPrice (string value)
				{
						return unitPrice.H (value);
				}

				public int SetQuantity (string value)
				{
						return quantity.H (value);
				}

				public int SetUnitOfMeasure (string value)
				{
						return unitOfMeasure.H (value);
				}

				public int SetTaxRate (string value)
				{
						return taxRate.H (value);
				}

				public int SetDiscountAmount (string value)
				{
						return this.discountAmount.H (value);
				}

				public int SetCommodityCode (string value)
				{
						return commodityCode.H (value);
				}

				public int SetTotalAmount (string value)
				{
						return totalAmount.H (value);
				}

				public string GetItemName ()
				{
						return itemName.G ();
				}

				public string GetItemDescription ()
				{
						return itemDescription.G ();
				}

				public string GetItemCode ()
				{
						return itemCode.G ();
				}

				public string GetUnitPrice ()
				{
						return unitPrice.G ();
				}

				public string GetQuantity ()
				{
						return quantity.G ();
				}

				public string GetUnitOfMeasure ()
				{
						return unitOfMeasure.G ();
				}

				public string GetTaxRate ()
				{
						return taxRate.G ();
				}

				public string GetDiscountAmount ()
				{
						return this.discountAmount.G ();
				}

				public string GetCommodityCode ()
				{
						return commodityCode.G ();
				}

				public string GetTotalAmount ()
				{
						return totalAmount.G ();
				}

				/// <summary>
				/// Resets through the setters with empty strings and always returns 0.
				/// </summary>
				public int Reset ()
				{
						int result;
						result = 0;
						SetItemName ("");
						SetItemDescription ("");
						SetItemCode ("");
						SetUnitPrice ("");
						this.SetQuantity ("");
						SetUnitOfMeasure ("");
						SetTaxRate ("");
						SetDiscountAmount ("");
						SetCommodityCode ("");
						SetTotalAmount ("");
						return result;
				}
		}

		/// <summary>
		/// Name/value pair stored in Level2Data.Entries. Equality uses the name only.
		/// </summary>
		internal sealed class NameValuePair: CloneableBase
		{
				public NameValuePair () : this ("", "")
				{ 
				}

				private string itemName = "";
				private string itemValue = "";

				/// <summary>
				/// Constructs an XML name/value pair.
				/// </summary>
				/// <param name="name">Name half of pair.</param>
				/// <param name="value">Value half of pair.</param>
				public NameValuePair (string name, string value)
				{
						// The name and value are stored as given; null is not replaced.
						SetName (name);
						SetValue (value);
				}

				/// <summary>
				/// Set name of XML element.
				/// </summary>
				/// <param name="name">Name of XML element.</param>
				public void SetName (string name)
				{
						itemName = name;
				}

				/// <summary>
				/// Set value of XML element.
				/// </summary>
				/// <param name="value">Value of XML element.</param>
				public void SetValue (string value)
				{
						itemValue = value;
				}

				/// <summary>
				/// Get XML element name.
				/// </summary>
				public string GetName ()
				{
						return itemName;
				}

				/// <summary>
				/// Get XML element value.
				/// </summary>
				public string GetValue ()
				{
						return itemValue;
				}

				/// <summary>
				/// Compares names only, using string.Equals, which is ordinal and case-sensitive. A
				/// string argument matches when it equals the name; another pair matches when the
				/// two names are equal. Anything else, including null, gives false. For example,
				/// ("Tip","5") equals ("Tip",""), equals "Tip", and does not equal "tip".
				/// </summary>
				public override bool Equals (object other)
				{
						bool check = !(other is string);
						if (!check)
								return this.GetName ().Equals ((string)other);
						else
						{
								check = !(other is NameValuePair);
								if (!check)
										return this.GetName ().Equals (((NameValuePair)other).GetName ());
								else
										return false;
						}
				}

				/// <summary>
				/// Shallow copy; the two strings are immutable, so changing the copy through its
				/// setters does not affect the source.
				/// </summary>
				public override object Clone ()
				{
						return MemberwiseClone ();
				}

				public override int GetHashCode ()
				{
						return base.GetHashCode ();
				}
		}

		/// <summary>
		/// Card data for a payment. The month and year values have int and string setter overloads,
		/// and none of them checks the range.
		/// </summary>
		internal sealed class PaymentCard: System.ICloneable
		{
				private int expirationMonth;
				private int expirationYear;
				private int startMonth;
				private int startYear;

				public object Clone ()
				{
						return MemberwiseClone ();
				}

				private TextBuffer cardholderName = new TextBuffer ();
				private TextBuffer cardNumber = new TextBuffer ();
				private TextBuffer cardType = new TextBuffer ();
				private TextBuffer track1 = new TextBuffer ();
				private TextBuffer track2 = new TextBuffer ();
				private TextBuffer pin = new TextBuffer ();
				private TextBuffer cvv = new TextBuffer ();
				private TextBuffer description = new TextBuffer ();
				/// <summary>
				/// Unlike the private buffers above, these three are protected internal.
				/// </summary>
				protected internal TextBuffer Reference = new TextBuffer ();
				protected internal TextBuffer Memo = new TextBuffer ();
				protected internal TextBuffer Comment = new TextBuffer ();

				public PaymentCard ()
				{
						Reset ();
				}

				public int SetExpirationMonth (int value)
				{
						this.expirationMonth = value;
						return 0;
				}

				/// <summary>
				/// The string overload puts the text into a temporary buffer and stores the
				/// buffer's n result. The other string overloads for years and start dates work the
				/// same way.
				/// </summary>
				public int SetExpirationMonth (string value)
				{
						TextBuffer buffer = new TextBuffer ();
						buffer.H (value);
						this.expirationMonth = buffer.n ();
						return 0;
				}

				public int SetExpirationYear (int value)
				{
						expirationYear = value;
						return 0;
				}

				public int SetExpirationYear (string value)
				{
						TextBuffer buffer = new TextBuffer ();
						buffer.H (value);
						expirationYear = buffer.n ();
						return 0;
				}

				public int SetCardholderName (string value)
				{
						return cardholderName.H (value);
				}

				public int SetCardNumber (string value)
				{
						return cardNumber.H (value);
				}

				public int SetCardType (string value)
				{
						return cardType.H (value);
				}

				public int SetTrack1 (string value)
				{
						return track1.H (value);
				}

				public int SetTrack2 (string value)
				{
						return track2.H (value);
				}

				public int SetPin (string value)
				{
						return pin.H (value);
				}

				public int SetCvv (string value)
				{
						return cvv.H (value);
				}

				public int SetStartMonth (int value)
				{
						this.startMonth = value;
						return 0;
				}

				public int SetStartMonth (string value)
				{
						TextBuffer buffer = new TextBuffer ();
						buffer.H (value);
						this.startMonth = buffer.n ();
						return 0;
				}

				public int SetDescription (string value)
				{
						return description.H (value);
				}

				public int SetReference (string value)
				{
						return Reference.H (value);
				}

				public int SetMemo (string value)
				{
						return Memo.H (value);
				}

				public int SetComment (string value)
				{
						return this.Comment.H (value);
				}

				public int SetStartYear (int value)
				{
						startYear = value;
						return 0;
				}

				public int SetStartYear (string value)
				{
						TextBuffer buffer = new TextBuffer ();
						buffer.H (value);
						startYear = buffer.n ();
						return 0;
				}

				public int GetExpirationMonth ()
				{
						return this.expirationMonth;
				}

				public int GetExpirationYear ()
				{
						return expirationYear;
				}

				public string GetCardholderName ()
				{
						return cardholderName.G ();
				}

				public string GetCardNumber ()
				{
						return cardNumber.G ();
				}

				public string GetCardType ()
				{
						return cardType.G ();
				}

				public string GetTrack1 ()
				{
						return track1.G ();
				}

				public string GetTrack2 ()
				{
						return track2.G ();
				}

				public string GetPin ()
				{
						return pin.G ();
				}

				public string GetCvv ()
				{
						return cvv.G ();
				}

				public int GetStartMonth ()
				{
						return this.startMonth;
				}

				public string GetDescription ()
				{
						return description.G ();
				}

				public string GetReference ()
				{
						return Reference.G ();
				}

				public string GetMemo ()
				{
						return Memo.G ();
				}

				public string GetComment ()
				{
						return this.Comment.G ();
				}

				public int GetStartYear ()
				{
						return startYear;
				}

				/// <summary>
				/// The start month resets to -1, while the expiration month, expiration year and
				/// start year reset to 0. Every text buffer is reset with j.
				/// </summary>
				protected internal int Reset ()
				{
						int result;
						result = 0;
						SetExpirationMonth (0);
						SetExpirationYear (0);
						cardholderName.j ();
						cardNumber.j ();
						cardType.j ();
						track1.j ();
						track2.j ();
						pin.j ();
						cvv.j ();
						this.SetStartMonth (-1);
						description.j ();
						Reference.j ();
						Memo.j ();
						this.Comment.j ();
						this.SetStartYear (0);
						return result;
				}
		}

		/// <summary>
		/// Connection target, login and proxy values, with a port and a timeout in integer fields.
		/// </summary>
		internal sealed class ConnectionSettings: System.ICloneable
		{
				private int port;
				private int timeout;

				public object Clone ()
				{
						return MemberwiseClone ();
				}

				private TextBuffer host = new TextBuffer ();
				private TextBuffer userName = new TextBuffer ();
				private TextBuffer password = new TextBuffer ();
				private TextBuffer remotePath = new TextBuffer ();
				private TextBuffer proxy = new TextBuffer ();

				public ConnectionSettings ()
				{
						Reset ();
				}

				/// <summary>
				/// Resets properties to their default values.
				/// </summary>
				public int Reset ()
				{
						host.j ();
						userName.j ();
						password.j ();
						remotePath.j ();
						this.proxy.j ();
						// After Reset the port is 21 and the timeout is 60. The timeout default
						// bypasses SetTimeout but still meets its rule that the value be positive.
						port = 21;
						timeout = 60;
						return 0;
				}

				public int SetHost (string value)
				{
						return host.H (value);
				}

				public int SetUserName (string value)
				{
						return userName.H (value);
				}

				public int SetPassword (string value)
				{
						return password.H (value);
				}

				public int SetRemotePath (string value)
				{
						return remotePath.H (value);
				}

				public int SetProxy (string value)
				{
						return this.proxy.H (value);
				}

				/// <summary>
				/// No check: any int is stored, including 0 and negative values.
				/// </summary>
				public int SetPort (int value)
				{
						port = value;
						return 0;
				}

				/// <summary>
				/// Only values above zero are stored. 0 or -5 throw GatewayException with code -1
				/// and leave the previous timeout in place.
				/// </summary>
				public int SetTimeout (int value)
				{
						if (!(value > 0))
								throw new GatewayException (-1, "Invalid timeout value.");
						timeout = value;
						return 0;
				}

				public string GetHost ()
				{
						return host.G ();
				}

				public string GetUserName ()
				{
						return userName.G ();
				}

				public string GetPassword ()
				{
						return password.G ();
				}

				public string GetRemotePath ()
				{
						return remotePath.G ();
				}

				public string GetProxy ()
				{
						return this.proxy.G ();
				}

				public int GetPort ()
				{
						return port;
				}

				public int GetTimeout ()
				{
						return timeout;
				}
		}

		/// <summary>
		/// Client subclass that keeps messages in an inherited buffer, passes errors to an owner
		/// that implements IErrorHandler, and hands events on to P.
		/// </summary>
		internal sealed class ErrorForwardingClient: PaymentGateway2
		{
				/// <summary>
				/// Stays null unless the owner implements IErrorHandler. While it is null,
				/// FireError does nothing.
				/// </summary>
				private IErrorHandler errorHandler = null;

				public ErrorForwardingClient (object owner, object context) : base (owner, context)
				{
						try
						{
								// CG(0) and Reset both run with GatewayException swallowed, so
								// construction succeeds even if either fails. CG(0) runs before
								// the handler is assigned, so any FireError made during it finds
								// the field null and reaches no one.
								this.CG (0);
						}
						catch (GatewayException)
						{ 
						}
						if (owner is IErrorHandler)
						{
								errorHandler = (IErrorHandler)owner;
						}
						try
						{
								this.Reset ();
						}
						catch (GatewayException)
						{ 
						}
				}

				/// <summary>
				/// Only the message text goes to the inherited messages buffer through H; the flags
				/// array is ignored.
				/// </summary>
				public override void HandleMessage (string message, bool [] flags)
				{
						messages.H (message);
				}

				/// <summary>
				/// Forwards the code and description unchanged; with no handler the error is
				/// dropped silently.
				/// </summary>
				public override void FireError (int code, string description)
				{
						if (errorHandler != null)
								errorHandler.FireError (code, description);
				}

				/// <summary>
				/// Only name and value are used, and they are handed to P. The other four arguments
				/// are ignored, and a GatewayException from P is swallowed, so a failing event
				/// never reaches the caller.
				/// </summary>
				public override void HandleEvent (string name, string value, string arg3, string arg4, string arg5, bool flag)
				{
						try
						{
								P (name, value);
						}
						catch (GatewayException)
						{
						}
				}
		}

		/// <summary>
		/// Level 2 purchase data: duty, freight and tax amounts, zips, a PO number, a tax-exempt
		/// code, and special fields. The special fields are held both as NameValuePair entries in
		/// Entries and as parallel name and value lists that the XML methods use.
		/// </summary>
		internal sealed class Level2Data: ConnectionBase
		{
				/// <summary>
				/// Set only when the owner implements IErrorSink; otherwise FireError drops errors.
				/// </summary>
				private IErrorSink errorSink;
				/// <summary>
				/// Internal code can assign this field directly and skip the 0..2 check that
				/// SetTaxExempt applies.
				/// </summary>
				internal int TaxExempt;
				internal TextBuffer DutyAmount = new TextBuffer ();
				internal TextBuffer FreightAmount = new TextBuffer ();
				internal TextBuffer PoNumber = new TextBuffer ();
				internal TextBuffer ShipFromZip = new TextBuffer ();
				internal TextBuffer ShipToZip = new TextBuffer ();
				internal TextBuffer TaxAmount = new TextBuffer ();
				/// <summary>
				/// Parallel lists: index i in both belongs to the same field. CopyEntries fills
				/// them from Entries, and LoadFromXml fills them from XML.
				/// </summary>
				internal FieldList SpecialFieldNames = new FieldList ();
				internal FieldList SpecialFieldValues = new FieldList ();
				protected internal BundleList Entries = new BundleList ();
				internal FieldFormatter XmlWriter = new FieldFormatter ();

				public Level2Data (object owner, object context) : base (context)
				{
						if (owner is IErrorSink)
						{
								errorSink = (IErrorSink)owner;
						}
				}

				public override void FireError (int code, string description)
				{
						if (errorSink != null)
								errorSink.FireError (code, description);
				}

				public string GetDutyAmount ()
				{
						return DutyAmount.G ();
				}

				public string GetFreightAmount ()
				{
						return FreightAmount.G ();
				}

				public int GetTaxExempt ()
				{
						return TaxExempt;
				}

				public string GetPoNumber ()
				{
						return PoNumber.G ();
				}

				public string GetShipFromZip ()
				{
						return ShipFromZip.G ();
				}

				public string GetShipToZip ()
				{
						return ShipToZip.G ();
				}

				public string GetTaxAmount ()
				{
						return TaxAmount.G ();
				}

				/// <summary>
				/// Counts the names list; the values list is expected to have the same length.
				/// </summary>
				public int GetSpecialFieldCount ()
				{
						return SpecialFieldNames.P ();
				}

				public string GetSpecialFieldName (int index)
				{
						return SpecialFieldNames.P (index);
				}

				public string GetSpecialFieldValue (int index)
				{
						return SpecialFieldValues.P (index);
				}

				/// <summary>
				/// Scans the names from index 0 and returns the value at the first index where the
				/// inherited H gives 0 for that name and the argument. When nothing matches,
				/// including when there are no special fields, it returns an empty string.
				/// </summary>
				public string FindSpecialFieldValue (string name)
				{
						for (int index = 0; index < SpecialFieldNames.P (); index++)
						{
								bool check = !(((AmountConverter)this).H (SpecialFieldNames.P (index), name) == 0);
								if (!check)
								{
										return SpecialFieldValues.P (index);
								}
						}
						return "";
				}

				/// <summary>
				/// Returns the live list itself, so changes made through it show up in the next
				/// WriteLevel2Xml.
				/// </summary>
				public BundleList GetEntries ()
				{
						return this.Entries;
				}

				public int SetDutyAmount (string value)
				{
						return DutyAmount.H (value);
				}

				public int SetFreightAmount (string value)
				{
						return FreightAmount.H (value);
				}

				/// <summary>
				/// Accepts 0, 1 or 2. Anything else, such as 3 or -1, throws GatewayException 503
				/// and leaves the current value unchanged.
				/// </summary>
				public int SetTaxExempt (int value)
				{
						if (!(value < 0 ? false : value < 3))
								throw new GatewayException (503, "Invalid TaxExempt value (Please see help file for valid values).");
						TaxExempt = value;
						return 0;
				}

				public int SetPoNumber (string value)
				{
						return PoNumber.H (value);
				}

				public int SetShipFromZip (string value)
				{
						return ShipFromZip.H (value);
				}

				public int SetShipToZip (string value)
				{
						return ShipToZip.H (value);
				}

				public int SetTaxAmount (string value)
				{
						return TaxAmount.H (value);
				}

				/// <summary>
				/// Resets the amounts and zips with j, sets TaxExempt to 0 through the setter,
				/// which passes the check, and resets both special field lists and Entries. It
				/// always returns 0.
				/// </summary>
				public int Reset ()
				{
						int result;
						result = 0;
						DutyAmount.j ();
						FreightAmount.j ();
						PoNumber.j ();
						this.SetTaxExempt (0);
						ShipFromZip.j ();
						ShipToZip.j ();
						TaxAmount.j ();
						SpecialFieldNames.A ();
						SpecialFieldValues.A ();
						this.Entries.Clear ();
						return result;
				}

				/// <summary>
				/// If Entries is null, a new list is created first. The probe pair carries an empty
				/// value because NameValuePair.Equals compares names only. When an entry with the
				/// same name is found, its index is passed with the new pair to G; otherwise the
				/// new pair goes to g.
				/// </summary>
				public int AddEntry (string name, string value)
				{
						int result;
						result = 0;
						int index;
						bool check = !(this.Entries == null);
						if (!check)
								this.Entries = new BundleList ();
						index = this.Entries.IndexOf (new NameValuePair (name, ""));
						check = index < 0;
						if (!check)
								this.Entries.G (new NameValuePair (name, value), index);
						else
								this.Entries.g (new NameValuePair (name, value));
						return result;
				}

				/// <summary>
				/// Uses a new buffer on each call, so nothing is left over from earlier output.
				/// </summary>
				public string ToXmlString ()
				{
						TextBuffer buffer = new TextBuffer ();
						WriteLevel2Xml (buffer);
						return buffer.G ();
				}

				public int WriteLevel2Xml (TextBuffer buffer)
				{
						int result;
						result = 0;
						// The writer is set with M(false), then CopyEntries refreshes the special
						// field lists from Entries. The SpecialFields block therefore reflects
						// Entries at write time, not what LoadFromXml last read.
						XmlWriter.M (false);
						this.CopyEntries (this.Entries);
						buffer.P ("<Level2Aggregate>");
						XmlWriter.r (buffer, "DutyAmount", GetDutyAmount ());
						XmlWriter.r (buffer, "FreightAmount", GetFreightAmount ());
						// TaxExempt is written through the int overload H. The PO number is
						// written under the element name PONumber, the name LoadFromXml also uses.
						XmlWriter.H (buffer, "TaxExempt", GetTaxExempt ());
						XmlWriter.r (buffer, "PONumber", this.GetPoNumber ());
						XmlWriter.r (buffer, "ShipFromZip", GetShipFromZip ());
						XmlWriter.r (buffer, "ShipToZip", this.GetShipToZip ());
						XmlWriter.r (buffer, "TaxAmount", GetTaxAmount ());
						int index;
						// The SpecialFields wrapper is written only when there is at least one
						// name. Each special field is written as an element named after the field
						// itself, with its value as content.
						bool check = SpecialFieldNames.P () <= 0;
						if (!check)
						{
								buffer.P ("<SpecialFields>");
								for (index = 0; index < SpecialFieldNames.P (); index++)
								{
										XmlWriter.r (buffer, SpecialFieldNames.P (index), SpecialFieldValues.P (index));
								}
								buffer.P ("</SpecialFields>");
						}
						buffer.P ("</Level2Aggregate>");
						return result;
				}

				/// <summary>
				/// Reads every Level2Aggregate child back into the matching field and rebuilds the
				/// special field lists from the SpecialFields element. Entries is not changed here,
				/// and the method returns 0 unless a setter throws.
				/// </summary>
				public int LoadFromXml (string xml)
				{
						int result;
						result = 0;
						XmlDocumentReader reader = new XmlDocumentReader (this, new object());
						reader.v (true);
						// The whole string is loaded with CT before any path lookup runs.
						reader.CT (xml);
						XmlPathReader pathReader = new XmlPathReader ();
						SpecialFieldNames.A ();
						SpecialFieldValues.A ();
						SetDutyAmount (pathReader.q (reader, "/Level2Aggregate/DutyAmount"));
						SetFreightAmount (pathReader.q (reader, "/Level2Aggregate/FreightAmount"));
						// The TaxExempt text is converted by the inherited M and then checked by
						// SetTaxExempt. A value outside 0..2 throws 503 after DutyAmount and
						// FreightAmount have already been set; the fields after it keep their
						// earlier values.
						this.SetTaxExempt (base.M (pathReader.q (reader, "/Level2Aggregate/TaxExempt")));
						this.SetPoNumber (pathReader.q (reader, "/Level2Aggregate/PONumber"));
						SetShipFromZip (pathReader.q (reader, "/Level2Aggregate/ShipFromZip"));
						SetShipToZip (pathReader.q (reader, "/Level2Aggregate/ShipToZip"));
						SetTaxAmount (pathReader.q (reader, "/Level2Aggregate/TaxAmount"));
						int count;
						TextBuffer path;
						int index;
						// Special fields are read only when CC reports the SpecialFields path.
						// They are addressed from 1, so with a count of 2 the paths are
						// /Level2Aggregate/SpecialFields/[1] and
						// /Level2Aggregate/SpecialFields/[2]. At each path, the DD result goes to
						// the names list and the Dt result to the values list.
						bool check = !reader.CC ("/Level2Aggregate/SpecialFields");
						if (!check)
						{
								reader.Cr ("/Level2Aggregate/SpecialFields/");
								count = reader.Dc ();
								// One path buffer is reused for every index; the prefix is passed
								// through H at the start of each pass.
								path = new TextBuffer ();
								for (index = 1; index <= count; index++)
								{
										path.H ("/Level2Aggregate/SpecialFields/[");
										path.e (index);
										path.P ("]");
										reader.Cr (path.G ());
										SpecialFieldNames.g (reader.DD ());
										SpecialFieldValues.g (reader.Dt ());
								}
						}
						return result;
				}

				/// <summary>
				/// Walks entries from index 0 up to entries.P() and copies each pair's name and
				/// value to the same position in the two lists. Each element is cast to
				/// NameValuePair, so an element of any other type throws InvalidCastException.
				/// </summary>
				private void CopyEntries (BundleList entries)
				{
						SpecialFieldNames.A ();
						SpecialFieldValues.A ();
						for (int index = 0; index < entries.P (); index++)
						{
								NameValuePair pair = (NameValuePair)entries.K (index);
								SpecialFieldNames.g (pair.GetName ());
								SpecialFieldValues.g (pair.GetValue ());
						}
				}
		}
}
