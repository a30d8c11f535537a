// Stand-in for the App42 C# SDK: the social service, referenced only as a field type.
namespace com.shephertz.app42.paas.sdk.csharp.social {
	public class SocialService {
	}
}
