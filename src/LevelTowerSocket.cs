/*
 * A tower socket position with a socket type and a numeric id, both stored as attributes. The full
 * constructor sets position, type and id, while the parameterless one serves XML and leaves them
 * for the serializer to fill.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class LevelTowerSocket : SerializableVector2
{
    #region XMl Tags
    [XmlAttribute("type")]
    public eTowerSocketType Type { get { return type; } set { type = value; } }

    [XmlAttribute("id")]
    public int Id { get { return id; } set { id = value; } }
    #endregion

    #region Constructors
    [Obsolete("For Xml Serialization only!")]
    public LevelTowerSocket() { }

    public LevelTowerSocket(float zX, float zY, eTowerSocketType zType, int zId)
        : base(zX, zY)
    {
        type = zType;
        id = zId;
    }
    #endregion

    #region Public interface

    /// <summary>
    /// These write the same fields the properties use, so either route changes what gets
    /// serialized.
    /// </summary>
    public void SetType(eTowerSocketType zType) { type = zType; }
    public void SetId(int zId) { id = zId; }


    #endregion

    private eTowerSocketType type;
    private int id;
}
