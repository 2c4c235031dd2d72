/*
 * Carries one API definition, with its query and output settings, its provider and the users
 * assigned to it. It inherits TotalRecordCount from CommonDto, so a paged list of these can also
 * report the full match count.
 */
namespace RenreBex.BO
{
    public class APIDto : CommonDto
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string URL { get; set; }

        public string Query { get; set; }

        public string Plugins { get; set; }

        public string OutputFormat { get; set; }

        public string PrivateKey { get; set; }

        /// <summary>
        /// Derived from Users and never stored. A null or empty array gives 0; otherwise the result
        /// is the array length, so an API with three users reports 3.
        /// </summary>
        public int UserCount
        {
            get
            {
                if (Users != null && Users.Length > 0)
                {
                    return Users.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        public UserDto[] Users { get; set; }

        public string DSFileName { get; set; }

        public string ReportDesigner { get; set; }

        public string QueryGenerator { get; set; }

        public bool IsActive { get; set; }

        public int ProviderID { get; set; }

        public string DisplayName { get; set; }

        //for dynamic params binding 
        public string DynamicParams { get; set; }

        public bool UseDrill { get; set; }
    }
}
