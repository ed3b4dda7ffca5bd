using System.Collections;
using UnityEngine;

/// <summary>
/// Spawner tagged PickupSpawner that rides its spline ahead of the dogs and drops one of its items
/// at its own position: first at the initial time, then every repeat time. A coin spawner uses the
/// coin timings, any other the pickup timings; the gameplay controllers set both by speed band.
/// </summary>
public class ActiveSpawner : MonoBehaviour
{
    public static float CoinSpawner_initialTime, CoinSpawner_RepeatTime;
    public static float PickupSpawner_initialTime, PickupSpawner_RepeatTime;

    public bool coinSpawner;
    public GameObject[] items;

    void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        // The timings are read a frame later, once the controller's first Update has set them.
        yield return null;
        float initialTime = coinSpawner ? CoinSpawner_initialTime : PickupSpawner_initialTime;
        float repeatTime = coinSpawner ? CoinSpawner_RepeatTime : PickupSpawner_RepeatTime;
        yield return new WaitForSeconds(initialTime);
        while (true)
        {
            Instantiate(items[Random.Range(0, items.Length)], transform.position, Quaternion.identity);
            yield return new WaitForSeconds(repeatTime);
        }
    }
}
