// Placeholders for namespaces the scripts import but do not use: Unity's UnityEngine.Advertisements
// and UnityEngine.SocialPlatforms, and the asset-store package namespace kakera.
namespace UnityEngine.Advertisements
{
    public static class Advertisement { }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}

namespace kakera
{
    public class Unimgpicker { }
}
