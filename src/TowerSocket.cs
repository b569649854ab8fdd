/// <summary>
/// Runtime state of one tower socket: its type and level id are fixed, its state changes as a
/// tower is built on it. A new socket is empty (INACTIVE).
/// </summary>
public class TowerSocket
{
    public TowerSocket(eTowerSocketType zType, int zId)
    {
        type = zType;
        id = zId;
        state = eTowerSocketState.INACTIVE;
    }

    public eTowerSocketType Type { get { return type; } }

    public int Id { get { return id; } }

    public eTowerSocketState State
    {
        get { return state; }
        set { state = value; }
    }

    private eTowerSocketType type;
    private int id;
    private eTowerSocketState state;
}
