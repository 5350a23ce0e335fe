public partial class RMScript : RandomMap
{
    bool m_AttackManagementReady = false;

    /// <summary>
    /// Sets ATTACK_COMPLETE to 0 at the start, once; every camp and every deploy checks it.
    /// </summary>
    private void UtilsAH_InitAttackManagement()
    {
        if (m_AttackManagementReady)
        {
            return;
        }
        m_AttackManagementReady = true;
        CreateTrigger("UtilsAH_ATTACK_INIT", true, false);
        TriggerEffect_SetQuestVar("ATTACK_COMPLETE", 0);
    }

    /// <summary>
    /// After nSeconds ATTACK_COMPLETE is set to 1, which stops every camp and every deploy.
    /// </summary>
    private void UtilsAH_SetAttackComplete(float nSeconds)
    {
        CreateTrigger("UtilsAH_ATTACK_COMPLETE", true, false);
        TriggerCondition_Timer(nSeconds);
        TriggerEffect_SetQuestVar("ATTACK_COMPLETE", 1);
    }

    private int UtilsAH_AddTrigger_DEPLOY2(int nArmyID, int nPlayer, UnitDataSet UnitData, string strSpawnLoc, int nGroupIndex)
    {
        int triggerID = CreateTrigger("UtilsAH_DEPLOY_" + nGroupIndex, true, false);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        if (UnitData.m_MaintainCount > 0)
        {
            TriggerCondition_PlayerUnitCount(nPlayer, UnitData.m_UnitType, "<", UnitData.m_MaintainCount);
        }
        TriggerEffect_ArmyDeploy(nPlayer, nArmyID, UnitData.m_UnitType, strSpawnLoc, UnitData.m_UnitsPerGroup, "true");
        return triggerID;
    }

    private void UtilsAH_AddTrigger_DELAY(float nDelay, int nInitTrigger, int nGroupIndex)
    {
        SwitchToTrigger(nInitTrigger);
        SetTriggerActive(false);
        CreateTrigger("UtilsAH_DELAY_" + nGroupIndex, true, false);
        TriggerCondition_Timer(nDelay);
        TriggerEffect_FireEvent(nInitTrigger);
    }

    /// <summary>
    /// The loop trigger starts inactive and the deploy trigger turns it on, so the loop begins
    /// after the first deploy and not at game start.
    /// </summary>
    private void UtilsAH_AddTrigger_LOOP(float nLoopInterval, int nInitTrigger, int nGroupIndex, int nArmyID, int nPlayer)
    {
        int loopTrigger = CreateTrigger("UtilsAH_LOOP_" + nGroupIndex, false, false, true);
        TriggerCondition_Timer(nLoopInterval);
        TriggerEffect_FireEvent(nInitTrigger);
        SwitchToTrigger(nInitTrigger);
        TriggerEffect_FireEvent(loopTrigger);
    }

    private void UtilsAH_AddGrouping(int player, string grouping, float x, float z, string prefix, int campIndex, bool bRotate)
    {
        PlaceGrouping(player, grouping, x, z, prefix + campIndex + "_GROUPING", bRotate ? RandInt(0, 359) : 0);
    }
}
