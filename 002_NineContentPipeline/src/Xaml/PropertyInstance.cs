namespace Nine.Content.Pipeline.Xaml
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Names one member of one object: the key under which XamlSerializer.SerializationData keeps
    /// the value to write for that member. Two instances are equal when they name the same parent
    /// object (by reference) and the same member.
    /// </summary>
    public class PropertyInstance
    {
        private readonly object parent;
        private readonly string member;

        public PropertyInstance(object parent, string member)
        {
            this.parent = parent;
            this.member = member;
        }

        public override bool Equals(object obj)
        {
            var other = obj as PropertyInstance;
            return other != null && ReferenceEquals(other.parent, parent) && other.member == member;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(parent) ^ (member != null ? member.GetHashCode() : 0);
        }
    }
}
