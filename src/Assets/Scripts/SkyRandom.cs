/*
 * Sets the scene skybox to a random material from the list at start.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkyRandom : MonoBehaviour
{
    [SerializeField]
    private List<Material> mat;
    void Start()
    {
        RenderSettings.skybox = mat[Random.Range(0, mat.Count)];
    }
}
