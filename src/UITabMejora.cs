/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Com.Google.Android.Gms.Games;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

public class UITabMejora:MonoBehaviour
{
	
}
