// Stand-in for the browser plug-in host's bitmap image: only the constructor from a Uri and
// UriSource; it loads nothing.
namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public Uri UriSource { get; set; }

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }
    }
}
