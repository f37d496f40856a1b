// Stand-in for SmartFramework namespaces that the SSCC wizard's screens import without using anything from them
// (SmartFramework.Sage50c.Engine, SmartFramework.Core.Interfaces.BSO).
namespace SmartFramework.Sage50c.Engine
{
    /// <summary>The framework's engine namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}

namespace SmartFramework.Core.Interfaces.BSO
{
    /// <summary>The framework's business-object interfaces namespace, which the add-in imports without using anything from it.</summary>
    internal static class Placeholder
    {
    }
}
