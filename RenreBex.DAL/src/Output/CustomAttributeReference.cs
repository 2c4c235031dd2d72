/*
 * Names a custom attribute reference and holds the filters that point to it. The constructor
 * starts that collection empty, so it is not null after construction.
 */
using System.Collections.Generic;

namespace RenreBex.DAL.Output
{
    public class CustomAttributeReference
    {
        public CustomAttributeReference()
        {
            this.CustomProductAttributeFilters = new HashSet<CustomProductAttributeFilter>();
        }

        public int ID { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CustomProductAttributeFilter> CustomProductAttributeFilters { get; set; }
    }
}
