/*
 * Stand-in for the game (Verse), with the host's step that starts a mod.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RimWorld;
using Verse.AI;

namespace Verse;

/// <summary>
/// One table for all def types, so the same defName in two types overwrites; RimWorld keeps a
/// database per type.
/// </summary>
public class Def { public string defName; internal static readonly Dictionary<string, Def> All = new(); }
public class HediffDef : Def { }
public class JobDef : Def { public Type driverClass; }
public class StaticConstructorOnStartup : Attribute { }

public static class DefDatabase<T> where T : Def
{
    public static void Add(T def) => Def.All[def.defName] = def;
    /// <summary>
    /// A missing name throws here; RimWorld logs an error and returns null.
    /// </summary>
    public static T GetNamed(string defName) => (T)Def.All[defName];
    public static T GetNamedSilentFail(string defName) => Def.All.TryGetValue(defName, out var def) ? def as T : null;
}

public static class LoadedModManager
{
    public static void LoadMod(string root, Assembly assembly)
    {
        foreach (Def def in Directory.GetFiles(root + "/Defs").SelectMany(f => XDocument.Load(f).Root.Elements()).Select(e => Read(e, TypeNamed(e.Name.LocalName))))
            Def.All[def.defName] = def;
        foreach (var field in assembly.GetTypes().Where(t => t.IsDefined(typeof(DefOf))).SelectMany(t => t.GetFields()))
            field.SetValue(null, Def.All[field.Name]);
        foreach (var type in assembly.GetTypes().Where(t => t.IsDefined(typeof(StaticConstructorOnStartup))))
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
    }

    static Type TypeNamed(string name) => AppDomain.CurrentDomain.GetAssemblies()
        .Select(a => a.GetType(name) ?? a.GetType("Verse." + name) ?? a.GetType("RimWorld." + name)).First(t => t != null);

    static object Read(XElement e, Type type)
    {
        type = e.Attribute("Class") is { } c ? TypeNamed(c.Value) : type;
        if (type == typeof(Type)) return TypeNamed(e.Value);
        if (type == typeof(string)) return e.Value;
        var obj = Activator.CreateInstance(type);
        foreach (var x in e.Elements())
            if (obj is System.Collections.IList list) list.Add(Read(x, type.GetGenericArguments()[0]));
            else if (type.GetField(x.Name.LocalName) is { } field) field.SetValue(obj, Read(x, field.FieldType));
        return obj;
    }
}

public static class Log { public static void Message(string text) => Console.WriteLine(text); public static void Error(string text) => Message("Error: " + text); }

public static class Messages { public static void Message(string text, MessageTypeDef type) => Log.Message(text); }
public static class Rand { public static float Range(float min, float max) => min + (float)new Random().NextDouble() * (max - min); }
public static class Find { public static readonly List<Quest> QuestManager = new(); }
public record struct IntVec3(int x, int y, int z);
public class LocalTargetInfo { public Thing Thing => this as Thing; }
public class ThingDef : Def { public Type thingClass; public List<CompProperties> comps = new(); }
public class CompProperties { public Type compClass; }
public class ThingComp { public ThingWithComps parent; }
public class Map { public List<Thing> things = new(); }
public class Thing : LocalTargetInfo { public ThingDef def; public IntVec3 Position; public Map Map; public Pawn reservedBy; }
/// <summary>
/// Throws when no comp matches, where RimWorld returns null.
/// </summary>
public class ThingWithComps : Thing { public List<ThingComp> comps = new(); public T GetComp<T>() => comps.OfType<T>().First(); }
public enum ThingPlaceMode { Near }

public static class ThingMaker
{
    public static Thing MakeThing(ThingDef def)
    {
        var thing = (ThingWithComps)Activator.CreateInstance(def.thingClass);
        thing.def = def;
        foreach (var props in def.comps) thing.comps.Add((ThingComp)Activator.CreateInstance(props.compClass));
        thing.comps.ForEach(comp => comp.parent = thing);
        return thing;
    }
}

public static class GenPlace
{
    public static bool TryPlaceThing(Thing thing, IntVec3 cell, Map map, ThingPlaceMode mode)
    {
        (thing.Position, thing.Map) = (cell, map);
        map.things.Add(thing);
        return true;
    }
}

public class Pawn : ThingWithComps
{
    public Pawn_HealthTracker health = new();
    public Pawn_GuestTracker guest;
    public Pawn_RotationTracker rotationTracker = new();
    public Pawn_InteractionsTracker interactions;
    public Pawn() => interactions = new(this);
    /// <summary>
    /// Any pawn with a guest tracker counts as a prisoner, unlike RimWorld, which checks the guest
    /// status.
    /// </summary>
    public bool IsPrisoner => guest != null;

    public bool CanReserve(LocalTargetInfo target, int maxPawns, int stackCount, Def layer, bool ignoreOtherReservations) => target.Thing.reservedBy is null || target.Thing.reservedBy == this;

    public bool Reserve(LocalTargetInfo target, Job job, int maxPawns, int stackCount, Def layer, bool errorOnFailed) => CanReserve(target, maxPawns, stackCount, layer, false) && (target.Thing.reservedBy = this) == this;
}

public class Pawn_HealthTracker { public HediffSet hediffSet = new(); public PawnCapacitiesHandler capacities = new(); public void AddHediff(HediffDef def) => hediffSet.Add(def); }
public class HediffSet : List<HediffDef> { public bool HasHediff(HediffDef def) => Contains(def); }
/// <summary>
/// The list holds capacities the pawn lacks, so an empty list means capable of all; RimWorld
/// computes capacity from health.
/// </summary>
public class PawnCapacitiesHandler : List<PawnCapacityDef> { public bool CapableOf(PawnCapacityDef def) => !Contains(def); }
public class Pawn_RotationTracker { public void FaceTarget(LocalTargetInfo target) { } }
