/*
 * Describes a user with a site, access key, email, KeyGenCode value and a long request count
 * limit.
 */
namespace RenreBex.BO
{
    public class UserDto
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public int SiteID { get; set; }

        public string AccessKey { get; set; }

        public string EmailID { get; set; }

        public string KeyGenCode { get; set; }

        public long MaxRequestCount { get; set; }
    }
}
