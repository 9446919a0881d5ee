namespace Cydenia.Controls
{
    /// <summary>
    /// Plain mutable holder; all four string properties are nullable and unvalidated
    /// auto-properties.
    /// </summary>
    public class BreadcrumbFolder
    {
        public string? Name { get; set; }
        public string? Address { get; set; }
        public string? ParentAddress { get; set; }
        public string? DisplayName { get; set; }
    }
}
