/*
 * Spawns copies of spawnItem at x = 20 with a random height and rotation, from start until stop
 * minutes after this component began; a stop of 0 never ends spawning. Each wait between spawns is
 * drawn between intervalMin and intervalMax, both times baseSpeed. When the item's
 * AsteroidMovement has bMovement set, the height range widens.
 */
using UnityEngine;
using System.Collections;

public class Instantiation : MonoBehaviour
{
    public GameObject spawnItem;
    public float intervalMin;
    public float intervalMax;

    public int start;
    public int stop;

    private float startTime;
    private float currentTime;

    private bool started;

    private AsteroidMovement asteroidMovement;

    int yRange = 5;

    void Start ()
    {
        startTime = Time.time;

        asteroidMovement = spawnItem.GetComponent<AsteroidMovement>();
    }

    void Update ()
    {
        currentTime = Time.time - startTime;

        if(currentTime > start*60 && !started)
        {
            StartCoroutine("Spawn");
            started = true;
        }

        if(currentTime > stop*60 && stop != 0)
        {
            StopCoroutine("Spawn");
            // This removes only this component, not its game object.
            Destroy(this);
        }

        if(asteroidMovement != null && asteroidMovement.bMovement && yRange != 7)
        {
            yRange = 7;
        }
    }

    IEnumerator Spawn()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(intervalMin*GlobalVariables.baseSpeed, intervalMax*GlobalVariables.baseSpeed));
            // The integer Random.Range excludes its maximum, so heights run from -5 to 4, or from
            // -7 to 6 once widened.
            Instantiate(spawnItem, new Vector3(20, Random.Range(-yRange, yRange), -1), Quaternion.Euler(0, 0, Random.Range(0, 360)));
        } 
    }
}
