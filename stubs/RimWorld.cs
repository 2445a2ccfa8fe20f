/*
 * Stand-in for the game (RimWorld).
 */
using System.Runtime.CompilerServices;
using Verse;
using Verse.AI;

namespace RimWorld;

public class DefOf : Attribute { }
public class PawnCapacityDef : Def { }
public class MessageTypeDef : Def { }
public class InteractionDef : Def { }
public class PrisonerInteractionModeDef : Def { }
public class QuestScriptDef : Def { }
public class Quest { public QuestScriptDef root; public Dictionary<string, object> vars; }
public static class PawnCapacityDefOf { public static PawnCapacityDef Talking = new(); }
public static class MessageTypeDefOf { public static MessageTypeDef PositiveEvent = new(); }

public static class DefOfHelper { public static void EnsureInitializedInCtor(Type defOf) { } }

public class CompProperties_UseEffect : CompProperties { }
public class CompUseEffect : ThingComp { public virtual void DoEffect(Pawn usedBy) { } }
public class CompProperties_Usable : CompProperties { public CompProperties_Usable() => compClass = typeof(CompUsable); }
public class CompUsable : ThingComp { public void UsedBy(Pawn user) { foreach (var effect in parent.comps.OfType<CompUseEffect>()) effect.DoEffect(user); } }
public class Pawn_GuestTracker { public float resistance; public PrisonerInteractionModeDef ExclusiveInteractionMode; }

public class Pawn_InteractionsTracker
{
    readonly Pawn pawn;
    public Pawn_InteractionsTracker(Pawn pawn) => this.pawn = pawn;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TryInteractWith(Pawn recipient, InteractionDef intDef) => pawn.health.capacities.CapableOf(PawnCapacityDefOf.Talking);
}

/// <summary>
/// Builds a new worker on every access, while RimWorld creates one per def and reuses it.
/// </summary>
public class WorkGiverDef : Def { public Type giverClass; public WorkGiver_Scanner Worker => (WorkGiver_Scanner)Activator.CreateInstance(giverClass); }

public class WorkGiver_Scanner
{
    public virtual bool HasJobOnThing(Pawn pawn, Thing t, bool forced = false) => false;
    public virtual Job JobOnThing(Pawn pawn, Thing t, bool forced = false) => null;
}

public class WorkGiver_Warden : WorkGiver_Scanner
{
    protected bool ShouldTakeCareOfPrisoner(Pawn warden, Thing prisoner, bool forced) => prisoner is Pawn { IsPrisoner: true } && prisoner.Map == warden.Map;
}

public static class QuestUtility { public static void SendLetterQuestAvailable(Quest quest) => Log.Message("Letter: new quest " + quest.root.defName); }
