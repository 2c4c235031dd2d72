/*
 * Contract naming a theme together with its CssName and JSName strings.
 */
namespace DealerPortal.Model.Contracts.Theme
{
    public interface ITheme
    {
        string Name { get; set; }

        string CssName { get; set; }

        string JSName { get; set; }
    }
}
