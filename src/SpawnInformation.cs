/// <summary>
/// Abstract base for spawn data, holding the path id given at construction.
/// </summary>
public abstract class SpawnInformation
{
    protected string pathId;

    protected SpawnInformation(string zPathId)
    {
        pathId = zPathId;
    }

    public string PathId
    {
        get
        {
            return pathId;
        }
    }
}
