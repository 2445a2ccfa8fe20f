/*
 * Plays the game's part through the stand-in in stubs/: starts the mod and runs its jobs.
 */
#:project ../src/SelneDex.csproj
#:property TargetFrameworks=net10.0
#:property PublishAot=false
using RimWorld;
using SelneDex;
using Verse;
using Verse.AI;

// Reads every def file in ./Defs, fills the mod's DefOf fields from them and runs its static
// constructors, so all lookups below need this call first.
LoadedModManager.LoadMod(".", typeof(SyterioDefOf).Assembly);
var (map, mode) = (new Map(), DefDatabase<PrisonerInteractionModeDef>.GetNamed("Syterio_Interrogate"));
// Only the first prisoner starts in interrogation mode; the second, with lower resistance, has
// none yet.
Pawn warden = new(), first = new() { guest = new() { resistance = 0.8f, ExclusiveInteractionMode = mode } }, second = new() { guest = new() { resistance = 0.4f } };
// Each pawn gets x equal to the things already placed times four, so the three pawns stand at x 0,
// 4 and 8 on one map.
foreach (var pawn in new[] { warden, first, second }) GenPlace.TryPlaceThing(pawn, new(map.things.Count * 4, 0, 0), map, ThingPlaceMode.Near);
void Show(string step, Pawn p) => Console.WriteLine($"{step}: resistance {p.guest.resistance}, hediffs {p.health.hediffSet.Count}, documents {map.things.Count(t => t is not Pawn)}");

var giver = DefDatabase<WorkGiverDef>.GetNamed("Syterio_InterrogateIntel").Worker;
// The job is made only if the giver offers it; the loop then ticks until the driver ends, counting
// ticks.
var (driver, ticks) = (JobDriver.Start(warden, giver.HasJobOnThing(warden, first) ? giver.JobOnThing(warden, first) : null), 0);
for (; !driver.ended; ticks++) driver.Tick();
Show($"Job of {ticks} ticks", first);
Console.WriteLine($"Jobs now: {giver.HasJobOnThing(warden, first)} {giver.HasJobOnThing(warden, second)}, reason: {JobFailReason.Reason}");
// One chat before the second prisoner is put in interrogation mode and two after, to compare their
// effect.
warden.interactions.TryInteractWith(second, null);
second.guest.ExclusiveInteractionMode = mode;
warden.interactions.TryInteractWith(second, null);
warden.interactions.TryInteractWith(second, null);
driver = JobDriver.Start(warden, JobMaker.MakeJob(SyterioJobDefOf.PrisonerAttemptInterrogation, second));
// Clearing Map is how the stub tells that the target has despawned.
second.Map = null;
driver.Tick();
Show($"Chats; job ended {driver.ended} on despawn", second);
// Assumes the last thing placed on the map is a document carrying CompUsable.
var usable = ((ThingWithComps)map.things.Last()).GetComp<CompUsable>();
usable.UsedBy(warden);
// The same document is used before and after this quest script def exists.
DefDatabase<QuestScriptDef>.Add(new() { defName = "OpportunitySite_WorkSite" });
usable.UsedBy(warden);
Find.QuestManager.ForEach(quest => Console.WriteLine(string.Join(", ", quest.vars)));
