/*
 * Runs after each successful TryInteractWith call. When the recipient is a prisoner in
 * interrogation mode without the cooldown, it extracts intel with the initiator as interrogator.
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
        public static void Postfix(bool __result, Pawn ___pawn, Pawn recipient)
        {
            if (__result && recipient.IsPrisoner && recipient.guest?.ExclusiveInteractionMode?.defName == "Syterio_Interrogate"
                && !recipient.health.hediffSet.HasHediff(SyterioDefOf.Syterio_InterrogationCooldown))
            {
                InterrogationUtility.ExecuteIntelExtraction(___pawn, recipient);
            }
        }
    }
}
