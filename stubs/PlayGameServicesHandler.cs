// Stand-in for the games sign-in service with its achievements and leaderboard (not the service
// itself): the sign-in is a local switch, and every request is only printed.
using System;
using UnityEngine;

public class PlayGameServicesHandler
{
    public delegate void PlayGamesSiginIn(bool signedIn);

    public static event PlayGamesSiginIn PlayGamesSignInEvent;

    public static readonly PlayGameServicesHandler Instance = new PlayGameServicesHandler();

    bool signedIn;

    public bool IsSignedIn()
    {
        return signedIn;
    }

    public void PlayGamesButtonClick()
    {
        signedIn = !signedIn;
        Debug.Log("Games signed in: " + signedIn);
        PlayGamesSignInEvent?.Invoke(signedIn);
    }

    public void UnlockAchievement(int index)
    {
        Debug.Log("Games achievement unlocked: " + index);
    }

    public void PushScoreToLeaderBoard(long score, Action<bool> callback)
    {
        Debug.Log("Games score pushed: " + score);
    }

    public void ShowAcheivements()
    {
        Debug.Log("Games achievements shown");
    }

    public void ShowLeaderBoard(string board)
    {
        Debug.Log("Games leaderboard shown");
    }
}
