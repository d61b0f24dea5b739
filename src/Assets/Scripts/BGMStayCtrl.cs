/*
 * Starts the playlist named MusicName 0.1 s after Start, unless the only playlist controller is
 * already playing that playlist.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class BGMStayCtrl : MonoBehaviour {


    public string MusicName = "Cover";
    void Start () {
        Invoke("PlayBGM", 0.1f);
	}

    void PlayBGM()
    {
        if (MasterAudio.OnlyPlaylistController.PlaylistState != PlaylistController.PlaylistStates.Playing)
        {
            MasterAudio.StartPlaylist(MusicName);
        }
        if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
        {
            MasterAudio.StartPlaylist(MusicName);
        }
    }
}
