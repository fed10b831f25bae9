// Stand-in for Xceed Zip for .NET's ZipEvents, a paid library that no package registry serves.
// The program only creates one, so the class is empty.
namespace Xceed.Zip
{
    public class ZipEvents
    {
    }
}
