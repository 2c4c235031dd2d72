/*
 * Builds, sends and reads back gateway transaction requests, with one protected internal
 * Build…Request method per request format. They work on state inherited from BufferSet, such as
 * response, lineItems, level2Data and cardReader. Several methods first check required settings
 * and throw GatewayException 593 or 511. They then write XML through base.d helpers, or add
 * name/value pairs with y after CopyFieldsToRequest. Each request goes out with ExecuteAndRecord
 * or ExecuteConditional, and the text from response.GetBillingCountry() then goes to
 * SendSlashedValue, SendSingleValue or ParseResponse before response's enabled flag is set. The
 * RC4 and AES helpers serve BuildMitRequest: per-field RC4 through AppendField when HV() is 0 and
 * B(HG()) > 0, or whole-document AES when HV() is 1.
 */
using System;


namespace PaymentGateway {
  internal partial class PaymentGateway2 : BufferSet {

    // *** MIT XML Requests ***
    protected internal int BuildMitRequest() {
      // ao never changes, so the method returns 0. The checks below run in order and throw code
      // 593 before anything is built, so the first missing setting decides the message.
      int ao = 0;
      if (B(qJ()) == 0) throw new GatewayException(593, "MITCompanyID is required when using the MIT Gateway.");
      if (B(qx()) == 0) throw new GatewayException(593, "MITBranchID is required when using the MIT Gateway.");
      if (B(qZ()) == 0) throw new GatewayException(593, "MITCountry is required when using the MIT Gateway.");
      if (B(Hq()) == 0) throw new GatewayException(593, "MITTPOperation is required when using the MIT Gateway.");
      if (B(base.F()) == 0) throw new GatewayException(593, "CurrencyCode is required when using the MIT Gateway.");
      if (B(Gu()) == 0) throw new GatewayException(593, "MerchantCode is required when using the MIT Gateway.");
      // Only the ay() == 3 case, which the message calls a Refund, needs GetApiLogin(); other
      // values skip this check.
      if (ay() == 3 && B(GetApiLogin()) == 0) throw new GatewayException(593, "AuthCode is required when performing a Refund transaction using the MIT Gateway.");
      // formulate the url
      TextBuilder bj = new TextBuilder();
      bj.H(base.M());
      bool bu = false;
      if (bj.G("/")) bu = true;
      TextBuilder cj = new TextBuilder();
      // ay() picks the path segment: 0 gives CargoAutXml when useAlternateXml is set and cobroXml
      // otherwise, 3 gives CancelacionXml, and 6 gives VentaForzadaXml. Any other value leaves cj
      // empty. A segment already matched by bj.G is not added again.
      if (ay() == 0) {
        if (useAlternateXml) {
          if (!bj.G("CargoAutXml")) cj.H("CargoAutXml");
        } else {
          if (!bj.G("cobroXml")) cj.H("cobroXml");
        }
      } else if (ay() == 3) {
        if (!bj.G("CancelacionXml")) cj.H("CancelacionXml");
      } else if (ay() == 6) {
        if (!bj.G("VentaForzadaXml")) cj.H("VentaForzadaXml");
      }
      // These three steps run only when cj.r() > 0, giving "/" (only when bu is false), then
      // "pgs/", then the segment, in that order; with cj empty the base text gets none of them.
      if (!bu && cj.r() > 0) bj.P("/");
      if (cj.r() > 0) bj.P("pgs/");
      if (cj.r() > 0) bj.P(cj.G());
      TextBuilder cn = new TextBuilder();
      cn.P("<" + "?xml version=\"1.0\" encoding=\"UTF-8\" ?" + ">");
      cn.P("<");
      if (ay() == 0 && Hk()) cn.P("VMCAUTOMATICO"); else cn.P(this.GetFieldValue(35));
      cn.P(">");
      cn.P("<business>");
      base.d.r(cn, "id_company", qJ());
      base.d.r(cn, "id_branch", qx());
      base.d.r(cn, "country", qZ());
      base.d.r(cn, this.GetFieldName(0), this.GetFieldValue(0));
      AppendField(cn, 1);
      cn.P("</business>");
      cn.P("<transacction>");
      // ay() == 3 sends only fields 36, 42 and 41 inside transacction; every other ay() value
      // sends the merchant, the operation and the creditcard block.
      if (ay() == 3) {
        base.d.r(cn, this.GetFieldName(36), this.GetFieldValue(36));
        base.d.r(cn, this.GetFieldName(42), this.GetFieldValue(42));
        base.d.r(cn, this.GetFieldName(41), this.GetFieldValue(41));
      } else {
        base.d.r(cn, "merchant", Gu());
        base.d.r(cn, this.GetFieldName(40), this.GetFieldValue(40));
        base.d.r(cn, "tp_operation", Hq());
        cn.P("<creditcard>");
        base.d.r(cn, "crypto", B(HG()) > 0 && HV() == 0 ? "2" : "0");
        base.d.r(cn, "type", "V/MC");
        // When ay() is 0 and Hk() is true, only field 4 goes into creditcard and fields 7, 2, 3
        // and 5 are left out, matching the VMCAUTOMATICO root.
        if (ay() != 0 || !Hk()) {
          AppendField(cn, 7);
        }
        AppendField(cn, 4);
        if (ay() != 0 || !Hk()) {
          AppendField(cn, 2);
          AppendField(cn, 3);
          AppendField(cn, 5);
        }
        cn.P("</creditcard>");
        base.d.r(cn, this.GetFieldName(36), this.GetFieldValue(36));
        base.d.r(cn, this.GetFieldName(37), this.GetFieldValue(37));
        base.d.r(cn, "usrtransacction", c("usrtransacction"));
        base.d.r(cn, "version", c("version"));
        base.d.r(cn, this.GetFieldName(41), this.GetFieldValue(41));
      }
      cn.P("</transacction>");
      cn.P("</");
      if (ay() == 0 && Hk()) cn.P("VMCAUTOMATICO"); else cn.P(this.GetFieldValue(35));
      cn.P(">");

      //post the request
      bj.P("");
      ByteBuilder ct = new ByteBuilder();
      // With HV() == 1 the payload is a data0 element holding qF() and a data element holding the
      // EncryptAes output, both built in ct. Otherwise cn's text is passed to bj.Pm unchanged.
      if (HV() == 1) {
        // The unencrypted XML is handed to base.S.H before ct is filled.
        base.S.H(cn.G());
        ct.F();
        ct.F("");
        ct.j("<data0>");
        ct.j(qF());
        ct.j("</data0>");
        ct.j("<data>");
        EncryptAes(ct, cn);
        ct.j("</data>");
        ct.j("");
        bj.Pm(ct.L());
      } else {
        bj.Pm(cn.G());
      }
      // The request is posted only after both the URL and the payload have gone into bj;
      // ExecuteAndRecord follows L.
      L(bj.G());
      ExecuteAndRecord();

      // The reply from response.GetBillingCountry() goes through DecryptAes only when HV() == 1,
      // mirroring how the request was sent. ct is reused for it, with ct.F() called first.
      if (HV() == 1) {
        ct.F();
        DecryptAes(ct, response.GetBillingCountry());
        SendSlashedValue(ct.L());
      } else {
        SendSlashedValue(response.GetBillingCountry());
      }
      // The enabled flag is set true only when H(response.GetShippingZip(), "Approved") returns 0
      // and is set false otherwise, so no earlier value carries over.
      if (H(response.GetShippingZip(), "Approved") == 0) response.SetIsEnabled(true); else response.SetIsEnabled(false);
      return ao;
    }
    /// <summary>
    /// Writes field bj as an element named GetFieldName(bj). When HV() == 0 and B(HG()) &gt; 0 the
    /// value is encoded by EncryptRc4Hex; otherwise it goes through cj.F as given. Returns bu,
    /// which stays 0.
    /// </summary>
    private int AppendField(TextBuilder ao, int bj) {
      int bu = 0;
      ByteBuilder cj = new ByteBuilder();
      if (HV() == 0 && B(HG()) > 0) {
        EncryptRc4Hex(cj, this.GetFieldValue(bj));
      } else {
        cj.F(this.GetFieldValue(bj));
      }
      base.d.r(ao, this.GetFieldName(bj), cj.L());
      return bu;
    }
    /// <summary>
    /// Runs RC4 keyed with HG() over the characters of bj and appends each resulting value to ao
    /// through ByteConverter.bI. Returns 0.
    /// </summary>
    private int EncryptRc4Hex(ByteBuilder ao, string bj) {
      int bu = 0;
      int[] cj = new int[256];
      int[] cn = new int[256];
      TextBuilder ct = new TextBuilder();
      ct.H(HG());
      TextBuilder cz = new TextBuilder();
      cz.H(bj);
      int ec = 0;
      int eg = 0;
      int ei = 0;
      // ei is ct.r() of the key text. The ej % ei below needs ei to be nonzero; AppendField only
      // calls this method when B(HG()) > 0.
      ei = ct.r();
      int ej = 0;
      // In the key schedule, cn repeats the key's character codes cyclically: a 3-character key
      // fills positions 0,1,2,0,1,2,… and so on. cj starts as the identity 0..255.
      for (ej = 0; ej <= 255; ej++) {
        cn[ej] = ct.PA(ej % ei);
        cj[ej] = ej;
      }
      eg = 0;
      // Each step moves eg by cj[ej] + cn[ej] modulo 256 and swaps cj[ej] with cj[eg], which
      // leaves cj a key-dependent permutation of 0..255.
      for (ej = 0; ej <= 255; ej++) {
        eg = (eg + cj[ej] + cn[ej]) % 256;
        ec = cj[ej];
        cj[ej] = cj[eg];
        cj[eg] = ec;
      }
      int el = 0;
      int em = 0;
      int eo = 0;
      int eq = 0;
      int et = 0;
      TextBuilder eu = new TextBuilder();
      char ew = unchecked((char)0);
      int ez = 0;
      // For each input character, em steps by 1, eo adds cj[em], and the two entries swap.
      // cj[(cj[em] + cj[eo]) % 256] is then the keystream value XORed into the character. em and
      // eo carry over between characters, so the stream advances.
      for (ez = 0; ez < cz.r(); ez++) {
        em = (em + 1) % 256;
        eo = (eo + cj[em]) % 256;
        el = cj[em];
        cj[em] = cj[eo];
        cj[eo] = el;
        eq = cj[(cj[em] + cj[eo]) % 256];
        et = cz.PA(ez) ^ eq;
        ew = unchecked((char)et);
        eu.m(ew);
      }
      int hk;
      for (ej = 0; ej < eu.r(); ej++) {
        // For example, 0x1A3 becomes 163, and a value of 10 is below 16, so "0" is appended before
        // bI(10).
        hk = eu.PA(ej) & 255;
        if (hk < 16) {
          ao.j("0");
        }
        ao.j(ByteConverter.bI(hk));
      }
      ao.g();
      return bu;
    }
    /// <summary>
    /// Returns 0 at once when B(aH()) == 0. Otherwise it derives bytes from aH() through
    /// ByteConverter.bQ and cj.R(16), passes the same cj.D() bytes to both ct.M and ct.D, and
    /// encrypts bj's text.
    /// </summary>
    private int AddEncryptedCardDetails(TextBuilder ao, TextBuilder bj) {
      int bu = 0;
      if (B(aH()) == 0) return 0;
      ByteBuilder cj = new ByteBuilder();
      ByteBuilder cn = new ByteBuilder();
      cj.n(ByteConverter.bQ(aH()));
      cj.R(16);
      AesCipher ct = new AesCipher(null, new object());
      ct.M(cj.D());
      ct.D(cj.D());
      ct.q(bj.K());
      // A GatewayException from ct.c() is rethrown as code 602, with "Could not perform AES
      // Encryption: " followed by the original's w() text. EncryptAes and DecryptAes wrap their
      // errors the same way.
      try {
        ct.c();
      } catch (GatewayException cz) {
        TextBuilder ec = new TextBuilder();
        ec.H("Could not perform AES Encryption: ");
        ec.P(cz.w());
        throw new GatewayException(602, ec.G());
      }
      // The cipher output passes through ByteConverter.F(1, …) and then ByteConverter.X(3, …)
      // before it is written as EncCardDetails.
      cn.n(ByteConverter.F(1, ct.B()));
      cn.F(ByteConverter.X(3, cn.L()));
      base.d.R(ao, "EncCardDetails", cn.L(), true, "", "sdg");
      return bu;
    }
    /// <summary>
    /// Returns 0 without touching ao when B(HG()) == 0, which would leave the data element in
    /// BuildMitRequest with nothing between its tags. Otherwise the key comes from HG() through
    /// ByteConverter.u(8, …), and the cipher output is appended to ao.
    /// </summary>
    private int EncryptAes(ByteBuilder ao, TextBuilder bj) {
      int bu = 0;
      if (B(HG()) == 0) return 0;
      ByteBuilder cj = new ByteBuilder();
      cj.F(HG());
      cj.n(ByteConverter.u(8, cj.D()));
      AesCipher cn = new AesCipher(null, new object());
      cn.M(RandomSource.R(16)); //aES.IV
      // c(0), s(128), K(0), y(128) and n(true) match the settings DecryptAes applies, so a change
      // here must be made there too or replies will not decode.
      cn.c(0);
      cn.s(128);
      cn.K(0);
      cn.y(128);
      cn.n(true);
      cn.D(cj.D());
      cn.q(bj.K());
      try {
        cn.c();
      } catch (GatewayException ct) {
        TextBuilder cz = new TextBuilder();
        cz.H("Could not perform AES Encryption: ");
        cz.P(ct.w());
        throw new GatewayException(602, cz.G());
      }
      // cn.B() is called twice, once for the bytes and once for their length.
      ao.u(cn.B(), cn.B().Length);
      return bu;
    }
    /// <summary>
    /// Derives its key from HG() exactly as EncryptAes does, calls cn.q() on the reply text bj, and
    /// appends the cipher output to ao. When B(HG()) == 0 it returns 0 and adds nothing, so
    /// BuildMitRequest passes on whatever ct holds after ct.F().
    /// </summary>
    private int DecryptAes(ByteBuilder ao, string bj) {
      int bu = 0;
      if (B(HG()) == 0) return 0;
      ByteBuilder cj = new ByteBuilder();
      cj.F(HG());
      cj.n(ByteConverter.u(8, cj.D()));
      ByteBuilder cn = new ByteBuilder();
      AesCipher ct = new AesCipher(null, new object());
      cn.F(bj);
      cn.q();
      ct.c(0);
      ct.s(128);
      ct.K(0);
      ct.y(128);
      ct.D(cj.D());
      ct.n(true);
      ct.q(cn.D());
      try {
        // Failures here are rethrown as code 602 with the "Could not perform AES Decryption: "
        // prefix.
        ct.I();
      } catch (GatewayException cz) {
        TextBuilder ec = new TextBuilder();
        ec.H("Could not perform AES Decryption: ");
        ec.P(cz.w());
        throw new GatewayException(602, ec.G());
      }
      ao.n(ct.B());
      return bu;
    }


    // *** Moneris POST Requests ***
    protected internal int BuildMonerisRequest() {
      // When IsSkipValidation() is true, all work is delegated to BuildItemizedRequest: the
      // required-field checks and the XML body are skipped, and the reply goes through
      // ParseResponse instead of SendSlashedValue.
      int ao = 0;
      if (IsSkipValidation()) {
        return BuildItemizedRequest();
      }
      // Login, password and invoice are checked in that order, and a missing one raises code 511
      // before any text is built.
      if (B(GetFieldValue(0)) == 0) throw new GatewayException(511, "Moneris requires the MerchantLogin property to be specified.");
      if (B(GetFieldValue(1)) == 0) throw new GatewayException(511, "Moneris requires the MerchantPassword property to be specified.");
      if (B(GetFieldValue(40)) == 0) throw new GatewayException(511, "Moneris requires the InvoiceNumber property to be specified.");

      TextBuilder bj = new TextBuilder();
      bj.P("<request>");
      base.d.r(bj, this.GetFieldName(0), this.GetFieldValue(0));
      base.d.r(bj, this.GetFieldName(1), this.GetFieldValue(1));
      bj.P("<");
      bj.P(this.GetFieldValue(35));
      bj.P(">");
      base.d.r(bj, this.GetFieldName(40), this.GetFieldValue(40));
      base.d.r(bj, this.GetFieldName(13), this.GetFieldValue(13));
      // ay() 2 sends field 36 under the name comp_amount, plus field 42. ay() 3 sends fields 36
      // and 42 under their own names, and ay() 5 sends only field 42. Any other value sends field
      // 45, optional level-2 data, amount field 36, card field 4 and the date from
      // FormatExpirationDate(2).
      if (ay() == 2) {
        base.d.r(bj, "comp_amount", this.GetFieldValue(36));
        base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
      } else if (ay() == 3) {
        base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
        base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
      } else if (ay() == 5) {
        base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
      } else {
        base.d.r(bj, this.GetFieldName(45), this.GetFieldValue(45));
        // Level-2 values are loaded from FlushAll() and added only when L() is 52 and
        // B(FlushAll()) > 0.
        if (((BufferBase)this).L() == 52 && B(FlushAll()) > 0) {
          level2Data.LoadFromXml(FlushAll());
          base.d.r(bj, GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
          base.d.r(bj, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
        }
        base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
        base.d.r(bj, this.GetFieldName(4), this.GetFieldValue(4));
        base.d.r(bj, this.GetFieldName(2), this.FormatExpirationDate(2));
      }
      // Field 47 falls back to "7" when B of its value is 0, so a value is always passed for it.
      base.d.r(bj, this.GetFieldName(47), B(this.GetFieldValue(47)) > 0 ? this.GetFieldValue(47) : "7");

      if (ay() == 6) base.d.r(bj, this.GetFieldName(41), this.GetFieldValue(41));

      bj.P("<cust_info>");
      // cust_info, billing, shipping and item fields go through base.d.y with true, unlike the
      // base.d.r calls used elsewhere in this method.
      base.d.y(bj, this.GetFieldName(22), this.GetFieldValue(22), true);

      bj.P("<billing>");
      base.d.y(bj, this.GetFieldName(14), this.GetFieldValue(14), true);
      base.d.y(bj, this.GetFieldName(15), this.GetFieldValue(15), true);
      base.d.y(bj, this.GetFieldName(16), this.GetFieldValue(16), true);
      base.d.y(bj, this.GetFieldName(18), this.GetFieldValue(18), true);
      base.d.y(bj, this.GetFieldName(19), this.GetFieldValue(19), true);
      base.d.y(bj, this.GetFieldName(20), this.GetFieldValue(20), true);
      base.d.y(bj, this.GetFieldName(21), this.GetFieldValue(21), true);
      base.d.y(bj, this.GetFieldName(23), this.GetFieldValue(23), true);
      base.d.y(bj, this.GetFieldName(24), this.GetFieldValue(24), true);
      bj.P("</billing>");

      bj.P("<shipping>");
      base.d.y(bj, this.GetFieldName(25), this.GetFieldValue(25), true);
      base.d.y(bj, this.GetFieldName(26), this.GetFieldValue(26), true);
      base.d.y(bj, this.GetFieldName(27), this.GetFieldValue(27), true);
      base.d.y(bj, this.GetFieldName(29), this.GetFieldValue(29), true);
      base.d.y(bj, this.GetFieldName(30), this.GetFieldValue(30), true);
      base.d.y(bj, this.GetFieldName(31), this.GetFieldValue(31), true);
      base.d.y(bj, this.GetFieldName(32), this.GetFieldValue(32), true);
      base.d.y(bj, this.GetFieldName(34), this.GetFieldValue(34), true);
      bj.P("</shipping>");

      // Items are parsed from GetOrderNumber() only when it is non-empty by B. Each item writes
      // level-3 fields 2, 0, 6 and 5, in that order.
      if (B(GetOrderNumber()) > 0) {
        lineItems.hc(GetOrderNumber());
        int bu;
        for (bu = 0; bu < lineItems.M(); bu++) {
          bj.P("<item>");
          base.d.y(bj, GetLevel3FieldName(2), GetLevel3FieldValue(bu, 2), true);
          base.d.y(bj, GetLevel3FieldName(0), GetLevel3FieldValue(bu, 0), true);
          base.d.y(bj, GetLevel3FieldName(6), GetLevel3FieldValue(bu, 6), true);
          base.d.y(bj, GetLevel3FieldName(5), GetLevel3FieldValue(bu, 5), true);
          bj.P("</item>");
        }
      }
      
      bj.P("</cust_info>");

      // cj first collects fields 16 and 20 as avs_street_name and avs_zipcode for avs_info. It is
      // then reused after cj.j() for fields 6 and 5 in cvd_info.
      TextBuilder cj = new TextBuilder();
      base.d.r(cj, "avs_street_name", this.GetFieldValue(16));
      base.d.r(cj, "avs_zipcode", this.GetFieldValue(20));
      base.d.r(bj, "avs_info", cj.G());
      cj.j();
      base.d.r(cj, this.GetFieldName(6), this.GetFieldValue(6));
      base.d.r(cj, this.GetFieldName(5), this.GetFieldValue(5));
      base.d.r(bj, "cvd_info", cj.G());

      bj.P("</");
      bj.P(this.GetFieldValue(35));
      bj.P(">");
      bj.P("</request>");
      VY(bj.K());
      ExecuteAndRecord();
      SendSlashedValue(response.GetBillingCountry());
      int cn;
      // Every response value below ResponseKeys.P() that H matches against "null" is replaced with
      // "".
      for (cn = 0; cn < ResponseKeys.P(); cn++) {
        if (H(GetResponseValue(cn), "null") == 0) SetResponseValue(cn, "");
      }
      // The flag is set true only when B(GetBillingState()) > 0 and M of it lies in 0..49. For
      // example, M returning 27 sets it, while 50 or -1 does not, and in those cases the earlier
      // value is kept, not set false.
      if (B(response.GetBillingState()) > 0 && M(response.GetBillingState()) >= 0 && M(response.GetBillingState()) < 50)
        response.SetIsEnabled(true);

      return ao;
    }
    /// <summary>
    /// Sends name/value pairs instead of XML. For item bj and level-3 field bu with a non-empty
    /// value, it adds GetLevel3FieldName(bu) with bj + 1 passed to cj.e, so the first item is
    /// numbered 1. It then posts with ExecuteConditional and hands the reply to ParseResponse.
    /// </summary>
    private int BuildItemizedRequest() {
      int ao = 0;
      CopyFieldsToRequest(false);
      CopyLevel2Fields(false);
      if (B(GetOrderNumber()) > 0) {
        lineItems.hc(GetOrderNumber());
        int bj;
        for (bj = 0; bj < lineItems.M(); bj++) {
          for (int bu = 0; bu < base.G.P(); bu++) {
            if (B(GetLevel3FieldValue(bj, bu)) > 0) {
              TextBuilder cj = new TextBuilder();
              cj.H(GetLevel3FieldName(bu));
              cj.e(bj + 1);
              y(cj.G(), GetLevel3FieldValue(bj, bu));
            }
          }
        }
      }
      ExecuteConditional();
      ParseResponse(response.GetBillingCountry());
      return ao;
    }
    private int ParseResponse(string ao) {
      int bj = 0;
      TextBuilder bu = new TextBuilder();
      bu.H(ao);

      if (((BufferBase)this).L() == 25) {
        // When response_code is absent, the flag is set false and the whole text is kept through
        // SetShippingAddress; nothing goes to SendSingleValue.
        if (bu.l("response_code") < 0) {
          response.SetIsEnabled(false);
          response.SetShippingAddress(bu.G());
        } else {
          // The search for "\">" starts at cj. ct.T(cj, cn) runs only when both positions were
          // found, and its result goes to SetBillingCountryBytes.
          int cj = bu.l("response_order_id");
          int cn = bu.y("\">", cj);
          if (cj != -1 && cn != -1) {
            TextBuilder ct = new TextBuilder();
            ct.H(bu.G());
            ct.T(cj, cn);
            response.SetBillingCountryBytes(ct.K());
          }
          // When response_code is present but response_order_id is not, cj is -1, so neither block
          // runs and no values are sent on.
          if (cj != -1) {
            TextBuilder cz = new TextBuilder();
            // The "<br>"/"\n" pair is applied first, then the " = "/"=" pair is applied to cz.G(),
            // and the result goes to SendSingleValue.
            L(cz, bu.G(), "<br>", "\n");
            L(cz, cz.G(), " = ", "=");
            SendSingleValue(cz.G());
          }
        }
      } else {
        TextBuilder ct = new TextBuilder();
        L(ct, bu.G(), "<br>", "\n");
        L(ct, ct.G(), " = ", "=");
        SendSingleValue(ct.G());
      }
      return bj;
    }


    // *** Monetra POST Requests ***
    protected internal int BuildMonetraRequest() {
      // Only login and password are required (code 511). The body is posted as text/xml and the
      // reply goes to SendSlashedValue; ao stays 0.
      int ao = 0;
      if (B(GetFieldValue(0)) == 0) throw new GatewayException(511, "Monetra requires the MerchantLogin property to be specified.");
      if (B(GetFieldValue(1)) == 0) throw new GatewayException(511, "Monetra requires the MerchantPassword property to be specified.");

      TextBuilder bj = new TextBuilder();
      bj.P("<MonetraTrans>\n");
      bj.P("<Trans identifier=\"1\">\n");
      base.d.r(bj, this.GetFieldName(0), this.GetFieldValue(0));
      base.d.r(bj, this.GetFieldName(1), this.GetFieldValue(1));
      base.d.r(bj, this.GetFieldName(35), this.GetFieldValue(35));
      base.d.r(bj, this.GetFieldName(39), this.GetFieldValue(39));
      base.d.r(bj, this.GetFieldName(38), this.GetFieldValue(38));
      base.d.r(bj, this.GetFieldName(40), this.GetFieldValue(40));
      // level2Data is reloaded from FlushAll() on every call, without the B > 0 check that
      // BuildMonerisRequest applies.
      level2Data.LoadFromXml(FlushAll());
      // ay() 5 sends only field 42 and no field 7. Every other value sends field 7 and then its
      // case fields, and a value with no matching case adds nothing more.
      if (ay() != 5) {
        base.d.r(bj, this.GetFieldName(7), this.GetFieldValue(7));
        switch (ay()) {
          case 0:
          case 1:
            base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
            base.d.r(bj, this.GetFieldName(4), this.GetFieldValue(4));
            base.d.r(bj, this.GetFieldName(2), this.FormatExpirationDate(2));
            base.d.r(bj, this.GetFieldName(5), this.GetFieldValue(5));
            base.d.r(bj, this.GetFieldName(16), this.GetFieldValue(16));
            base.d.r(bj, this.GetFieldName(20), this.GetFieldValue(20));
            base.d.r(bj, this.GetFieldName(37), this.GetFieldValue(37));
            base.d.r(bj, this.GetFieldName(43), this.GetFieldValue(43));
            base.d.r(bj, GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
            // The level-2 tax value is sent when GetTaxExempt() is 0 or 2; any other result, such
            // as 1, sends "NT". Cases 0/1, 2 and 6 repeat this test.
            if (level2Data.GetTaxExempt() == 0 || level2Data.GetTaxExempt() == 2) {
              base.d.r(bj, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
            } else {
              base.d.r(bj, GetLevel1FieldName(1), "NT");
            }
            break;
          case 2:
            base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
            base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
            base.d.r(bj, this.GetFieldName(37), this.GetFieldValue(37));
            base.d.r(bj, GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
            if (level2Data.GetTaxExempt() == 0 || level2Data.GetTaxExempt() == 2) {
              base.d.r(bj, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
            } else {
              base.d.r(bj, GetLevel1FieldName(1), "NT");
            }
            break;
          case 6:
            base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
            base.d.r(bj, this.GetFieldName(4), this.GetFieldValue(4));
            base.d.r(bj, this.GetFieldName(2), this.FormatExpirationDate(2));
            base.d.r(bj, this.GetFieldName(41), this.GetFieldValue(41));
            base.d.r(bj, this.GetFieldName(37), this.GetFieldValue(37));
            base.d.r(bj, GetLevel1FieldName(0), this.GetLevel2FieldValue(0));
            if (level2Data.GetTaxExempt() == 0 || level2Data.GetTaxExempt() == 2) {
              base.d.r(bj, GetLevel1FieldName(1), this.GetLevel2FieldValue(1));
            } else {
              base.d.r(bj, GetLevel1FieldName(1), "NT");
            }
            break;
          case 7:
            base.d.r(bj, this.GetFieldName(4), this.GetFieldValue(4));
            base.d.r(bj, this.GetFieldName(2), this.FormatExpirationDate(2));
            base.d.r(bj, this.GetFieldName(16), this.GetFieldValue(16));
            base.d.r(bj, this.GetFieldName(20), this.GetFieldValue(20));
            break;
          case 4:
            base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
            base.d.r(bj, this.GetFieldName(4), this.GetFieldValue(4));
            base.d.r(bj, this.GetFieldName(2), this.FormatExpirationDate(2));
            break;
          case 3:
            base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
            base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
            break;
        }
      } else {
        base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
      }

      int bu;
      // Every extra pair q(bu)/H(bu) below ExtraNames.P() is appended after the transaction fields
      // and before the closing tags.
      for (bu = 0; bu < ExtraNames.P(); bu++) {
        base.d.r(bj, q(bu), H(bu));
      }

      bj.P("\n</Trans>\n");
      bj.P("</MonetraTrans>");
      // VU("text/xml") is called before the body is set and posted.
      VU("text/xml");
      VY(bj.K());
      ExecuteAndRecord();
      SendSlashedValue(response.GetBillingCountry());
      return ao;
    }


    /// <summary>
    /// Sends copied name/value pairs plus the extra entries below, then posts with
    /// ExecuteConditional; SendSingleValue and CollectFields handle the reply.
    /// </summary>
    protected internal int BuildSslRequest() {
      int ao = 0;
      CopyFieldsToRequest(false);
      // ssl_user_id falls back to Ha() only when the copied value is empty by B.
      if (B(c("ssl_user_id")) == 0) {
        y("ssl_user_id", Ha());
      }
      if (isCardPresent) {
        y("ssl_card_present", "Y");
      }
      // ssl_key_pointer "T" is added only when fields 11 and 12 both have values.
      if (B(GetFieldValue(11)) > 0 && B(GetFieldValue(12)) > 0) {
        y("ssl_key_pointer", "T");
      }
      CopyLevel2Fields(false);
      // The transaction type comes from Hc() when it is non-empty and from field 35 otherwise. The
      // partial-auth indicator is added only in the second case, as
      // FormatLevel2Boolean(IsAllowRetry()).
      y("ssl_transaction_type", B(Hc()) > 0 ? Hc() : GetFieldValue(35));
      if (B(Hc()) == 0) {
        y("ssl_partial_auth_indicator", FormatLevel2Boolean(IsAllowRetry()));
      }
      // When cardReader.w() is non-empty and c() is 3, field 5 is sent as "". This runs after
      // CopyFieldsToRequest, so it comes after the copied value.
      if (B(((CardData)cardReader).w()) > 0 && cardReader.c() == 3) {
        y(GetFieldName(5), "");
      }
      ExecuteConditional();
      SendSingleValue(response.GetBillingCountry());
      response.CollectFields();
      // When Hc() is set and CollectFields left the flag false, the flag is still set true when
      // H(GetShippingZip(), "SUCCESS") returns 0.
      if (B(Hc()) > 0)
        if (!response.GetIsEnabled())
          if (H(response.GetShippingZip(), "SUCCESS") == 0) {
            response.SetIsEnabled(true);
          }
      return ao;
    }
    /// <summary>
    /// Four settings are required (code 511). The body is a form string of txnMode set to field 35
    /// and txnRequest carrying the XML. The reply goes to SendSlashedValue.
    /// </summary>
    protected internal int BuildNetbanxRequest() {
      int ao = 0;
      if (B(Hp()) == 0) throw new GatewayException(511, "Netbanx requires the NetBanxAccountNumber configuration setting to be specified.");
      if (B(GetFieldValue(0)) == 0) throw new GatewayException(511, "Netbanx requires the MerchantLogin property to be specified.");
      if (B(GetFieldValue(1)) == 0) throw new GatewayException(511, "Netbanx requires the MerchantPassword property to be specified.");
      if (B(GetFieldValue(40)) == 0) throw new GatewayException(511, "Netbanx requires the InvoiceNumber property to be specified.");

      TextBuilder bj = new TextBuilder();
      bj.P("txnMode=");
      bj.P(this.GetFieldValue(35));
      bj.P("&txnRequest=");
      TextBuilder bu = new TextBuilder();
      if (ay() == 0 || ay() == 1 || ay() == 7) {
        bu.H("ccAuthRequestV1");
      } else if (ay() == 2 || ay() == 3) {
        bu.H("ccPostAuthRequestV1");
      }
      TextBuilder cj = new TextBuilder();
      cj.H("xmlns=\"http://www.optimalpayments.com/creditcard/xmlschema/v1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.optimalpayments.com/creditcard/xmlschema/v1\"");
      bj.P("<");
      bj.P(bu.G());
      bj.P(" ");
      bj.P(cj.G());
      bj.P(">");

      bj.P("<merchantAccount>");
      base.d.r(bj, "accountNum", Hp());
      base.d.r(bj, this.GetFieldName(0), this.GetFieldValue(0));
      base.d.r(bj, this.GetFieldName(1), this.GetFieldValue(1));
      bj.P("</merchantAccount>");

      // Only ay() 2 and 3 include field 42.
      if (ay() == 2 || ay() == 3) {
        base.d.r(bj, this.GetFieldName(42), this.GetFieldValue(42));
      }

      base.d.r(bj, this.GetFieldName(40), this.GetFieldValue(40));
      base.d.r(bj, this.GetFieldName(36), this.GetFieldValue(36));
      // The card, authentication, billing and shipping blocks are added only for ay() 0, 1 and 7,
      // the same set that selects ccAuthRequestV1.
      if (ay() == 0 || ay() == 1 || ay() == 7) {
        bj.P("<card>");
        base.d.r(bj, this.GetFieldName(4), this.GetFieldValue(4));
        bj.P("<cardExpiry>");
        base.d.r(bj, this.GetFieldName(2), this.GetFieldValue(2));
        base.d.r(bj, this.GetFieldName(3), this.GetFieldValue(3));
        bj.P("</cardExpiry>");
        base.d.r(bj, this.GetFieldName(8), this.GetFieldValue(8));
        base.d.r(bj, "issueNum", Gq());
        base.d.r(bj, this.GetFieldName(6), this.GetFieldValue(6));
        base.d.r(bj, this.GetFieldName(5), this.GetFieldValue(5));
        bj.P("</card>");

        // authentication and shippingDetails are built in separate builders and passed whole as
        // element values, while billingDetails is written inline.
        TextBuilder cn = new TextBuilder();
        base.d.r(cn, this.GetFieldName(47), this.GetFieldValue(47));
        base.d.r(cn, this.GetFieldName(45), this.GetFieldValue(45));
        base.d.r(cn, this.GetFieldName(46), this.GetFieldValue(46));
        base.d.r(bj, "authentication", cn.G());

        bj.P("<billingDetails>");
        base.d.r(bj, this.GetFieldName(14), this.GetFieldValue(14));
        base.d.r(bj, this.GetFieldName(15), this.GetFieldValue(15));
        base.d.r(bj, this.GetFieldName(16), this.GetFieldValue(16));
        base.d.r(bj, this.GetFieldName(18), this.GetFieldValue(18));
        base.d.r(bj, this.GetFieldName(19), this.GetFieldValue(19));
        base.d.r(bj, this.GetFieldName(21), this.GetFieldValue(21));
        base.d.r(bj, this.GetFieldName(20), this.GetFieldValue(20));
        base.d.r(bj, this.GetFieldName(23), this.GetFieldValue(23));
        base.d.r(bj, this.GetFieldName(22), this.GetFieldValue(22));
        bj.P("</billingDetails>");

        TextBuilder ct = new TextBuilder();
        base.d.r(ct, this.GetFieldName(25), this.GetFieldValue(25));
        base.d.r(ct, this.GetFieldName(26), this.GetFieldValue(26));
        base.d.r(ct, this.GetFieldName(27), this.GetFieldValue(27));
        base.d.r(ct, this.GetFieldName(29), this.GetFieldValue(29));
        base.d.r(ct, this.GetFieldName(30), this.GetFieldValue(30));
        base.d.r(ct, this.GetFieldName(32), this.GetFieldValue(32));
        base.d.r(ct, this.GetFieldName(31), this.GetFieldValue(31));
        base.d.r(ct, this.GetFieldName(34), this.GetFieldValue(34));
        base.d.r(ct, this.GetFieldName(33), this.GetFieldValue(33));
        base.d.r(bj, "shippingDetails", ct.G());
      }

      // addendumData is added only when field 13 has a value; the field's name goes in as tag and
      // its value as value.
      if (B(this.GetFieldValue(13)) > 0) {
        bj.P("<addendumData>");
        base.d.r(bj, "tag", this.GetFieldName(13));
        base.d.r(bj, "value", this.GetFieldValue(13));
        bj.P("</addendumData>");
      }
      bj.P("</");
      bj.P(bu.G());
      bj.P(">");

      VY(bj.K());
      ExecuteAndRecord();
      SendSlashedValue(response.GetBillingCountry());
      return ao;
    }
    /// <summary>
    /// Sends copied name/value pairs through ExecuteConditional; SendSingleValue and CollectFields
    /// handle the reply.
    /// </summary>
    protected internal int BuildCardRequest() {
      int ao = 0;
      TextBuilder bj = new TextBuilder();
      bj.H(dq());
      bj.Y();
      // When "version:" is not found after bj.Y(), bj is refilled from dq() and "/Version:" plus
      // Hi() is added before Vl is called; when it is found, Vl is not called.
      if (bj.l("version:") < 0) {
        bj.H(dq());
        bj.P("/Version:");
        bj.P(Hi());
        Vl(bj.G());
      }

      // ay() 3 calls cardReader.w() and ay() 5 calls n(""), both before the fields are copied.
      if (ay() == 3) {
        cardReader.w();
      } else if (ay() == 5) {
        n("");
      }
      CopyFieldsToRequest(false);
      if (B(Gq()) > 0) {
        y("card_issue_number", Gq());
      }
      // card_start_date is sent only when GH() and Gc() both have values, with GH() first.
      if (B(GH()) > 0 && B(Gc()) > 0) {
        TextBuilder bu = new TextBuilder();
        bu.j();
        bu.H(GH());
        bu.P(Gc());
        y("card_start_date", bu.G());
      }
      ExecuteConditional();
      SendSingleValue(response.GetBillingCountry());
      response.CollectFields();
      return ao;
    }
    protected internal int BuildGenericRequest() {
      int ao = 0;
      // For ay() 3 or 5, cardReader.w(), session.Reset() and transactionState.Reset() run before
      // the fields are copied.
      if (ay() == 3 || ay() == 5) {
        cardReader.w();
        session.Reset();
        transactionState.Reset();
      }
      CopyFieldsToRequest(false);
      CopyLevel2Fields(false);
      // ipaddress from base.e() is added only for ay() 0, 1, 4 or 7.
      if (B(base.e()) > 0 && (ay() == 0 || ay() == 1 || ay() == 4 || ay() == 7)) {
        y("ipaddress", base.e());
      }
      // Items come from lineItemData here, not from GetOrderNumber(). Numbering starts at 1 as in
      // BuildItemizedRequest, and bj is refilled by bj.H for each pair.
      if (lineItemData.r() > 0) {
        TextBuilder bj = new TextBuilder();
        this.lineItems.hc(lineItemData.G());
        int bu;
        for (bu = 0; bu < this.lineItems.M(); bu++) {
          int cj;
          for (cj = 0; cj < base.G.P(); cj++) {
            if (B(GetLevel3FieldValue(bu, cj)) > 0) {
              bj.H(this.GetLevel3FieldName(cj));
              bj.e(bu + 1);
              y(bj.G(), GetLevel3FieldValue(bu, cj));
            }
          }
        }
        int cn;
        // After the per-item fields, every index below lineItems.R() adds the pair hF(cn)/he(cn).
        for (cn = 0; cn < this.lineItems.R(); cn++) {
          y(this.lineItems.hF(cn), this.lineItems.he(cn));
        }
      }
      // As in BuildSslRequest and BuildCardRequest, the reply from response.GetBillingCountry()
      // goes to SendSingleValue and then CollectFields.
      ExecuteConditional();
      SendSingleValue(response.GetBillingCountry());
      response.CollectFields();
      return ao;
    }

  }
}
