/*
 * Declares shared state for a random-map script: the terrain and animal lookup tables, tech ID
 * tables, popup string keys, and counters that start at fixed values. It also defines
 * AddDPSHandlers. For each player on a given team, that method first passes one DPS value to
 * UtilsCT_ModifyUnitDPS for two unit lists. It then registers a UtilsCT_SetDPSPopCheckToggle call
 * for each list at every population threshold from 30 to 200, once for population ID 1 and again
 * for ID 3. The method builds its lists locally and reads no instance field.
 */
using System.Collections.Generic;

public partial class RMScript : RandomMap
{
    // Configurable terrain paths
    public Dictionary<string, TerrainData> terrainList = new Dictionary<string, TerrainData>();
    /// <summary>
    /// Keyed by region type, so each TerrainPickerRegionType maps to at most one AnimalCollective;
    /// assigning the same key again replaces the earlier entry rather than adding a second.
    /// </summary>
    public Dictionary<TerrainPickerRegionType, AnimalCollective> animalList = new Dictionary<TerrainPickerRegionType, AnimalCollective>();
    
    // Random class implementation
    Class playerGroupingClass = new Class("player Grouping");

    // Text popups for bonus resources (custom strings in Strings Table)
    private string m_PopupTextResourceBonus = "{61954}";   // "Resource Bonus!"

    /// <summary>
    /// Both trigger index counters begin at 1001, the same start value used by the camp, group and
    /// tracking counters below, while the object and area counters begin at 1.
    /// </summary>
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;

    // Tech status constants
    private int m_TechStatusActive = 2; // already researched (can be used)
    /// <summary>
    /// The two status values are distinct integers, 2 and 1. Code that compares against them should
    /// use these fields rather than the literals so the meanings stay paired. The three tech tables
    /// above each have eight rows whose order matches m_TechData_Start, so rows must be added or
    /// reordered in all four together.
    /// </summary>
    private int m_TechStatusObtainable = 1; // available for research

    // Creates a list of techs to automatically upgrade at start of the game
    int[] m_TechData_Start = new int[]
    {
        74,     // Villager
        113,    // Cavalry
        780,    // Chariot
        833,    // Chariot Archer
        1916,   // Scythe Rider
        1420,   // Man at Arms
        1576,   // Horse Archer
        2364    // Scorpion Catapult
    };

    // Creates an array of techs to automatically upgrade. This code is REQUIRED to upgrade
    // the correct techs in the Age Upgrade code.
    int[,] m_TechData_Age = new int[,]
    {
        {      0,    1,    2 }, //    0 Villager
        {    110,  111,  112 }, //  113 Cavalry
        {    773,  774,  775 }, //  780 Chariot
        {    830,  831,  832 }, //  833 Chariot Archer
        {   1917, 1918, 1919 }, // 1916 Scythe Rider
        {   1483, 1418, 1419 }, // 1420 Man at Arms
        {   1573, 1574, 1575 }, // 1576 Horse Archer
        {   2365, 2366, 2367 }, // 2364 Scorpion Catapult
    };

    // Creates an array of techs to automatically upgrade with Champions
    int[,] m_TechData_ChampionAge = new int[,]
    {
        {      0, 1498, 1179 }, //    0 Villager
        {    110,  111,  112 }, //  113 Cavalry
        {   1777, 1499, 1181 }, //  780 Chariot
        {   1757, 1500, 1180 }, //  833 Chariot Archer
        {   1917, 1992, 1993 }, // 1916 Scythe Rider
        {   1483, 1501, 1505 }, // 1420 Man at Arms
        {   1744, 1646, 1648 }, // 1576 Horse Archer
        {   2365, 2467, 2468 }, // 2364 Scorpion Catapult
    };

    // Creates an array of techs to disable for an upgraded unit
    int[,] m_TechData_DummyAge = new int[,]
    {
        {     -1,   -1,   -1 }, //    0 Villager
        {    442,  443,  444 }, //  113 Cavalry
        {     -1,   -1,   -1 }, //  780 Chariot
        {     -1,   -1,   -1 }, //  833 Chariot Archer
        {     -1,   -1,   -1 }, // 1916 Scythe Rider
        {   1484,   -1,   -1 }, // 1420 Man at Arms
        {     -1,   -1,   -1 }, // 1576 Horse Archer
        {     -1,   -1,   -1 }, // 2364 Scorpion Catapult
    };

    //                                         GT_Aoe_HIP_V2.xs                                                      //

    // Text popups for elite upgrades
    private string m_PopupTextElitePerksGained = "{61644}";              // "Elite Perks Gained!"

    /// <summary>
    /// Starts at 1001 like the other index counters in this class.
    /// </summary>
    int _gtCurrentTrackingIndex = 1001;
    readonly int _gtLevelsPerTier = 5;
    readonly int _gtMaxPlayerLevel = 40;
    /// <summary>
    /// The three nugget arrays each hold five entries at matching positions, so any index used
    /// across them must stay between 0 and 4.
    /// </summary>
    readonly float[] _gtNuggetHp = { 150, 180, 225, 450, 700 };
    readonly float[] _gtNuggetMeleeDps = { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    readonly float[] _gtNuggetRangedDps = { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    readonly string _gtPlayerTier = "GT_PlayerTier";
    /// <summary>
    /// The starting level of 20 lies within the 40 maximum set above.
    /// </summary>
    readonly int _gtStartingPlayerLevel = 20;

    // OGXS Camp Sites
    int m_CurrentCampIndex = 1001;
    int m_CurrentGroupIndex = 1001;
    /// <summary>
    /// Unlike the camp and group counters, this counter starts at 1.
    /// </summary>
    int m_CurrentForceCompleteIndex = 1;

    int m_CurrentObjectIndex = 1;
    int m_CurrentAreaIndex = 1;
    /// <summary>
    /// Population cap used by this script; the DPS thresholds in AddDPSHandlers go up to 200, above
    /// this value.
    /// </summary>
    int m_MaxPopAllowed = 180;
    string m_DefaultTerrain = "Greek Coast";
    /// <summary>
    /// Starts at 4000, well above the 1001 start of the other trigger counters.
    /// </summary>
    int triggerCount = 4000;
    string playerLocation = "";
    
    /// <summary>
    /// For each player whose team equals nTEAM, applies one fixed DPS value to two unit lists. It
    /// then queues DPS increments tied to population thresholds. The melee list passes true and the
    /// ranged list passes false as the last argument of every call.
    /// </summary>
    private void AddDPSHandlers(int nTEAM)
    {
        // Enemy Unit DPS levels

        // These melee infantry and cavalry can potentially have five levels of DPS upgrades
        List<string> lsUnit_DPS_Infantry_NoElite = new List<string>();
        // Melee list: three infantry, two cavalry and one siege entry, all handled with the melee
        // flag set to true.
        lsUnit_DPS_Infantry_NoElite.Add("Eg_inf_Spearman");
        lsUnit_DPS_Infantry_NoElite.Add("Eg_inf_Axeman");
        lsUnit_DPS_Infantry_NoElite.Add("Eg_inf_Khopesh_C");
        lsUnit_DPS_Infantry_NoElite.Add("Eg_Cav_CamelRider");
        lsUnit_DPS_Infantry_NoElite.Add("Eg_Cav_WarElephant");
        lsUnit_DPS_Infantry_NoElite.Add("Eg_Sie_SiegeTower");

        // These archers can potentially have five levels of DPS upgrades
        List<string> lsUnit_DPS_Archers_NoElite = new List<string>();
        // Ranged list: four archer-type entries and a catapult, all handled with the melee flag
        // set to false.
        lsUnit_DPS_Archers_NoElite.Add("Eg_Arc_Slinger");
        lsUnit_DPS_Archers_NoElite.Add("Eg_Arc_NomadArc_C");
        lsUnit_DPS_Archers_NoElite.Add("Eg_Arc_ChariotArcher");
        lsUnit_DPS_Archers_NoElite.Add("Eg_Arc_ElephantArcher");
        lsUnit_DPS_Archers_NoElite.Add("Eg_Sie_Catapult");

        // The loop starts at 1, so player index 0 is never checked against the team and never gets
        // handlers. It runs to cNumberPlayers minus one.
        for (int i = 1; i < cNumberPlayers; i++)
        {
            // Players on other teams are skipped entirely. Calling this once per team therefore
            // sets up every non-zero player exactly once.
            if (GetPlayerTeam(i) == nTEAM)
            {
                // Logs each matched player and team before any DPS change is made for that player.
                Info("SetEnemyDPSHandlers: player:[" + i + "] team: [" + nTEAM + "]");

                // Remove any editor set DPS.
                float oldMinDPS = -0.0f;

                // Get rid of melee DPS
                UtilsCT_ModifyUnitDPS(i, lsUnit_DPS_Infantry_NoElite, oldMinDPS, oldMinDPS, oldMinDPS, oldMinDPS, true);

                // Get rid of ranged DPS
                UtilsCT_ModifyUnitDPS(i, lsUnit_DPS_Archers_NoElite, oldMinDPS, oldMinDPS, oldMinDPS, oldMinDPS, false);

                // Upgrade DPS as military pop grows from 30
                int militaryPopID = 1;

                // Melee infantry
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 30, true);
                // The thresholds step by 10, except that 70 is absent, so the jump from 60 to 80
                // carries only a single increment.
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 40, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 50, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 60, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 80, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 90, true);
                // At 100 the per-threshold increment doubles from 0.05 to 0.1 and stays there
                // through 130.
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 100, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 110, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 120, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 130, true);
                // From 140 through 190 each threshold adds 0.15.
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 140, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 150, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 160, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 170, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 180, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 190, true);
                // The last melee threshold adds 0.2. Across the 17 thresholds the increments sum
                // to 0.3 + 0.4 + 0.9 + 0.2 = 1.8.
                UtilsCT_SetDPSPopCheckToggle(0.2f, lsUnit_DPS_Infantry_NoElite, i, militaryPopID, 200, true);

                // Ranged Archer
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 30, false);
                // Ranged increments use the same 17 thresholds as melee but step up sooner. Each
                // of the first four, 30 to 60, adds 0.05.
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 40, false);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 50, false);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 60, false);
                // Ranged reaches 0.1 at 80, twenty population earlier than melee, and keeps 0.1
                // through 140.
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 80, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 90, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 100, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 110, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 120, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 130, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 140, false);
                // From 150 through 180 each ranged threshold adds 0.15, one threshold fewer at
                // that rate than melee.
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 150, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 160, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 170, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 180, false);
                // Both 190 and 200 add 0.2. The ranged increments total 0.2 + 0.7 + 0.6 + 0.4 =
                // 1.9, slightly above the melee total of 1.8.
                UtilsCT_SetDPSPopCheckToggle(0.2f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 190, false);
                UtilsCT_SetDPSPopCheckToggle(0.2f, lsUnit_DPS_Archers_NoElite, i, militaryPopID, 200, false);

                // Cavalry 
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, 3, 30, true);
                // Population ID changes from 1 to 3 while the melee list, thresholds and
                // increments stay the same as the block registered under ID 1. Together the two
                // blocks make 34 registrations for that list.
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, 3, 40, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, 3, 50, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, 3, 60, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, 3, 80, true);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Infantry_NoElite, i, 3, 90, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, 3, 100, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, 3, 110, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, 3, 120, true);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Infantry_NoElite, i, 3, 130, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, 3, 140, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, 3, 150, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, 3, 160, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, 3, 170, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, 3, 180, true);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Infantry_NoElite, i, 3, 190, true);
                // Ends the ID 3 melee block with the same 0.2 at 200, so its total is also 1.8.
                UtilsCT_SetDPSPopCheckToggle(0.2f, lsUnit_DPS_Infantry_NoElite, i, 3, 200, true);

                // Siege 
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, 3, 30, false);
                // Repeats the ranged list schedule under population ID 3, with the same thresholds
                // and increments as the ID 1 ranged block and the melee flag false.
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, 3, 40, false);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, 3, 50, false);
                UtilsCT_SetDPSPopCheckToggle(0.05f, lsUnit_DPS_Archers_NoElite, i, 3, 60, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 80, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 90, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 100, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 110, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 120, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 130, false);
                UtilsCT_SetDPSPopCheckToggle(0.1f, lsUnit_DPS_Archers_NoElite, i, 3, 140, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, 3, 150, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, 3, 160, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, 3, 170, false);
                UtilsCT_SetDPSPopCheckToggle(0.15f, lsUnit_DPS_Archers_NoElite, i, 3, 180, false);
                UtilsCT_SetDPSPopCheckToggle(0.2f, lsUnit_DPS_Archers_NoElite, i, 3, 190, false);
                // Final registration for this player. Each matched player receives 68
                // UtilsCT_SetDPSPopCheckToggle calls in total: 17 thresholds times two lists times
                // two population IDs.
                UtilsCT_SetDPSPopCheckToggle(0.2f, lsUnit_DPS_Archers_NoElite, i, 3, 200, false);
            }
        }
    }
}
