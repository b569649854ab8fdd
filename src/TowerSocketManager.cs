/*
 * Builds and registers one socket entity per level socket. It answers queries by entity uid or by
 * the level's own socket id. It activates a socket when a tower is created on it.
 */
using System.Collections.Generic;
using UnityEngine;

// A collection of all tower sockets on a level. Sockets are the places on a level that a tower can be placed.
public class TowerSocketManager : WorldEntityManager<TowerSocketController>, ITowerSocketInformationProvider
{
    public TowerSocketManager(GameObject zEntityContainer) : base(zEntityContainer)
    {
    }

    public void CreateSockets(LevelTowerSocket[] zLevelSockets)
    {
        foreach (LevelTowerSocket levelSocket in zLevelSockets)
        {
            TowerSocketController socket = TowerSocketFactory.BuildFromLevelSocket(levelSocket);
            // Reparenting comes before positioning, so the socket's position is local to the
            // container.
            socket.gameObject.Reparent(entityContainer);
            socket.SetPosition(levelSocket);
            RegisterNewEntity(socket);
        }
    }

    public Vector2 GetSocketPositionByEntityUid(int zEntityUid)
    {
        return GetEntityPosition(zEntityUid);
    }

    public eTowerSocketState GetSocketStateWithEntityUid(int zEntityUid)
    {
        // Expects a registered uid, since the result is used without a null check, unlike
        // GetSocketId.
        TowerSocketController socket = FindEntityWithUid(zEntityUid);
        return socket.TowerSocket.State;
    }

    public eTowerSocketType GetSocketType(int zEntityUid)
    {
        TowerSocketController socket = FindEntityWithUid(zEntityUid);
        return socket.TowerSocket.Type;
    }

    public Vector2 GetSocketPositionBySocketId(int zSocketId)
    {
        // The level socket id is turned into an entity uid by a linear scan; with no match
        // InvalidUid is passed to GetEntityPosition.
        int entityUid = GetEntityUid(zSocketId);
        return GetEntityPosition(entityUid);
    }

    public List<Vector3> GetSocketPositions()
    {
        List<Vector3> socketPositions = new List<Vector3>();
        // Positions are local to the container, widened to Vector3 with z kept.
        foreach (TowerSocketController socket in entityList)
            socketPositions.Add(socket.transform.localPosition);

        return socketPositions;
    }

    public int GetSocketId(int zEntityUid)
    {
        TowerSocketController socket = FindEntityWithUid(zEntityUid);
        if (socket != null)
            return socket.TowerSocket.Id;
        // Returns -1 for an unknown entity uid instead of failing.
        return -1;
    }

    private int GetEntityUid(int zSocketId)
    {
        foreach (TowerSocketController socket in AllEntities)
        {
            if (socket.TowerSocket.Id == zSocketId)
                return socket.UniqueId;
        }
        return SimpleUid.InvalidUid;
    }

    public void HandleTowerCreatedEvent(TowerCreatedEvent zEvent)
    {
        int socketUid = zEvent.towerSocketUid;
        TowerSocketController socket = FindEntityWithUid(socketUid);
        // Expects the event's socket uid to be registered; the socket the tower stands on becomes
        // ACTIVE.
        socket.Activate();
    }
}
