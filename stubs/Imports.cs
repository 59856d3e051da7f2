// Stand-ins for the namespaces that the scripts import and use nothing from: the ads SDK
// (UnityEngine.Advertisements), the share SDK (cn.sharesdk.unity3d) and Garlic.
namespace UnityEngine.Advertisements
{
}

namespace cn.sharesdk.unity3d
{
}

namespace Garlic
{
}
