/*
 * Base class for models that carry request context (website and customer ids, product settings,
 * header and footer) plus a result envelope of IsSuccess, Message and an untyped Result.
 * SearchSuggestion, ShoppingCart and WishList derive from it.
 */
using DealerPortal.Model.Contracts;
using DealerPortal.Model.Datastructure.Common;
using DealerPortal.Model.Datastructure.Product;
using System;
using System.Collections.Generic;

namespace DealerPortal.Model.DataStructure
{
    public class BaseEntity : IBaseEntity, IDisposable
    {
        public int WebsiteId { get; set; }
        public int CustomerId { get; set; }
        public List<SiteSettings> ProductConfiguration { get; set; }
        public List<DealerPortal.Model.Datastructure.Common.HeaderFooter> Header { get; set; }
        public List<DealerPortal.Model.Datastructure.Common.HeaderFooter> Footer { get; set; }
        
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Typed as object, so readers must cast it to the type the producer stored.
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Only calls GC.SuppressFinalize and releases nothing, so a using block over this type has
        /// no further effect.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

    }
}
