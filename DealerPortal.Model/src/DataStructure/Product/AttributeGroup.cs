/*
 * Groups concrete Attribute objects under a group name and an optional sort position. Product and
 * ProductDetailsSMABoost hold collections of these groups.
 */
using System;
using System.Collections.Generic;
using DealerPortal.Model.Contracts;
using DealerPortal.Model.Contracts.Product;
using DealerPortal.Model.DataStructure.Attribute;

namespace DealerPortal.Model.DataStructure.Product
{
  public class AttributeGroup: IAttributeGroup
    {
        public int Id { get; set; }
        public string GroupName { get; set; }
        public int? SortOrder { get; set; }
        public IEnumerable<DataStructure.Attribute.Attribute> Attributes {get;set;}

    }
}
