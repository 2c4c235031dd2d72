// Stand-in for SolrNet (not served here): one field change of an atomic update.
namespace SolrNet
{
    /// <summary>How an atomic update changes a field.</summary>
    public enum AtomicUpdateType
    {
        Add,
        Set,
        Inc,
        Remove
    }

    /// <summary>Changes one field of a stored document without resending the document.</summary>
    public class AtomicUpdateSpec
    {
        public AtomicUpdateSpec(string field, AtomicUpdateType type, string value)
        {
            Field = field;
            Type = type;
            Value = value;
        }

        public string Field { get; private set; }

        public AtomicUpdateType Type { get; private set; }

        public string Value { get; private set; }
    }
}
