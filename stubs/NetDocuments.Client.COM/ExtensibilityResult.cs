// Stand-in for the client library, which cannot be had here: the result codes that the stand-in's events report.
namespace NetDocuments.Client.COM
{
    public enum ExtensibilityResult
    {
        Success,
        Failure,
        Cancel
    }
}
