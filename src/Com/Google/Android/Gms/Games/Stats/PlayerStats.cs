/*
 * Declares per-player statistics getters, such as session, purchase and spending figures, and a
 * Stats service. Its loadPlayerStats call takes an API client and a bool and returns a pending
 * result of a load-result object. Stats_LoadPlayerStatsResult extends Result, so a caller can
 * check its Status alongside reading the PlayerStats it holds.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats {
	public interface PlayerStats {
	        float getAverageSessionLength();

	        float getChurnProbability();

	        int getDaysSinceLastPlayed();

	        int getNumberOfPurchases();

	        int getNumberOfSessions();

	        float getSessionPercentile();

	        float getSpendPercentile();

	        float getSpendProbability();

	        float getHighSpenderProbability(); 

	        float getTotalSpendNext28Days();
	}

    public interface Stats
    {


        /// <summary>
        /// The call returns a PendingResult at once rather than the stats themselves.
        /// </summary>
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : Result
    {


        PlayerStats getPlayerStats();
    }
}
