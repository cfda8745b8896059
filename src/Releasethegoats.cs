/*
 * On the Player's first trigger entry during level 6, enables the gate's animator, sets run on six
 * goats and reports the level win four seconds later.
 */
using UnityEngine;


public class Releasethegoats : MonoBehaviour
{
    public GameObject gate;
    public GameObject[] goatstorelease;

    private bool once  = true;


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && once)
        {
            once = false;
            if (StaticClass.levelIndex == 6)
            {
                gate.GetComponent<Animator>().enabled = true;
                // The count of six is fixed, so goatstorelease needs at least six entries.
                for (int i = 0; i < 6; i++)
                {
                    goatstorelease[i].GetComponent<Animator>().SetBool("run",true);
                }
                Invoke("gamewin", 4f);
            }
        }
    }

    void gamewin()
    {
        GameObject.FindGameObjectWithTag("Levels").GetComponent<LevelMasterHandler>().LevelWinFunction();
    }
}
