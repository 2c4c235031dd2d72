/*
 * Carries paging and sorting input for grids; the Range and Required attributes take effect only
 * when a caller runs DataAnnotations validation.
 */
namespace RenreBex.BO
{
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Class for PageingSorting
    /// Purpose - This class describes all PageingSorting Fields.
    /// </summary>
    [DataContract]
    public class PageingSorting
    {
        /// <summary>
        /// Range allows 0, so Index may start at zero; Required on a non-nullable int always
        /// passes.
        /// </summary>
        [DataMember]
        [Required]
        [Range(0, Int32.MaxValue)]
        public Int32 Index { get; set; }

        [DataMember]
        [Range(1, Int32.MaxValue)]
        public Int32 RecordPerPage { get; set; }

        [DataMember]
        [Required]
        public String OrderBy { get; set; }

        [DataMember]
        [Required]
        public Boolean Direction { get; set; }

        [DataMember]
        public Boolean IsList { get; set; }
    }
}
