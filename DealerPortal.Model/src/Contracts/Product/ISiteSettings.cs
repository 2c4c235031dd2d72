/*
 * Contract for one site setting: a DataTypeId with a Name and a string Value.
 */
namespace DealerPortal.Model.Contracts.Product
{
    public interface ISiteSettings
    {
        int DataTypeId { get; set; }

        string Name { get; set; }

        string Value { get; set; }
    }
}
