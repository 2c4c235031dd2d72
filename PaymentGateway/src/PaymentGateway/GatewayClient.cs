/*
 * Adapts PaymentGateway2 for one gateway. The constructor runs setup steps whose failures do not
 * abort construction, and error reports go to the owner when it implements ErrorListener.
 * ConfigureTransaction rejects a positive mode in one configuration. GetFieldValue handles a fixed
 * set of card and terminal field names, each either read back as text or written from the reader,
 * and passes every other name to the base class.
 */
namespace PaymentGateway
{
	internal sealed class GatewayClient : PaymentGateway2
	{
		private ErrorListener errorListener = null;
		public GatewayClient(object owner, object context) : base(owner, context)
		{
			// GatewayException from CG(0) and from InitializeDefaults is swallowed, so
			// construction always completes. errorListener is still null while CG(0) runs, so any
			// FireError raised there reaches no listener.
			try
			{
				this.CG(0);
			}
			catch (GatewayException)
			{
			}

			if (owner is ErrorListener)
			{
				errorListener = (ErrorListener)owner;
			}

			try
			{
				InitializeDefaults();
			}
			catch (GatewayException)
			{
			}

		}
		public override void HandleMessage(string message, bool[] flags)
		{
			messages.H(message);
		}
		public override void FireError(int code, string description)
		{
			// Errors are dropped when the owner is not an ErrorListener.
			if (errorListener != null)
				errorListener.FireError(code, description);
		}
		public override void HandleEvent(string name, string value, string arg3, string arg4, string arg5, bool flag)
		{
			try
			{
				P(name, value);
			}
			catch (GatewayException)
			{
			}

		}
		public override int ConfigureTransaction(int mode)
		{
			// result is never changed, so the method returns 0 whenever it does not throw.
			int result = 0;
			this.ProcessRequest(mode, true);
			L(Context.G());
			// u receives Idle.P(4) unless H of it against "NULL" gives 0.
			bool skip = H(((BufferSet)this).Idle.P(4), "NULL") == 0;
			if (!skip)
				u(((BufferSet)this).Idle.P(4));
			// A mode of 0 or less never throws here. For a positive mode the base is called with 0
			// and exception 593 is raised, unless H of Idle.P(1) against "True" gives 0.
			skip = mode <= 0 || H(((BufferSet)this).Idle.P(1), "True") == 0;
			if (!skip)
			{
				base.ConfigureTransaction(0);
				throw new GatewayException(593, "Retail is not supported by this gateway.");
			}

			return result;
		}
		public void SetCardReader(CardData card)
		{
			cardReader = new CardInfo(card);
		}
		public void InitializeDefaults()
		{
			// base.Reset runs first, so the values set after it are not undone by it; both the
			// isCardPresent field and the CardPresent property end up true.
			base.Reset();
			isCardPresent = true;
			invoiceNumber.j();
			this.DebitCardData.j();
			header1.j();
			header2.j();
			CardPresent = true;
			header5.j();
		}
		protected internal override string GetFieldValue(RequestReader field)
		{
			// Each branch has the same shape. When field.H() is true the current value is returned
			// as text; otherwise the value from the reader is stored and an empty string is
			// returned. Any name not matched in the chain goes to base.GetFieldValue at its end.
			bool skip = !field.M("CardEncrypted");
			if (!skip)
			{
				skip = !field.H();
				if (!skip)
					return cardReader.D() ? "True" : "False";
				else
				{
					cardReader.Vt(field.s());
					return "";
				}

			}
			else
			{
				skip = !field.M("CardPresent");
				if (!skip)
				{
					skip = !field.H();
					if (!skip)
						return CardPresent ? "True" : "False";
					else
					{
						CardPresent = field.s();
						return "";
					}

				}
				else
				{
					skip = !field.M("CardType");
					if (!skip)
					{
						skip = !field.H();
						if (!skip)
							return this.GetFieldValue(8);
						else
						{
							cardReader.VQ(field.e());
							return "";
						}

					}
					else
					{
						skip = !field.M("DebitKSN");
						if (!skip)
						{
							skip = !field.H();
							if (!skip)
								return this.Gr();
							else
							{
								this.OG(field.u());
								return "";
							}

						}
						else
						{
							skip = !field.M("DebitPIN");
							if (!skip)
							{
								skip = !field.H();
								if (!skip)
									return GL();
								else
								{
									this.Ov(field.u());
									return "";
								}

							}
							else
							{
								skip = !field.M("TerminalType");
								if (!skip)
								{
									skip = !field.H();
									if (!skip)
										return this.aO();
									else
									{
										this.da(field.u());
										return "";
									}

								}
								else
								{
									skip = !field.M("TerminalCapability");
									if (!skip)
									{
										skip = !field.H();
										if (!skip)
											return aB();
										else
										{
											this.dC(field.u());
											return "";
										}

									}
									else
									{
										skip = !field.M("BluePayKSN");
										if (!skip)
										{
											skip = !field.H();
											if (!skip)
												return au();
											else
											{
												this.dJ(field.u());
												return "";
											}

										}
										else
										{
											skip = !field.M("BluePayPreEncryptedTrackLength");
											if (!skip)
											{
												skip = !field.H();
												if (!skip)
													return this.aw();
												else
												{
													this.dG(field.u());
													return "";
												}

											}
											else
											{
												skip = !field.M("LitleCardholderID");
												if (!skip)
												{
													skip = !field.H();
													if (!skip)
														return aD();
													else
													{
														this.dv(field.u());
														return "";
													}

												}
												else
													return base.GetFieldValue(field);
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
