using System.Collections;
using UnityEngine;

/// <summary>
/// Spawner tagged HurdleSpawner that rides its spline and drops a hurdle at its position at the
/// initial time, then every repeat time, while spawn is true. SpawnerDestroy turns spawn off.
/// </summary>
public class HurdlesSpawner : MonoBehaviour
{
    public static float HurdlesSpawnerInitialTime, HurdlesSpawnerRepeatTime;

    public bool spawn = true;
    public GameObject hurdle;

    void Start()
    {
        StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        // As in ActiveSpawner, the timings are read after the controller's first Update.
        yield return null;
        float repeatTime = HurdlesSpawnerRepeatTime;
        yield return new WaitForSeconds(HurdlesSpawnerInitialTime);
        while (spawn)
        {
            Instantiate(hurdle, transform.position, Quaternion.identity);
            yield return new WaitForSeconds(repeatTime);
        }
    }
}
