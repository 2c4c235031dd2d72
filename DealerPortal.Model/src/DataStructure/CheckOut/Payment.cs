namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;
    using System.Collections.Generic;
    using System.Web.Mvc;

    /// <summary>
    /// The card form model. ExpiryMonth and ExpiryYear hold dropdown options, not the chosen
    /// values.
    /// </summary>
    public class Payment : IPayment
    {
        /// <summary>
        /// Gets or sets the card number.
        /// </summary>
        public string CardNumber { get; set; }

        /// <summary>
        /// Gets or sets the CVC.
        /// </summary>
        public string CVC { get; set; }

        /// <summary>
        /// Gets or sets the expiry month.
        /// </summary>
        public List<SelectListItem> ExpiryMonth { get; set; }

        /// <summary>
        /// Gets or sets the expiry year.
        /// </summary>
        public List<SelectListItem> ExpiryYear { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// Error and ErrorMessage are separate strings, and IsSuccess is not derived from either.
        /// </summary>
        public string Error { get; set; }

        public bool IsSuccess { get; set; }

        public int Type { get; set; }

        public int CardType { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the method.
        /// </summary>
        /// <value>
        /// The method.
        /// </value>
        public string Method { get; set; }

    }
}
