/// <summary>
/// One attack group: the unit type, how many units each deploy brings, and how many of that type
/// the player may keep (0 or less: no limit).
/// </summary>
public class UnitDataSet
{
    public string m_UnitType;
    public int m_UnitsPerGroup;
    public int m_MaintainCount;

    public UnitDataSet(string strUnitType, int nUnitsPerGroup, int nMaintainCount)
    {
        m_UnitType = strUnitType;
        m_UnitsPerGroup = nUnitsPerGroup;
        m_MaintainCount = nMaintainCount;
    }
}
