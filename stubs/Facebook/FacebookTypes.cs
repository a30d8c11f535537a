// Stand-in for the Facebook Unity SDK: the delegates and HTTP method of namespace Facebook.
namespace Facebook {
	public delegate void InitDelegate ();
	public delegate void FacebookDelegate (FBResult result);
	public delegate void HideUnityDelegate (bool isUnityShown);

	public enum HttpMethod { GET, POST, DELETE }
}
