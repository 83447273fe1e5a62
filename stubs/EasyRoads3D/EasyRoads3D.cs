// Stand-in for the EasyRoads3D road tool: src/ only names its namespace in a using line.
namespace EasyRoads3D
{
    internal static class Namespace { }
}

// Stand-in for UnityEngine.Networking: src/ only names the namespace in a using line.
namespace UnityEngine.Networking
{
    internal static class Namespace { }
}
