/*
 * Builds player 2's attack timeline in one setup pass of a partial RMScript. PostInitSetup sets
 * population costs for the enemy unit list and adds seven popup triggers keyed to a village
 * counter. It then schedules delayed groups from two spawn points, picks one of three randomly
 * chosen finale blocks, and adds eleven repeating catapult raids. Every scheduled group goes
 * through CustomSpawnAIAttack, which adds a gate on player 4's temple count, or through
 * MakeConditionalAttack, which adds a gate on the unit counts of players 1 to 3. Both helpers
 * first select the trigger they just created and then attach a condition to it, and that order
 * matters. No fields are shared; all the state lives in the triggers created through the engine
 * calls.
 */
using System;
using System.Collections.Generic;

public partial class RMScript : RandomMap {
    private void PostInitSetup(Class cSpawnerClass, ExternalObjectSet objSet) {
        // These names are only passed to the pop-cost call below; the list is not read again after
        // that call.
        List<String> fpInit = new List<String>();
        fpInit.Add("Eg_Inf_Spearman");
        fpInit.Add("Eg_Inf_Axeman");
        fpInit.Add("Eg_Arc_Slinger");
        fpInit.Add("Eg_Arc_ChariotArcher");
        fpInit.Add("Eg_Arc_ElephantArcher");
        fpInit.Add("Eg_Cav_CamelRider");
        fpInit.Add("Eg_Cav_WarElephant");
        fpInit.Add("Eg_Spc_PriestPtah");
        fpInit.Add("Eg_Sie_Catapult");
        fpInit.Add("Eg_Sie_SiegeTower");
        fpInit.Add("Eg_Inf_Khopesh_C");
        fpInit.Add("Eg_Arc_NomadArc_C");
        // Forces population costs for player 2 on every enemy unit type this script later spawns.
        UtilsCT_ForcePlayerPopCosts(2, fpInit);

        // Runs before any trigger in this method is created; its argument is passed as a literal.
        AddDPSHandlers(1);

        // The two spawn points are comma-separated coordinate strings that differ only in the
        // first value, 470 versus 543. Up to wave xxii, loc1 always pairs with AIAttack_Route01
        // and loc2 with AIAttack_Route02.
        String loc1 = "470,0,370";
        String loc2 = "543,0,370";

        // The value 1500 is later than every delay scheduled in this method; the latest one is
        // 1342, in wave xli.
        UtilsAH_SetAttackComplete(1500f);

        // This loop makes seven triggers, DISPLAY_TEXT_V1 through DISPLAY_TEXT_V7. Each one tests
        // VILLAGES_DESTROYED for equality with its own number, so reaching 3 matches only
        // DISPLAY_TEXT_V3. All seven show the same text id at the same screen position.
        for (int villageCount = 1; villageCount <= 7; villageCount++) {
            CreateTrigger("DISPLAY_TEXT_V" + villageCount, true, true, false, 4, false, false);
            TriggerCondition_QuestVarCheck("VILLAGES_DESTROYED", "==", villageCount);
            TriggerEffect_PopupText("QuestObjectiveComplete", "{65874}", 0.5f, 0.25f);
        }

        //Starting
        //i
        CustomSpawnAIAttack(30, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route01", 0);
        // Every call in the schedule spawns for player 2, and each call makes its own trigger. The
        // first argument is the delay and the fourth is the group size. The last argument is the
        // temple gate, and 0 lets the group come however many temples player 4 holds.
        CustomSpawnAIAttack(30, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route02", 0);

        //ii
        CustomSpawnAIAttack(65, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(65, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route02", 0);

        //iii
        CustomSpawnAIAttack(130, 2, "Eg_Arc_Slinger", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(130, 2, "Eg_Arc_Slinger", 1, loc2, "AIAttack_Route02", 0);

        //iv
        CustomSpawnAIAttack(155, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(155, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(155, 2, "Eg_Arc_Slinger", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(155, 2, "Eg_Arc_Slinger", 1, loc2, "AIAttack_Route02", 0);

        //v
        CustomSpawnAIAttack(225, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(225, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(225, 2, "Eg_Arc_Slinger", 1, loc1, "AIAttack_Route01", 0);
        // Wave v is uneven: loc2 gets two slingers while loc1 gets one.
        CustomSpawnAIAttack(225, 2, "Eg_Arc_Slinger", 2, loc2, "AIAttack_Route02", 0);

        //Defend - Start
        //vi
        CustomSpawnAIAttack(270, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(270, 2, "Eg_inf_Spearman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(270, 2, "Eg_inf_Axeman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(270, 2, "Eg_inf_Axeman", 1, loc2, "AIAttack_Route02", 0);

        //vii
        CustomSpawnAIAttack(315, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(315, 2, "Eg_inf_Spearman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(315, 2, "Eg_inf_Axeman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(315, 2, "Eg_inf_Axeman", 1, loc2, "AIAttack_Route02", 0);

        //viii - Harass
        CustomSpawnAIAttack(355, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(355, 2, "Eg_inf_Spearman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(355, 2, "Eg_inf_Axeman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(355, 2, "Eg_inf_Axeman", 2, loc2, "AIAttack_Route02", 0);

        //ix
        CustomSpawnAIAttack(410, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(410, 2, "Eg_inf_Spearman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(410, 2, "Eg_inf_Axeman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(410, 2, "Eg_inf_Axeman", 1, loc2, "AIAttack_Route02", 0);

        //x
        CustomSpawnAIAttack(465, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(465, 2, "Eg_inf_Spearman", 3, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(465, 2, "Eg_inf_Axeman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(465, 2, "Eg_inf_Axeman", 3, loc2, "AIAttack_Route02", 0);

        //xi
        CustomSpawnAIAttack(510, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(510, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(510, 2, "Eg_inf_Axeman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(510, 2, "Eg_inf_Axeman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(510, 2, "Eg_Arc_Slinger", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(510, 2, "Eg_Arc_Slinger", 2, loc2, "AIAttack_Route02", 0);

        //xii
        CustomSpawnAIAttack(565, 2, "Eg_Cav_WarElephant", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(565, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route02", 0);

        //xiii
        CustomSpawnAIAttack(566, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route01", 4);
        CustomSpawnAIAttack(566, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route01", 5);
        CustomSpawnAIAttack(566, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route02", 6);


        //Offensive - Start
        //xiv
        CustomSpawnAIAttack(605, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(605, 2, "Eg_inf_Spearman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(605, 2, "Eg_inf_Axeman", 3, loc1, "AIAttack_Route01", 0);
        // Only the loc2 axemen in this wave need 3 temples; the other three groups have no gate.
        CustomSpawnAIAttack(605, 2, "Eg_inf_Axeman", 3, loc2, "AIAttack_Route02", 3);

        //xv
        CustomSpawnAIAttack(635, 2, "Eg_inf_Spearman", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(635, 2, "Eg_inf_Spearman", 2, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(635, 2, "Eg_inf_Axeman", 3, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(635, 2, "Eg_inf_Axeman", 3, loc2, "AIAttack_Route02", 3);
        // Eg_Arc_NomadArc_C first appears here, gated like the axemen, with only the loc2 group
        // needing 3 temples.
        CustomSpawnAIAttack(635, 2, "Eg_Arc_NomadArc_C", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(635, 2, "Eg_Arc_NomadArc_C", 2, loc2, "AIAttack_Route02", 3);

        //xvi
        CustomSpawnAIAttack(660, 2, "Eg_Cav_CamelRider", 4, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(660, 2, "Eg_Cav_CamelRider", 4, loc2, "AIAttack_Route02", 0);

        //xvii
        CustomSpawnAIAttack(725, 2, "Eg_Cav_CamelRider", 6, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(725, 2, "Eg_Cav_CamelRider", 6, loc2, "AIAttack_Route02", 0);

        //xviii
        CustomSpawnAIAttack(730, 2, "Eg_Arc_ChariotArcher", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(730, 2, "Eg_Arc_ChariotArcher", 2, loc2, "AIAttack_Route02", 0);
        // The calls are grouped by wave, not sorted by delay. These 731 chariot archers, gated on
        // 5 and 6 temples, are listed before the 730 camel riders.
        CustomSpawnAIAttack(731, 2, "Eg_Arc_ChariotArcher", 1, loc1, "AIAttack_Route01", 5);
        CustomSpawnAIAttack(731, 2, "Eg_Arc_ChariotArcher", 1, loc2, "AIAttack_Route02", 6);
        CustomSpawnAIAttack(730, 2, "Eg_Cav_CamelRider", 4, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(730, 2, "Eg_Cav_CamelRider", 4, loc2, "AIAttack_Route02", 0);

        //xix
        CustomSpawnAIAttack(735, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(735, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route02", 4);
        // Wave xix spans delays 735 to 762, so it overlaps the camel riders of wave xx at 765.
        CustomSpawnAIAttack(760, 2, "Eg_Arc_Slinger", 5, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(760, 2, "Eg_Arc_Slinger", 5, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(762, 2, "Eg_Arc_ChariotArcher", 2, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(762, 2, "Eg_Arc_ChariotArcher", 2, loc2, "AIAttack_Route02", 3);

        //xx
        CustomSpawnAIAttack(765, 2, "Eg_Cav_CamelRider", 4, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(765, 2, "Eg_Cav_CamelRider", 4, loc2, "AIAttack_Route02", 0);

        //xxi
        CustomSpawnAIAttack(790, 2, "Eg_Arc_ChariotArcher", 3, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(790, 2, "Eg_Arc_ChariotArcher", 3, loc2, "AIAttack_Route02", 3);
        CustomSpawnAIAttack(790, 2, "Eg_Cav_CamelRider", 5, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(790, 2, "Eg_Cav_CamelRider", 5, loc2, "AIAttack_Route02", 0);
        // This catapult is due at 785, before the 790 groups listed above it. Only loc1 gets one,
        // and only while at least 3 temples stand.
        CustomSpawnAIAttack(785, 2, "Eg_Sie_Catapult", 1, loc1, "AIAttack_Route01", 3);

        //xxii
        CustomSpawnAIAttack(835, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route01", 3);
        CustomSpawnAIAttack(835, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route02", 0);
        CustomSpawnAIAttack(835, 2, "Eg_Arc_ElephantArcher", 3, loc1, "AIAttack_Route01", 0);
        CustomSpawnAIAttack(835, 2, "Eg_Arc_ElephantArcher", 3, loc2, "AIAttack_Route02", 0);
        // The extra elephant archers at 836 are listed loc2 first and carry gates of 3 and 4, so
        // losing temples removes these before the ungated groups at 835.
        CustomSpawnAIAttack(836, 2, "Eg_Arc_ElephantArcher", 1, loc2, "AIAttack_Route02", 3);
        CustomSpawnAIAttack(836, 2, "Eg_Arc_ElephantArcher", 1, loc1, "AIAttack_Route01", 4);

        //xxiii
        CustomSpawnAIAttack(875, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(875, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(875, 2, "Eg_inf_Axeman", 3, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(875, 2, "Eg_inf_Axeman", 3, loc2, "AIAttack_Route03", 0);
        // Eg_inf_Khopesh_C groups join the infantry mix here. The loc1 pair is gated on 3 temples
        // and the loc2 pair has no gate.
        CustomSpawnAIAttack(875, 2, "Eg_inf_Khopesh_C", 2, loc1, "AIAttack_Route03", 3);
        CustomSpawnAIAttack(875, 2, "Eg_inf_Khopesh_C", 2, loc2, "AIAttack_Route03", 0);

        //xxiv
        CustomSpawnAIAttack(935, 2, "Eg_inf_Spearman", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(935, 2, "Eg_inf_Spearman", 1, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(935, 2, "Eg_inf_Axeman", 2, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(935, 2, "Eg_inf_Axeman", 2, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(935, 2, "Eg_inf_Khopesh_C", 3, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(935, 2, "Eg_inf_Khopesh_C", 3, loc2, "AIAttack_Route03", 3);
        CustomSpawnAIAttack(935, 2, "Eg_Arc_Slinger", 5, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(935, 2, "Eg_Arc_Slinger", 5, loc2, "AIAttack_Route03", 0);

        //xxv
        CustomSpawnAIAttack(975, 2, "Eg_inf_Spearman", 3, loc1, "AIAttack_Route03", 3);
        CustomSpawnAIAttack(975, 2, "Eg_inf_Spearman", 3, loc2, "AIAttack_Route03", 3);
        CustomSpawnAIAttack(975, 2, "Eg_inf_Axeman", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_inf_Axeman", 1, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_inf_Khopesh_C", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_inf_Khopesh_C", 1, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_Arc_Slinger", 5, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_Arc_Slinger", 5, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(975, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 3);

        //xxvi
        CustomSpawnAIAttack(1015, 2, "Eg_Arc_Slinger", 5, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1015, 2, "Eg_Arc_Slinger", 5, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1015, 2, "Eg_Arc_NomadArc_C", 2, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1015, 2, "Eg_Arc_NomadArc_C", 2, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1015, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1015, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 0);

        // The branches below test 1, 2 and 3 in turn. Any other value matches none, and then no
        // finale groups are added, though the waves after the if chain are still scheduled.
        int finale = RandInt(1, 3);

        if (finale == 1) {
            //xxvii+xxix+xxxi
            CustomSpawnAIAttack(1090, 2, "Eg_spc_PriestPtah", 5, loc1, "AIAttack_Priest", 6);
            CustomSpawnAIAttack(1090, 2, "Eg_spc_PriestPtah", 5, loc2, "AIAttack_Priest", 6);
            CustomSpawnAIAttack(1100, 2, "Eg_spc_PriestPtah", 5, loc1, "AIAttack_Priest", 3);
            CustomSpawnAIAttack(1100, 2, "Eg_spc_PriestPtah", 5, loc2, "AIAttack_Priest", 3);
            CustomSpawnAIAttack(1110, 2, "Eg_spc_PriestPtah", 5, loc1, "AIAttack_Priest", 0);
            CustomSpawnAIAttack(1110, 2, "Eg_spc_PriestPtah", 5, loc2, "AIAttack_Priest", 0);
            CustomSpawnAIAttack(1120, 2, "Eg_spc_PriestPtah", 4, loc1, "AIAttack_Priest", 0);
            CustomSpawnAIAttack(1120, 2, "Eg_spc_PriestPtah", 4, loc2, "AIAttack_Priest", 0);
            CustomSpawnAIAttack(1130, 2, "Eg_spc_PriestPtah", 4, loc1, "AIAttack_Priest", 0);
            CustomSpawnAIAttack(1130, 2, "Eg_spc_PriestPtah", 4, loc2, "AIAttack_Priest", 0);

        } else if (finale == 2) {
            //xxxii
            CustomSpawnAIAttack(1094, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 6);
            CustomSpawnAIAttack(1101, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 5);
            CustomSpawnAIAttack(1108, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1115, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1122, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1129, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1136, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1143, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 0);

        } else if (finale == 3) {
            //xxxiii+xxxv
            CustomSpawnAIAttack(1095, 2, "Eg_inf_Spearman", 25, loc1, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1095, 2, "Eg_inf_Spearman", 25, loc2, "AIAttack_Route03", 0);
            CustomSpawnAIAttack(1096, 2, "Eg_inf_Spearman", 15, loc1, "AIAttack_Route03", 4);
            CustomSpawnAIAttack(1096, 2, "Eg_inf_Spearman", 15, loc2, "AIAttack_Route03", 3);
        }

        //xxxiv
        CustomSpawnAIAttack(1195, 2, "Eg_inf_Khopesh_C", 6, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1195, 2, "Eg_inf_Khopesh_C", 6, loc2, "AIAttack_Route03", 0);
        // Only loc1 sends a siege tower. Only loc2 sends a catapult, and that catapult needs 3
        // temples.
        CustomSpawnAIAttack(1195, 2, "Eg_Sie_SiegeTower", 1, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1195, 2, "Eg_Sie_Catapult", 1, loc2, "AIAttack_Route03", 3);

        //xxxvi
        CustomSpawnAIAttack(1235, 2, "Eg_Arc_NomadArc_C", 3, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1235, 2, "Eg_Arc_NomadArc_C", 3, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1235, 2, "Eg_Arc_ElephantArcher", 3, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1235, 2, "Eg_Arc_ElephantArcher", 3, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1236, 2, "Eg_Arc_ElephantArcher", 1, loc1, "AIAttack_Route03", 4);
        CustomSpawnAIAttack(1236, 2, "Eg_Arc_ElephantArcher", 1, loc2, "AIAttack_Route03", 3);

        //xxxvii
        CustomSpawnAIAttack(1265, 2, "Eg_inf_Axeman", 11, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1265, 2, "Eg_inf_Axeman", 11, loc2, "AIAttack_Route03", 0);

        //xxxviii+xl
        CustomSpawnAIAttack(1290, 2, "Eg_inf_Khopesh_C", 7, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1290, 2, "Eg_inf_Khopesh_C", 7, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1291, 2, "Eg_inf_Khopesh_C", 4, loc1, "AIAttack_Route03", 4);
        CustomSpawnAIAttack(1291, 2, "Eg_inf_Khopesh_C", 4, loc2, "AIAttack_Route03", 3);
        // The catapults in this wave are split so that loc1 gets 2 at 1290. Loc2 gets 1 at 1290
        // and 1 more at 1292, and only the 1292 one is gated, on 3 temples.
        CustomSpawnAIAttack(1290, 2, "Eg_Sie_Catapult", 2, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1290, 2, "Eg_Sie_Catapult", 1, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1292, 2, "Eg_Sie_Catapult", 1, loc2, "AIAttack_Route03", 3);

        //xxxix
        CustomSpawnAIAttack(1310, 2, "Eg_inf_Khopesh_C", 3, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1310, 2, "Eg_inf_Khopesh_C", 3, loc2, "AIAttack_Route03", 0);

        //xli
        CustomSpawnAIAttack(1340, 2, "Eg_Arc_ElephantArcher", 3, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1340, 2, "Eg_Arc_ElephantArcher", 2, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1341, 2, "Eg_Arc_ElephantArcher", 1, loc2, "AIAttack_Route03", 3);
        // Wave xli, the last fixed wave, ends with 5 war elephants per side plus 1 more per side
        // at 1342, gated on 4 and 3 temples.
        CustomSpawnAIAttack(1340, 2, "Eg_Cav_WarElephant", 5, loc1, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1340, 2, "Eg_Cav_WarElephant", 5, loc2, "AIAttack_Route03", 0);
        CustomSpawnAIAttack(1342, 2, "Eg_Cav_WarElephant", 1, loc1, "AIAttack_Route03", 4);
        CustomSpawnAIAttack(1342, 2, "Eg_Cav_WarElephant", 1, loc2, "AIAttack_Route03", 3);

        // These eleven repeating raids each spawn one catapult from their own location. They
        // repeat every 45 delay units once their start delay passes, and only while the coop count
        // is strictly above the threshold. For example, 15 coop towers satisfy the loops with
        // thresholds 9 and 14 but not the one with 18. All eleven pass 6 as maintainCount.
        MakeConditionalAttack("UnitTypeBldgTower", 6, 705, 45, 9, "Eg_Sie_Catapult", "463,0,387", "AIAttack_DefenseSmash");
        MakeConditionalAttack("UnitTypeBldgTower", 6, 760, 45, 14, "Eg_Sie_Catapult", "470,0,387", "AIAttack_DefenseSmash");
        MakeConditionalAttack("UnitTypeBldgTower", 6, 820, 45, 18, "Eg_Sie_Catapult", "478,0,387", "AIAttack_DefenseSmash");
        
        // Fortress raids use small thresholds, 3 and 5, and the same AIAttack_DefenseSmash route
        // as the tower raids.
        MakeConditionalAttack("UnitTypeBldgFortress", 6, 800, 45, 3, "Eg_Sie_Catapult", "484,0,387", "AIAttack_DefenseSmash");
        MakeConditionalAttack("UnitTypeBldgFortress", 6, 900, 45, 5, "Eg_Sie_Catapult", "490,0,387", "AIAttack_DefenseSmash");
        
        // From here on the raids target broad unit categories and send their catapults along
        // AIAttack_Route03 instead of AIAttack_DefenseSmash.
        MakeConditionalAttack("AbstractInfantry", 6, 750, 45, 40, "Eg_Sie_Catapult", "497,0,387", "AIAttack_Route03");
        MakeConditionalAttack("AbstractInfantry", 6, 850, 45, 60, "Eg_Sie_Catapult", "528,0,371", "AIAttack_Route03");
        
        MakeConditionalAttack("AbstractArcher", 6, 750, 45, 35, "Eg_Sie_Catapult", "536,0,377", "AIAttack_Route03");
        MakeConditionalAttack("AbstractArcher", 6, 850, 45, 55, "Eg_Sie_Catapult", "547,0,380", "AIAttack_Route03");
        
        MakeConditionalAttack("AbstractArtillery", 6, 705, 45, 5, "Eg_Sie_Catapult", "555,0,378", "AIAttack_Route03");
        MakeConditionalAttack("AbstractArtillery", 6, 805, 45, 9, "Eg_Sie_Catapult", "556,0,370", "AIAttack_Route03");
    }

    /// <summary>
    /// MinAliveTemples is the lowest number of Eg_Bldg_Temple1 buildings that player 4 must own for
    /// this group to be allowed to spawn.
    /// </summary>
    void CustomSpawnAIAttack(float nDelay, int nPlayer, string strUnitType, int nUnitsPerGroup, string SpawnLoc, string strAIFunc, int MinAliveTemples) {
        // SwitchToTrigger must run first because the condition call on the next line takes no
        // trigger id. Without the switch, the temple gate would attach to whichever trigger was
        // selected before this call.
        SwitchToTrigger(UtilsAA_SpawnAIAttack(nDelay, nPlayer, strUnitType, nUnitsPerGroup, SpawnLoc, strAIFunc));
        // The test uses >=, so a threshold of 0 places no limit on the group. A threshold of 6
        // needs all six temples standing.
        TriggerCondition_PlayerUnitCount(4, "Eg_Bldg_Temple1", ">=", MinAliveTemples);
    }

    /// <summary>
    /// Sets up a repeating single-catapult raid for player 2 that fires every interval seconds
    /// after delay, gated on players 1 to 3 together owning more than thresholdCount units of
    /// unitType. For example, "UnitTypeBldgTower", 6, 705, 45, 9 starts at 705 s and repeats every
    /// 45 s while the coop tower count exceeds 9.
    /// </summary>
    void MakeConditionalAttack(string unitType, int maintainCount, float delay, float interval, int thresholdCount, string responseUnit, string spawnLoc, string AIFunc) {
        // Always spawns one unit per cycle for player 2; responseUnit, interval and maintainCount
        // pass straight through to the loop helper. The returned value is kept only so the gate
        // below can select this trigger.
        int t = UtilsAA_SpawnAIAttackLoop(delay, 2, responseUnit, 1, interval, maintainCount, spawnLoc, AIFunc);

        // With a null or empty unitType, the loop keeps the spawn helper's own setup and gets no
        // count condition here.
        if (!String.IsNullOrEmpty(unitType)) {
            SwitchToTrigger(t);
            // The condition counts units across players 1 through 3 together and uses a strict >.
            // A threshold of 9 therefore needs at least 10 matching units before the raid is
            // allowed.
            TriggerCondition_PlayerUnitCountCoop(1, 3, unitType, ">", thresholdCount);
        }
    }
}
