using UnityEngine;

// Represents the child objects that contains data regarding a tower socket. Also provides access to the tower placed on the socket.
public class TowerSocketController : WorldEntity
{
    public TowerSocket TowerSocket
    {
        get { return towerSocket; }
        set { towerSocket = value; }
    }

    public override bool IsReadyForRemoval
    {
        get { return false; }
    }

    /// <summary>
    /// Marks the socket as occupied once a tower is built on it.
    /// </summary>
    public void Activate()
    {
        towerSocket.State = eTowerSocketState.ACTIVE;
    }

    public void Deactivate()
    {
        towerSocket.State = eTowerSocketState.INACTIVE;
    }

    public void SetPosition(Vector2 zPosition)
    {
        transform.localPosition = zPosition;
    }

    private TowerSocket towerSocket;
}
