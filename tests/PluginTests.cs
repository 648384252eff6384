/*
 * Tests start the plug-in once against a local player, then capture console output around frame
 * runs to see what a turret's targeting writes. The console writer, the game clock and
 * Plugin.CustomSeePlayerSFX are shared by every test.
 */
using System;
using System.IO;
using CustomTurretSound;
using GameNetcodeStuff;
using UnityEngine;
using Xunit;

public class PluginTests
{
    static readonly StringWriter console = new() { NewLine = "\n" };
    static readonly PlayerControllerB local = new();

    // Started once, as the loader does: each start applies the patches again.
    static PluginTests()
    {
        Console.SetOut(console);
        GameNetworkManager.Instance.localPlayerController = local;
        new GameObject().AddComponent<Plugin>();
        // One frame lets coroutines started while the plug-in was added run before any test.
        MonoBehaviour.RunFrame(0.1f);
    }

    static string Written(Action action)
    {
        // Clearing first keeps earlier output out of the result.
        console.GetStringBuilder().Clear();
        action();
        return console.ToString();
    }

    [Fact]
    public void LoadsTheWavBesideItsDll() => Assert.Equal("TurretSeePlayer", Plugin.CustomSeePlayerSFX.name);

    [Fact]
    public void SpawnedTurretHasNoDefaultSound() => Assert.Null(new GameObject().AddComponent<Turret>().detectPlayerSFX);

    [Fact]
    public void TargetingPlaysTheClipAfterASecondAndWarnsOnlyTheLocalPlayer()
    {
        var turret = new GameObject().AddComponent<Turret>();
        // The 0.9 seconds stay under the one-second wait, so nothing is written; the next 0.2
        // seconds cross it.
        Assert.Empty(Written(() => { turret.SetTargetToPlayer(local); MonoBehaviour.RunFrame(0.9f); }));
        Assert.Equal("[Audio] TurretSeePlayer\n[Tip] ¡PELIGRO!: ME CORROOOOOOO (warning: True)\n", Written(() => MonoBehaviour.RunFrame(0.2f)));
        Assert.Equal("[Audio] TurretSeePlayer\n", Written(() => { turret.SetTargetToPlayer(new PlayerControllerB()); MonoBehaviour.RunFrame(1.1f); }));
    }

    [Fact]
    public void WithNoClipADetectionPlaysNothing()
    {
        AudioClip loaded = Plugin.CustomSeePlayerSFX;
        Plugin.CustomSeePlayerSFX = null;
        var turret = new GameObject().AddComponent<Turret>();
        // The finally block restores the clip because other tests read the same static field.
        try { Assert.Empty(Written(() => { turret.SetTargetToPlayer(local); MonoBehaviour.RunFrame(1.1f); })); }
        finally { Plugin.CustomSeePlayerSFX = loaded; }
    }
}
