/*
 * Calls RMScript's spawn and camp helpers directly on a fresh map, without Main, and checks the
 * triggers, armies and placed objects each call records. Deploys lists the deploy triggers in
 * creation order, and Named finds a trigger by its exact name. Several checks rely on that order
 * and on trigger and army IDs being their positions in the lists.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class SpawnAndCampTests
{
    static List<Trigger> Deploys(RandomMap map) => map.mTriggers.Where(t => t.mName.StartsWith("UtilsAH_DEPLOY_")).ToList();

    static Trigger Named(RandomMap map, string strName) => map.mTriggers.Single(t => t.mName == strName);

    [Fact]
    public void SpawnApi()
    {
        RMScript map = new RMScript();
        List<string> locs = new List<string> { "1,0,1", "2,0,2", "3,0,3" };
        int single = map.UtilsAA_SpawnAIAttack(10f, 2, "Eg_inf_Axeman", 2, locs, "AIAttack_Route01");
        // The single-type spawn deploys 2 units at one of the three locations, whichever was
        // picked.
        Assert.Matches(@"^ArmyDeploy\(2, \d+, Eg_inf_Axeman, (1,0,1|2,0,2|3,0,3), 2, true\)$", map.mTriggers[single].mEffects[0]);

        List<UnitDataSet> sets = new List<UnitDataSet> { new UnitDataSet("Eg_inf_Spearman", 3, -1), new UnitDataSet("Eg_Arc_Slinger", 4, 5) };
        map.UtilsAA_SpawnAIAttack(10f, 2, sets, locs, "AIAttack_Route01");
        map.UtilsAA_SpawnAIAttack(10f, 2, sets, "5,0,5", "AIAttack_Route01");
        map.UtilsAA_SpawnAIAttackLoop(10f, 2, sets, 30f, "5,0,5", "AIAttack_Route01");
        // Skip(1) drops the single-type deploy. The three calls with two sets each then give six
        // deploys, alternating spearman and slinger in set order.
        List<Trigger> groups = Deploys(map).Skip(1).ToList();
        Assert.Equal(6, groups.Count);
        for (int i = 0; i < groups.Count; i += 2)
        {
            Assert.Contains(", Eg_inf_Spearman, ", groups[i].mEffects[0]);
            // A maintain count of -1 adds no unit-count condition, while 5 adds "< 5".
            Assert.DoesNotContain(groups[i].mConditions, c => c.StartsWith("PlayerUnitCount"));
            Assert.Contains(", Eg_Arc_Slinger, ", groups[i + 1].mEffects[0]);
            Assert.Contains("PlayerUnitCount(2, Eg_Arc_Slinger, <, 5)", groups[i + 1].mConditions);
        }

        List<int> handed = new List<int>();
        // handed.Add receives each deploy trigger ID the conditional spawns create; together they
        // must equal every deploy after the first seven, in order.
        map.UtilsAA_ConditionnalSpawnAIAttack(10f, 2, sets, handed.Add, "5,0,5", "AIAttack_Route01");
        map.UtilsAA_ConditionnalSpawnAIAttackLoop(10f, 2, sets, handed.Add, 30f, "5,0,5", "AIAttack_Route01");
        Assert.Equal(Deploys(map).Skip(7).Select(t => t.mID), handed);
    }

    [Fact]
    public void CampInArea()
    {
        RMScript map = new RMScript();
        Class spawners = new Class("spawners");
        // The first camp on a map is numbered 1001. Its building is placed at the area's centre,
        // 200,300.
        int spawn = map.Core_MakeCampInArea(2, "Eg_Bldg_Barracks", "Eg_inf_Spearman", 0f, 20f, "400,0,400", true, spawners, new Area("camp", 200f, 300f), 5f, 10f, null, 0f, 0f, false, "CAMP_OFF", 5, -1);
        PlacedObject factory = map.mPlacedObjects.Single();
        Assert.Equal(("UtilsCA_CAMPA_1001_FACTORY", 200f, 300f), (factory.mName, factory.mX, factory.mZ));
        int spawnArmy = map.mArmies.Single(a => a.mName == "UtilsCA_CAMPA_1001_ARMY_SPAWN").mID;
        int deployArmy = map.mArmies.Single(a => a.mName == "UtilsCA_CAMPA_1001_ARMY_DEPLOY").mID;
        Trigger trigger = map.mTriggers[spawn];
        Trigger move = Named(map, "UtilsCA_CAMPA_1001_TRIGGER_MOVE");
        Trigger loop = Named(map, "UtilsCA_CAMPA_1001_TRIGGER_LOOP");
        Assert.True(trigger.mActive && trigger.mLoop);
        // The spawn trigger keeps this exact condition order: timer, army distance to the camp,
        // unit cap, the camp's own quest var, a population limit of 180, and then ATTACK_COMPLETE.
        Assert.Equal(new[] { "Timer(20)", $"ArmyDistanceToPoint(2, {spawnArmy}, 200,0,300, <, 10)", "PlayerUnitCount(2, Eg_inf_Spearman, <, 5)", "QuestVarCheck(CAMP_OFF, ==, 0)", "PlayerPopulation(2, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)" }, trigger.mConditions);
        Assert.Equal(new[] { $"ArmyDeploy(2, {deployArmy}, Eg_inf_Spearman, 200,0,300, 1, true)", $"FireEvent({move.mID})" }, trigger.mEffects);
        Assert.Equal($"ArmyMove(2, {deployArmy}, 400,0,400, true, {loop.mID})", move.mEffects.Single());

        // A 60 s start delay leaves the spawn trigger inactive; a separate START trigger fires it
        // once the timer runs out.
        int delayed = map.Core_MakeCampInArea(2, "Eg_Bldg_Barracks", "Eg_inf_Spearman", 60f, 20f, null, false, spawners, new Area("camp2", 1f, 1f), 0f, 0f, null, 0f, 0f, false, null, 0, -1);
        Assert.False(map.mTriggers[delayed].mActive);
        Trigger start = Named(map, "UtilsCA_CAMPA_1002_TRIGGER_START");
        Assert.Equal("Timer(60) FireEvent(" + delayed + ")", string.Join(" ", start.mConditions.Concat(start.mEffects)));

        int triggers = map.mTriggers.Count;
        int armies = map.mArmies.Count;
        // A null area or an empty building type returns -1, and the count check below shows that
        // nothing is recorded.
        Assert.Equal(-1, map.Core_MakeCampInArea(2, "Eg_Bldg_Barracks", "Eg_inf_Spearman", 0f, 20f, null, false, spawners, null, 0f, 0f, null, 0f, 0f, false, null, 0, -1));
        Assert.Equal(-1, map.Core_MakeCampInArea(2, "", "Eg_inf_Spearman", 0f, 20f, null, false, spawners, new Area("camp3", 1f, 1f), 0f, 0f, null, 0f, 0f, false, null, 0, -1));
        Assert.Equal((triggers, armies), (map.mTriggers.Count, map.mArmies.Count));
    }

    [Fact]
    public void CampAtLocation()
    {
        RMScript map = new RMScript();
        // The location is given as map fractions: on the 1000 m map, 0.25,0.5 becomes 250,500.
        int spawn = map.Core_MakeCampAtLoc(2, "", "Eg_Cav_CamelRider", 0f, 5f, "400,0,400", true, new Class("spawners"), 0.25f, 0.5f, "CampGrouping", 3f, 4f, false, null, 0, null, 0f, 0f, 19f, -1);
        Trigger trigger = map.mTriggers[spawn];
        Trigger move = Named(map, "UtilsCA_CAMPL_1001_TRIGGER_MOVE");
        Trigger loop = Named(map, "UtilsCA_CAMPL_1001_TRIGGER_LOOP");
        Assert.Equal(4, trigger.mPriority);
        Assert.Equal(new[] { "Timer(5)", "PlayerPopulation(2, <, 180)", "QuestVarCheck(ATTACK_COMPLETE, ==, 0)" }, trigger.mConditions);
        // Army 0 is the first army on a fresh map, so it is the camp's deploy army.
        Assert.Equal(new[] { "ArmyDeploy(2, 0, Eg_Cav_CamelRider, 250,0,500, 1, true)", $"FireEvent({move.mID})" }, trigger.mEffects);
        Assert.Equal(new[] { "Timer(19)" }, loop.mConditions);
        Assert.Equal($"ArmyMove(2, 0, 400,0,400, true, {loop.mID})", move.mEffects.Single());

        PlacedObject grouping = map.mPlacedObjects.Single();
        // The grouping sits at the camp location plus the 3,4 offset (253,504), with rotation 0
        // because rotation was not asked for.
        Assert.Equal(("UtilsCA_CAMPL_1001_GROUPING", "CampGrouping", 253f, 504f, 0), (grouping.mName, grouping.mItems, grouping.mX, grouping.mZ, grouping.mRotation));
    }
}
