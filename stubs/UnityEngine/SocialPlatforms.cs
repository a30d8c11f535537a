// Stand-in for the Unity engine: the UnityEngine.SocialPlatforms namespace (no type is used; an empty namespace does not reach other assemblies)
namespace UnityEngine.SocialPlatforms
{
	static class NamespaceMarker { }
}
