/*
 * Internal enum with a single member, None, whose value is 0.
 */
namespace InternalTypes
{
    internal enum EmptyKind
    {
        None,
    }
}
