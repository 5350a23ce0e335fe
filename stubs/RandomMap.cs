// Stand-in for the game engine's map host, which is not part of this project. It runs no game: it
// records the triggers, armies and objects that a map script builds, so that they can be read back
// and printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public class Trigger
{
    public int mID;
    public string mName;
    public bool mActive;
    public bool mFlag3;
    public bool mLoop;
    public int mPriority;
    public bool mFlag6;
    public bool mFlag7;
    public List<string> mConditions = new List<string>();
    public List<string> mEffects = new List<string>();
}

public class Army
{
    public int mID;
    public int mPlayer;
    public string mName;
    public List<int> mObjectDefIDs = new List<int>();
}

public class PlacedObject
{
    public int mID;
    public int mPlayer;
    public string mName;
    public string mItems;
    public float mX;
    public float mZ;
    public int mRotation;
}

public abstract class RandomMap
{
    // The map that is running on this thread; object definitions record their placements in it.
    [ThreadStatic] public static RandomMap Current;

    public Dictionary<string, string> mVariables = new Dictionary<string, string>();
    public List<Trigger> mTriggers = new List<Trigger>();
    public List<Army> mArmies = new List<Army>();
    public List<PlacedObject> mPlacedObjects = new List<PlacedObject>();
    public Dictionary<int, int> mPlayerTeams = new Dictionary<int, int>();
    public int cNumberPlayers;
    public float mMapSize = 1000f;
    public string mStatusText = "";
    public float mStatusProgress;
    public string mTerrain;
    public bool mSkipBeautify;
    public int mObjectDefCount;
    Trigger mCurrentTrigger;
    Random mRandom;

    protected RandomMap()
    {
        Current = this;
    }

    public abstract void Main();

    public string VariableGet(string strName, string strDefault) => mVariables.TryGetValue(strName, out string strValue) ? strValue : strDefault;

    public void SetStatusText(string strText, float nProgress)
    {
        mStatusText = strText;
        mStatusProgress = nProgress;
    }

    public void Info(string strText) => Console.WriteLine("info: " + strText);

    public void InitializeFromScenario(string strPath)
    {
        foreach (string strLine in File.ReadAllLines(strPath))
        {
            string[] parts = strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 3 && parts[0] == "player")
            {
                int nPlayer = int.Parse(parts[1]);
                mPlayerTeams[nPlayer] = int.Parse(parts[2]);
                cNumberPlayers = Math.Max(cNumberPlayers, nPlayer + 1);
            }
        }
    }

    public int GetPlayerTeam(int nPlayer) => mPlayerTeams.TryGetValue(nPlayer, out int nTeam) ? nTeam : -1;

    public void GetTerrain(string strTerrain) => mTerrain = strTerrain;

    public void SetSkipBeautify(bool bSkip) => mSkipBeautify = bSkip;

    public ExternalObjectSet PlaceExternalObjects(Class cClass) => new ExternalObjectSet();

    public int RandInt(int nMin, int nMax)
    {
        if (mRandom == null)
        {
            string strSeed = VariableGet("seed", "");
            mRandom = strSeed == "" ? new Random() : new Random(int.Parse(strSeed));
        }
        return mRandom.Next(nMin, nMax + 1);
    }

    public float XFractionToMeters(float nFraction) => nFraction * mMapSize;

    public float ZFractionToMeters(float nFraction) => nFraction * mMapSize;

    public string GetTriggerLocationString(float x, float z) => string.Format(CultureInfo.InvariantCulture, "{0},0,{1}", x, z);

    public int PlaceObject(int nPlayer, string strName, string strItems, float x, float z, int nRotation)
    {
        mPlacedObjects.Add(new PlacedObject { mID = mPlacedObjects.Count, mPlayer = nPlayer, mName = strName, mItems = strItems, mX = x, mZ = z, mRotation = nRotation });
        return mPlacedObjects.Count - 1;
    }

    public int PlaceGrouping(int nPlayer, string strGrouping, float x, float z, string strName, int nRotation) => PlaceObject(nPlayer, strName, strGrouping, x, z, nRotation);

    public void GetUnitPosition(int nUnitID, out float x, out float z)
    {
        x = mPlacedObjects[nUnitID].mX;
        z = mPlacedObjects[nUnitID].mZ;
    }

    public int CreateArmy(int nPlayer, string strName)
    {
        mArmies.Add(new Army { mID = mArmies.Count, mPlayer = nPlayer, mName = strName });
        return mArmies.Count - 1;
    }

    public void AddUnitsToArmy(int nPlayer, int nArmyID, int nObjectDefID) => mArmies[nArmyID].mObjectDefIDs.Add(nObjectDefID);

    public int CreateTrigger(string strName, bool bActive, bool bFlag3, bool bLoop = false, int nPriority = 0, bool bFlag6 = false, bool bFlag7 = false)
    {
        mCurrentTrigger = new Trigger { mID = mTriggers.Count, mName = strName, mActive = bActive, mFlag3 = bFlag3, mLoop = bLoop, mPriority = nPriority, mFlag6 = bFlag6, mFlag7 = bFlag7 };
        mTriggers.Add(mCurrentTrigger);
        return mCurrentTrigger.mID;
    }

    public void SwitchToTrigger(int nTriggerID) => mCurrentTrigger = mTriggers[nTriggerID];

    public void SetTriggerActive(bool bActive) => mCurrentTrigger.mActive = bActive;

    public void SetTriggerPriority(int nPriority) => mCurrentTrigger.mPriority = nPriority;

    public void TriggerCondition_Timer(float nSeconds) => AddCondition("Timer", nSeconds);
    public void TriggerCondition_ArmyDistanceToPoint(int nPlayer, int nArmyID, string strLoc, string strOp, float nDistance) => AddCondition("ArmyDistanceToPoint", nPlayer, nArmyID, strLoc, strOp, nDistance);
    public void TriggerCondition_PlayerUnitCount(int nPlayer, string strUnitType, string strOp, int nCount) => AddCondition("PlayerUnitCount", nPlayer, strUnitType, strOp, nCount);
    public void TriggerCondition_PlayerUnitCountCoop(int nPlayer1, int nPlayer2, string strUnitType, string strOp, int nCount) => AddCondition("PlayerUnitCountCoop", nPlayer1, nPlayer2, strUnitType, strOp, nCount);
    public void TriggerCondition_PlayerPopulation(int nPlayer, string strOp, int nCount) => AddCondition("PlayerPopulation", nPlayer, strOp, nCount);
    public void TriggerCondition_QuestVarCheck(string strQuestVar, string strOp, int nValue) => AddCondition("QuestVarCheck", strQuestVar, strOp, nValue);

    public void TriggerEffect_ArmyDeploy(int nPlayer, int nArmyID, string strUnitType, string strLoc, int nCount, string strOwnership) => AddEffect("ArmyDeploy", nPlayer, nArmyID, strUnitType, strLoc, nCount, strOwnership);
    public void TriggerEffect_ArmyMove(int nPlayer, int nArmyID, string strLoc) => AddEffect("ArmyMove", nPlayer, nArmyID, strLoc);
    public void TriggerEffect_ArmyMove(int nPlayer, int nArmyID, string strLoc, string strFlag, int nTriggerID) => AddEffect("ArmyMove", nPlayer, nArmyID, strLoc, strFlag, nTriggerID);
    public void TriggerEffect_FireEvent(int nTriggerID) => AddEffect("FireEvent", nTriggerID);
    public void TriggerEffect_AIFunc(int nPlayer, string strAIFunc, int nArmyID) => AddEffect("AIFunc", nPlayer, strAIFunc, nArmyID);
    public void TriggerEffect_PopupText(string strStyle, string strText, float x, float y) => AddEffect("PopupText", strStyle, strText, x, y);
    public void TriggerEffect_SetQuestVar(string strQuestVar, int nValue) => AddEffect("SetQuestVar", strQuestVar, nValue);
    public void TriggerEffect_ForcePopCost(int nPlayer, string strUnitType) => AddEffect("ForcePopCost", nPlayer, strUnitType);
    public void TriggerEffect_SetUnitDPS(int nPlayer, string strUnitType, float nDPS1, float nDPS2, float nDPS3, float nDPS4, bool bMelee) => AddEffect("SetUnitDPS", nPlayer, strUnitType, nDPS1, nDPS2, nDPS3, nDPS4, bMelee);
    public void TriggerEffect_AddUnitDPS(int nPlayer, string strUnitType, float nDPS, bool bMelee) => AddEffect("AddUnitDPS", nPlayer, strUnitType, nDPS, bMelee);
    public void TriggerEffect_SetNuggetStats(float nHitpoints, float nMeleeDPS, float nRangedDPS) => AddEffect("SetNuggetStats", nHitpoints, nMeleeDPS, nRangedDPS);

    void AddCondition(string strName, params object[] args) => mCurrentTrigger.mConditions.Add(Entry(strName, args));

    void AddEffect(string strName, params object[] args) => mCurrentTrigger.mEffects.Add(Entry(strName, args));

    static string Entry(string strName, object[] args) => strName + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";

    /// <summary>
    /// Writes what the script built: the status, each trigger with its flags, conditions and
    /// effects, then the armies and the placed objects.
    /// </summary>
    public void WriteRecord(TextWriter writer)
    {
        writer.WriteLine("status: \"" + mStatusText + "\" " + mStatusProgress.ToString(CultureInfo.InvariantCulture));
        foreach (Trigger t in mTriggers)
        {
            writer.WriteLine("trigger " + t.mID + " " + t.mName + ": active " + t.mActive + ", loop " + t.mLoop + ", priority " + t.mPriority + ", flags " + t.mFlag3 + " " + t.mFlag6 + " " + t.mFlag7);
            t.mConditions.ForEach(c => writer.WriteLine("    if " + c));
            t.mEffects.ForEach(e => writer.WriteLine("    do " + e));
        }
        foreach (Army a in mArmies)
        {
            writer.WriteLine("army " + a.mID + " " + a.mName + ": player " + a.mPlayer + ", object defs [" + string.Join(", ", a.mObjectDefIDs) + "]");
        }
        foreach (PlacedObject o in mPlacedObjects)
        {
            writer.WriteLine("object " + o.mID + " " + o.mName + ": player " + o.mPlayer + ", " + o.mItems + " at " + GetTriggerLocationString(o.mX, o.mZ) + ", rotation " + o.mRotation);
        }
    }
}
