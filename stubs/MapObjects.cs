// Stand-in for the game engine's map object types, which are not part of this project. Object
// definitions record where they are placed in the running RandomMap; constraints are kept but not
// solved, and an item goes exactly at the point asked for.
using System.Collections.Generic;

public class Class
{
    public string mName;

    public Class(string strName)
    {
        mName = strName;
    }
}

public class Area
{
    public string mName;
    public float mX;
    public float mZ;

    // x and z are the area's centre in meters.
    public Area(string strName, float x, float z)
    {
        mName = strName;
        mX = x;
        mZ = z;
    }
}

public abstract class Constraint
{
    public string mName;
}

public class EdgeDistanceConstraint : Constraint
{
    public Area mArea;
    public float mDistance;

    public EdgeDistanceConstraint(string strName, Area area, float nDistance)
    {
        mName = strName;
        mArea = area;
        mDistance = nDistance;
    }
}

public class ClassDistanceConstraint : Constraint
{
    public Class mClass;
    public float mDistance;

    public ClassDistanceConstraint(string strName, Class cClass, float nDistance)
    {
        mName = strName;
        mClass = cClass;
        mDistance = nDistance;
    }
}

public class ObjectDef
{
    public int mID;
    public string mName;
    public List<string> mItems = new List<string>();
    public List<Class> mClasses = new List<Class>();
    public List<Constraint> mConstraints = new List<Constraint>();
    public float mMinDistance;
    public float mMaxDistance;
    Dictionary<int, int> mPlacedOfPlayer = new Dictionary<int, int>();
    RandomMap mMap = RandomMap.Current;

    public ObjectDef(string strName)
    {
        mName = strName;
        mID = mMap.mObjectDefCount++;
    }

    public void AddItem(string strType, int nCount) => mItems.Add(nCount + " " + strType);

    public void AddToClass(Class cClass) => mClasses.Add(cClass);

    public void AddConstraint(Constraint constraint) => mConstraints.Add(constraint);

    public void SetMinDistance(float nDistance) => mMinDistance = nDistance;

    public void SetMaxDistance(float nDistance) => mMaxDistance = nDistance;

    public void PlaceInArea(int nPlayer, Area area) => Place(nPlayer, area.mX, area.mZ);

    // x and z are fractions of the map.
    public void PlaceAtLoc(int nPlayer, float x, float z) => Place(nPlayer, mMap.XFractionToMeters(x), mMap.ZFractionToMeters(z));

    public int GetUnitPlacedOfPlayer(int nPlayer) => mPlacedOfPlayer.TryGetValue(nPlayer, out int nUnitID) ? nUnitID : -1;

    void Place(int nPlayer, float x, float z) => mPlacedOfPlayer[nPlayer] = mMap.PlaceObject(nPlayer, mName, string.Join(" + ", mItems), x, z, 0);
}

// The host hands in no external objects here.
public class ExternalObjectSet
{
}

public class TerrainData
{
}

public class AnimalCollective
{
}

public class TerrainPickerRegionType
{
}
