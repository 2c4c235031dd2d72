/*
 * Wraps one generic name-value API call. Callers queue name/value pairs with AddRequestParameter2,
 * store a method name through FindInBuffer, and call SubmitRequest, which hands that name to
 * ExecuteMethod. During the call the base class invokes ApplyRequestParameters, which pushes each
 * queued pair through q. It also invokes ReadResponseHeaders, which rebuilds responseParameters
 * from the base ResponseNames and ResponseValues lists.
 */
namespace App.Certificates {
internal sealed class ExpressCheckoutOperation : ApiCallBase
  {
    /// <summary>
    /// Errors go nowhere unless the owner given to the constructor implements IErrorReporter.
    /// </summary>
    public override void RaiseError(int code, string message)
    {
      if (errorReporter != null) errorReporter.FireError(code, message);
    }

    private FieldStore methodName = new FieldStore();
    private ObjectList requestParameters = new ObjectList();
    private ObjectList responseParameters = new ObjectList();
    private IErrorReporter errorReporter = null;
    public ExpressCheckoutOperation(object owner, object context) : base(owner, context)
    {
      // The owner becomes the error sink only when it implements IErrorReporter; otherwise
      // errorReporter stays null and RaiseError does nothing.
      if (owner is IErrorReporter) errorReporter = (IErrorReporter)owner;
      try{
        // An ApiException during the initial reset is caught here, so it does not stop
        // construction.
        ResetState();
      }catch(ApiException ex){}
    }

    public string GetBufferedValue()
    {
      return methodName.R();
    }

    public int FindInBuffer(string value)
    {
      return methodName.R(value);
    }

    public ObjectList GetRequestParameters()
    {
      return requestParameters;
    }

    public ObjectList GetResponseParameters()
    {
      return responseParameters;
    }

    protected internal override int ReadResponseHeaders()
    {
      // Cleared first so that a second response does not add to the pairs kept from the first.
      responseParameters.Clear();
      for (int i = 0; i < base.ResponseNames.U(); i++)
      {
        string key = base.ResponseNames.M(i);
        // ResponseValues is read at the same index, so it must be at least as long as
        // ResponseNames.
        string val = ResponseValues.M(i);
        NameValuePair3 pair = new NameValuePair3();
        pair.NameIndex(key);
        pair.ValueIndex(val);
        responseParameters.Add( pair );
      }
      return base.ReadResponseHeaders();
    }
    
    public override void ResetState()
    {
      methodName.v();
      iH("https://api-3t.paypal.com/nvp");
      base.ResetState();
    }

    protected internal override int ApplyRequestParameters()
    {
      for (int i = 0; i < requestParameters.q(); i++)
      {
        NameValuePair3 pair = (NameValuePair3)requestParameters.C( i );
        // Pairs go out in the order they were added, before the base class applies its own
        // parameters.
        q( pair.Name(), pair.Value() );
      }
      return base.ApplyRequestParameters();
    }
    
    public void SubmitRequest()
    {
      ExecuteMethod( methodName.R() );
    }

    public string GetResponseInt(string name)
    {
      string result = "";
      // Returns the string from GetResponseValue without any conversion.
      result = GetResponseValue(name);
      return result;
    }
    
    public void AddRequestParameter2(string name, string value)
    {
      NameValuePair3 pair = new NameValuePair3();
      pair.NameIndex(name);
      pair.ValueIndex(value);
      requestParameters.Add( pair );
    }
  }
}
