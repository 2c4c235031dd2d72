/*
 * Serializable tax request with document date, customer code, addresses, lines, document type and
 * code, and a Commit flag.
 */
using System;

namespace DealerPortal.Model.Avalara
{
    [Serializable]
    public class TaxRequest
    {
        public string DocDate { get; set; }
        public string CustomerCode { get; set; }
        public AvalaraAddress[] Addresses { get; set; }
        public Line[] Lines { get; set; }
        public DocType DocType { get; set; }
        public string DocCode { get; set; }
        public bool Commit { get; set; }
    }
}
