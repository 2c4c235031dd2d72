namespace RenreBex.BO
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for Model Grid
    /// Purpose - This class describes all Model Grid Fields.
    /// </summary>
    [DataContract]
    public class GridModel
    {
        /// <summary>
        /// Users Result Property
        /// </summary>
        [DataMember]
        public Shopper[] UsersResult { get; set; }
        /// <summary>
        /// Roles Result Property
        /// </summary>
        [DataMember]
        public Role[] RolesResult { get; set; }

        /// <summary>
        /// Count and Index describe the paging of UsersResult and RolesResult.
        /// </summary>
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// Page or record position of this result set; the shown code does not fix whether it
        /// starts at zero or one.
        /// </summary>
        [DataMember]
        public int Index { get; set; }
    }
}
