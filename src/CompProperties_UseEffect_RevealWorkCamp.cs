/*
 * Points these use-effect properties at the work-camp reveal comp, so using the item runs it.
 */
using RimWorld;

namespace SelneDex
{
    public class CompProperties_UseEffect_RevealWorkCamp : CompProperties_UseEffect
    {
        public CompProperties_UseEffect_RevealWorkCamp()
        {
            compClass = typeof(CompUseEffect_RevealWorkCamp);
        }
    }
}
