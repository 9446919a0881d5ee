/*
 * Four kinds of buffer content: raw blob, XML, JSON and string.
 */
namespace Cydenia.Services
{
    internal enum BufferType
    {
        Blob,
        XML,
        Json,
        String
    };
}
