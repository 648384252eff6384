using HarmonyLib;
using UnityEngine;
using GameNetcodeStuff;
using System.Collections;

namespace CustomTurretSound
{
    [HarmonyPatch(typeof(Turret))]
    internal class TurretAudioPatch
    {
        // =================================================================
        // Parche que se ejecuta cuando las torretas aparecen en el mapa.
        // =================================================================
        [HarmonyPatch("Start")]
        [HarmonyPostfix]
        static void DisableDefaultDetectSound(Turret __instance)
        {
            // Al ponerlo a null, ya no reproducirá nada al cambiar a modo 'Detect'.
            __instance.detectPlayerSFX = null;
        }

        // =================================================================
        // PARCHE 2: Personalizamos el sonido y el mensaje
        // =================================================================
        [HarmonyPatch("SetTargetToPlayer")]
        [HarmonyPostfix]
        static void OnTurretDetectPlayer(Turret __instance, PlayerControllerB playerScript)
        {
            // Both the sound and the tip depend on the clip having loaded; a missing or failed
            // file also suppresses the on-screen warning.
            if (__instance != null && Plugin.CustomSeePlayerSFX != null)
            {
                // Ejecutamos nuestra lógica en una corrutina
                Plugin.Instance.StartCoroutine(PlayDelayedAudioAndTip(__instance, playerScript));
            }
        }

        /// <summary>
        /// Every SetTargetToPlayer call starts its own coroutine, so repeated retargeting within a
        /// second queues several plays and tips.
        /// </summary>
        private static IEnumerator PlayDelayedAudioAndTip(Turret turret, PlayerControllerB targetedPlayer)
        {
            // Esperamos 1 segundo (Retraso)
            yield return new WaitForSeconds(1f);

            // Paso 1: Reproducir el sonido
            if (turret != null && turret.mainAudio != null && Plugin.CustomSeePlayerSFX != null)
            {
                // Como eliminamos detectPlayerSFX al iniciar la torreta, 
                // este PlayOneShot será lo único que se escuche. ¡No se superponen!
                turret.mainAudio.PlayOneShot(Plugin.CustomSeePlayerSFX);
            }

            // Paso 2: Notificación en pantalla (Solo la ve la víctima)
            if (targetedPlayer != null &&
                targetedPlayer == GameNetworkManager.Instance.localPlayerController &&
                HUDManager.Instance != null)
            {
                // useSave is false so the tip is not remembered as already shown and can appear on
                // every detection.
                HUDManager.Instance.DisplayTip("¡PELIGRO!", "ME CORROOOOOOO", isWarning: true, useSave: false, prefsKey: "LC_Tip1");
            }
        }
    }
}
