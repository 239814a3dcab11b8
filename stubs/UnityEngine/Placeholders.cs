// A stand-in for the Unity engine: namespaces that the scripts name only in using lines. A
// namespace reaches another assembly only through a type, so each holds one placeholder.
namespace UnityEngine.UI
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.EventSystems
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.Collections
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.Rendering
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.Events
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.Networking
{
    internal class Placeholder
    {
    }
}

namespace UnityEngine.Tilemaps
{
    internal class Placeholder
    {
    }
}
