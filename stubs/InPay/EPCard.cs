// Stand-in for the nsoftware InPay component (part 019, out of the build): the card type the
// DealerPortal checkout model holds.
namespace nsoftware.InPay
{
    /// <summary>A payment card as the InPay components take it.</summary>
    public class EPCard
    {
        public string Number { get; set; }

        public int ExpMonth { get; set; }

        public int ExpYear { get; set; }

        public string CVVData { get; set; }
    }
}
