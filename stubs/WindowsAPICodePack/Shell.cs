// Stand-in for the WindowsAPICodePack-Shell package (not served here): EditPresets.xaml.cs
// imports its namespace and uses nothing from it, so the namespace alone.
namespace Microsoft.WindowsAPICodePack.Shell
{
}
