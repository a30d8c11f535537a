/*
 * Declares two static text fields and App42 scoreboard and social service references, none of
 * which Start or Update touches.
 */
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.social;
using com.shephertz.app42.paas.sdk.csharp.game;

public class SocialStatusText : MonoBehaviour
{
	public static string errorText = string.Empty;
	public static string leaderBoardText = string.Empty;

	ScoreBoardService leaderboardService;
	SocialService socialService ;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
