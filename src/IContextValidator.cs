/*
 * Tells whether context-bound data fits the context; validation details optional.
 */
namespace Unity.Licensing.EntitlementResolver
{
    public interface IContextValidator
    {
        bool IsValidInContext(IContextBoundData contextBoundData, ContextValidation contextValidation = null);
    }
}
