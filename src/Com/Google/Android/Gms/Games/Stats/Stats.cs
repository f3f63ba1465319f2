/*
 * Declares a loader that takes a GoogleApiClient and a bool and returns a PendingResult typed by
 * Stats_LoadPlayerStatsResultObject.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{	
	public interface Stats
	{
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
