using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MapCreat : MonoBehaviour
{
    [SerializeField]
    private Transform levelPart_Star;
    [SerializeField] private List<Transform> levelPartList;

    [SerializeField] private GameObject player;


    private Vector3 lastEndPosition;
    private const float PLAYER_DISTANCE_SPAWN_LEVEL_PART = 400f;

    private int indxeex=0;

    private void Awake() {
        lastEndPosition = levelPart_Star.Find("EndPosition").position;
        int startingPointLevelPart = 5;

        for(int i = 0;i < startingPointLevelPart;i++)
        {
            SpawnLevelPart();
        }

    }

    private void SpawnLevelPart() {
        Transform chosenLevePart = levelPartList[Random.Range(0,levelPartList.Count)];
       Transform lastLevelPartTransform=  SpawnLevelPart(chosenLevePart , lastEndPosition);
        lastEndPosition = lastLevelPartTransform.Find("EndPosition").position;
        indxeex++;
        LevePartND();
        
    }

    private Transform SpawnLevelPart(Transform levePart , Vector3 spawnPosiyion)
    {
       Transform levelPartTransform = Instantiate(levePart , spawnPosiyion , Quaternion.identity);
        return levelPartTransform;
        
    }

   

    private void LevePartND() {
        print(indxeex);
        if (indxeex == 7) {

            player.GetComponent<Rigidbody>().drag = 0.45f;

        }
        if (indxeex == 10) {

            player.GetComponent<Rigidbody>().drag = 0.4f;

        }
        if (indxeex == 15) {

            player.GetComponent<Rigidbody>().drag = 0.35f;

        }
        if (indxeex == 20) {

            player.GetComponent<Rigidbody>().drag = 0.25f;

        }
        if (indxeex == 25) {

            player.GetComponent<Rigidbody>().drag = 0.2f;

        }
        if (indxeex == 30) {

            player.GetComponent<Rigidbody>().drag = 0.1f;

        }

    }

   
    private void Update() {

        if (Vector3.Distance(player.transform.position, lastEndPosition) < PLAYER_DISTANCE_SPAWN_LEVEL_PART) {
            SpawnLevelPart();
        }
    }





}
