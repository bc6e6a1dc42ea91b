// Stand-in for the outside Unity.Licensing.Server.Shared namespace: the lease kinds the library
// maps to licence types.
namespace Unity.Licensing.Server.Shared
{
    public enum LeaseType
    {
        Floating,
        Borrow
    }
}
