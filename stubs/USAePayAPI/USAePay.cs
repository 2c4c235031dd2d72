// Stand-in for USAePayAPI.USAePay of the USAePay vendor DLL (not on NuGet). USAePay is a billing service
// that can't be reached here, so Sale() answers declined; only the members the program calls are here.
namespace USAePayAPI
{
    /// <summary>
    /// One USAePay transaction: the request fields are set, Sale() is called, the result fields are read.
    /// </summary>
    public class USAePay
    {
        #region Request
        public string SourceKey { get; set; }
        public string Pin { get; set; }
        public decimal Amount { get; set; }
        public string CardHolder { get; set; }
        public string CardNumber { get; set; }
        public string CardExp { get; set; }
        public string Cvv2 { get; set; }
        public string BillingFirstName { get; set; }
        public string BillingLastName { get; set; }
        public string BillingStreet { get; set; }
        public string BillingStreet2 { get; set; }
        public string BillingCity { get; set; }
        public string BillingState { get; set; }
        public string BillingCountry { get; set; }
        public string BillingZip { get; set; }
        public bool UseSandbox { get; set; }
        #endregion

        #region Result
        public string ResultCode { get; private set; }
        public string Result { get; private set; }
        public string ResultRefNum { get; private set; }
        public string AuthCode { get; private set; }
        public string AuthAmount { get; private set; }
        public string AvsResult { get; private set; }
        public string AvsResultCode { get; private set; }
        public string Cvv2Result { get; private set; }
        public string Cvv2ResultCode { get; private set; }
        public string ErrorCode { get; private set; }
        public string ErrorMesg { get; private set; }
        public string RawResult { get; private set; }
        #endregion

        /// <summary>
        /// Runs a sale. The gateway is not reachable here, so the sale is declined: result code "D",
        /// nothing authorised.
        /// </summary>
        public void Sale()
        {
            ResultCode = "D";
            Result = "Declined";
            ResultRefNum = string.Empty;
            AuthCode = string.Empty;
            AuthAmount = "0";
            AvsResult = "No AVS response (Typically no AVS data sent or swiped transaction)";
            AvsResultCode = string.Empty;
            Cvv2Result = "Not Processed";
            Cvv2ResultCode = "P";
            ErrorCode = "10127";
            ErrorMesg = "Card Declined";
            RawResult = "UMstatus=Declined&UMresult=D&UMerror=" + ErrorMesg + "&UMerrorcode=" + ErrorCode + "&UMauthAmount=" + AuthAmount;
        }
    }
}
