namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    /// Card data as entered at checkout.
    /// </summary>
    public class CardDetails : ICardDetails
    {
        public string Number { get; set; }

        public string CVV { get; set; }

        public int ExpMonth { get; set; }

        public int ExpYear { get; set; }
    }
}
