/*
 * Runs the full RMScript.Main() on scenario.txt with chosen host variables and checks the
 * triggers, armies and status text it records. Run fills mVariables as the host would before
 * calling Main. Describe joins a trigger's conditions and then its effects into one string, so a
 * whole trigger can be matched at once. The tests cover the wave schedule, a conditional raid's
 * delay-and-loop wiring, damage that grows with population, and the player-tier nugget stats.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MapScriptTests
{
    // Does the host's part, as example/ does: the host variables, then Main() on the example scenario.
    static RMScript Run(params string[] variables)
    {
        RMScript map = new RMScript();
        map.mVariables["scenarioFile"] = "scenario.txt";
        foreach (string variable in variables)
        {
            // Each variable must have the form name=value; of a value that itself contains '=',
            // only the text up to that second '=' is kept.
            map.mVariables[variable.Split('=')[0]] = variable.Split('=')[1];
        }
        map.Main();
        return map;
    }

    static string Describe(Trigger t) => string.Join(" ", t.mConditions.Concat(t.mEffects));

    [Fact]
    public void MainBuildsTheAttackOnlyWithAScenario()
    {
        RMScript map = Run();
        Assert.Equal("Done.", map.mStatusText);
        Assert.Contains(map.mTriggers, t => t.mName.StartsWith("UtilsAH_DEPLOY_"));

        // Without scenarioFile, Main is expected to stop early: the status text reports the
        // failure and no trigger or army is recorded.
        RMScript noScenario = new RMScript();
        noScenario.Main();
        Assert.Equal("Failed to load. Invalid scenarioFile.", noScenario.mStatusText);
        Assert.Empty(noScenario.mTriggers);
        Assert.Empty(noScenario.mArmies);
    }

    [Fact]
    public void WaveSchedule()
    {
        // A fixed seed makes RandInt repeatable, so the chosen groups and their deploy order are
        // the same on every run.
        RMScript map = Run("seed=5");
        List<Trigger> deploys = map.mTriggers.Where(t => t.mName.StartsWith("UtilsAH_DEPLOY_")).ToList();
        int army = map.mArmies.Single(a => a.mName == "Enemy_SpawnedUnits_1001").mID;
        Assert.Equal(new[] { "QuestVarCheck(ATTACK_COMPLETE, ==, 0)", "Timer(30)", "PlayerUnitCount(4, Eg_Bldg_Temple1, >=, 0)" }, deploys[0].mConditions);
        Assert.Equal(new[] { $"ArmyDeploy(2, {army}, Eg_inf_Spearman, 470,0,370, 1, true)", $"AIFunc(2, AIAttack_Route01, {army})" }, deploys[0].mEffects);

        // Only the deploys gated on player 4's temple count are the scheduled waves; the regex
        // requires each to have the same shape, and the backreference \1 makes the AIFunc's army
        // the same one the deploy filled.
        List<string> groups = deploys.Select(Describe).Where(g => g.Contains("PlayerUnitCount(4, Eg_Bldg_Temple1, >=, ")).ToList();
        Assert.All(groups, g => Assert.Matches(@"^QuestVarCheck\(ATTACK_COMPLETE, ==, 0\) Timer\(\d+\) PlayerUnitCount\(4, Eg_Bldg_Temple1, >=, \d\) ArmyDeploy\(2, (\d+), \w+, (470|543),0,370, \d+, true\) AIFunc\(2, AIAttack_\w+, \1\)$", g));
        int priests = groups.Count(g => g.Contains("AIAttack_Priest"));
        // Elephant waves are told apart by their timers: 1094 to 1143 in steps of 7, which makes
        // eight values.
        int elephants = groups.Count(g => Regex.IsMatch(g, @"Timer\(1(094|101|108|115|122|129|136|143)\)"));
        int spearmen = groups.Count(g => Regex.IsMatch(g, @"Timer\(109[56]\)"));
        // Exactly one optional set is expected: 10 priest waves, 8 elephant waves or 4 spearman
        // waves, never a mix.
        Assert.Contains((priests, elephants, spearmen), new[] { (10, 0, 0), (0, 8, 0), (0, 0, 4) });
        // 142 fixed waves plus the chosen set; for example, the elephant choice gives 150 groups.
        Assert.Equal(142 + priests + elephants + spearmen, groups.Count);

        // Single requires exactly one wave at 836 s that is gated on a temple count of 4.
        string archer836 = groups.Single(g => g.Contains("Timer(836)") && g.Contains(">=, 4)"));
        Assert.Contains("Eg_Arc_ElephantArcher, 470,0,370, 1, true) AIFunc(2, AIAttack_Route01", archer836);
        string[] slingers935 = groups.Where(g => g.Contains("Timer(935)") && g.Contains("Eg_Arc_Slinger")).ToArray();
        // The two slinger waves at 935 s go to the two spawn points in trigger order: 470 first,
        // then 543.
        Assert.Contains("470,0,370", slingers935[0]);
        Assert.Contains("543,0,370", slingers935[1]);

        // Seven display triggers, one for each VILLAGES_DESTROYED value from 1 to 7, in creation
        // order.
        Assert.Equal(Enumerable.Range(1, 7).Select(n => $"QuestVarCheck(VILLAGES_DESTROYED, ==, {n})"), map.mTriggers.Where(t => t.mName.StartsWith("DISPLAY_TEXT_V")).Select(t => t.mConditions.Single()));
        Assert.Contains(map.mTriggers, t => Describe(t) == "Timer(1500) SetQuestVar(ATTACK_COMPLETE, 1)");
    }

    [Fact]
    public void ConditionalRaidLoopsAfterItsDelay()
    {
        RMScript map = Run();
        // The raid's deploy is found by its coop tower condition. It has no timer and is inactive,
        // because the delay trigger fires it.
        Trigger deploy = map.mTriggers.Single(t => t.mConditions.Contains("PlayerUnitCountCoop(1, 3, UnitTypeBldgTower, >, 9)"));
        Assert.False(deploy.mActive);
        Assert.Contains("PlayerUnitCount(2, Eg_Sie_Catapult, <, 6)", deploy.mConditions);
        Assert.DoesNotContain(deploy.mConditions, c => c.StartsWith("Timer"));

        // Both the delay and the loop trigger fire the deploy; mLoop tells them apart.
        Trigger delay = map.mTriggers.Single(t => t.mEffects.Contains($"FireEvent({deploy.mID})") && !t.mLoop);
        Assert.True(delay.mActive);
        Assert.Equal(new[] { "Timer(705)" }, delay.mConditions);
        Trigger loop = map.mTriggers.Single(t => t.mEffects.Contains($"FireEvent({deploy.mID})") && t.mLoop);
        Assert.False(loop.mActive);
        Assert.Equal(new[] { "Timer(45)" }, loop.mConditions);
        // The deploy fires the loop trigger, so the 45 s loop only starts after the first raid.
        Assert.Contains($"FireEvent({loop.mID})", deploy.mEffects);
    }

    [Fact]
    public void EnemyDamageGrowsWithPopulation()
    {
        RMScript map = Run();
        List<Trigger> handlers = map.mTriggers.Where(t => t.mName.StartsWith("UtilsCT_")).ToList();
        foreach (int player in new[] { 2, 4 })
        {
            // The DPS arguments print as -0, so the script passes negative zero; the last argument
            // marks spearmen as melee and slingers as not.
            Assert.Contains(handlers, t => t.mEffects.Contains($"SetUnitDPS({player}, Eg_inf_Spearman, -0, -0, -0, -0, True)"));
            Assert.Contains(handlers, t => t.mEffects.Contains($"SetUnitDPS({player}, Eg_Arc_Slinger, -0, -0, -0, -0, False)"));
        }
        foreach (int player in new[] { 1, 3 })
        {
            // Players 1 and 3 get no DPS change of any kind.
            Assert.DoesNotContain(handlers, t => t.mEffects.Any(e => e.Contains($"DPS({player},")));
        }

        Trigger on = handlers.Single(t => t.mConditions.SequenceEqual(new[] { "PlayerPopulation(3, >=, 80)" }) && t.mEffects.Contains("AddUnitDPS(4, Eg_Arc_Slinger, 0.1, False)"));
        // The off trigger is the one that fires the on trigger, which is how the pair is linked.
        Trigger off = handlers.Single(t => t.mEffects.Contains($"FireEvent({on.mID})"));
        Assert.True(on.mActive);
        Assert.False(off.mActive);
        Assert.Equal(new[] { "PlayerPopulation(3, <, 80)" }, off.mConditions);
        Assert.Contains("AddUnitDPS(4, Eg_Arc_Slinger, -0.1, False)", off.mEffects);
        Assert.Contains($"FireEvent({off.mID})", on.mEffects);

        // Assert.Equal compares in order, so the forced pop costs must appear in exactly this unit
        // order.
        string[] fpInit = { "Eg_Inf_Spearman", "Eg_Inf_Axeman", "Eg_Arc_Slinger", "Eg_Arc_ChariotArcher", "Eg_Arc_ElephantArcher", "Eg_Cav_CamelRider",
            "Eg_Cav_WarElephant", "Eg_Spc_PriestPtah", "Eg_Sie_Catapult", "Eg_Sie_SiegeTower", "Eg_Inf_Khopesh_C", "Eg_Arc_NomadArc_C" };
        Assert.Equal(fpInit.Select(u => $"ForcePopCost(2, {u})"), handlers.Single(t => t.mName.StartsWith("UtilsCT_POPCOST_")).mEffects);
    }

    [Theory]
    [InlineData("playerLevel=7", 1, "SetNuggetStats(180, 0.18, 0.15)")]
    [InlineData(null, 4, "SetNuggetStats(700, 0.7, 0.7)")]
    [InlineData("playerLevel=99", 8, "SetNuggetStats(700, 0.7, 0.7)")]
    public void PlayerTier(string strVariable, int nTier, string strNuggets)
    {
        // null sets no playerLevel variable, so the default starting level is used. Level 99 is
        // capped and gives tier 8, which gets the same nugget stats as tier 4.
        RMScript map = strVariable == null ? Run() : Run(strVariable);
        Trigger init = map.mTriggers.Single(t => t.mName.StartsWith("UtilsGT_INIT_"));
        Assert.Equal(new[] { $"SetQuestVar(GT_PlayerTier, {nTier})", strNuggets }, init.mEffects);
    }
}
