// Stand-in for Telerik.Blazor.Components.Upload.UploadFileInfo from the Telerik UI for Blazor
// package, which the package registry does not serve. It holds the one member the models read:
// the uploaded file's Name.
namespace Telerik.Blazor.Components.Upload
{
    public class UploadFileInfo
    {
        public string? Name { get; set; }
    }
}
