/*
 * Builds enemy spawning for a scenario-driven map out of engine triggers, armies and placed
 * objects, all declared up front while the map is generated. The camp builders place an optional
 * factory object, then wire a repeating spawn trigger that deploys one unit at the factory's
 * position into a shared army and fires a move trigger that sends that army to a target. The
 * AI-attack helpers reduce their overloads to Core_AIAttack, which builds a deploy trigger per
 * unit group with optional delay, looping and AI-function effects. The m_CurrentCampIndex and
 * m_CurrentGroupIndex counters go into every name, so repeated calls produce distinct armies and
 * triggers. Main runs the generation steps in a fixed order and stops early if no scenario file is
 * given.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap {

    /// <summary>
    /// Places one factory unit inside spawnArea and wires its spawn, move and optional start
    /// triggers, returning the spawn trigger's ID, or -1 when spawnArea is null or strFactoryUnit
    /// is empty. That early return comes before m_CurrentCampIndex is incremented, so the next camp
    /// reuses the index. Passing nPredefinedArmyID other than -1 lets several camps deploy into one
    /// army.
    /// </summary>
    public int Core_MakeCampInArea(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, Area spawnArea, float nEdgeDist, float nClassDist, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, int nPredefinedArmyID) {
        if (spawnArea == null || string.IsNullOrEmpty(strFactoryUnit))
        {
            return -1;
        }

        float x = 0f;
        float z = 0f;
        string prefix = "UtilsCA_CAMPA_";
        string deployedUnitOwnership = "true";
        string spawnedArmyTriggerLocString = null;
        int triggerMoveArmyID = -1;
        int triggerLoopID = -1;
        int triggerActivateActiveSpawnTrigger = -1;
        int activeSpawnDeployArmyID = -1;
        // Units deployed by the spawn trigger join this army, and the move triggers below order
        // this same army.
        int deployingArmyID = nPredefinedArmyID;
        if (deployingArmyID == -1)
        {
            deployingArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }
        ObjectDef camp = new ObjectDef(prefix + m_CurrentCampIndex + "_FACTORY");
        camp.AddItem(strFactoryUnit, 1);
        camp.AddToClass(cSpawnerClass);
        // Zero or negative distances add no constraint, so the factory may sit at the area's edge
        // or next to other spawners of the same class.
        if (nEdgeDist > 0f)
        {
            Constraint e = new EdgeDistanceConstraint(prefix + m_CurrentCampIndex + "_EDGE", spawnArea, nEdgeDist);
            camp.AddConstraint(e);
        }
        if (nClassDist > 0f)
        {
            Constraint cd = new ClassDistanceConstraint(prefix + m_CurrentCampIndex + "_CLASS", cSpawnerClass, nClassDist);
            camp.AddConstraint(cd);
        }
        camp.PlaceInArea(playerID, spawnArea);
        // The spawn point is read back from the unit actually placed, not from the area, so
        // deploys happen where the factory really is.
        GetUnitPosition(camp.GetUnitPlacedOfPlayer(playerID), out x, out z);
        spawnedArmyTriggerLocString = GetTriggerLocationString(x, z);
        // This second army holds only the factory, so the distance condition below can test
        // whether the factory still stands near its spawn point.
        activeSpawnDeployArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_SPAWN");
        AddUnitsToArmy(playerID, activeSpawnDeployArmyID, camp.mID);
        if (! string.IsNullOrEmpty(strCampGrouping)) {
            // The offsets shift the grouping away from the factory; the prefix and camp index are
            // passed along with them.
            UtilsAH_AddGrouping(playerID, strCampGrouping, x + offsetX, z + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }
        if (!string.IsNullOrEmpty(strTargetLoc)) {
            if (bForceArmy) {
                // The loop trigger's ID is handed to the move effect below, which connects its
                // repeat every 19 seconds to the move.
                triggerLoopID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(19f);
                TriggerEffect_ArmyMove(playerID, deployingArmyID, strTargetLoc);
            }
            // The move trigger has no condition of its own; the spawn trigger fires it after each
            // deploy.
            triggerMoveArmyID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            TriggerEffect_ArmyMove(playerID, deployingArmyID, strTargetLoc, "true", triggerLoopID);
        }
        // Conditions and effects that follow attach to this spawn trigger until another trigger is
        // created.
        triggerActivateActiveSpawnTrigger = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);
        TriggerCondition_Timer(nSpawnInterval);
        if (activeSpawnDeployArmyID > -1)
        {
            // Passes only while the factory army is within 10 of the factory's recorded position.
            TriggerCondition_ArmyDistanceToPoint(playerID, activeSpawnDeployArmyID, spawnedArmyTriggerLocString, "<", 10);
        }
        if (MaintainCount > 0)
        {
            // With MaintainCount 3, deploys stop while the player owns 3 or more strDeployUnit and
            // resume when the count falls to 2.
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }
        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            // The named quest variable acts as a stop switch: any nonzero value blocks this camp's
            // spawns.
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }
        // Both the population cap and ATTACK_COMPLETE are checked by every camp, so setting
        // ATTACK_COMPLETE to nonzero stops them all.
        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, deployingArmyID, strDeployUnit, spawnedArmyTriggerLocString, 1, deployedUnitOwnership);
        if (triggerMoveArmyID > -1)
        {
            // Each deploy also reissues the move order, so new units head for strTargetLoc
            // straight away.
            TriggerEffect_FireEvent(triggerMoveArmyID);
        }
        if (nStartDelay > 0f)
        {
            // This deactivates the spawn trigger just built; the start trigger created next fires
            // it once nStartDelay seconds have passed.
            SetTriggerActive(false);
            CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(triggerActivateActiveSpawnTrigger);
        }
        m_CurrentCampIndex++;
        return triggerActivateActiveSpawnTrigger;
    }

    /// <summary>
    /// Same wiring as Core_MakeCampInArea, but placed around locX/locZ within the min and max
    /// factory distances plus any extra constraints, with a caller-set loop delay. With an empty
    /// strFactoryUnit no factory or factory army is made, and units spawn at the fixed point.
    /// </summary>
    public int Core_MakeCampAtLoc(int playerID, string strFactoryUnit, string strDeployUnit, float nStartDelay, float nSpawnInterval, string strTargetLoc, bool bForceArmy, Class cSpawnerClass, float locX, float locZ, string strCampGrouping, float offsetX, float offsetZ, bool bRotate, string strReqQuestVar, int MaintainCount, List<Constraint> factoryConstraints, float minFactoryDistance, float maxFactoryDistance, float nLoopDelay, int nPredefinedArmyID)
    {
        float x = 0f;
        float z = 0f;
        string prefix = "UtilsCA_CAMPL_";
        string deployedUnitOwnership = "true";
        string spawnedArmyTriggerLocString = null;
        int triggerMoveArmyID = -1;
        int triggerLoopID = -1;
        int activeSpawnDeployArmyID = -1;
        int deployingArmyID = nPredefinedArmyID;
        if (deployingArmyID == -1)
        {
            deployingArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_DEPLOY");
        }

        if (!string.IsNullOrEmpty(strFactoryUnit))
        {
            ObjectDef camp = new ObjectDef(prefix + m_CurrentCampIndex + "_FACTORY");
            camp.AddItem(strFactoryUnit, 1);
            camp.SetMinDistance(minFactoryDistance);
            camp.SetMaxDistance(maxFactoryDistance);
            camp.AddToClass(cSpawnerClass);

            // A null list adds nothing; each constraint is added to the factory definition in list
            // order.
            if (factoryConstraints != null)
            {
                foreach (Constraint c in factoryConstraints)
                {
                    camp.AddConstraint(c);
                }
            }

            camp.PlaceAtLoc(playerID, locX, locZ);
            GetUnitPosition(camp.GetUnitPlacedOfPlayer(playerID), out x, out z);
            spawnedArmyTriggerLocString = GetTriggerLocationString(x, z);
            activeSpawnDeployArmyID = CreateArmy(playerID, prefix + m_CurrentCampIndex + "_ARMY_SPAWN");
            AddUnitsToArmy(playerID, activeSpawnDeployArmyID, camp.mID);
        }
        else
        {
            // Without a factory, locX and locZ are map fractions turned into meters, so the spawn
            // point is fixed and no factory-distance condition is added later.
            x = XFractionToMeters(locX);
            z = ZFractionToMeters(locZ);
            spawnedArmyTriggerLocString = GetTriggerLocationString(x, z);
        }

        if (!string.IsNullOrEmpty(strCampGrouping))
        {
            UtilsAH_AddGrouping(playerID, strCampGrouping, x + offsetX, z + offsetZ, prefix, m_CurrentCampIndex, bRotate);
        }

        if (!string.IsNullOrEmpty(strTargetLoc))
        {
            if (bForceArmy)
            {
                // The loop trigger's ID is handed to the move effect below, so the repeat every
                // nLoopDelay seconds is connected to the move.
                triggerLoopID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_LOOP", false, false, true);
                TriggerCondition_Timer(nLoopDelay);
                TriggerEffect_ArmyMove(playerID, deployingArmyID, strTargetLoc);
            }
            triggerMoveArmyID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_MOVE", false, false);
            // triggerLoopID stays -1 when bForceArmy is false, so the move effect has no loop to
            // connect.
            TriggerEffect_ArmyMove(playerID, deployingArmyID, strTargetLoc, "true", triggerLoopID);
        }

        int triggerID = CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_SPAWN", true, false, true);

        // Short spawn intervals get a higher priority.
        if (nSpawnInterval <= 5f)
        {
            // With nSpawnInterval 5 the priority is set to 4; with 6 no priority is set.
            SetTriggerPriority(4);
        }

        TriggerCondition_Timer(nSpawnInterval);

        if (activeSpawnDeployArmyID > -1)
        {
            TriggerCondition_ArmyDistanceToPoint(playerID, activeSpawnDeployArmyID, spawnedArmyTriggerLocString, "<", 10);
        }
        if (MaintainCount > 0)
        {
            TriggerCondition_PlayerUnitCount(playerID, strDeployUnit, "<", MaintainCount);
        }
        if (!string.IsNullOrEmpty(strReqQuestVar))
        {
            TriggerCondition_QuestVarCheck(strReqQuestVar, "==", 0);
        }
        TriggerCondition_PlayerPopulation(playerID, "<", m_MaxPopAllowed);
        TriggerCondition_QuestVarCheck("ATTACK_COMPLETE", "==", 0);
        TriggerEffect_ArmyDeploy(playerID, deployingArmyID, strDeployUnit, spawnedArmyTriggerLocString, 1, deployedUnitOwnership);

        if (triggerMoveArmyID > -1)
        {
            TriggerEffect_FireEvent(triggerMoveArmyID);
        }

        if (nStartDelay > 0f)
        {
            SetTriggerActive(false);
            CreateTrigger(prefix + m_CurrentCampIndex + "_TRIGGER_START", true, false);
            TriggerCondition_Timer(nStartDelay);
            TriggerEffect_FireEvent(triggerID);
        }

        m_CurrentCampIndex++;
        return triggerID;
    }

    /// <summary>
    /// Overloads that take no nMaintainCount pass -1 for it.
    /// </summary>
    public int UtilsAA_SpawnAIAttack(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, List<string> SpawnLocList, string strAIFunc)
    {
        return UtilsAA_SpawnAIAttack(nDelay, nPlayer, strUnitType, nUnitsPerGroup, -1, SpawnLocList, strAIFunc);
    }
    public int UtilsAA_SpawnAIAttack(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nMaintainCount, List<string> SpawnLocList, string strAIFunc)
    {
        // Wraps the single unit type into a UnitDataSet so every overload reaches Core_AIAttack
        // with the same data.
        UnitDataSet UnitData = new UnitDataSet(strUnitType, nUnitsPerGroup, nMaintainCount);

        int NumSpawnLocations = SpawnLocList.Count;
        // One location is picked per call, from index 0 up to Count - 1.
        int Rand = RandInt(0, NumSpawnLocations - 1);
        string SpawnLocArea = SpawnLocList[Rand];

        return Core_AIAttack(nDelay, nPlayer, UnitData, SpawnLocArea, strAIFunc, 0f);
    }

    public int UtilsAA_SpawnAIAttack(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, string strSpawnLoc, string strAIFunc)
    {
        return UtilsAA_SpawnAIAttack(nDelay, nPlayer, strUnitType, nUnitsPerGroup, -1, strSpawnLoc, strAIFunc);
    }
    public int UtilsAA_SpawnAIAttack(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, int nMaintainCount, string strSpawnLoc, string strAIFunc)
    {
        UnitDataSet UnitData = new UnitDataSet(strUnitType, nUnitsPerGroup, nMaintainCount);
        return Core_AIAttack(nDelay, nPlayer, UnitData, strSpawnLoc, strAIFunc, 0f);
    }

    /// <summary>
    /// Every group in UnitData spawns at the one randomly chosen location. The return value is the
    /// last group's deploy trigger ID, or -1 when UnitData is empty.
    /// </summary>
    public int UtilsAA_SpawnAIAttack(float nDelay, int nPlayer, List<UnitDataSet> UnitData, List<string> SpawnLocList, string strAIFunc)
    {
        int NumSpawnLocations = SpawnLocList.Count;
        int Rand = RandInt(0, NumSpawnLocations - 1);
        string SpawnLocArea = SpawnLocList[Rand];

        int triggerId = -1;
        foreach (UnitDataSet UnitInfo in UnitData)
        {
            triggerId = Core_AIAttack(nDelay, nPlayer, UnitInfo, SpawnLocArea, strAIFunc, 0f);
        }
        return triggerId;
    }

    public int UtilsAA_SpawnAIAttack(float nDelay, int nPlayer, List<UnitDataSet> UnitData, string strSpawnLoc, string strAIFunc)
    {
        int triggerId = -1;
        foreach (UnitDataSet UnitInfo in UnitData)
        {
            triggerId = Core_AIAttack(nDelay, nPlayer, UnitInfo, strSpawnLoc, strAIFunc, 0f);
        }
        return triggerId;
    }

    /// <summary>
    /// Executes a delegate method one for each unit defined. Useful for applying direct timer, quest vars, etc.
    /// </summary>
    public void UtilsAA_ConditionnalSpawnAIAttack(float nDelay, int nPlayer, List<UnitDataSet> UnitData, Action<int> ConditionalAction, string strSpawnLoc, string strAIFunc)
    {
        foreach (UnitDataSet UnitInfo in UnitData)
        {
            // Each group gets its own deploy trigger; the delegate receives that ID and can add
            // conditions or effects to it.
            int triggerId = Core_AIAttack(nDelay, nPlayer, UnitInfo, strSpawnLoc, strAIFunc, 0f);
            if (ConditionalAction != null)
            {
                ConditionalAction(triggerId);
            }
        }
    }

    /// <summary>
    /// nLoopInterval is passed on, so Core_AIAttack adds delay and loop triggers, and the deploy
    /// repeats instead of happening once.
    /// </summary>
    public int UtilsAA_SpawnAIAttackLoop(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, float nLoopInterval, int nMaintainCount, List<string> SpawnLocList, string strAIFunc)
    {
        UnitDataSet UnitData = new UnitDataSet(strUnitType, nUnitsPerGroup, nMaintainCount);

        int NumSpawnLocations = SpawnLocList.Count;
        int Rand = RandInt(0, NumSpawnLocations - 1);
        string SpawnLocArea = SpawnLocList[Rand];

        return Core_AIAttack(nDelay, nPlayer, UnitData, SpawnLocArea, strAIFunc, nLoopInterval);
    }

    public int UtilsAA_SpawnAIAttackLoop(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, float nLoopInterval, int nMaintainCount, string strSpawnLoc, string strAIFunc)
    {
        UnitDataSet UnitData = new UnitDataSet(strUnitType, nUnitsPerGroup, nMaintainCount);

        return Core_AIAttack(nDelay, nPlayer, UnitData, strSpawnLoc, strAIFunc, nLoopInterval);
    }

    public int UtilsAA_SpawnAIAttackLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, float nLoopInterval, string strSpawnLoc, string strAIFunc)
    {
        // Stays -1 when UnitData is empty; otherwise it holds the last group's trigger ID.
        int returnval = -1;
        foreach (UnitDataSet UnitInfo in UnitData)
        {
            returnval = Core_AIAttack(nDelay, nPlayer, UnitInfo, strSpawnLoc, strAIFunc, nLoopInterval);
        }
        return returnval;
    }

    /// <summary>
    /// Executes a delegate method one for each unit defined. Useful for applying direct timer, quest vars, etc.
    /// </summary>
    public void UtilsAA_ConditionnalSpawnAIAttackLoop(float nDelay, int nPlayer, List<UnitDataSet> UnitData, Action<int> ConditionalAction, float nLoopInterval, string strSpawnLoc, string strAIFunc)
    {
        foreach (UnitDataSet UnitInfo in UnitData)
        {
            // A null ConditionalAction still builds every group's triggers; only the callback is
            // skipped.
            int triggerId =Core_AIAttack(nDelay, nPlayer, UnitInfo, strSpawnLoc, strAIFunc, nLoopInterval);
            if (ConditionalAction != null)
            {
                ConditionalAction(triggerId);
            }
        }
    }

    /// <summary>
    /// Builds one attack group: a new army, a deploy trigger filling it from UnitData at
    /// strSpawnLoc, then either delay and loop triggers (nLoopInterval above 0) or a plain timer on
    /// the deploy trigger (nDelay above 0). It returns the deploy trigger's ID and advances
    /// m_CurrentGroupIndex.
    /// </summary>
    private int Core_AIAttack(float nDelay, int nPlayer, UnitDataSet UnitData, string strSpawnLoc, string strAIFunc, float nLoopInterval)
    {
        // Called for every group, before the army and triggers that use it are created.
        UtilsAH_InitAttackManagement();

        // m_CurrentGroupIndex keeps the army name, and the trigger names built with it, distinct
        // per group.
        int IntruderArmyID = CreateArmy(nPlayer, "Enemy_SpawnedUnits_" + m_CurrentGroupIndex);

        int InitTrigger = UtilsAH_AddTrigger_DEPLOY2(IntruderArmyID, nPlayer, UnitData, strSpawnLoc, m_CurrentGroupIndex);

        // Loop
        if (nLoopInterval > 0f)
        {
            // When looping, nDelay goes to a separate delay trigger rather than onto the deploy
            // trigger.
            UtilsAH_AddTrigger_DELAY(nDelay, InitTrigger, m_CurrentGroupIndex);
            UtilsAH_AddTrigger_LOOP(nLoopInterval, InitTrigger, m_CurrentGroupIndex, IntruderArmyID, nPlayer);
        }
        // OneTime
        else if (nDelay > 0f)
        {
            // The helper calls may leave another trigger current, so the deploy trigger is
            // selected again before its timer is added.
            SwitchToTrigger(InitTrigger);
            TriggerCondition_Timer(nDelay);
        }


        // Trigger the AI to do something with the army
        if (!string.IsNullOrEmpty(strAIFunc))
        {
            // Selects the deploy trigger again, since the loop helpers may have switched away from
            // it, so the AI function runs when that trigger fires.
            SwitchToTrigger(InitTrigger);
            TriggerEffect_AIFunc(nPlayer, strAIFunc, IntruderArmyID);
        }

        m_CurrentGroupIndex++;
        return InitTrigger;
    }

    public override void Main(){
        // Main Map Script Function
        UtilsGT_PreInit();// This must come first

        // Clears the status text at the start of generation.
        SetStatusText("", 0.01f);

        // Generation needs the scenario path; with none, only the failure text is shown and
        // nothing else is set up.
        string scenarioPath = VariableGet("scenarioFile", "");
        if (string.IsNullOrEmpty(scenarioPath))
        {
            SetStatusText("Failed to load. Invalid scenarioFile.", 1f);
            return;
        }

        // Do any initialization before the scenario object placement and bet teargain
        PreInitSetup();
        // m_DefaultTerrain is requested before the scenario loads.
        GetTerrain(m_DefaultTerrain);// Only use DefaultTerrain if we can't find a terrain variable - use this as an override, or if the next few maps can share terrain/assets, etc.

        InitializeFromScenario(scenarioPath);
        // Skips the beautify step of generation.
        SetSkipBeautify(true);

        // First, let's create a class for the quest targets so we can avoid placing opposing stuff right on top of them.
        Class questTargetsClass = new Class("questTargets");// Init class
        ClassDistanceConstraint questTargetsDistance = new ClassDistanceConstraint("quest target constraint", questTargetsClass, 30f);// This will be our core contraint for quest target spacing. Just add up more constraints on top of this for specific object spacings

        // Place the external objects (p1 experience, p2, etc)
        ExternalObjectSet externalObjects = PlaceExternalObjects(questTargetsClass);

        //Initialize all of our mission objects from our ObjectPool and Special Abilities, etc.
        UtilsGT_Init();

        // Runs after UtilsGT_Init, so it comes after the mission objects are initialized.
        FinishMapVisuals();

        // Do any map specific stuff after initialization (set effects, etc)
        PostInitSetup(questTargetsClass, externalObjects);

        // Set all done status
        SetStatusText("Done.", 1f);
    }

    //Optional method for any map specific setup before we use
    //faction/terrain/game rules and object randomization
    private void PreInitSetup()
    {
    }
    //Optional method for any map specific visual stuff.
    private void FinishMapVisuals()
    {
    }
}
