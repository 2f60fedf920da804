/*
 * Byte-backed enums for join mode, matchmaking mode, property targets and the receiver group of a
 * message.
 */
namespace ExitGames.Client.Photon
{
    public enum JoinMode : byte
    {
        Default = 0,
        CreateIfNotExists = 1,
        JoinOrRejoin = 2,
        RejoinOnly = 3
    }

    public enum MatchmakingMode : byte
    {
        FillRoom = 0,
        SerialMatching = 1,
        RandomMatching = 2
    }

    /// <summary>
    /// GameAndActor is 3, the bitwise OR of Game (1) and Actor (2).
    /// </summary>
    [System.Flags]
    public enum PropertyTypeFlag : byte
    {
        None = 0,
        Game = 1,
        Actor = 2,
        GameAndActor = 3
    }

    public enum ReceiverGroup : byte
    {
        Others = 0,
        All = 1,
        MasterClient = 2
    }
}
