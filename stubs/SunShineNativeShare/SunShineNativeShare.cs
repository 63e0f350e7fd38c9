// Stand-in for the SunShine native share plug-in (the device's share sheet, not rebuilt): prints
// what would be shared.
namespace SunShineNativeShare
{
    public class SunShineNativeShare
    {
        public const string TYPE_IMAGE = "image/png";

        public static void ShareSingleFile(string path, string fileType, string message, string title) =>
            System.Console.WriteLine("[share] " + title + ": " + message + " (" + fileType + " " + path + ")");
    }
}
