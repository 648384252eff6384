// Stand-in for HarmonyX's PatchAll(Type), which Lib.Harmony lacks: patches only what that class declares.
namespace HarmonyLib
{
    public static class HarmonyXExtensions
    {
        public static void PatchAll(this Harmony harmony, System.Type type) => harmony.CreateClassProcessor(type).Patch();
    }
}
