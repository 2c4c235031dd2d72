/*
 * Contract for home page parts: header and footer share one concrete type, plus a navigation menu.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IHomePage
    {
        Datastructure.Common.HeaderFooter Header { get; set; }

        Datastructure.Common.HeaderFooter Footer { get; set; }

        Datastructure.Common.NavigationMenu NavigationMenu { get; set; }
    }
}
