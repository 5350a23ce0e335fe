/*
 * Builds triggers that change the combat stats of one player's unit types: forcing their
 * population costs, setting their DPS outright, and a pair of triggers that add DPS while another
 * player's population is at or above a count and remove it again below that count. Each method
 * names its triggers with the shared m_CurrentCTTriggerIndex and bumps it at the end, so repeated
 * calls get distinct trigger names.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    private void UtilsCT_ForcePlayerPopCosts(int player, List<string> units)
    {
        CreateTrigger("UtilsCT_POPCOST_" + m_CurrentCTTriggerIndex, true, false);
        foreach (string strUnitType in units)
        {
            TriggerEffect_ForcePopCost(player, strUnitType);
        }
        m_CurrentCTTriggerIndex++;
    }

    private void UtilsCT_ModifyUnitDPS(int player, List<string> units, float nDPS1, float nDPS2, float nDPS3, float nDPS4, bool bMelee)
    {
        CreateTrigger("UtilsCT_DPS_" + m_CurrentCTTriggerIndex, true, false);
        foreach (string strUnitType in units)
        {
            TriggerEffect_SetUnitDPS(player, strUnitType, nDPS1, nDPS2, nDPS3, nDPS4, bMelee);
        }
        m_CurrentCTTriggerIndex++;
    }

    /// <summary>
    /// Adds dps to the units of player while popPlayer's population is at least popCount, and
    /// takes it off again when it falls below: each trigger of the pair turns the other on.
    /// </summary>
    private void UtilsCT_SetDPSPopCheckToggle(float dps, List<string> units, int player, int popPlayer, int popCount, bool bMelee)
    {
        int triggerOn = CreateTrigger("UtilsCT_DPS_ON_" + m_CurrentCTTriggerIndex, true, false);
        TriggerCondition_PlayerPopulation(popPlayer, ">=", popCount);
        foreach (string strUnitType in units)
        {
            TriggerEffect_AddUnitDPS(player, strUnitType, dps, bMelee);
        }

        // Created inactive, so the bonus can only be taken off after the on trigger has added it.
        int triggerOff = CreateTrigger("UtilsCT_DPS_OFF_" + m_CurrentCTTriggerIndex, false, false);
        TriggerCondition_PlayerPopulation(popPlayer, "<", popCount);
        foreach (string strUnitType in units)
        {
            TriggerEffect_AddUnitDPS(player, strUnitType, -dps, bMelee);
        }
        // Reactivates the on trigger, so the bonus can be added again when the population climbs
        // back to popCount.
        TriggerEffect_FireEvent(triggerOn);

        // The on trigger's link to the off trigger can only be added now that triggerOff's ID
        // exists, so the code switches back to triggerOn to append it.
        SwitchToTrigger(triggerOn);
        TriggerEffect_FireEvent(triggerOff);
        m_CurrentCTTriggerIndex++;
    }
}
