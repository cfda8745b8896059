/*
 * Marks a level won by activating whatever panel is assigned to levelcompletepanel.
 */
using UnityEngine;


public class LevelMasterHandler : MonoBehaviour
{
    public GameObject levelcompletepanel;

    public void LevelWinFunction()
    {
        levelcompletepanel.SetActive(true);
    }
}
