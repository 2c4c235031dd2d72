/*
 * Builds the outgoing request for several gateway wire formats from the transaction's numbered
 * fields, sends it, and stores parts of the reply as response values. SubmitSoapTransaction writes
 * a SOAP envelope from WriteElement, WriteTransactionParams, WriteCreditCard and
 * WriteTerminalInfo. SendXmlRequest writes a flat XML request, or defers to SendXmlRpcRequest when
 * IsFlagD is set. SubmitPayTraceRequest writes a NAME~VALUE| parameter list and reads the reply
 * back through ParseResponse2. In every sender, the request body and headers are handed over
 * before ExecuteAndRecord or ExecuteConditional, and the reply is read only after that call.
 */
using System;

namespace PaymentGateway {
  internal partial class PaymentGateway2 : BufferSet {
    /// <summary>
    /// Chooses the SOAP operation from the value of ay(). The operation's action text goes into bu
    /// and its parameter block into bj, and an unmatched value throws code 511 before anything is
    /// sent. Returns 0 when nothing throws.
    /// </summary>
    protected internal int SubmitSoapTransaction() {
      int add=0;
      TextBuilder bj=new TextBuilder();
      TextBuilder bu=new TextBuilder();
      bj.P("<?xml version=\"1.0\"?>\r\n");
      bj.P("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n");
      bj.P("<soap:Body>\r\n");
      // The wrapper element name comes from field 35 at run time, and the same value closes it
      // further down, so the opening and closing tags match only if field 35 is unchanged in
      // between.
      bj.P("<");
      bj.P(this.GetFieldValue(35));
      bj.P(" xmlns=\"http://3DSI.org/WebServices/CreditCardTransaction\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n");
      bj.P("<clientCredentials>");
      this.WriteElement(bj,"ClientCode",this.He(),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
      this.WriteElement(bj,this.GetFieldName(1),this.GetFieldValue(1),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
      this.WriteElement(bj,this.GetFieldName(0),this.GetFieldValue(0),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
      bj.P("</clientCredentials>");
      // The cases differ only in the action, the wrapper tag and which blocks they add. Cases 1,
      // 7, 4 and 0 add AddOrUpdateCard ahead of the wrapper. Case 7 writes the card directly
      // instead of the full transaction block. Case 5 sends only field 42 and the terminal block.
      // Every case calls WriteTerminalInfo.
      switch (this.ay()) {
        case 1 /*AUTHORIZE*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/Authorize");
          this.WriteElement(bj,"AddOrUpdateCard",this.c("AddOrUpdateCard"),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          bj.P("<authorizeParams>\r\n");
          this.WriteTransactionParams(bj);
          this.WriteTerminalInfo(bj);
          bj.P("</authorizeParams>\r\n");
          break;
        case 7 /*VERIFY*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/CardVerification");
          this.WriteElement(bj,"AddOrUpdateCard",this.c("AddOrUpdateCard"),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          bj.P("<cardVerificationParams>\r\n");
          this.WriteCreditCard(bj);
          this.WriteTerminalInfo(bj);
          this.WriteElement(bj,this.GetFieldName(38),this.GetFieldValue(38),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          bj.P("</cardVerificationParams>\r\n");
          break;
        case 2 /*CAPTURE*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/Capture");
          bj.P("<captureParams>\r\n");
          this.WriteTransactionParams(bj);
          this.WriteTerminalInfo(bj);
          bj.P("</captureParams>\r\n");
          break;
        case 4 /*CREDIT*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/Credit");
          this.WriteElement(bj,"AddOrUpdateCard",this.c("AddOrUpdateCard"),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          bj.P("<creditParams>\r\n");
          this.WriteTransactionParams(bj);
          this.WriteTerminalInfo(bj);
          bj.P("</creditParams>\r\n");
          break;
        case 6 /*FORCE*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/Force");
          bj.P("<forceParams>\r\n");
          // For case 6, field 41 is written before the transaction block. Case 3, below, puts
          // field 42 after it.
          this.WriteElement(bj,this.GetFieldName(41),this.GetFieldValue(41),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          this.WriteTransactionParams(bj);
          this.WriteTerminalInfo(bj);
          bj.P("</forceParams>\r\n");
          break;
        case 3 /*REFUND*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/Refund");
          bj.P("<refundParams>\r\n");
          this.WriteTransactionParams(bj);
          this.WriteElement(bj,this.GetFieldName(42),this.GetFieldValue(42),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          this.WriteTerminalInfo(bj);
          bj.P("</refundParams>\r\n");
          break;
        case 0 /*SALE_BY_AUTH*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/AuthorizeAndCapture");
          this.WriteElement(bj,"AddOrUpdateCard",this.c("AddOrUpdateCard"),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          bj.P("<authorizeAndCaptureParams>\r\n");
          this.WriteTransactionParams(bj);
          this.WriteTerminalInfo(bj);
          bj.P("</authorizeAndCaptureParams>\r\n");
          break;
        case 5 /*VOID*/:
          bu.P("http://3DSI.org/WebServices/CreditCardTransaction/ICreditCardTransaction/Void");
          bj.P("<voidParams>\r\n");
          this.WriteElement(bj,this.GetFieldName(42),this.GetFieldValue(42),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
          this.WriteTerminalInfo(bj);
          bj.P("</voidParams>\r\n");
          break;
        default:
          throw new GatewayException(511,"Invalid transaction type for this gateway.");
      }
      // cj holds the header text: SoapAction with the quoted action, followed by a CRLF and Gw()
      // only when B of Gw() is above 0.
      TextBuilder cj=new TextBuilder();
      bj.P("</");
      bj.P(this.GetFieldValue(35));
      bj.P(">\r\n");
      bj.P("</soap:Body>\r\n");
      bj.P("</soap:Envelope>\r\n");
      cj.H("SoapAction: \"");
      cj.P(bu.G());
      cj.P("\"");
      if(base.B(this.Gw())>0) {
        cj.P("\r\n");
        cj.P(this.Gw());
      }
      // The header, the content type and the body are all handed over before ExecuteAndRecord
      // runs, so they must be set before the exchange.
      this.Vn(cj.G());
      this.VU("text/xml; charset=utf-8");
      this.VY(bj.K());
      try {
        this.ExecuteAndRecord();
      }
      catch (GatewayException cn) {
        this.SendSlashedValue(this.response.GetBillingCountry());
        GatewayResponse2 ct=new GatewayResponse2(null,new Object());
        ct.v(true);
        ct.D(this.response.GetBillingCountry());
        if(ct.CC("")) {
          ct.Cr("");
          throw new GatewayException(cn.g(),ct.Dt());
        }
        throw cn;
      }
      // After a successful exchange, the two AVS values read from the reply paths are joined with
      // "/" and stored in response slot 5.
      TextBuilder cz=new TextBuilder();
      this.SendSlashedValue(this.response.GetBillingCountry());
      cz.H(this.M("/Envelope/Body/[1]/[1]/AddressAvsResponse"));
      cz.P("/");
      cz.P(this.M("/Envelope/Body/[1]/[1]/PostalCodeAvsResponse"));
      this.SetResponseValue(5,cz.G());
      return add;
    }

    /// <summary>
    /// Writes name bj with value bu inside namespace cj. When B of the value is 0, nothing is
    /// written and 0 is returned. This lets the callers offer every field and let the blank ones
    /// drop out. When B of the namespace is 0, the element goes through base.d.r, and that call's
    /// result is returned instead of 0.
    /// </summary>
    private int WriteElement(TextBuilder ao,string bj,string bu,string cj) {
      int cn=0;
      if(base.B(bu)==0) return 0;
      if(base.B(cj)==0) return base.d.r(ao,bj,bu);
      ao.P("<");
      ao.P(bj);
      ao.P(" xmlns=\"");
      ao.P(cj);
      ao.P("\">");
      ao.P(bu);
      ao.P("</");
      ao.P(bj);
      ao.P(">\r\n");
      return cn;
    }

    /// <summary>
    /// Writes the CreditCardTransaction block. level2Data is loaded from FlushAll() first, because
    /// the GetLevel2FieldValue calls below read from it. bu is reused as scratch for the nested
    /// groups, with j() called before each reuse. cj is filled but not read here.
    /// </summary>
    private int WriteTransactionParams(TextBuilder ao) {
      int bj=0;
      TextBuilder bu=new TextBuilder();
      TextBuilder cj=new TextBuilder();
      TextBuilder cn=new TextBuilder();
      cj.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
      cn.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions.CreditCardTransactionDefinitions");
      this.level2Data.LoadFromXml(this.FlushAll());
      ao.P("<CreditCardTransaction xmlns=\"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters\">");
      // AdditionalAmounts collects level-2 values 5, 6 and 1. Under WriteElement's B check, the
      // container is left out when its built text has B of 0.
      bu.j();
      base.d.r(bu,this.GetLevel1FieldName(5),this.GetLevel2FieldValue(5));
      base.d.r(bu,this.GetLevel1FieldName(6),this.GetLevel2FieldValue(6));
      base.d.r(bu,this.GetLevel1FieldName(1),this.GetLevel2FieldValue(1));
      this.WriteElement(ao,"AdditionalAmounts",bu.G(),cn.G());
      this.WriteCreditCard(ao);
      this.WriteElement(ao,this.GetFieldName(37),this.GetFieldValue(37),cn.G());
      this.WriteElement(ao,this.GetLevel1FieldName(0),this.GetLevel2FieldValue(0),cn.G());
      this.WriteElement(ao,this.GetFieldName(40),this.GetFieldValue(40),cn.G());
      this.WriteElement(ao,"InvoiceDate",this.c("InvoiceDate"),cn.G());
      int ct;
      // Line items are written only when the order number has B above 0. lineItems.hc(order) runs
      // before M() is used as the loop bound.
      if(base.B(this.GetOrderNumber())>0) {
        this.lineItems.hc(this.GetOrderNumber());
        bu.j();
        for(ct=0;ct<this.lineItems.M();ct++) {
          bu.P("<LineItemDetail i:type=\"LineItemDetailPurchasing\">");
          // LineNumber is ct+1, so numbering is 1-based: with three items the numbers are 1, 2 and
          // 3, while GetLevel3FieldValue still takes the 0-based ct.
          base.d.H(bu,"LineNumber",ct+1);
          base.d.r(bu,this.GetLevel3FieldName(1),this.GetLevel3FieldValue(ct,1));
          base.d.r(bu,this.GetLevel3FieldName(3),this.GetLevel3FieldValue(ct,3));
          base.d.r(bu,this.GetLevel3FieldName(7),this.GetLevel3FieldValue(ct,7));
          base.d.r(bu,this.GetLevel3FieldName(5),this.GetLevel3FieldValue(ct,5));
          base.d.r(bu,this.GetLevel3FieldName(6),this.GetLevel3FieldValue(ct,6));
          base.d.r(bu,this.GetLevel3FieldName(0),this.GetLevel3FieldValue(ct,0));
          base.d.r(bu,this.GetLevel3FieldName(11),this.GetLevel3FieldValue(ct,11));
          base.d.r(bu,this.GetLevel3FieldName(9),this.GetLevel3FieldValue(ct,9));
          base.d.r(bu,this.GetLevel3FieldName(4),this.GetLevel3FieldValue(ct,4));
          bu.P("</LineItemDetail>");
        }
        this.WriteElement(ao,"LineDetail",bu.G(),cn.G());
      }
      this.WriteElement(ao,this.GetFieldName(39),this.GetFieldValue(39),cn.G());
      this.WriteElement(ao,this.GetLevel1FieldName(3),this.GetLevel2FieldValue(3),cn.G());
      this.WriteElement(ao,this.GetFieldName(36),this.GetFieldValue(36),cn.G());
      this.WriteElement(ao,this.GetFieldName(38),this.GetFieldValue(38),cn.G());
      ao.P("</CreditCardTransaction>");
      return bj;
    }

    /// <summary>
    /// Writes the CreditCard block and its nested BillingAddress, Cardholder and ShippingAddress
    /// groups, all through the same B check in WriteElement. It returns 0.
    /// </summary>
    private int WriteCreditCard(TextBuilder ao) {
      int bj=0;
      TextBuilder bu=new TextBuilder();
      TextBuilder cj=new TextBuilder();
      TextBuilder cn=new TextBuilder();
      // When ay() is 7, the card sits directly inside cardVerificationParams and takes the
      // parameters namespace. Otherwise it is nested in CreditCardTransaction and uses the
      // definitions namespace.
      if(this.ay()==7) {
        cj.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
      } else {
        cj.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions.CreditCardTransactionDefinitions");
      }
      cn.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
      ao.P("<CreditCard xmlns=\"");
      ao.P(cj.G());
      ao.P("\">");
      bu.j();
      base.d.r(bu,this.GetFieldName(16),this.GetFieldValue(16));
      base.d.r(bu,this.GetFieldName(17),this.GetFieldValue(17));
      base.d.r(bu,this.GetFieldName(18),this.GetFieldValue(18));
      base.d.r(bu,this.GetFieldName(21),this.GetFieldValue(21));
      base.d.r(bu,this.GetFieldName(20),this.GetFieldValue(20));
      base.d.r(bu,this.GetFieldName(19),this.GetFieldValue(19));
      this.WriteElement(ao,"BillingAddress",bu.G(),cn.G());
      this.WriteElement(ao,this.GetFieldName(4),this.GetFieldValue(4),cn.G());
      this.WriteElement(ao,this.GetFieldName(8),this.GetFieldValue(8),cn.G());
      bu.j();
      // The inner Email wrapper is written only when field 22 has B above 0, so a blank field 22
      // leaves no empty Email tags inside Cardholder.
      if(base.B(this.GetFieldValue(22))>0) {
        bu.P("<Email>");
        base.d.r(bu,this.GetFieldName(22),this.GetFieldValue(22));
        bu.P("</Email>");
      }
      base.d.r(bu,this.GetFieldName(24),this.GetFieldValue(24));
      base.d.r(bu,this.GetFieldName(14),this.GetFieldValue(14));
      base.d.r(bu,this.GetFieldName(15),this.GetFieldValue(15));
      base.d.r(bu,this.GetFieldName(23),this.GetFieldValue(23));
      this.WriteElement(ao,"Cardholder",bu.G(),cn.G());
      this.WriteElement(ao,this.GetFieldName(2),this.GetFieldValue(2),cn.G());
      // Field 3 is written as FormatExpirationDate(3), not as its raw value.
      this.WriteElement(ao,this.GetFieldName(3),this.FormatExpirationDate(3),cn.G());
      this.WriteElement(ao,this.GetFieldName(7),this.GetFieldValue(7),cn.G());
      bu.j();
      base.d.r(bu,this.GetFieldName(27),this.GetFieldValue(27));
      base.d.r(bu,this.GetFieldName(28),this.GetFieldValue(28));
      base.d.r(bu,this.GetFieldName(29),this.GetFieldValue(29));
      base.d.r(bu,this.GetFieldName(32),this.GetFieldValue(32));
      base.d.r(bu,this.GetFieldName(31),this.GetFieldValue(31));
      base.d.r(bu,this.GetFieldName(30),this.GetFieldValue(30));
      this.WriteElement(ao,"ShippingAddress",bu.G(),cn.G());
      // Fields 5, 6, 9 and 10 go straight through base.d.r without a namespace, after
      // ShippingAddress and just before the closing CreditCard tag.
      base.d.r(ao,this.GetFieldName(5),this.GetFieldValue(5));
      base.d.r(ao,this.GetFieldName(6),this.GetFieldValue(6));
      base.d.r(ao,this.GetFieldName(9),this.GetFieldValue(9));
      base.d.r(ao,this.GetFieldName(10),this.GetFieldValue(10));
      ao.P("</CreditCard>");
      return bj;
    }

    /// <summary>
    /// Nests the location, merchant and terminal codes inside TerminalIdentifier. Each code is
    /// dropped when B of it is 0, and TerminalIdentifier itself is dropped under the same check on
    /// the built text.
    /// </summary>
    private int WriteTerminalInfo(TextBuilder ao) {
      int bj=0;
      TextBuilder bu=new TextBuilder();
      TextBuilder cj=new TextBuilder();
      cj.H("http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Definitions");
      bu.j();
      this.WriteElement(bu,"LocationCode",this.HM(),cj.G());
      this.WriteElement(bu,"MerchantCode",this.HF(),cj.G());
      this.WriteElement(bu,"TerminalCode",base.c(),cj.G());
      this.WriteElement(ao,"TerminalIdentifier",bu.G(),"http://schemas.datacontract.org/2004/07/ThreeDelta.Web.Services.ECLinx.Parameters.CreditCardTransactionParameters");
      return bj;
    }

    /// <summary>
    /// Runs the update step after a transaction. Depending on ay(), it first calls cardReader.w(),
    /// session.Reset(), e("") and n(""), then copies the fields and executes. For cases 5 and 2 it
    /// also sets the response's enabled flag.
    /// </summary>
    protected internal int UpdateTransactionStatus() {
      int add=0;
      TextBuilder bj;
      int bu;
      if(this.ay()==5 /* VOID */) {
        this.cardReader.w();
        this.session.Reset();
        this.e("");
        this.n("");
      }
      else if(this.ay()==2 /* CAPTURE */) {
        this.cardReader.w();
        this.session.Reset();
        this.e("");
        if(this.IsFlagB())
          base.Active.T(2,"UPDATE-AMOUNT");
        else 
          this.n("");
      }
      else if(this.ay()==4 /* CREDIT */) {
        this.cardReader.w();
        this.session.Reset();
      }
      else if(this.ay()==6 /* FORCE */) {
        this.cardReader.w();
      }
      // CopyFieldsToRequest runs after the resets above, so the request is built from the state
      // those resets leave.
      this.CopyFieldsToRequest(false);
      // dc_posture is set to void for case 5, and to capture for case 2 only when IsFlagB() is
      // false, the same condition that keeps n("").
      if(this.ay()==5 /*void*/ || (this.ay()==2 /* capture */ && !this.IsFlagB()))
        this.y("dc_posture",this.ay()==5 ? "void" : "capture");
      base.Active.T(2,"UPDATE");
      this.ExecuteConditional();
      bj=new TextBuilder();
      bj.H(this.response.GetBillingCountry());
      // bu is where l finds "----" in the reply text. When that is 0 or more, T(0,bu) is applied
      // before the text goes to SendSingleValue.
      bu=bj.l("----");
      if(bu>=0)
        bj.T(0,bu);
      this.SendSingleValue(bj.G());
      if(this.ay()==5 /* VOID */ || this.ay()==2 /* CAPTURE */) {
        // The response is enabled only when dc_query_status compares equal to "true" and
        // BillingState.r() is 0. A GatewayException raised during the check is caught, and
        // SetIsEnabled is then not called.
        try {
          if(this.H(this.F("dc_query_status"),"true")==0 && this.response.BillingState.r()==0) this.response.SetIsEnabled(true); else this.response.SetIsEnabled(false);
        }
        catch(GatewayException) {
        }
      }
      return add;
    }

    /// <summary>
    /// Builds and sends the flat XMLRequest document. When IsFlagD() is true, it returns
    /// SendXmlRpcRequest's result without building anything here. Otherwise it returns 0 unless
    /// ExecuteAndRecord throws.
    /// </summary>
    protected internal int SendXmlRequest() {
      int vw=0;
      TextBuilder ek;
      TextBuilder up;
      TextBuilder ooW;
      int uMM;
      TextBuilder uR;
      if(this.IsFlagD()) return this.SendXmlRpcRequest();
      ek=new TextBuilder();
      up=new TextBuilder();
      ooW=new TextBuilder();
      ek.P("<XMLRequest>");
      base.d.r(ek,this.GetFieldName(0),this.GetFieldValue(0));
      base.d.r(ek,this.GetFieldName(1),this.GetFieldValue(1));
      base.d.r(ek,this.GetFieldName(38),this.GetFieldValue(38));
      base.d.r(ek,this.GetFieldName(36),this.GetFieldValue(36));
      base.d.r(ek,this.GetFieldName(4),this.GetFieldValue(4));
      // The field 2 value sent here is FormatExpirationDate(2).
      base.d.r(ek,this.GetFieldName(2),this.FormatExpirationDate(2));
      base.d.r(ek,this.GetFieldName(7),this.GetFieldValue(7));
      base.d.r(ek,this.GetFieldName(5),this.GetFieldValue(5));
      base.d.r(ek,this.GetFieldName(8),this.GetFieldValue(8));
      base.d.r(ek,this.GetFieldName(37),this.GetFieldValue(37));
      // Billing fields collect in up and are wrapped in a billing element only when up.r() is
      // above 0. Shipping fields, below, follow the same rule with ooW.
      base.d.r(up,this.GetFieldName(14),this.GetFieldValue(14));
      base.d.r(up,this.GetFieldName(16),this.GetFieldValue(16));
      base.d.r(up,this.GetFieldName(17),this.GetFieldValue(17));
      base.d.r(up,this.GetFieldName(18),this.GetFieldValue(18));
      base.d.r(up,this.GetFieldName(19),this.GetFieldValue(19));
      base.d.r(up,this.GetFieldName(21),this.GetFieldValue(21));
      base.d.r(up,this.GetFieldName(20),this.GetFieldValue(20));
      base.d.r(up,this.GetFieldName(23),this.GetFieldValue(23));
      base.d.r(up,this.GetFieldName(24),this.GetFieldValue(24));
      if(up.r()>0) {
        ek.P("<billing class='com.secpay.seccard.Address'>");
        ek.P(up.G());
        ek.P("</billing>");
      }
      base.d.r(ooW,this.GetFieldName(25),this.GetFieldValue(25));
      base.d.r(ooW,this.GetFieldName(27),this.GetFieldValue(27));
      base.d.r(ooW,this.GetFieldName(28),this.GetFieldValue(28));
      base.d.r(ooW,this.GetFieldName(29),this.GetFieldValue(29));
      base.d.r(ooW,this.GetFieldName(30),this.GetFieldValue(30));
      base.d.r(ooW,this.GetFieldName(32),this.GetFieldValue(32));
      base.d.r(ooW,this.GetFieldName(31),this.GetFieldValue(31));
      base.d.r(ooW,this.GetFieldName(34),this.GetFieldValue(34));
      if(ooW.r()>0) {
        ek.P("<shipping class='com.secpay.seccard.Address'>");
        ek.P(ooW.G());
        ek.P("</shipping>");
      }
      // Every pair from q(i) and H(i) is added for i below base.B(), after the fixed fields and
      // before issue and start_date.
      for(uMM=0;uMM<base.B();uMM++) {
        base.d.r(ek,this.q(uMM),this.H(uMM));
      }
      if(base.B(this.Gq())>0)
        base.d.r(ek,"issue",this.Gq());
      // start_date is sent when either GH() or Gc() has B above 0, written as GH(), then "/", then
      // Gc(). With only one part set, the slash is still there.
      if(base.B(this.GH())>0 || base.B(this.Gc())>0) {
        uR=new TextBuilder();
        uR.j();
        uR.H(this.GH());
        uR.P("/");
        uR.P(this.Gc());
        base.d.r(ek,"start_date",uR.G());
      }
      ek.P("</XMLRequest>");
      this.VY(ek.K());
      this.ExecuteAndRecord();
      this.SendSlashedValue(this.response.GetBillingCountry());
      return vw;
    }

    /// <summary>
    /// Builds an XML-RPC methodCall whose method name is field 35. Parameters are positional, so
    /// their order is the call's contract. Both credential fields always lead, and the rest depend
    /// on ay(). For any ay() other than 0, 1, 2, 3 or 5, only those two are sent.
    /// </summary>
    protected internal int SendXmlRpcRequest() {
      int add=0;
      TextBuilder bj=new TextBuilder();
      TextBuilder bu=new TextBuilder();
      bj.P("<?xml version=\"1.0\"?>\r\n");
      bj.P("<methodCall>\r\n");
      bj.P("<methodName>");
      bj.P(this.GetFieldValue(35));
      bj.P("</methodName>\r\n");
      bj.P("<params>\r\n");
      this.WriteParam(bj,this.GetFieldValue(0));
      this.WriteParam(bj,this.GetFieldValue(1));
      int cj;
      // For ay() of 1 or 0, the fixed parameters are written one by one. WriteParam writes even
      // blank values, so each keeps its position. Here GH() and Gc() are joined with no separator,
      // unlike SendXmlRequest.
      if(this.ay()==1 || this.ay()==0) {
        this.WriteParam(bj,this.GetFieldValue(38));
        this.WriteParam(bj,this.c("ip"));
        this.WriteParam(bj,this.GetFieldValue(7));
        this.WriteParam(bj,this.GetFieldValue(4));
        this.WriteParam(bj,this.GetFieldValue(36));
        this.WriteParam(bj,this.FormatExpirationDate(2));
        this.WriteParam(bj,this.Gq());
        bu.H(this.GH());
        bu.P(this.Gc());
        this.WriteParam(bj,bu.G());
        bu.j();
        // Each line item gives prod=, L3 value 2, ",item_amount=", L3 value 9, "x", L3 value 0. A
        // ";" goes before every item after the first, because it is added only when bu.r() is
        // above 0.
        if(base.B(this.GetOrderNumber())>0) {
          this.lineItems.hc(this.GetOrderNumber());
          for(cj=0;cj<this.lineItems.M();cj++) {
              if(bu.r()>0)
                bu.P(";");
              bu.P("prod=");
              bu.P(this.GetLevel3FieldValue(cj,2));
              bu.P(",item_amount=");
              bu.P(this.GetLevel3FieldValue(cj,9));
              bu.P("x");
              bu.P(this.GetLevel3FieldValue(cj,0));
            }
        }
        this.WriteParam(bj,bu.G());
        bu.j();
        // Shipping, then billing, then options are each sent as one comma-joined name=value
        // parameter built by AppendField2. A group whose fields are all blank still takes a
        // position, as an empty string.
        this.AppendField2(bu,this.GetFieldName(25),this.GetFieldValue(25));
        this.AppendField2(bu,this.GetFieldName(27),this.GetFieldValue(27));
        this.AppendField2(bu,this.GetFieldName(28),this.GetFieldValue(28));
        this.AppendField2(bu,this.GetFieldName(29),this.GetFieldValue(29));
        this.AppendField2(bu,this.GetFieldName(30),this.GetFieldValue(30));
        this.AppendField2(bu,this.GetFieldName(31),this.GetFieldValue(31));
        this.AppendField2(bu,this.GetFieldName(34),this.GetFieldValue(34));
        this.AppendField2(bu,this.GetFieldName(33),this.GetFieldValue(33));
        this.WriteParam(bj,bu.G());
        bu.j();
        this.AppendField2(bu,this.GetFieldName(14),this.GetFieldValue(14));
        this.AppendField2(bu,this.GetFieldName(16),this.GetFieldValue(16));
        this.AppendField2(bu,this.GetFieldName(17),this.GetFieldValue(17));
        this.AppendField2(bu,this.GetFieldName(18),this.GetFieldValue(18));
        this.AppendField2(bu,this.GetFieldName(19),this.GetFieldValue(19));
        this.AppendField2(bu,this.GetFieldName(20),this.GetFieldValue(20));
        this.AppendField2(bu,this.GetFieldName(23),this.GetFieldValue(23));
        this.AppendField2(bu,this.GetFieldName(24),this.GetFieldValue(24));
        this.AppendField2(bu,this.GetFieldName(22),this.GetFieldValue(22));
        this.WriteParam(bj,bu.G());
        bu.j();
        this.AppendField2(bu,"test_status",this.c("test_status"));
        this.AppendField2(bu,"dups",this.c("dups"));
        this.AppendField2(bu,this.GetFieldName(8),this.GetFieldValue(8));
        this.AppendField2(bu,this.GetFieldName(5),this.GetFieldValue(5));
        this.AppendField2(bu,this.GetFieldName(37),this.GetFieldValue(37));
        // deferred=true is added only for ay() of 1, so case 0 sends the same parameters without
        // it.
        if(this.ay()==1)
          this.AppendField2(bu,"deferred","true");
        this.WriteParam(bj,bu.G());
      }
      else if(this.ay()==2 || this.ay()==3 || this.ay()==5) {
        // For ay() of 2, 3 or 5, remote_pswd is required, and the method throws code 593 before
        // anything is sent when B of it is 0.
        if(base.B(this.c("remote_pswd"))==0)
          throw new GatewayException(593,"You must set 'remote_pswd' SpecialField for this transaction type.");
        this.WriteParam(bj,this.GetFieldValue(42));
        // For case 5, "-1" takes the place of field 36 and an empty string takes the place of
        // field 38, keeping all four positions filled.
        this.WriteParam(bj,this.ay()==5 ? "-1" : this.GetFieldValue(36));
        this.WriteParam(bj,this.c("remote_pswd"));
        this.WriteParam(bj,this.ay()==5 ? "" : this.GetFieldValue(38));
      }
      bj.P("</params>\r\n");
      bj.P("</methodCall>");
      this.VY(bj.K());
      this.ExecuteAndRecord();
      // The reply is loaded into a GatewayResponse2, Cr is given the methodResponse value path,
      // and Dt() goes to SendSingleValue.
      GatewayResponse2 ct=new GatewayResponse2(null,new Object());
      ct.n();
      ct.v(true);
      ct.D(this.response.GetBillingCountry());
      ct.Cr("/methodResponse/params/param/value");
      this.SendSingleValue(ct.Dt());
      return add;
    }

    /// <summary>
    /// Adds name=value to ao, with a comma in front only when ao.r() is above 0. Values with B of 0
    /// are skipped and leave no comma. For a=1 then b=2, the pieces run a, =, 1, then ",", b, =, 2.
    /// </summary>
    private int AppendField2(TextBuilder ao,string bj,string bu) {
      int cj=0;
      if(base.B(bu)==0) return 0;
      if(ao.r()>0)
        ao.P(",");
      ao.P(bj);
      ao.P("=");
      ao.P(bu);
      return cj;
    }

    /// <summary>
    /// Wraps one value as a string param. There is no blank check, so positional callers keep a
    /// slot for every value.
    /// </summary>
    private int WriteParam(TextBuilder ao,string bj) {
      int bu=0;
      ao.P("<param>\r\n");
      ao.P("<value><string>");
      ao.P(bj);
      ao.P("</string></value>\r\n");
      ao.P("</param>\r\n");
      return bu;
    }

    /// <summary>
    /// Builds the NAME~VALUE| parameter list, sends it as PARMLIST, parses the reply into response
    /// slots and then calls ApplyApprovalStatus. Credentials, TERMS=Y and field 44 always lead, and
    /// INTEGRATORID always comes last.
    /// </summary>
    protected internal int SubmitPayTraceRequest() {
      int vw=0;
      TextBuilder add=new TextBuilder();
      this.AppendPipeField(add,this.GetFieldName(0),this.GetFieldValue(0));
      this.AppendPipeField(add,this.GetFieldName(1),this.GetFieldValue(1));
      this.AppendPipeField(add,"TERMS","Y");
      this.AppendPipeField(add,this.GetFieldName(44),this.GetFieldValue(44));
      int ooW,uMM;
      TextBuilder uR;
      int ct;
      StringList cz;
      StringList ec;
      // The level-3 branch picks METHOD from cardReader.q(): Level3Visa for 1 or 7, Level3MCRD for
      // 2. Any other value throws code 593 before the request is sent. This branch never reads
      // ay().
      if(this.useLevel3) {
        if(this.cardReader.q()==1 || this.cardReader.q()==7) {
          this.AppendPipeField(add,"METHOD","Level3Visa");
        }
        else if(this.cardReader.q()==2) {
          this.AppendPipeField(add,"METHOD","Level3MCRD");
        }
        else throw new GatewayException(593,"Level3 transactions are only applicable to Visa and MasterCard card types for the PayTrace gateway.");
        this.AppendPipeField(add,this.GetFieldName(42),this.GetFieldValue(42));
        this.AppendPipeField(add,this.GetFieldName(40),this.GetFieldValue(40));
        this.AppendPipeField(add,this.GetFieldName(31),this.GetFieldValue(31));
        this.AppendPipeField(add,this.GetFieldName(32),this.GetFieldValue(32));
        // Level-2 values are loaded and sent only when B of FlushAll() is above 0, followed by
        // every special field pair level2Data holds.
        if(base.B(this.FlushAll())>0) {
          this.level2Data.LoadFromXml(this.FlushAll());
          this.AppendPipeField(add,this.GetLevel1FieldName(0),this.GetLevel2FieldValue(0));
          this.AppendPipeField(add,this.GetLevel1FieldName(1),this.GetLevel2FieldValue(1));
          this.AppendPipeField(add,this.GetLevel1FieldName(3),this.GetLevel2FieldValue(3));
          this.AppendPipeField(add,this.GetLevel1FieldName(5),this.GetLevel2FieldValue(5));
          this.AppendPipeField(add,this.GetLevel1FieldName(6),this.GetLevel2FieldValue(6));
          for(ooW=0;ooW<this.level2Data.GetSpecialFieldCount();ooW++) {
            this.AppendPipeField(add,this.level2Data.GetSpecialFieldName(ooW),this.level2Data.GetSpecialFieldValue(ooW));
          }
        }
        if(base.B(this.GetOrderNumber())>0) {
          this.lineItems.hc(this.GetOrderNumber());
          // Each line item becomes one LINEITEM field. Its level-3 fields for ct below
          // base.Pending.P(), then the name and value lists filled by lineItems.e, are joined by
          // AppendPlusField. An item whose built text has B of 0 is skipped by AppendPipeField.
          for(uMM=0;uMM<this.lineItems.M();uMM++) {
            uR=new TextBuilder();
            for(ct=0;ct<base.Pending.P();ct++) {
              this.AppendPlusField(uR,this.GetLevel3FieldName(ct),this.GetLevel3FieldValue(uMM,ct));
            }
            cz=new StringList();
            ec=new StringList();
            this.lineItems.e(uMM,cz,ec);
            for(ooW=0;ooW<cz.P();ooW++) {
              this.AppendPlusField(uR,cz.P(ooW),ec.P(ooW));
            }
            this.AppendPipeField(add,"LINEITEM",uR.G());
          }
        }
      }
      else {
        this.AppendPipeField(add,"METHOD","ProcessTranx");
        this.AppendPipeField(add,this.GetFieldName(35),this.GetFieldValue(35));
        // Card, billing and shipping fields go out for ay() of 0, 1, 4, 3 or 6. Case 2 is not in
        // this group, so field 36 is added for it separately below and is not sent twice.
        if(this.ay()==0 || this.ay()==1 || this.ay()==4 || this.ay()==3 || this.ay()==6) {
          this.AppendPipeField(add,this.GetFieldName(4),this.GetFieldValue(4));
          this.AppendPipeField(add,this.GetFieldName(2),this.GetFieldValue(2));
          this.AppendPipeField(add,this.GetFieldName(3),this.GetFieldValue(3));
          this.AppendPipeField(add,this.GetFieldName(5),this.GetFieldValue(5));
          this.AppendPipeField(add,this.GetFieldName(7),this.GetFieldValue(7));
          this.AppendPipeField(add,this.GetFieldName(9),this.GetFieldValue(9));
          this.AppendPipeField(add,this.GetFieldName(10),this.GetFieldValue(10));
          this.AppendPipeField(add,this.GetFieldName(36),this.GetFieldValue(36));
          this.AppendPipeField(add,this.GetFieldName(39),this.GetFieldValue(39));
          this.AppendPipeField(add,this.GetFieldName(40),this.GetFieldValue(40));
          // Field 43 carries FormatLevel2Boolean(true) only when IsAllowRetry() is true. Otherwise
          // its value is "", which AppendPipeField drops.
          this.AppendPipeField(add,this.GetFieldName(43),this.IsAllowRetry() ? this.FormatLevel2Boolean(true) : "");
          this.AppendPipeField(add,this.GetFieldName(16),this.GetFieldValue(16));
          this.AppendPipeField(add,this.GetFieldName(17),this.GetFieldValue(17));
          this.AppendPipeField(add,this.GetFieldName(18),this.GetFieldValue(18));
          this.AppendPipeField(add,this.GetFieldName(19),this.GetFieldValue(19));
          this.AppendPipeField(add,this.GetFieldName(20),this.GetFieldValue(20));
          this.AppendPipeField(add,this.GetFieldName(21),this.GetFieldValue(21));
          this.AppendPipeField(add,this.GetFieldName(22),this.GetFieldValue(22));
          this.AppendPipeField(add,this.GetFieldName(25),this.GetFieldValue(25));
          this.AppendPipeField(add,this.GetFieldName(27),this.GetFieldValue(27));
          this.AppendPipeField(add,this.GetFieldName(28),this.GetFieldValue(28));
          this.AppendPipeField(add,this.GetFieldName(29),this.GetFieldValue(29));
          this.AppendPipeField(add,this.GetFieldName(30),this.GetFieldValue(30));
          this.AppendPipeField(add,this.GetFieldName(31),this.GetFieldValue(31));
          this.AppendPipeField(add,this.GetFieldName(32),this.GetFieldValue(32));
        }
        if(this.ay()==3 || this.ay()==2 || this.ay()==5) {
          this.AppendPipeField(add,this.GetFieldName(42),this.GetFieldValue(42));
        }
        if(this.ay()==6) {
          this.AppendPipeField(add,this.GetFieldName(41),this.GetFieldValue(41));
        }
        if(this.ay()==2) {
          this.AppendPipeField(add,this.GetFieldName(36),this.GetFieldValue(36));
        }
        for(uMM=0;uMM<base.B();uMM++) {
          this.AppendPipeField(add,this.q(uMM),this.H(uMM));
        }
      }
      // ParseResponse2 runs on the reply before ApplyApprovalStatus, so the response slots are
      // filled by the time approval is applied.
      this.AppendPipeField(add,"INTEGRATORID",this.HJ());
      this.y("PARMLIST",add.G());
      this.ExecuteConditional();
      this.ParseResponse2(this.response.GetBillingCountry());
      this.ApplyApprovalStatus();
      return vw;
    }

    /// <summary>
    /// Adds one field as the pieces name, ~, value, |. A value with B of 0 is skipped entirely, so
    /// optional fields can be offered without a check at the call site.
    /// </summary>
    private int AppendPipeField(TextBuilder ao,string bj,string bu) {
      int cj=0;
      if(base.B(bu)==0) return 0;
      ao.P(bj);
      ao.P("~");
      ao.P(bu);
      ao.P("|");
      return cj;
    }

    /// <summary>
    /// Like AppendPipeField, but with = and a trailing + on every field, for the text that makes up
    /// one LINEITEM value.
    /// </summary>
    private int AppendPlusField(TextBuilder ao,string bj,string bu) {
      int cj=0;
      if(base.B(bu)==0) return 0;
      ao.P(bj);
      ao.P("=");
      ao.P(bu);
      ao.P("+");
      return cj;
    }

    /// <summary>
    /// Splits the reply into name and value lists, then maps known names onto response slots. When
    /// r() is at most 0, or O finds no '|' or no '~', it stores "-1" in slot 9 and a message in
    /// slot 10 and returns 0.
    /// </summary>
    private int ParseResponse2(string ao) {
      int bj=0;
      TextBuilder bu=new TextBuilder();
      bu.H(ao);
      if(bu.r()<=0 || bu.O('|')<0 || bu.O('~')<0) {
        this.SetResponseValue(9,"-1");
        this.SetResponseValue(10,"The response from the PayTrace API was null.");
        return 0;
      }
      StringList cj=new StringList();
      StringList cn=new StringList();
      int ct=-1;
      int cz=-1;
      int ec=-1;
      TextBuilder eg=new TextBuilder();
      // Each pass starts ct one past the previous cz. The results of M for '|' and '~' from ct
      // bound the name (ct to ec) and the value (ec+1 to cz). The loop stops when no further '|'
      // is reported, and cj and cn keep matching indexes.
      for(;cz<bu.r();) {
        ct=cz+1;
        if(ct==-1)
          break;
        cz=bu.M('|',ct);
        if(cz==-1)
          break;
        ec=bu.M('~',ct);
        eg.H(bu.G());
        eg.T(ct,ec);
        cj.g(eg.G());
        eg.H(bu.G());
        eg.T(ec+1,cz);
        cn.g(eg.G());
      }
      int ei=-1;
      for(int ej=0;ej<cj.P();ej++) {
        // For ERROR, a '.' at position above 0 splits the value: the part before it goes to slots
        // 9 and 0, and the rest, after v and c, to slot 10. Without such a '.', the whole value
        // goes to slots 9 and 0.
        if(this.H("ERROR",cj.P(ej))==0) {
          eg.H(cn.P(ej));
          ei=eg.O('.');
          if(ei>0) {
            eg.H(cn.P(ej));
            eg.T(0,ei);
            this.SetResponseValue(9,eg.G());
            eg.H(cn.P(ej));
            eg.T(0,ei);
            this.SetResponseValue(0,eg.G());
            eg.H(cn.P(ej));
            eg.v(ei+1);
            eg.c();
            this.SetResponseValue(10,eg.G());
          }
          else {
            this.SetResponseValue(9,cn.P(ej));
            this.SetResponseValue(0,cn.P(ej));
          }
        }
        else if(this.H("RESPONSE",cj.P(ej))==0) {
          eg.H(cn.P(ej));
          ei=eg.O('.');
          this.SetResponseValue(0,"0");
          if(ei>0) {
            eg.H(cn.P(ej));
            eg.T(0,ei);
            this.SetResponseValue(8,eg.G());
            eg.H(cn.P(ej));
            eg.v(ei+1);
            eg.c();
            this.SetResponseValue(1,eg.G());
          }
          else {
            this.SetResponseValue(8,cn.P(ej));
          }
        }
        else if(this.H(this.IndexSegment.P(2),cj.P(ej))==0) {
          this.SetResponseValue(2,cn.P(ej));
        }
        else if(this.H(this.IndexSegment.P(5),cj.P(ej))==0) {
          this.SetResponseValue(5,cn.P(ej));
        }
        else if(this.H(this.IndexSegment.P(3),cj.P(ej))==0) {
          this.SetResponseValue(3,cn.P(ej));
        }
        else if(this.H(this.IndexSegment.P(4),cj.P(ej))==0) {
          this.SetResponseValue(4,cn.P(ej));
        }
        else if(this.H(this.IndexSegment.P(7),cj.P(ej))==0) {
          this.SetResponseValue(7,cn.P(ej));
        }
      }
      return bj;
    }
  }
}
