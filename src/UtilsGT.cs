using System;

public partial class RMScript : RandomMap
{
    int _gtCurrentPlayerTier = 0;

    /// <summary>
    /// Reads the player's level from the host variable playerLevel, capped at _gtMaxPlayerLevel,
    /// and keeps its tier.
    /// </summary>
    private void UtilsGT_PreInit()
    {
        int playerLevel = Math.Min(int.Parse(VariableGet("playerLevel", _gtStartingPlayerLevel.ToString())), _gtMaxPlayerLevel);
        _gtCurrentPlayerTier = playerLevel / _gtLevelsPerTier;
    }

    /// <summary>
    /// Sets the tier's quest var and the nuggets' stats for that tier; a tier past the nugget
    /// arrays takes their last entries.
    /// </summary>
    private void UtilsGT_Init()
    {
        CreateTrigger("UtilsGT_INIT_" + _gtCurrentTrackingIndex, true, false);
        _gtCurrentTrackingIndex++;
        TriggerEffect_SetQuestVar(_gtPlayerTier, _gtCurrentPlayerTier);
        int nugget = Math.Min(_gtCurrentPlayerTier, _gtNuggetHp.Length - 1);
        TriggerEffect_SetNuggetStats(_gtNuggetHp[nugget], _gtNuggetMeleeDps[nugget], _gtNuggetRangedDps[nugget]);
    }
}
