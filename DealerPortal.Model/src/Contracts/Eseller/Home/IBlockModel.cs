/*
 * Contract for a home page block with sort order, active and deleted flags, title and value. It
 * owns a list of concrete BlockModelContent items.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Eseller.Home
{
    public interface IBlockModel
    {
        int Id { get; set; }

        string Name { get; set; }

        int SortOrder { get; set; }

        bool IsActive { get; set; }

        /// <summary>
        /// IsActive and IsDeleted are separate flags, and each is set on its own.
        /// </summary>
        bool IsDeleted { get; set; }

        string Title { get; set; }

        string Value { get; set; }

        List<Datastructure.ESeller.Home.BlockModelContent> BlockContent { get; set; }
    }
}
