/*
 * Holds one block of data with its format and format name, tied to its resource by ResourceId.
 * DataSize is read from the blob itself.
 */
namespace Cydenia.Model;

public class SubResource
{
    public long Id { get; set; }
    public long ResourceId { get; set; }
    public byte[] BlobData { get; set; }
    public int Format { get; set; }
    public string FormatName { get; set; }
    public bool Pick { get; set; }
    public int BlobSize { get; set; }

    public int DataSize
    {
        get
        {
            // Returns 0 when BlobData is null. It may differ from the stored BlobSize.
            return BlobData?.Length ?? 0;
        }
    }
}
