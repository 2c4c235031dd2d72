/*
 * Serializable result pairing an address with a severity code and messages.
 */
using System;

namespace DealerPortal.Model.Avalara
{
    [Serializable]
    public class ValidateResult
    {
        public AvalaraAddress Address { get; set; }
        public SeverityLevel ResultCode { get; set; }
        public Message[] Messages { get; set; }
    }
}
