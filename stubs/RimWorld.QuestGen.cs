/*
 * Stand-in for the game (RimWorld.QuestGen).
 */
namespace RimWorld.QuestGen;

public class Slate : Dictionary<string, object> { public void Set<T>(string name, T var) => this[name] = var; }

/// <summary>
/// Runs no quest script nodes, unlike RimWorld.
/// </summary>
public static class QuestGen { public static Quest Generate(QuestScriptDef root, Slate slate) => new() { root = root, vars = slate }; }
