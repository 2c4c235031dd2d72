/*
 * Holds a theme's name with its css file and javascript file strings.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetTheme_Result
    {
        public string Name { get; set; }
        public string cssfile { get; set; }
        public string javascriptfile { get; set; }
    }
}
