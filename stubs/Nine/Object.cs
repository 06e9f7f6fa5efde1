// Stand-in for the engine runtime's base object (assembly Nine): only the members the content
// writers read.
namespace Nine
{
    using System.Collections.Generic;

    public class Object
    {
        public string Name { get; set; }

        public Dictionary<string, object> AttachedProperties { get; } = new Dictionary<string, object>();
    }
}
