/*
 * Direction flag; Upload is 0, so it is the default value.
 */
namespace Protection.Web.Interface.Enums
{
    public enum EUploadDownload
    {
        Upload = 0,
        Download
    }
}
