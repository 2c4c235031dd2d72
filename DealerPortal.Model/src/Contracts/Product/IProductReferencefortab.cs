/*
 * Internal contract, visible only in this assembly, for a referenced product: its id, catalog item
 * number, type id and image.
 */
using System;
namespace DealerPortal.Model.Contracts.Product
{
    interface IProductReferencefortab
    {
        int Productid { get; set; }

        string Catalogitemno { get; set; }

        int ProductTypeID { get; set; }

        String ProductImage { get; set; }
    }
}
