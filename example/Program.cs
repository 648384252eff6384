// Does the host's part that the loader and the game do here: starts the plug-in, spawns a turret and runs frames.
using CustomTurretSound;
using GameNetcodeStuff;
using UnityEngine;

GameNetworkManager.Instance.localPlayerController = new PlayerControllerB();
new GameObject().AddComponent<Plugin>();
MonoBehaviour.RunFrame(0.1f);

var turret = new GameObject().AddComponent<Turret>();
turret.SetTargetToPlayer(GameNetworkManager.Instance.localPlayerController);
turret.SetTargetToPlayer(new PlayerControllerB());
for (int frame = 0; frame < 20; frame++) MonoBehaviour.RunFrame(0.1f);
