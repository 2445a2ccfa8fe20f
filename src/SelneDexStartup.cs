/*
 * Applies the mod's Harmony patches when the game starts the mod.
 */
using HarmonyLib;
using Verse;

namespace SelneDex
{
    [StaticConstructorOnStartup]
    public static class SelneDexStartup
    {
        static SelneDexStartup()
        {
            new Harmony("selnedex.interrogation").PatchAll();
        }
    }
}
