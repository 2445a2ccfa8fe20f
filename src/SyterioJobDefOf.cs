/*
 * Binds the interrogation job def by name into a static field when defs load.
 */
using RimWorld;
using Verse;

namespace SelneDex
{
    [DefOf]
    public static class SyterioJobDefOf
    {
        public static JobDef PrisonerAttemptInterrogation;

        static SyterioJobDefOf()
        {
            DefOfHelper.EnsureInitializedInCtor(typeof(SyterioJobDefOf));
        }
    }
}
