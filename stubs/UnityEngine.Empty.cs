// Stand-ins for Unity's UnityEngine.Advertisements and UnityEngine.SocialPlatforms: the scripts only
// name them in a using line, so each holds one empty placeholder type to exist at all.
namespace UnityEngine.Advertisements
{
    internal static class Placeholder
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class Placeholder
    {
    }
}
