// Stand-in for the engine runtime's transformable base object (assembly Nine).
namespace Nine
{
    using Microsoft.Xna.Framework;

    public class Transformable : Object
    {
        public Matrix Transform { get; set; } = Matrix.Identity;
    }
}
