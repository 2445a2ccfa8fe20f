/*
 * When the item is used, this generates a work-site opportunity quest with a random threat budget,
 * registers it and sends its letter. If the quest script is missing, it logs an error instead.
 */
using RimWorld;
using RimWorld.QuestGen;
using Verse;

namespace SelneDex
{
    public class CompUseEffect_RevealWorkCamp : CompUseEffect
    {
        public override void DoEffect(Pawn usedBy)
        {
            base.DoEffect(usedBy);

            // Returns null rather than throwing when the def is missing, which the else branch
            // handles.
            var questScript = DefDatabase<QuestScriptDef>.GetNamedSilentFail("OpportunitySite_WorkSite");

            if (questScript != null)
            {
                var slate = new Slate();

                // Randomização
                float randomPoints = Rand.Range(3000f, 20000f);
                // The reward is half the points, so 8000 points gives 4000.
                float rewardAmount = randomPoints * 0.5f;

                slate.Set("points", randomPoints);
                slate.Set("rewardValue", rewardAmount);
                slate.Set("timeoutTicks", 900000); // 15 dias

                var quest = QuestGen.Generate(questScript, slate);

                // Generation may yield null, in which case nothing is added or announced.
                if (quest != null)
                {
                    Find.QuestManager.Add(quest);
                    QuestUtility.SendLetterQuestAvailable(quest);
                    Log.Message($"[SelneDex] Intel decifrada! Dificuldade sorteada: {randomPoints} pontos. Recompensa estimada: {rewardAmount}");
                }
            }
            else
            {
                Log.Error("[SelneDex] Falha ao localizar OpportunitySite_WorkSite.");
            }

        }
    }
}
