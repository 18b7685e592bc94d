/*
 * Passes a trace message, its details and nesting level, along with the sending provider, to
 * handlers.
 */
namespace SOLRALOR.Q7.Base
{
    public class TraceArgs
    {
        public string Message { get; set; }
        public string MessageDetails { get; set; }
        public int NestingLevel { get; set; }
    }

    public delegate void TraceDelegate(ProviderBase sender, TraceArgs args);
}
