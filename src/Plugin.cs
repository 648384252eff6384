/*
 * Loads TurretSeePlayer.wav from the plugin's own folder into a static AudioClip and applies the
 * TurretAudioPatch Harmony patches. The patches read CustomSeePlayerSFX and start coroutines on
 * Instance. The load runs asynchronously, so the clip stays null until it completes and the
 * patches skip playback until then.
 */
using BepInEx;
using GameNetcodeStuff;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using HarmonyLib;

namespace CustomTurretSound
{
    [BepInPlugin("MeldaNor.TurretMeCorro", "Turret - Me Corro", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        public static AudioClip CustomSeePlayerSFX;
        public static Plugin Instance;

        // Campo para llevar el control de los parches
        private Harmony _harmony;

        private void Awake()
        {
            // Set before patching so the patches have an object to run their coroutines on.
            Instance = this;

            // Delegamos la aplicación de los parches a la clase TurretAudioPatch
            _harmony = new Harmony("MeldaNor.TurretMeCorro");
            _harmony.PatchAll(typeof(TurretAudioPatch));

            StartCoroutine(LoadAudioFile());
        }

        private IEnumerator LoadAudioFile()
        {
            string dllFolder = Path.GetDirectoryName(this.Info.Location);
            string audioPath = Path.Combine(dllFolder, "TurretSeePlayer.wav");

            // If the file is missing, the clip stays null and turrets are left silent on
            // detection, because their default detect sound is cleared at Start.
            if (!File.Exists(audioPath))
            {
                Logger.LogError($"[TurretMeCorro] No se encontró el archivo: {audioPath}");
                yield break;
            }

            using UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip($"file://{audioPath}", AudioType.WAV);
            yield return www.SendWebRequest();

            if (www.result == UnityWebRequest.Result.Success)
            {
                CustomSeePlayerSFX = DownloadHandlerAudioClip.GetContent(www);
                CustomSeePlayerSFX.name = "TurretSeePlayer";
                Logger.LogInfo("[TurretMeCorro] ¡Sonido 'TurretSeePlayer.wav' cargado con éxito!");
            }
            else
            {
                Logger.LogError($"[TurretMeCorro] Error al cargar el audio: {www.error}");
            }
        }
    }
}
