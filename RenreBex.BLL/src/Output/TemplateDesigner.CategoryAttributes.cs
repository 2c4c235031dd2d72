using System.Collections.Generic;
using System.Linq;

namespace RenreBex.BLL.Output
{
    public partial class TemplateDesigner
    {
        /// <summary>
        /// The names of the attributes that categories carry (category attribute values), each
        /// once, sorted by name.
        /// </summary>
        public List<string> GetAllCategoryAttributes()
        {
            return (from cav in _entities.CategoryAttributeValues
                    join att in _entities.Attributes on cav.AttributeID equals att.ID
                    select att.Name).Distinct().OrderBy(name => name).ToList();
        }
    }
}
