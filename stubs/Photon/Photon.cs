// Stand-in of Photon PUN for this game: one room on this client. The opponent's client is played by the host,
// whose calls (JoinRoom, OpponentLeaves, and RPCs and instantiations sent as the opponent) deliver what PUN would.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
    }
}

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute
{
}

public enum PhotonTargets
{
    All,
    Others
}

public class PhotonPlayer
{
    public readonly int ID;
    public string name;

    public PhotonPlayer(int id, string name)
    {
        ID = id;
        this.name = name;
    }
}

public class PhotonStream
{
}

public class PhotonMessageInfo
{
}

public class PhotonView : Photon.MonoBehaviour
{
    // Runs the [PunRPC] method of that name on the scripts of this object, here and at once; arguments given as text
    // (the opponent's, from the host) are converted to the parameter types.
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        foreach (Component script in gameObject.components.ToArray())
        {
            MethodInfo m = Host.Method(script.GetType(), methodName);
            if (m == null || !m.IsDefined(typeof(PunRPC), true))
                continue;
            ParameterInfo[] types = m.GetParameters();
            object[] args = new object[types.Length];
            for (int i = 0; i < args.Length; i++)
            {
                object a = parameters[i];
                args[i] = a is string && types[i].ParameterType != typeof(string) ? Convert.ChangeType(a, types[i].ParameterType, CultureInfo.InvariantCulture) : a;
            }
            try
            {
                m.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return;
        }
        Debug.Log("PhotonView with ID " + gameObject.name + ": no RPC method " + methodName);
    }
}

public static class PhotonNetwork
{
    static PhotonPlayer opponent;

    public static PhotonPlayer player { get; private set; }
    public static PhotonPlayer[] playerList { get; private set; } = new PhotonPlayer[0];
    public static bool offlineMode;

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefabName), position, rotation);
    }

    public static void LeaveRoom()
    {
        playerList = new PhotonPlayer[0];
    }

    public static void Disconnect()
    {
        LeaveRoom();
        player = opponent = null;
    }

    // The host: joins a room as player number (1 or 2). Player 1 is alone in the list when OnJoinedRoom goes out and
    // the opponent joins right after; player 2 finds player 1 there.
    public static void JoinRoom(int number)
    {
        player = new PhotonPlayer(number, "Player " + number);
        opponent = new PhotonPlayer(3 - number, "Player " + (3 - number));
        playerList = number == 1 ? new[] { player } : new[] { opponent, player };
        Host.Broadcast("OnJoinedRoom");
        playerList = number == 1 ? new[] { player, opponent } : playerList;
    }

    // The host: the opponent leaves the room.
    public static void OpponentLeaves()
    {
        playerList = new[] { player };
        Host.Broadcast("OnPhotonPlayerDisconnected", opponent);
    }
}
