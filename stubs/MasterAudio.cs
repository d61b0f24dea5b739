// Stand-in for Master Audio: no sound; it keeps the playlist and the sounds played.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio;

public class PlaylistController {
    public enum PlaylistStates { Stopped, Playing }
    public PlaylistStates PlaylistState;
    public string PlaylistName;
}

public static class MasterAudio {
    public static PlaylistController OnlyPlaylistController = new();
    public static List<string> SoundsPlayed = new();

    public static void PlaySound(string soundGroupName) { SoundsPlayed.Add(soundGroupName); }

    public static void StartPlaylist(string playlistName) {
        // Each start makes a new controller, unlike Master Audio's single one.
        OnlyPlaylistController = new() { PlaylistName = playlistName, PlaylistState = PlaylistController.PlaylistStates.Playing };
    }
}
