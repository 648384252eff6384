// Stand-in for the BepInEx plug-in loader: the plug-in's attribute, base class, info and logger.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class PluginInfo
    {
        public string Location;
    }

    public class ManualLogSource
    {
        public void LogInfo(object data) => Console.WriteLine($"[Info] {data}");
        public void LogError(object data) => Console.WriteLine($"[Error] {data}");
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        public PluginInfo Info => new() { Location = GetType().Assembly.Location };
        protected ManualLogSource Logger { get; } = new();
    }
}
