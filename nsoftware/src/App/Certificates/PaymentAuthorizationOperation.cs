/*
 * Sends follow-up calls on an existing authorization: capture, reauthorization and void. Each Do
 * method records which call it is in operationType and stores the id, plus the amount for the
 * first two. It then rejects an empty id with ApiException 2203 and calls ExecuteMethod with the
 * call name. The base class then invokes ApplyRequestParameters to send the stored fields. It also
 * invokes ReadResponseHeaders, which copies the reply into authorizationId, currencyCode,
 * transactionInfo and protectionEligibility.
 */
namespace App.Certificates {
internal sealed class PaymentAuthorizationOperation : ApiCallBase
  {
    /// <summary>
    /// Set to 0 by ResetState, then to 1, 2 or 3 by DoCapture, DoReauthorization and DoVoid; only 1
    /// adds COMPLETETYPE to the request.
    /// </summary>
    private int operationType;
    private bool complete;
    public override void RaiseError(int code, string message)
    {
      if (errorReporter != null) errorReporter.FireError(code, message);
    }

    private FieldStore amount = new FieldStore();
    private FieldStore authorizationId = new FieldStore();
    private FieldStore currencyCode = new FieldStore();
    private FieldStore note = new FieldStore();
    private FieldStore protectionEligibility = new FieldStore();
    private ResponseBase transactionInfo = new ResponseBase();
    private IQueryErrorReporter errorReporter = null;
    public PaymentAuthorizationOperation(object owner, object context) : base(owner, context)
    {
      // The owner becomes the error sink only when it implements IQueryErrorReporter; otherwise
      // errorReporter stays null and RaiseError does nothing.
      if (owner is IQueryErrorReporter) errorReporter = (IQueryErrorReporter)owner;
      try{
        ResetState();
      }catch(ApiException ex){}
    }

    public int SetAmount(string value)
    {
      return amount.R(value);
    }

    /// <summary>
    /// Stores the currency code, which GetSubject returns and ApplyRequestParameters sends as
    /// CURRENCYCODE.
    /// </summary>
    public int SetServiceName(string value)
    {
      return currencyCode.R(value);
    }

    public int SetComplete(bool value)
    {
      complete = value;
      return 0;
    }

    /// <summary>
    /// Stores the note that is sent as NOTE; ResetState calls it with an empty string.
    /// </summary>
    public int GetResponseInt(string value)
    {
      return note.R(value);
    }

    public string GetSignature()
    {
      return authorizationId.R();
    }

    public string GetSubject()
    {
      return currencyCode.R();
    }

    public bool IsComplete()
    {
      return complete;
    }

    public string GetNote()
    {
      return note.R();
    }

    public ResponseBase GetTransactionInfo()
    {
      return transactionInfo;
    }

    public override void ResetState()
    {
      // After a reset there is no pending operation, the amount and note are empty, complete is
      // false and the currency is USD.
      operationType = 0;
      SetAmount("");
      SetComplete(false);
      GetResponseInt("");
      SetServiceName("USD");
      iH("https://api-3t.paypal.com/nvp");
      base.ResetState();
    }

    protected internal override int ApplyRequestParameters()
    {
      // AUTHORIZATIONID is always sent, while AMT, CURRENCYCODE and NOTE are sent only when they
      // are non-empty.
      q("AUTHORIZATIONID", authorizationId.R());
      if (!(amount.h() <= 0))
      {
        q("AMT", amount.R());
      }
      if (!(currencyCode.h() <= 0))
      {
        q("CURRENCYCODE", currencyCode.R());
      }
      if (!(note.h() <= 0))
      {
        q("NOTE", note.R());
      }
      if (operationType == 1)
      {
        q("COMPLETETYPE", (IsComplete()) ? "NotComplete" : "Complete");
      }
      return base.ApplyRequestParameters();
    }

    protected internal override int ReadResponseHeaders()
    {
      // The response's AUTHORIZATIONID always replaces the stored id, while the currency changes
      // only when the response carries a non-empty CURRENCYCODE.
      authorizationId.R(GetResponseValue("AUTHORIZATIONID"));
      string val = GetResponseValue("CURRENCYCODE");
      if (y(val) > 0)
      {
        currencyCode.R( val );
      }
      // Eleven response fields are copied into transactionInfo, which GetTransactionInfo exposes.
      transactionInfo.M(GetResponseValue("ORDERTIME"));
      transactionInfo.o(GetResponseValue("EXCHANGERATE"));
      transactionInfo.T(GetResponseValue("FEEAMT"));
      transactionInfo.w(GetResponseValue("AMT"));
      transactionInfo.I(GetResponseValue("PAYMENTTYPE"));
      transactionInfo.F(GetResponseValue("PENDINGREASON"));
      transactionInfo.b(GetResponseValue("SETTLEAMT"));
      transactionInfo.G(GetResponseValue("PAYMENTSTATUS"));
      transactionInfo.k(GetResponseValue("TAXAMT"));
      transactionInfo.D(GetResponseValue("TRANSACTIONID"));
      transactionInfo.h(GetResponseValue("TRANSACTIONTYPE"));
      protectionEligibility.R( GetResponseValue("ProtectionEligibility") );
      return base.ReadResponseHeaders();
    }
    
    public void DoCapture(string id, string value)
    {
      operationType = 1;
      authorizationId.R(id);
      amount.R(value);
      // The check runs after the id is stored, so an empty id is left in authorizationId when this
      // throws; the same holds in the other two Do methods.
      if (authorizationId.b(""))
      {
        throw new ApiException(2203, "An AuthorizationId is required for this transaction.");
      }
      ExecuteMethod("DoCapture");
    }

    public void DoReauthorization(string id, string value)
    {
      operationType = 2;
      authorizationId.R(id);
      amount.R(value);
      if (authorizationId.b(""))
      {
        throw new ApiException(2203, "An AuthorizationId is required for this transaction.");
      }
      ExecuteMethod("DoReauthorization");
    }

    public void DoVoid(string id)
    {
      operationType = 3;
      authorizationId.R(id);
      if (authorizationId.b(""))
      {
        throw new ApiException(2203, "An AuthorizationId is required for this transaction.");
      }
      ExecuteMethod("DoVoid");
    }

    /// <summary>
    /// For the PaymentProtectionEligibility field: when field.M() is true the stored value is
    /// returned and the base is skipped; otherwise field.P() is stored and the base resolver still
    /// runs. Other fields go straight to the base.
    /// </summary>
    protected internal override string ResolveField(RequestContext field)
    {
      if (field.r("PaymentProtectionEligibility"))
      {
        if (field.M())
        {
          return protectionEligibility.R();
        }    
        protectionEligibility.R( field.P() );
      }
      return base.ResolveField(field);
    }
  }
}
