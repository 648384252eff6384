// Stand-in for the game's classes that the plug-in patches or calls.
using System;
using GameNetcodeStuff;
using UnityEngine;

namespace GameNetcodeStuff
{
    public class PlayerControllerB : MonoBehaviour { }
}

public class Turret : MonoBehaviour
{
    public AudioClip detectPlayerSFX = new() { name = "detectPlayerSFX" };
    public AudioSource mainAudio = new();

    private void Start() { }

    // Entering detect mode plays the default detection sound.
    public void SetTargetToPlayer(PlayerControllerB playerScript)
    {
        if (detectPlayerSFX != null) mainAudio.PlayOneShot(detectPlayerSFX);
    }
}

public class GameNetworkManager
{
    public static GameNetworkManager Instance { get; } = new();
    public PlayerControllerB localPlayerController;
}

public class HUDManager
{
    public static HUDManager Instance { get; } = new();

    /// <summary>
    /// Prints the tip and ignores useSave and prefsKey, where the game shows it on the HUD.
    /// </summary>
    public void DisplayTip(string headerText, string bodyText, bool isWarning, bool useSave, string prefsKey) =>
        Console.WriteLine($"[Tip] {headerText}: {bodyText} (warning: {isWarning})");
}
