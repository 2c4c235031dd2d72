/*
 * Declares a card payment form model: card number and code entry, expiry month and year choices as
 * MVC select list items, and outcome fields for success, errors and method.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IPayment
    {
        string CardNumber { get; set; }
        string CVC { get; set; }
        List<SelectListItem> ExpiryMonth { get; set; }
        List<SelectListItem> ExpiryYear { get; set; }
        int Id { get; set; }
        string Error { get; set; }
        bool IsSuccess { get; set; }
        int Type { get; set; }
        int CardType { get; set; }
        string ErrorMessage { get; set; }
        string Method { get; set; }
    }
}
