/*
 * Holds the interrogation job, cooldown hediff and intel document defs, which the game fills by
 * name when defs load.
 */
using RimWorld;
using Verse;

namespace SelneDex
{
    [DefOf]
    public static class SyterioDefOf
    {
        public static JobDef PrisonerAttemptInterrogation;
        public static HediffDef Syterio_InterrogationCooldown;
        public static ThingDef Syterio_IntelDocument;

        static SyterioDefOf()
        {
            DefOfHelper.EnsureInitializedInCtor(typeof(SyterioDefOf));
        }
    }
}
