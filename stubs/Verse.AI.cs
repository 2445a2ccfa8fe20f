/*
 * Stand-in for the game (Verse.AI), with the host's steps that run a job.
 */
namespace Verse.AI;

public enum TargetIndex { A }
public enum PathEndMode { Touch }
public enum ToilCompleteMode { Instant, Delay, PatherArrival }
public enum RandomSocialMode { Normal, Off }
public class Job { public JobDef def; public LocalTargetInfo targetA; public LocalTargetInfo GetTarget(TargetIndex index) => targetA; }
public static class JobMaker { public static Job MakeJob(JobDef def, LocalTargetInfo targetA) => new() { def = def, targetA = targetA }; }
public static class JobFailReason { public static string Reason; public static void Is(string reason) => Reason = reason; }

public class Toil
{
    public Action initAction, tickAction;
    public ToilCompleteMode defaultCompleteMode;
    public int defaultDuration;
    public RandomSocialMode socialMode;
    public Toil WithProgressBarToilDelay(TargetIndex index) => this;
}

public static class Toils_General
{
    public static Toil Wait(int ticks) => new() { defaultCompleteMode = ToilCompleteMode.Delay, defaultDuration = ticks };
    public static Toil Do(Action action) => new() { initAction = action };
}

public static class Toils_Goto { public static Toil GotoThing(TargetIndex index, PathEndMode endMode) => new() { defaultCompleteMode = ToilCompleteMode.PatherArrival }; }

public static class ToilFailConditions
{
    /// <summary>
    /// Replaces any earlier condition instead of adding to a list, and a null target throws here,
    /// where RimWorld ends the job.
    /// </summary>
    public static void FailOnDespawnedOrNull(this JobDriver driver, TargetIndex index) => driver.failed = () => driver.job.GetTarget(index).Thing.Map == null;
    /// <summary>
    /// Never ends the job; RimWorld fails it when the target is burning.
    /// </summary>
    public static void FailOnBurningImmobile(this JobDriver driver, TargetIndex index) { }
}

public abstract class JobDriver
{
    public Pawn pawn;
    public Job job;
    public bool ended;
    internal Func<bool> failed = () => false;
    IEnumerator<Toil> toils;
    int ticksLeft;
    public LocalTargetInfo TargetA => job.targetA;
    public abstract bool TryMakePreToilReservations(bool errorOnFailed);
    protected abstract IEnumerable<Toil> MakeNewToils();

    public static JobDriver Start(Pawn pawn, Job job)
    {
        var driver = (JobDriver)Activator.CreateInstance(job.def.driverClass);
        (driver.pawn, driver.job, driver.toils) = (pawn, job, driver.MakeNewToils().GetEnumerator());
        if (driver.TryMakePreToilReservations(false)) driver.NextToil();
        else driver.ended = true;
        return driver;
    }

    public void Tick()
    {
        if (!ended && failed()) End();
        if (ended) return;
        var toil = toils.Current;
        toil.tickAction?.Invoke();
        // Puts the pawn on the target at once, where RimWorld walks it there over ticks.
        if (toil.defaultCompleteMode == ToilCompleteMode.PatherArrival) pawn.Position = TargetA.Thing.Position;
        if (toil.defaultCompleteMode != ToilCompleteMode.Delay || --ticksLeft == 0) NextToil();
    }

    void NextToil()
    {
        if (!toils.MoveNext()) { End(); return; }
        ticksLeft = toils.Current.defaultDuration;
        toils.Current.initAction?.Invoke();
        if (toils.Current.defaultCompleteMode == ToilCompleteMode.Instant) NextToil();
    }

    void End() { ended = true; TargetA.Thing.reservedBy = null; }
}
