// Stand-in for System.Xaml's AttachableMemberIdentifier (System.Xaml is not in .NET on Linux):
// only what the pipeline's Content classes use; equal when both the declaring type and the
// member name are equal.
namespace System.Xaml
{
    public class AttachableMemberIdentifier : IEquatable<AttachableMemberIdentifier>
    {
        public AttachableMemberIdentifier(Type declaringType, string memberName)
        {
            DeclaringType = declaringType;
            MemberName = memberName;
        }

        public Type DeclaringType { get; private set; }

        public string MemberName { get; private set; }

        public bool Equals(AttachableMemberIdentifier other)
        {
            return other != null && other.DeclaringType == DeclaringType && other.MemberName == MemberName;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AttachableMemberIdentifier);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(DeclaringType, MemberName);
        }
    }
}
