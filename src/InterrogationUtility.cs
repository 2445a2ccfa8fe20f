/*
 * Applies the outcome of one interrogation. The prisoner gets a cooldown hediff, a document is
 * dropped near the interrogator, and resistance falls by 0.5 but not below zero, so 0.3 becomes 0.
 */
using RimWorld;
using Verse;
using System;

namespace SelneDex
{
    public static class InterrogationUtility
    {
        public static void ExecuteIntelExtraction(Pawn interrogator, Pawn prisoner)
        {
            // Aplica o Cooldown se ainda não houver
            if (!prisoner.health.hediffSet.HasHediff(SyterioDefOf.Syterio_InterrogationCooldown))
            {
                // The check stops repeat calls from stacking the hediff, and its presence is what
                // blocks new jobs.
                prisoner.health.AddHediff(SyterioDefOf.Syterio_InterrogationCooldown);
            }

            // Entrega o Intel
            if (SyterioDefOf.Syterio_IntelDocument != null)
            {
                Thing intel = ThingMaker.MakeThing(SyterioDefOf.Syterio_IntelDocument);
                // Near placement falls back to nearby cells.
                GenPlace.TryPlaceThing(intel, interrogator.Position, interrogator.Map, ThingPlaceMode.Near);
                Messages.Message("Success! Intel document obtained.", MessageTypeDefOf.PositiveEvent);
            }

            // Reduz resistência residual
            prisoner.guest.resistance = Math.Max(0f, prisoner.guest.resistance - 0.5f);
        }
    }
}
