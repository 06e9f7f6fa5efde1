// Stand-in for the engine runtime's Octree<T> (assembly Nine): only the type, which
// ModelCollisionContent.CollisionTree is declared as.
namespace Nine
{
    public class Octree<T>
    {
    }
}
