/*
 * Groups allow or restrict rules by the kind of thing they govern: products, categories,
 * suppliers, locations and assemblies. Each nested class pairs a nullable IsAllowed flag with an
 * array of targets and the arrays of customers, companies and groups the rule covers. The outer
 * class has no members of its own and only scopes these types. None of them reads from a data row,
 * so callers fill every array and flag, and unset arrays stay null.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
   [DataContract]
   public class AllowedAndRestrictedRules
    {
       public AllowedAndRestrictedRules()
       {

       }

       /// <summary>
       /// Rule over products: the listed customers, companies and groups are allowed or restricted
       /// according to IsAllowed.
       /// </summary>
       [DataContract]
       public class ProductRules
       {
           /// <summary>
           /// Being nullable, IsAllowed has three states: true, false, and null when no value was
           /// set.
           /// </summary>
           [DataMember]
           public bool? IsAllowed { get; set; }

           [DataMember]
           public Product[] Products { get; set; }

           /// <summary>
           /// Customer.Detail is a type nested inside Customer, not Customer itself.
           /// </summary>
           [DataMember]
           public Customer.Detail[] Customers { get; set; }

           [DataMember]
           public Company[] Companys { get; set; }

           [DataMember]
           public Groups[] Groups { get; set; }
       }

       /// <summary>
       /// Same shape as ProductRules, with categories as the targets.
       /// </summary>
       [DataContract]
       public class CategoryRules
       {
           [DataMember]
           public bool? IsAllowed { get; set; }

           [DataMember]
           public Category[] Categories { get; set; }

           [DataMember]
           public Customer.Detail[] Customers { get; set; }

           [DataMember]
           public Company[] Companys { get; set; }

           [DataMember]
           public Groups[] Groups { get; set; }
       }

       /// <summary>
       /// Same shape, with suppliers as the targets.
       /// </summary>
       [DataContract]
       public class SupplierRules
       {
           [DataMember]
           public bool? IsAllowed { get; set; }

           [DataMember]
           public Supplier[] Suppliers { get; set; }

           [DataMember]
           public Customer.Detail[] Customers { get; set; }

           [DataMember]
           public Company[] Companys { get; set; }

           [DataMember]
           public Groups[] Groups { get; set; }
       }

       /// <summary>
       /// Same shape, with locations as the targets.
       /// </summary>
       [DataContract]
       public class LocationRules
       {
           [DataMember]
           public bool? IsAllowed { get; set; }

           [DataMember]
           public Location[] Locations { get; set; }

           [DataMember]
           public Customer.Detail[] Customers { get; set; }

           [DataMember]
           public Company[] Companys { get; set; }

           [DataMember]
           public Groups[] Groups { get; set; }
       }

       /// <summary>
       /// Same shape, with assemblies as the targets.
       /// </summary>
       [DataContract]
       public class AssembliesRules
       {
           [DataMember]
           public bool? IsAllowed { get; set; }

           [DataMember]
           public Assemblies[] Assemblies { get; set; }

           [DataMember]
           public Customer.Detail[] Customers { get; set; }

           [DataMember]
           public Company[] Companys { get; set; }

           [DataMember]
           public Groups[] Groups { get; set; }
       }

    }
}
