/*
 * Builds an IOException subtype whose message is a composite format string filled with the given
 * arguments.
 */
using System.IO;

public sealed class TableException : System.IO.IOException
{
    internal TableException(string message) : base(message) { }

    internal static TableException ErrorReader(string fort, params object[] args)
    {
        var message = string.Format(fort, args);
        return new TableException(message);
    }
}
