public partial class FileUpload
{
    protected global::Oblelor.Controls.FlashUpload fuUpload;
}
