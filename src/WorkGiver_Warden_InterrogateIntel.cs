/*
 * Decides whether a warden should interrogate a prisoner and builds that job. HasJobOnThing keeps
 * only prisoners set to the interrogation mode who lack the cooldown hediff. JobOnThing then
 * requires that the warden can talk and can reserve the prisoner.
 */
using RimWorld;
using Verse;
using Verse.AI;

namespace SelneDex
{
    public class WorkGiver_Warden_InterrogateIntel : WorkGiver_Warden
    {
        public override bool HasJobOnThing(Pawn pawn, Thing t, bool forced = false)
        {
            if (!(t is Pawn targetPrisoner) || !ShouldTakeCareOfPrisoner(pawn, t, forced))
                return false;

            // A null guest or mode makes the comparison fail, so such pawns are skipped.
            if (targetPrisoner.guest?.ExclusiveInteractionMode?.defName != "Syterio_Interrogate")
                return false;

            if (targetPrisoner.health.hediffSet.HasHediff(SyterioDefOf.Syterio_InterrogationCooldown))
            {
                JobFailReason.Is("Prisoner interrogated too recently.");
                return false;
            }

            return true;
        }

        public override Job JobOnThing(Pawn pawn, Thing t, bool forced = false)
        {
            if (pawn.health.capacities.CapableOf(PawnCapacityDefOf.Talking) &&
                pawn.CanReserve(t, 1, -1, null, forced))
            {
                return JobMaker.MakeJob(SyterioDefOf.PrisonerAttemptInterrogation, t);
            }
            return null;
        }
    }
}
