/*
 * TypeIdentifier makes this enum type-equivalent to the Windows Media Player COM WMPPlayState.
 * Member order therefore fixes the values, from wmppsUndefined 0 to wmppsLast 12.
 */
using System.Runtime.InteropServices;

namespace WMPLib
{
    //
    // Summary:
    //     Specifies the possible play states for a player.
    [TypeIdentifier("6bf52a50-394a-11d3-b153-00c04f79faa6", "WMPLib.WMPPlayState")]
    public enum WMPPlayState
    {
        wmppsUndefined,
        wmppsStopped,
        wmppsPaused,
        wmppsPlaying,
        wmppsScanForward,
        wmppsScanReverse,
        wmppsBuffering,
        wmppsWaiting,
        wmppsMediaEnded,
        wmppsTransitioning,
        wmppsReady,
        wmppsReconnecting,
        wmppsLast
    }
}
