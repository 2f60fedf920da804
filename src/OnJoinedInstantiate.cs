/*
 * Spawns the local player's three team characters over Photon at spawn points under an
 * already-instantiated stage object. myonjoinRoom finds the stage clone by name, reads the team
 * name from PlayerPrefs, and uses the game manager's playerWhoIsIt to pick side A (value 1) or
 * side B (any other value). Prefabs named after the team plus 1, 2 and 3 are loaded from
 * Resources, network-instantiated in order, each reported to the game manager, and the manager's
 * secplayerreay runs after the third. OnJoinedRoom is empty, so spawning happens only when
 * myonjoinRoom is called.
 */
using UnityEngine;

public class OnJoinedInstantiate : MonoBehaviour
{
	
	public gamemaneger GameManeger;
	
	
	public float PositionOffset = 2f;
	
	private Transform SpawnPositionA;
	
	private Transform Spawn2PositionA;
	
	private Transform Spawn3PositionA;
	
	private Transform SpawnPositionB;
	
	private Transform Spawn2PositionB;
	
	private Transform Spawn3PositionB;

    public GameObject blankgameobject;
    public System.Collections.Generic.List<GameObject> player1teamA = new System.Collections.Generic.List<GameObject>();
    public System.Collections.Generic.List<GameObject> player2teamB = new System.Collections.Generic.List<GameObject>();

    private GameObject stagemc;
    /// <summary>
    /// Counts spawned characters and is never reset, so it picks spawn points 1 to 3 only on the
    /// first call; on later calls it goes past 3, positions stay at Vector3.up, and secplayerreay
    /// is not reached again.
    /// </summary>
    private int cnt = 0;

    string teamAname;
    string teamBname;

    private string stagename;
    public void	OnJoinedRoom (){



    }

    string teamname;

    private GameObject playernameA;

    public void	myonjoinRoom (string stagename){

        // Unity names an instantiated copy after its prefab with "(Clone)" appended, so the stage
        // must already be spawned from a prefab called stagename; if no match exists, stagemc is
        // null and the FindChild calls below throw.
        stagemc = GameObject.Find(stagename + "(Clone)");
        Debug.Log(stagemc);

        teamname = PlayerPrefs.GetString("Teamname");
            if(GameManeger.playerWhoIsIt == 1){

                SpawnPositionA = stagemc.transform.FindChild("spaonpointA").transform;
                Spawn2PositionA = stagemc.transform.FindChild("spaonpointA2").transform;
                Spawn3PositionA = stagemc.transform.FindChild("spaonpointA3").transform;

                teamAname = PlayerPrefs.GetString("Teamname");
                // String plus int concatenation gives resource names such as "Red1" for team
                // "Red"; a missing resource makes the as cast yield null, and go.name then throws
                // in the loop.
                GameObject p = Resources.Load(teamAname+1) as GameObject;
                
                // The list is only appended to, so a repeated call makes the loop below walk the
                // earlier entries again.
                player1teamA.Add(p);

                p = Resources.Load(teamAname+2) as GameObject;
                player1teamA.Add(p);

                p = Resources.Load(teamAname+3) as GameObject;
                player1teamA.Add(p);
               
                
                if(player1teamA != null){
                    foreach (var go in player1teamA)
                    {
                        cnt++;
                        
                        var position = Vector3.up;
                        
                        if (SpawnPositionA != null)
                        {
                            if(cnt == 1){
                                position = SpawnPositionA.position;
                            } else if (cnt == 2){
                                position = Spawn2PositionA.position;
                            } else if (cnt == 3){
                                position = Spawn3PositionA.position;
                            }
                            
                        }
                        
                        
                        // Photon takes the prefab by name and, with group 0, creates it for every
                        // client in the room.
                        PhotonNetwork.Instantiate(go.name, position, Quaternion.identity, 0);
                        GameManeger.onjoinnameupdateA(go.name);

                        // Reached when the third character of side A has spawned.
                        if (cnt == 3){
                            GameManeger.secplayerreay();

                        }
                        
                    }
                    
                }
            } else {

                // Mirrors side A, with the B spawn points and nameupdateB.
                SpawnPositionB = stagemc.transform.FindChild("spaonpointB").transform;
                Spawn2PositionB = stagemc.transform.FindChild("spaonpointB2").transform;
                Spawn3PositionB = stagemc.transform.FindChild("spaonpointB3").transform;

                teamBname = PlayerPrefs.GetString("Teamname");
                GameObject p = Resources.Load(teamBname+1) as GameObject;
                player2teamB.Add(p);
                p = Resources.Load(teamBname+2) as GameObject;
                player2teamB.Add(p);

                p = Resources.Load(teamBname+3) as GameObject;
                player2teamB.Add(p);
           
                        
                if(player2teamB != null){
                    foreach (var go in player2teamB)
                    {   Debug.Log ("Instantiating: " + go.name);
                        cnt++;

                        var position = Vector3.up;
                        
                        if (SpawnPositionB != null)
                        {
                            if(cnt == 1){
                                position = SpawnPositionB.position;
                            } else if (cnt == 2){
                                position = Spawn2PositionB.position;
                            } else if (cnt == 3){
                                position = Spawn3PositionB.position;
                            }
                        }
                        

                        PhotonNetwork.Instantiate(go.name, position, Quaternion.identity, 0);
                        GameManeger.nameupdateB(go.name);

                        if(cnt == 3){
                            GameManeger.secplayerreay();
                        }

                        
                    }
                    
                }
            }

    }

}
