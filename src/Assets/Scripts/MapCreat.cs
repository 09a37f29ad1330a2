/*
 * Builds an endless track by chaining random level-part prefabs end to end: Awake places five
 * after the start part, and Update adds one whenever the player is within 400 units of the current
 * end point. Each new part's child named EndPosition becomes the next attachment point. The
 * running part count also lowers the player's Rigidbody drag.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MapCreat : MonoBehaviour
{
    [SerializeField]
    private Transform levelPart_Star;
    [SerializeField] private List<Transform> levelPartList;

    [SerializeField] private GameObject player;


    /// <summary>
    /// Attachment point for the next part; starts at the start part's EndPosition and moves forward
    /// with each spawn.
    /// </summary>
    private Vector3 lastEndPosition;
    private const float PLAYER_DISTANCE_SPAWN_LEVEL_PART = 400f;

    private int levelPartCount=0;

    private void Awake() {
        lastEndPosition = levelPart_Star.Find("EndPosition").position;
        int startingLevelPartCount = 5;

        for(int i = 0;i < startingLevelPartCount;i++)
        {
            SpawnLevelPart();
        }

    }

    private void SpawnLevelPart() {
        // Integer Random.Range excludes the upper bound, so every list index from 0 to Count-1 can
        // be picked.
        Transform chosenLevelPart = levelPartList[Random.Range(0,levelPartList.Count)];
       Transform lastLevelPartTransform=  SpawnLevelPart(chosenLevelPart , lastEndPosition);
        lastEndPosition = lastLevelPartTransform.Find("EndPosition").position;
        levelPartCount++;
        UpdatePlayerDrag();
        
    }

    private Transform SpawnLevelPart(Transform levelPart , Vector3 spawnPosition)
    {
        return Instantiate(levelPart , spawnPosition , Quaternion.identity);
        
    }

   

    private void UpdatePlayerDrag() {
        print(levelPartCount);
        // Awake spawns only five parts, so these thresholds are reached only through Update;
        // counts between them keep the last drag set.
        if (levelPartCount == 7) {

            player.GetComponent<Rigidbody>().drag = 0.45f;

        }
        if (levelPartCount == 10) {

            player.GetComponent<Rigidbody>().drag = 0.4f;

        }
        if (levelPartCount == 15) {

            player.GetComponent<Rigidbody>().drag = 0.35f;

        }
        if (levelPartCount == 20) {

            player.GetComponent<Rigidbody>().drag = 0.25f;

        }
        if (levelPartCount == 25) {

            player.GetComponent<Rigidbody>().drag = 0.2f;

        }
        if (levelPartCount == 30) {

            player.GetComponent<Rigidbody>().drag = 0.1f;

        }

    }

   
    private void Update() {

        // Spawns at most one part per frame, and keeps spawning on later frames until the end
        // point is at least 400 units away.
        if (Vector3.Distance(player.transform.position, lastEndPosition) < PLAYER_DISTANCE_SPAWN_LEVEL_PART) {
            SpawnLevelPart();
        }
    }





}
