/*
 * Declares three option sets for the container, covering unregistered types, duplicate
 * implementations and failed named resolution.
 */
namespace TinyIoC
{
    public enum UnregisteredResolutionActions
    {
        AttemptResolve,

        Fail,

        GenericsOnly
    }

    public enum DuplicateImplementationActions
    {
        RegisterSingle,

        RegisterMultiple,

        Fail
    }

    public enum NamedResolutionFailureActions
    {
        AttemptUnnamedResolution,

        Fail
    }
}
