/*
 * One customer row: a nullable ID, a name and an ERP reference id.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class GetAllCustomer_Result
    {
        public Nullable<int> ID { get; set; }
        public string Name { get; set; }
        public string ERPRefID { get; set; }
    }
}
