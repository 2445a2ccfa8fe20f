/*
 * Runs after each TryInteractWith call, whether or not the interaction succeeded. When the
 * recipient is a prisoner in interrogation mode, it extracts intel with the initiator as
 * interrogator.
 */
using HarmonyLib;
using RimWorld;
using Verse;

namespace SelneDex
{
    [HarmonyPatch(typeof(Pawn_InteractionsTracker), "TryInteractWith")]
    public static class Patch_InterrogationEffect
    {
        [HarmonyPostfix]
        public static void Postfix(Pawn ___pawn, Pawn recipient)
        {
            if (recipient.IsPrisoner && recipient.guest?.ExclusiveInteractionMode?.defName == "Syterio_Interrogate")
            {
                InterrogationUtility.ExecuteIntelExtraction(___pawn, recipient);
            }
        }
    }
}
