/*
 * Builds resource paths inside the running application's assembly and loads images from them.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace SlXnaDemoLib
{
    public static class Global
    {
        private static String ProjectName;

        static Global()
        {
            // Keeps the text before the first comma of the assembly's full name, e.g. "Demo,
            // Culture=neutral" gives "Demo".
            ProjectName = Application.Current.GetType().Assembly.FullName.Split(',')[0];
        }

        public static String ProjectPath(String uri)
        {
            // E.g. "ui/a.png" becomes "/Demo;component/Resource/ui/a.png".
            return String.Format("/{0};component/Resource/{1}", ProjectName, uri);
        }

        public static BitmapImage GetImage(String uri)
        {
            return new BitmapImage(new Uri(ProjectPath(uri), UriKind.Relative));
        }
    }
}
