/*
 * Describes one setting: a numeric ID, a name, and a value kept as text.
 */
namespace RenreBex.BO
{
    public interface ISiteSetting
    {
        int ID { get; set; }
        string Name { get; set; }
        string Value { get; set; }
    }
}
