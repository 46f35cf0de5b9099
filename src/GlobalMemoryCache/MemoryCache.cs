using System;
using LansaLor.CRMInfoCollection;

namespace LansaLor.GlobalMemoryCache
{
    /// <summary>
    /// Data kept in memory while the app runs: Login fills it, the screens read it.
    /// </summary>
    public static class MemoryCache
    {
        public static Info_HDTV_Options[] HDTV_OPTION_ARRAY;
        public static DateTime DATA_SYNC_TIME;
    }
}
