// Stand-in for System.Xaml's IAttachedPropertyStore (System.Xaml is not in .NET on Linux):
// only the members the pipeline's Content classes implement.
namespace System.Xaml
{
    using System.Collections.Generic;

    public interface IAttachedPropertyStore
    {
        int PropertyCount { get; }

        void CopyPropertiesTo(KeyValuePair<AttachableMemberIdentifier, object>[] array, int index);

        bool RemoveProperty(AttachableMemberIdentifier attachableMemberIdentifier);

        void SetProperty(AttachableMemberIdentifier attachableMemberIdentifier, object value);

        bool TryGetProperty(AttachableMemberIdentifier attachableMemberIdentifier, out object value);
    }
}
