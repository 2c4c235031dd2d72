/*
 * Runs a three-step token exchange against a name-value HTTP endpoint and derives an HMAC-SHA1
 * authorization header from the result. RequestToken sends the credentials, the scope and the
 * encoded callback, then keeps the returned token. The caller then supplies a verification code,
 * and RequestAccessToken trades the token and code for an access token and a token secret.
 * BuildAuthorizationHeader signs with those and stores the header text in authorizationValue. Each
 * step checks the fields it needs and throws ApiException 2204 on the first missing one, so the
 * calls must run in this order.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Certificates {
internal sealed class NvpApiCaller : ApiClientBase
  {
    private FieldStore userName = new FieldStore();
    private FieldStore password = new FieldStore();
    private FieldStore signature = new FieldStore();
    private FieldStore applicationId = new FieldStore();
    private FieldStore requestUrl = new FieldStore();
    private FieldStore callbackUrl = new FieldStore();
    private FieldStore scope = new FieldStore();
    private FieldStore httpMethod = new FieldStore();
    private FieldStore authorizationHeader = new FieldStore();
    /// <summary>
    /// paramNames and paramValues are parallel lists: entry i of one belongs with entry i of the
    /// other, and BuildOAuthSignature appends to and reorders both together.
    /// </summary>
    private NameList paramNames = new NameList();
    private NameList paramValues = new NameList();
    private FieldStore requestToken = new FieldStore();
    private FieldStore verificationCode = new FieldStore();
    private FieldStore accessToken = new FieldStore();
    private FieldStore tokenSecret = new FieldStore();
    private FieldStore oauthSignature = new FieldStore();
    private FieldStore timestamp = new FieldStore();
    private FieldStore authorizationValue = new FieldStore();
    /// <summary>
    /// The base receives a fresh object, and every field starts from what InitializeFields sets.
    /// </summary>
    public NvpApiCaller() : base(new Object())
    {
      InitializeFields();
    }

    public string GetUserName()
    {
      return userName.R();
    }

    public string GetPassword()
    {
      return password.R();
    }

    public string GetSignature()
    {
      return signature.R();
    }

    public string GetApplicationId()
    {
      return applicationId.R();
    }

    public string GetRequestUrl()
    {
      return requestUrl.R();
    }

    public string GetCallbackUrl()
    {
      return callbackUrl.R();
    }

    public string GetScope()
    {
      return scope.R();
    }

    public string GetRequestToken()
    {
      return requestToken.R();
    }

    public string GetVerificationCode()
    {
      return verificationCode.R();
    }

    public string GetAccessToken()
    {
      return accessToken.R();
    }

    public string GetTokenSecret()
    {
      return tokenSecret.R();
    }

    public string GetAuthorizationValue()
    {
      return authorizationValue.R();
    }

    public string GetAuthorizationHeader()
    {
      return authorizationHeader.R();
    }

    public void SetUserName(string value)
    {
       userName.R(value);
    }

    public void SetPassword(string value)
    {
       password.R(value);
    }

    public void SetSignature(string value)
    {
       signature.R(value);
    }

    public void SetApplicationId(string value)
    {
       applicationId.R(value);
    }

    public void SetRequestUrl(string value)
    {
       requestUrl.R(value);
    }

    public void SetCallbackUrl(string value)
    {
       callbackUrl.R(value);
    }

    public void SetScope(string value)
    {
       scope.R(value);
    }

    public void SetRequestToken(string value)
    {
       requestToken.R(value);
    }

    public void SetVerificationCode(string value)
    {
       verificationCode.R(value);
    }

    public void SetAccessToken(string value)
    {
       accessToken.R(value);
    }

    public void SetTokenSecret(string value)
    {
       tokenSecret.R(value);
    }

    public void SetAuthorizationHeader(string value)
    {
       authorizationHeader.R(value);
    }

    /// <summary>
    /// True only when both the access token and the token secret are non-empty, which
    /// BuildAuthorizationHeader also requires.
    /// </summary>
    public bool HasAccessAndSecret()
    {
       return ((accessToken.h() > 0) && (tokenSecret.h() > 0));
    }

    public static int CompareStrings(string first, string second)
    {
      // Uses string.CompareTo, which compares by the current culture and is case-sensitive, so
      // SortParameters order and the response-key matches follow those rules; a null first
      // argument throws NullReferenceException.
      return first.CompareTo(second);
    }

    /// <summary>
    /// ParseUri calls this with positions it has found in uri to cut out the scheme, host, port and
    /// path.
    /// </summary>
    public static void CopySubstring(FieldStore source, FieldStore target, int start, int end)
    {
      target.D(source.R(), source.h());
      target.U(start, end);
    }

    public static void SetTimestamp(FieldStore target)
    {
      long seconds = 0;
      // The cast truncates the millisecond count before the integer division, so the result is
      // whole seconds since the Unix epoch; for example, 2,999 ms gives 2.
      seconds = (long)(System.DateTime.UtcNow - (new System.DateTime(1970, 1, 01))).TotalMilliseconds / 1000;
      target.w(seconds);
    }

    public static int FetchUrlContent(string text, FieldStore output)
    {
      // result is never changed, so callers always get 0; ParseQueryString passes each parameter
      // value through this before storing it.
      int result = 0;
      EncodingWriter decoder = new EncodingWriter(null, new Object());
      decoder.M(false);
      decoder.w(UrlEncoder.pB(text));
      decoder.v(3);
      // An ApiException from this step is caught and dropped, and the following line still runs
      // and writes output.
      try {
      decoder.w();
      }
      catch (ApiException ex) {
      }
      output.R(UrlEncoder.pa(decoder.y()));
      return result;
    }
    
    public static void UrlEncodeInto(string text, FieldStore output)
    {
      output.v();
      char[] hexDigits = "0123456789abcdef".ToCharArray();
      int length = text.Length;
      for (int i = 0; i < length; i++)
      {
        char c = text[i];
        // Only letters, digits, space and underscore are kept as they are, with space written as
        // '+'; every other character is percent-escaped with lowercase hex digits.
        if (((c >= 'a') && (c <= 'z')) || ((c >= 'A') && (c <= 'Z')) || ((c >= '0') && (c <= '9')) || (c == ' ') || (c == '_'))
        {
          if (c != ' ')
          {
            output.F(c);
          }
          else
          {
            output.F('+');
          }
        }
        else
        {
          // The escape uses j = c & 0xff, then j / 16 as the first digit and j % 16 as the second;
          // for example, '/' is 47, which gives 2 and 15, so "%2f".
          int j = c & 0xff;
          int high = j % 16;
          int low = j / 16;
          output.F('%');
          output.F(hexDigits[low]);
          output.F(hexDigits[high]);
        }
      }
    }

    public static int ParseQueryString(string query, NameList names, NameList values)
    {
      // result is never changed, so this returns 0 even when the loop ends early.
      int result = 0;
      Tokenizer sz = new Tokenizer();
      sz.k(query, "&");
      while (sz.w())
      {
        string param = sz.M();
        Tokenizer s = new Tokenizer();
        s.k(param, "=");
        // When a piece yields no first token, the loop breaks and any later pieces are never read.
        if (!s.w())
        {
          break;
        }
        names.T(s.M());
        // If no second token follows the name, an empty value is stored so names and values keep
        // equal length, and the loop then ends, so later pieces go unread.
        if (!s.w())
        {
          values.T("");
          break;
        }
        string str = s.M();
        // Each value goes through FetchUrlContent before it is stored, while names are stored as
        // given.
        FieldStore wstr = new FieldStore();
        FetchUrlContent(str, wstr);
        values.T(wstr.R());
      }
      return result;
    }

    public static void SortParameters(NameList names, NameList values)
    {
      // A bubble sort over the parallel lists. Each pass walks adjacent entries and swaps both
      // lists together, so a name keeps its value. Ties on the name are broken by the value, and
      // pass k stops k entries short of the end. For example, names [b, a, a] with values [1, 9,
      // 2] end as [a, a, b] with [2, 9, 1]. Lists with zero or one entry get no pass.
      FieldStore first = new FieldStore(), second = new FieldStore();
      int i = 0, j = 0, k = 0;
      for (k = 0; k < (names.U() - 1); k++)
      {
        // i and j advance together, so j is always i + 1.
        for (i = 0, j = i + 1; i < (names.U() - k - 1); i++, j++)
        {
          first.R(names.M(i));
          second.R(names.M(j));
          int compared = CompareStrings(first.R(), second.R());
          // A zero name comparison falls back to comparing the two values.
          if (!(compared != 0))
          {
            compared = CompareStrings(values.M(i), values.M(j));
          }
          if (compared > 0)
          {
            names.j(i, second.R());
            names.j(j, first.R());
            first.R(values.M(i));
            second.R(values.M(j));
            values.j(i, second.R());
            values.j(j, first.R());
          }
        }
      }
    }

    public static int ParseUri(FieldStore uri, FieldStore output, FieldStore error)
    {
      FieldStore scheme = new FieldStore(), host = new FieldStore(), port = new FieldStore(), path = new FieldStore();
      int portColon;
      int slash;
      int schemeColon = uri.D(":");
      if (!(schemeColon != -1))
      {
        error.R("Invalid URI.");
        return 2204;
      }
      CopySubstring(uri, scheme, 0, schemeColon);
      int j = schemeColon + 3;
      portColon = uri.M(":", j);
      if (!(portColon != -1))
      {
        int l = j;
        slash = uri.M("/", l);
        if ((slash  != -1))
        {
          CopySubstring(uri, host, l, slash);
        }
        else
        {
          CopySubstring(uri, host, l, uri.h());
        }
      }
      else
      {
        CopySubstring(uri, host, j, portColon);
        int l = portColon + 1;
        slash = uri.M("/", l);
        if (slash  != -1)
        {
          CopySubstring(uri, port, l, slash);
        }
        else
        {
          CopySubstring(uri, port, l, uri.h());
        }
      }
      // With no slash after the host or port, path stays empty and only the scheme and authority
      // are written.
      if (slash  != -1)
      {
        CopySubstring(uri, path, slash, uri.h());
      }
      output.M(scheme.R());
      output.M("://");
      output.M(host.R());
      if ((scheme.h() > 0) && (port.h() > 0))
      {
        if (!(!scheme.G("http") || port.G() == 80))
        {
          output.M(":");
          output.M(port.R());
        }
        else if (!((!scheme.G("") || (port.G() == 443))))
        {
          output.M(":");
          output.M(port.R());
        }
      }
      output.w();
      output.M(path.R());
      return 0;
    }

    /// <summary>
    /// Appends the five oauth_ parameters to names and values, sorts them, and signs
    /// method&amp;encoded-URL&amp;encoded-query with HMAC-SHA1. The key is the encoded
    /// consumerSecret and the encoded tokenSecretValue joined by '&amp;'. The caller's lists are
    /// changed in place, so reusing them without a reset would repeat the oauth_ entries. Returns
    /// 0, or 2204 with a message in error.
    /// </summary>
    public static int BuildOAuthSignature(FieldStore consumerKey, FieldStore consumerSecret, FieldStore tokenValue, FieldStore tokenSecretValue, FieldStore url, string method, NameList names, NameList values, FieldStore signatureOut, FieldStore timestampOut, FieldStore error)
    {
      // Extra parameters are accepted only with GET: any other method with a non-empty names list
      // fails here before the lists or outputs are touched.
      if (!((!(CompareStrings(method, "GET") != 0)) || ((names.U() <= 0))))
      {
        error.R("Query params can be appear when http method is not 'GET'.");
        return 2204;
      }
      FieldStore purl = new FieldStore();
      ParseUri(url, purl, error);
      // The timestamp is taken before it is appended, so the same value goes into the signed
      // string and back to the caller through timestampOut.
      SetTimestamp(timestampOut);
      names.T("oauth_consumer_key");
      names.T("oauth_version");
      names.T("oauth_signature_method");
      names.T("oauth_token");
      names.T("oauth_timestamp");
      // Values are added in the same order as the five names above, so each oauth_ name lines up
      // with its value.
      values.q(consumerKey.R(), consumerKey.h());
      values.T("1.0");
      values.T("HMAC-SHA1");
      values.q(tokenValue.R(), tokenValue.h());
      values.T(timestampOut.R());
      // Sorting after the append places the oauth_ entries among any caller parameters, so the
      // signed query does not depend on the order of insertion.
      SortParameters(names, values);
      FieldStore query = new FieldStore();
      for (int i = 0; i < names.U(); i++)
      {
        // The separator goes only between pairs, giving for example "a=1&b=2" with no leading '&'.
        if (query.h() > 0)
        {
          query.M("&");
        }
        query.M(names.M(i));
        query.M("=");
        query.M(values.M(i));
      }
      FieldStore strBuilder = new FieldStore(), rk = new FieldStore();
      strBuilder.M(method);
      strBuilder.M("&");
      UrlEncodeInto(purl.R(), rk);
      strBuilder.M(rk.R());
      strBuilder.M("&");
      // The joined query is encoded as a whole, so each '=' and '&' inside it appears as "%3d" and
      // "%26" in the base string.
      UrlEncodeInto(query.R(), rk);
      strBuilder.M(rk.R());
      FieldStore strHashBase = new FieldStore();
      // BuildAuthorizationHeader passes the password as the consumer secret, so the password and
      // the token secret form the HMAC key.
      UrlEncodeInto(consumerSecret.R(), rk);
      strHashBase.M(rk.R());
      strHashBase.M("&");
      UrlEncodeInto(tokenSecretValue.R(), rk);
      strHashBase.M(rk.R());
      try {
        HmacSha1Hasher kh = new HmacSha1Hasher();
        kh.I(strHashBase.l());
        kh.ComputeHash(strBuilder.l());
        signatureOut.K(kh.Hash, kh.HashSize / 8);
      }
      catch (System.Exception ex) {
        error.R(ApiException.P(ex));
        return 2204;
      }
      return 0;
    }
    
    /// <summary>
    /// Accepts only the scope names listed here; anything else makes RequestToken throw "Invalid
    /// scope.".
    /// </summary>
    private bool IsValidScope()
    {
      if (scope.b("EXPRESS_CHECKOUT"))
        return true;
      if (scope.b("DIRECT_PAYMENT"))
        return true;
      if (scope.b("SETTLEMENT_CONSOLIDATION"))
        return true;
      if (scope.b("SETTLEMENT_REPORTING"))
        return true;
      if (scope.b("AUTH_CAPTURE"))
        return true;
      if (scope.b("MOBILE_CHECKOUT"))
        return true;
      if (scope.b("BILLING_AGREEMENT"))
        return true;
      if (scope.b("REFERENCE_TRANSACTION"))
        return true;
      if (scope.b("AIR_TRAVEL"))
        return true;
      if (scope.b("MASS_PAY"))
        return true;
      if (scope.b("TRANSACTION_DETAILS"))
        return true;
      if (scope.b("TRANSACTION_SEARCH"))
        return true;
      if (scope.b("RECURRING_PAYMENTS"))
        return true;
      if (scope.b("ACCOUNT_BALANCE"))
        return true;
      if (scope.b("ENCRYPTED_WEBSITE_PAYMENTS"))
        return true;
      if (scope.b("REFUND"))
        return true;
      if (scope.b("NON_REFERENCED_CREDIT"))
        return true;
      if (scope.b("BUTTON_MANAGER"))
        return true;
      if (scope.b("ACCESS_BASIC_PERSONAL_DATA"))
        return true;
      if (scope.b("ACCESS_ADVANCED_PERSONAL_DATA"))
        return true;
      if (scope.b("MANAGE_PENDING_TRANSACTION_STATUS"))
        return true;
      if (scope.b("RECURRING_PAYMENT_REPORT"))
        return true;
      if (scope.b("EXTENDED_PRO_PROCESSING_REPORT"))
        return true;
      if (scope.b("EXCEPTION_PROCESSING_REPORT"))
        return true;
      if (scope.b("ACCOUNT_MANAGEMENT_PERMISSION"))
        return true;
      if (scope.b("INVOICING"))
        return true;
      return false;
    }

    /// <summary>
    /// Only these five method names pass; BuildAuthorizationHeader throws "Invalid HTTP method."
    /// for any other.
    /// </summary>
    private bool IsValidHttpMethod()
    {
      if (httpMethod.b("GET"))
        return true;
      if (httpMethod.b("HEAD"))
        return true;
      if (httpMethod.b("PUT"))
        return true;
      if (httpMethod.b("UPDATE"))
        return true;
      if (httpMethod.b("POST"))
        return true;
      return false;
    }

    /// <summary>
    /// Sets the defaults: scope EXPRESS_CHECKOUT, method POST, and header name X-PP-AUTHORIZATION,
    /// which is the name that begins authorizationValue.
    /// </summary>
    public void InitializeFields()
    {
      userName.v();
      password.v();
      signature.v();
      applicationId.v();
      requestUrl.v();
      callbackUrl.v();
      scope.R("EXPRESS_CHECKOUT");
      httpMethod.R("POST");
      authorizationHeader.R("X-PP-AUTHORIZATION");
      paramNames.w();
      paramValues.w();
      requestToken.v();
      verificationCode.v();
      accessToken.v();
      tokenSecret.v();
      oauthSignature.v();
      timestamp.v();
      authorizationValue.v();
    }

    /// <summary>
    /// Checks seven inputs in a fixed order and throws ApiException 2204 naming the first one that
    /// is empty or, for scope, not in IsValidScope's list; nothing is sent until all seven pass.
    /// </summary>
    public void RequestToken()
    {
      HttpClient http = new HttpClient(null, new Object());
      FieldStore headers = new FieldStore(), body = new FieldStore();
      if (userName.h() == 0)
        throw new ApiException(2204, "The user name can not be empty.");
      if (password.h() == 0)
        throw new ApiException(2204, "The password can not be empty.");
      if (signature.h() == 0)
        throw new ApiException(2204, "The signature can not be empty.");
      if (applicationId.h() == 0)
        throw new ApiException(2204, "The application identifier can not be empty.");
      if (!IsValidScope())
        throw new ApiException(2204, "Invalid scope.");
      if (callbackUrl.h() == 0)
        throw new ApiException(2204, "The callback URL can not be empty.");
      if (requestUrl.h() == 0)
        throw new ApiException(2204, "The request URL can not be empty.");
      // Each header line ends in CRLF, so the block is handed to the HTTP client as one string of
      // complete lines.
      headers.M("X-PAYPAL-SECURITY-USERID: ");
      headers.M(userName.R());
      headers.M("\r\n");
      headers.M("X-PAYPAL-SECURITY-PASSWORD: ");
      headers.M(password.R());
      headers.M("\r\n");
      headers.M("X-PAYPAL-SECURITY-SIGNATURE: ");
      headers.M(signature.R());
      headers.M("\r\n");
      headers.M("X-PAYPAL-REQUEST-DATA-FORMAT: NV\r\n");
      headers.M("X-PAYPAL-RESPONSE-DATA-FORMAT: NV\r\n");
      headers.M("X-PAYPAL-APPLICATION-ID: ");
      headers.M(applicationId.R());
      headers.M("\r\n");
      body.M("requestEnvelope.errorLanguage=en_US");
      body.M("&scope=");
      body.M(scope.R());
      body.M("&callback=");
      // Only the callback is URL-encoded in the body; valid scope names use only letters and
      // underscores, which UrlEncodeInto would leave unchanged.
      FieldStore encodedCallback = new FieldStore();
      UrlEncodeInto(callbackUrl.R(), encodedCallback);
      body.M(encodedCallback.R());
      http.uu(headers.R());
      http.iR(body.l());
      http.PutRequest(requestUrl.R());
      FieldStore response = new FieldStore();
      response.I(http.iv());
      NameList names = new NameList();
      NameList values = new NameList();
      // The first "token" entry in the parsed response is kept and the loop stops; if there is
      // none, requestToken keeps its previous value.
      ParseQueryString(response.R(), names, values);
      for (int i = 0; i < names.U(); i++)
      {
        if (!(CompareStrings("token", names.M(i)) != 0))
        {
          requestToken.R(values.M(i));
          break;
        }
      }
    }

    /// <summary>
    /// Needs the request token from RequestToken and a verification code set by the caller, plus
    /// the same credentials. It sends the same header block, with the token and verifier in the
    /// body.
    /// </summary>
    public void RequestAccessToken()
    {
      HttpClient http = new HttpClient(null, new Object());
      FieldStore headers = new FieldStore(), body = new FieldStore();
      if (userName.h() == 0)
        throw new ApiException(2204, "The user name can not be empty.");
      if (password.h() == 0)
        throw new ApiException(2204, "The password can not be empty.");
      if (signature.h() == 0)
        throw new ApiException(2204, "The signature can not be empty.");
      if (applicationId.h() == 0)
        throw new ApiException(2204, "The application identifier can not be empty.");
      if (requestUrl.h() == 0)
        throw new ApiException(2204, "The request URL can not be empty.");
      if (requestToken.h() == 0)
        throw new ApiException(2204, "The request token can not be empty.");
      if (verificationCode.h() == 0)
        throw new ApiException(2204, "The verification code can not be empty.");
      headers.M("X-PAYPAL-SECURITY-USERID: ");
      headers.M(userName.R());
      headers.M("\r\n");
      headers.M("X-PAYPAL-SECURITY-PASSWORD: ");
      headers.M(password.R());
      headers.M("\r\n");
      headers.M("X-PAYPAL-SECURITY-SIGNATURE: ");
      headers.M(signature.R());
      headers.M("\r\n");
      headers.M("X-PAYPAL-REQUEST-DATA-FORMAT: NV\r\n");
      headers.M("X-PAYPAL-RESPONSE-DATA-FORMAT: NV\r\n");
      headers.M("X-PAYPAL-APPLICATION-ID: ");
      headers.M(applicationId.R());
      headers.M("\r\n");
      body.M("requestEnvelope.errorLanguage=en_US");
      body.M("&token=");
      body.M(requestToken.R());
      body.M("&verifier=");
      body.M(verificationCode.R());
      http.uu(headers.R());
      http.iR(body.l());
      http.PutRequest(requestUrl.R());
      FieldStore response = new FieldStore();
      response.I(http.iv());
      NameList names = new NameList();
      NameList values = new NameList();
      ParseQueryString(response.R(), names, values);
      // There is no break here: both keys are checked on every entry, so a later duplicate
      // overrides an earlier one, and a key missing from the response leaves its field as it was.
      for (int i = 0; i < names.U(); i++)
      {
        if (!(CompareStrings("token", names.M(i)) != 0))
        {
          accessToken.R(values.M(i));
        }
        if (!(CompareStrings("tokenSecret", names.M(i)) != 0))
        {
          tokenSecret.R(values.M(i));
        }
      }
    }

    /// <summary>
    /// Last step: needs the access token and token secret, signs for requestUrl and httpMethod, and
    /// stores "&lt;header name&gt;: token=...,signature=...,timestamp=..." in authorizationValue.
    /// </summary>
    public void BuildAuthorizationHeader()
    {
      if (userName.h() == 0)
        throw new ApiException(2204, "The user name can not be empty.");
      if (password.h() == 0)
        throw new ApiException(2204, "The password can not be empty.");
      if (accessToken.h() == 0)
        throw new ApiException(2204, "The access token can not be empty.");
      if (tokenSecret.h() == 0)
        throw new ApiException(2204, "The token secret can not be empty.");
      if (requestUrl.h() == 0)
        throw new ApiException(2204, "The request URL can not be empty.");
      if (!IsValidHttpMethod())
        throw new ApiException(2204, "Invalid HTTP method.");
      FieldStore strErr = new FieldStore();
      int ret = 0;
      // The parameter lists are handed to BuildOAuthSignature, which appends its five oauth_ pairs
      // to them, so they are reset here before each signing.
      oauthSignature.v();
      timestamp.v();
      authorizationValue.v();
      paramNames.w();
      paramValues.w();
      // The user name and password serve as consumer key and consumer secret; a non-zero return is
      // rethrown with the same code and message.
      if (!((ret = BuildOAuthSignature(userName, password, accessToken, tokenSecret, requestUrl, httpMethod.R(), paramNames, paramValues, oauthSignature, timestamp, strErr)) == 0))
      {
        throw new ApiException(ret, strErr.R());
      }
      // With the default header name the result looks like "X-PP-AUTHORIZATION:
      // token=T,signature=S,timestamp=1700000000".
      authorizationValue.R(authorizationHeader.R());
      authorizationValue.M(": token=");
      authorizationValue.M(accessToken.R());
      authorizationValue.M(",signature=");
      authorizationValue.M(oauthSignature.R());
      authorizationValue.M(",timestamp=");
      authorizationValue.M(timestamp.R());
    }
  }
}
