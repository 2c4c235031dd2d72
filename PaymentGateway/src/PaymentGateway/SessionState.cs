/*
 * Holds one session's cache and four byte buffers for request, response, error and session values.
 * The constructor calls Reset, which replaces the cache and calls F() on each buffer.
 */
namespace PaymentGateway
{
    internal sealed class SessionState
    {
        public DirEntryList cache = new DirEntryList();
        public ByteBuilder requestValues = new ByteBuilder();
        public ByteBuilder responseValues = new ByteBuilder();
        public ByteBuilder errorValues = new ByteBuilder();
        public ByteBuilder sessionValues = new ByteBuilder();
        internal SessionState()
        {
            Reset();
        }
        internal int Reset()
        {
            // A new list is assigned before Clear, and Reset always returns 0.
            cache = new DirEntryList();
            cache.Clear();
            requestValues.F();
            responseValues.F();
            errorValues.F();
            sessionValues.F();
            return 0;
        }
    }
}
