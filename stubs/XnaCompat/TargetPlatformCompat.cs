// Stand-in for XNA's TargetPlatform.WindowsPhone, which MonoGame lacks: a static extension
// member on MonoGame's TargetPlatform giving a value no MonoGame platform uses, so the writers'
// WindowsPhone branches compile and are taken only when asked for. The class is in the global
// namespace so that writers which spell the type out in full, with no using of its namespace,
// find the member too.
using Microsoft.Xna.Framework.Content.Pipeline;

public static class TargetPlatformCompat
{
    extension(TargetPlatform)
    {
        public static TargetPlatform WindowsPhone => (TargetPlatform)100;
    }
}
