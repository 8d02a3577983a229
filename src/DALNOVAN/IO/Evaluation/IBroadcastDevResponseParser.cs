/*
 * Declares a parser that takes a broadcast response string, returns a bool from Parse, and exposes
 * the parsed result.
 */
#pragma warning disable 1591


namespace DALNOVAN.IO.Evaluation
{
    internal interface IBroadcastDevResponseParser
    {
        bool Parse(string broadcastResponse);
        BroadcastDevResponseEventArgs Response { get; }
    }
}
