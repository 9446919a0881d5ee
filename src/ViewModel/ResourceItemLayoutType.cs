/*
 * Three item layouts numbered 0 to 2: search, browse and thumbnail.
 */
namespace Cydenia.ViewModel
{
    public enum ResourceItemLayoutType
    {
        SearchLayout = 0,
        BrowseLayout,
        ThumbnailLayout,
    }
}
