// Stand-in for Photon PUN and its server, in one process with no network; PhotonServer is the host's side.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }

public class PhotonPlayer
{
	public string name;
	public bool isLocal { get; internal set; }
}

public class RoomOptions { public bool isVisible = true; public int maxPlayers; }

public class TypedLobby { public static readonly TypedLobby Default = new TypedLobby(); }

public class Room
{
	public string name;
	public bool visible = true, open = true;
	public int maxPlayers;
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	public int playerCount => players.Count;
}

public class PhotonView : MonoBehaviour
{
	public PhotonPlayer owner;
	public bool isMine => owner != null && owner.isLocal;
}

public static class PhotonNetwork
{
	static PhotonNetwork() { EngineHost.Resetting += () => { connectionState = ConnectionState.Disconnected; room = null; PhotonServer.Clear(); }; }
	public static ConnectionState connectionState { get; private set; }
	public static PhotonPlayer player { get; } = new PhotonPlayer { name = "Player", isLocal = true };
	public static Room room { get; private set; }
	public static PhotonPlayer[] playerList => room == null ? new[] { player } : room.players.ToArray();

	/// <summary>Connects and joins the lobby, or answers OnPhotonMaxCccuReached when the host marks the server full.</summary>
	public static void ConnectUsingSettings(string version)
	{
		if (PhotonServer.Full) { EngineHost.Broadcast("OnPhotonMaxCccuReached"); return; }
		connectionState = ConnectionState.Connected;
		EngineHost.Broadcast("OnJoinedLobby");
	}

	public static void JoinRandomRoom()
	{
		var free = PhotonServer.rooms.FirstOrDefault(r => r.open && r.visible && r.players.Count < r.maxPlayers);
		if (free == null) { EngineHost.Broadcast("OnPhotonRandomJoinFailed"); return; }
		Join(free);
	}

	public static void CreateRoom(string roomName, RoomOptions options, TypedLobby lobby)
	{
		var r = new Room { name = roomName ?? "Room" + (PhotonServer.rooms.Count + 1), visible = options.isVisible, maxPlayers = options.maxPlayers };
		PhotonServer.rooms.Add(r);
		Join(r);
	}

	static void Join(Room r)
	{
		r.players.Add(player);
		room = r;
		EngineHost.Broadcast("OnJoinedRoom");
	}

	public static void Disconnect()
	{
		if (room != null) { room.players.Remove(player); if (room.players.Count == 0) PhotonServer.rooms.Remove(room); }
		room = null;
		connectionState = ConnectionState.Disconnected;
	}

	/// <summary>The prefab registered under the name, owned by this client.</summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) =>
		PhotonServer.Spawn(prefabName, position, rotation, player);

	public static void Destroy(GameObject target) => Object.Destroy(target);
}

/// <summary>The host's side of the stand-in server.</summary>
public static class PhotonServer
{
	internal static readonly List<Room> rooms = new List<Room>();
	static int remotes;
	/// <summary>A full server refuses connections with OnPhotonMaxCccuReached.</summary>
	public static bool Full { get; set; }

	internal static void Clear() { rooms.Clear(); Full = false; remotes = 0; }

	/// <summary>Opens a visible two-player room held by a remote player.</summary>
	public static PhotonPlayer OpenRemoteRoom(string name)
	{
		var r = new Room { name = name, maxPlayers = 2 };
		var remote = NewRemote();
		r.players.Add(remote);
		rooms.Add(r);
		return remote;
	}

	/// <summary>A remote player joins the current room.</summary>
	public static PhotonPlayer RemoteJoins()
	{
		var remote = NewRemote();
		PhotonNetwork.room.players.Add(remote);
		EngineHost.Broadcast("OnPhotonPlayerConnected", remote);
		return remote;
	}

	/// <summary>A player leaves the current room.</summary>
	public static void Leaves(PhotonPlayer who)
	{
		PhotonNetwork.room?.players.Remove(who);
		EngineHost.Broadcast("OnPhotonPlayerDisconnected", who);
	}

	/// <summary>Puts a car owned by a remote player in the scene.</summary>
	public static GameObject SpawnRemote(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner) =>
		Spawn(prefabName, position, rotation, owner);

	internal static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner)
	{
		var go = (GameObject)Object.Instantiate(Resources.Load(prefabName), position, rotation);
		var view = go.GetComponent<PhotonView>() ?? go.AddComponent<PhotonView>();
		view.owner = owner;
		return go;
	}

	static PhotonPlayer NewRemote() => new PhotonPlayer { name = "Remote" + ++remotes };
}
