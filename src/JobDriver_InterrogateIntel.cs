/*
 * Drives the interrogation job. The warden walks to the prisoner, then waits 400 ticks facing them
 * with a progress bar, then runs intel extraction once. The job fails if the prisoner despawns, or
 * burns while immobile.
 */
using System.Collections.Generic;
using RimWorld;
using Verse;
using Verse.AI;

namespace SelneDex
{
    public class JobDriver_InterrogateIntel : JobDriver
    {
        protected Pawn Prisoner => (Pawn)job.GetTarget(TargetIndex.A).Thing;

        public override bool TryMakePreToilReservations(bool errorOnFailed)
        {
            // A single-claimant reservation keeps a second warden from running a parallel session
            // on the same prisoner.
            return pawn.Reserve(TargetA, job, 1, -1, null, errorOnFailed);
        }

        protected override IEnumerable<Toil> MakeNewToils()
        {
            this.FailOnDespawnedOrNull(TargetIndex.A);
            this.FailOnBurningImmobile(TargetIndex.A);
            yield return Toils_Goto.GotoThing(TargetIndex.A, PathEndMode.Touch);

            // Total Work: 400 Ticks (6.6 segundos)
            Toil interrogateToil = Toils_General.Wait(400);
            interrogateToil.WithProgressBarToilDelay(TargetIndex.A);
            // Disables random social chats during the wait.
            interrogateToil.socialMode = RandomSocialMode.Off;
            interrogateToil.tickAction = delegate
            {
                pawn.rotationTracker.FaceTarget(TargetA);
            };
            yield return interrogateToil;

            // Finaliza e aplica o efeito
            yield return Toils_General.Do(delegate
            {
                InterrogationUtility.ExecuteIntelExtraction(pawn, Prisoner);
            });
        }
    }
}
