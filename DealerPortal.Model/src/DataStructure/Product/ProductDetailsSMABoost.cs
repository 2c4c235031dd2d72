/*
 * Reduced product record: id, type, item number and description, an image list plus single and 360
 * image strings, make/model entries, and attributes both as a flat list and in groups.
 */
using DealerPortal.Model.Datastructure.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductDetailsSMABoost
    {
        public int ProductId { get; set; }
        public int? ProductTypeId { get; set; }
        public string ItemNo { get; set; }
        public string Description { get; set; }
        public List<string> Images { get; set; }
        public string Image360 { get; set; }
        public string Image { get; set; }
        public List<MakeModel> MakeModelList { get; set; }
        public List<DataStructure.Attribute.Attribute> Attribute { get; set; }
        public List<DataStructure.Product.AttributeGroup> AttributeGroup { get; set; }
    }
}
