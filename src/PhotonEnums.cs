/*
 * Enums and interfaces for the networking layer: cloud regions as plain codes and as combinable
 * flags, connection and server states, authentication and lobby types, what to sync for
 * rigidbodies and transforms, ownership rules, log level and view sync mode. IPunObservable is the
 * hook for writing and reading an object's state through a stream. IPunPrefabPool lets
 * instantiation and destruction go through a pool given a prefab id.
 */
using UnityEngine;

public enum CloudRegionCode
{
    eu = 0,
    us = 1,
    asia = 2,
    jp = 3,
    /// <summary>
    /// au is 5 and none is 4, so values do not follow declaration order; convert by value, not by
    /// position.
    /// </summary>
    au = 5,
    none = 4
}

[System.Flags]
public enum CloudRegionFlag
{
    /// <summary>
    /// Powers of two so regions can be combined; these numbers differ from CloudRegionCode, e.g. eu
    /// is 0 there but 1 here.
    /// </summary>
    eu = 1,
    us = 2,
    asia = 4,
    jp = 8,
    au = 16
}

public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}

public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,
    /// <summary>
    /// None uses 255, the top of the byte range, well apart from the real types 0 to 2.
    /// </summary>
    None = 255
}

internal enum JoinType
{
    CreateGame,
    JoinGame,
    JoinRandomGame,
    JoinOrCreateOnDemand
}

public enum LobbyType : byte
{
    Default = 0,
    /// <summary>
    /// Value 1 is not used here; SqlLobby starts at 2.
    /// </summary>
    SqlLobby = 2,
    AsyncRandomLobby = 3
}

public enum OnSerializeRigidBody
{
    OnlyVelocity,
    OnlyAngularVelocity,
    All
}

public enum OnSerializeTransform
{
    OnlyPosition,
    OnlyRotation,
    OnlyScale,
    PositionAndRotation,
    All
}

public enum OwnershipOption
{
    Fixed,
    Takeover,
    Request
}

public enum PhotonLogLevel
{
    ErrorsOnly,
    Informational,
    Full
}

public enum ServerConnection
{
    MasterServer,
    GameServer,
    NameServer
}

public enum ViewSynchronization
{
    Off,
    ReliableDeltaCompressed,
    Unreliable,
    UnreliableOnChange
}

public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

public interface IPunPrefabPool
{
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);
    void Destroy(GameObject gameObject);
}
