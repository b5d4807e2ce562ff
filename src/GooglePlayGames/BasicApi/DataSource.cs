/*
 * Chooses whether data may come from a cache or only the network.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public enum DataSource 
	{
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1
	}
}
