// Stand-in de los tipos de GooglePlayGames y de los servicios de Google Play que solo se nombran
// en las firmas de las interfaces incluidas (servicio de inicio de sesión, no reconstruido):
// declaraciones vacías.
namespace GooglePlayGames
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { Success = 0 }

    public class PlayerStats { }

    public struct PlayGamesClientConfiguration { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
